// Stand-in for the StartApp ad SDK: one ad is loaded at a time; showing it prints it and uses it up,
// and a rewarded video shown plays to its end and tells the video listener.
using System;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum AdMode { OFFERWALL, REWARDED_VIDEO, FULLPAGE }

		public interface VideoListener
		{
			void onVideoCompleted();
		}

		static AdMode? loaded;
		static VideoListener listener;

		public static void init() { }
		public static void loadAd() { loadAd(AdMode.FULLPAGE); }
		public static void loadAd(AdMode mode) { loaded = mode; }
		public static void setVideoListener(VideoListener videoListener) { listener = videoListener; }

		public static bool showAd()
		{
			if (loaded == null) {
				return false;
			}
			AdMode mode = loaded.Value;
			loaded = null;
			Console.WriteLine("Ad: " + mode);
			if (mode == AdMode.REWARDED_VIDEO && listener != null) {
				listener.onVideoCompleted();
			}
			return true;
		}

		// A loaded ad is shown and the back press is taken; with none, the game handles it.
		public static bool onBackPressed(string gameObjectName) { return showAd(); }
	}
}
