/*
 * Plays each feature from a fresh player, driving the game with Game's text commands and checking
 * the printed screen, the static profile fields and the saved PlayerPrefs. Every test starts with
 * NewPlayer or Match, which points PlayerPrefs at a new temporary file, so no test sees another's
 * profile. The tests run one at a time because they share static state such as UserEmpty,
 * Engine.quit and the redirected console.
 */
using UnityEngine;
using Xunit;
using static Game;

// What a player does, played from the start command's scenes.
public class PlayTests
{
	[Fact]
	public void Start_NewAccountIsRememberedAndALaterDayGivesTheBonusOnce()
	{
		NewPlayer();
		// A new account starts with 500 gems, five lives, hammers and swords, and three of each
		// other item.
		Assert.Contains("gems: 500\n", Screen);
		Assert.Equal(new[] { 5, 5, 5, 3, 3, 3 }, new[] { UserEmpty.mLife, UserEmpty.mHammer, UserEmpty.mKiem, UserEmpty.mSongDoan, UserEmpty.mGiapSat, UserEmpty.mClocked });
		Do("click GUIManager buyItemShop 1");
		// Starting again reloads the same profile file, so the purchase is still there: 500 - 100
		// = 400 gems and one more hammer.
		Program.Start();
		Assert.Equal(400, UserEmpty.mDiamod);
		Assert.Equal(6, UserEmpty.mHammer);
		// A stored date of 0 makes the next start count as a later day. The bonus takes gems from
		// 400 to 650 and gives two more hammers, swords, shields and clocks.
		PlayerPrefs.SetInt(UserEmpty.ID + "_DATE", 0);
		Program.Start();
		Assert.Equal(new[] { 5, 650, 8, 7, 5, 5 }, new[] { UserEmpty.mLife, UserEmpty.mDiamod, UserEmpty.mHammer, UserEmpty.mKiem, UserEmpty.mGiapSat, UserEmpty.mClocked });
		// A second start on the same day leaves the gems at 650, so the bonus is given once.
		Program.Start();
		Assert.Contains("gems: 650\n", Do("wait 1", "show"));
	}

	[Fact]
	public void HomeMenus_OpenAndCloseFollowTheLinksToggleSoundAndTheBackKeyShowsAnAdThenQuits()
	{
		NewPlayer();
		Do("click GUIManager showShopHome", "click GUIManager showShopMoneyPlay");
		Assert.Contains("dialogs: dia_shop dia_shopQcoint\n", Screen);
		Do("click GUIManager CloseHomeDialog", "click GUIManager showRateGame");
		Assert.Contains("dialogs: dia_rate\n", Screen);
		Do("click GUIManager showRate", "click GUIManager Moregame", "click MoreGameUI onClick 4");
		// The rate link, the click sound, the developer page and the fourth more-game link appear
		// in the output in that order.
		Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.stickfight\nSound: click\nOpen URL: https://play.google.com/store/apps/developer?id=ExampleStudio\nOpen URL: https://play.google.com/store/apps/details?id=com.cydavik.crazy.findball.main\n", Out.ToString());
		Do("click GUIManager Sound SoundOff");
		Assert.Contains("SoundOff: Sound off\n", Screen);
		Assert.False(AudioManager.Instance.musicPlayer.isPlaying);
		Do("click GUIManager Sound SoundOff");
		Assert.DoesNotContain("SoundOff", Screen);
		Assert.True(AudioManager.Instance.musicPlayer.isPlaying);
		// The first Escape closes the dialogs and shows a full-page ad without quitting. The
		// second opens the rate dialog and quits.
		Do("key Escape");
		Assert.Contains("dialogs:\n", Screen);
		Assert.Contains("Ad: FULLPAGE", Out.ToString());
		Assert.False(Engine.quit);
		Do("key Escape");
		Assert.Contains("dialogs: dia_rate\n", Screen);
		Assert.True(Engine.quit);
		// Reset so that the QuitAPPGame check at the end proves that button quits on its own.
		Engine.quit = false;
		// Sound turned off stays off in the next scene.
		Do("click GUIManager Sound SoundOff", "click GUIManager PlayGame", "wait 1");
		Assert.False(AudioManager.Instance.musicPlayer.isPlaying);
		Do("click GUIManager QuitAPPGame");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Shop_BuysEachItemWithGemsOpensTheGemShopWhenShortAndALifeOnTheFailDialogRestarts()
	{
		NewPlayer();
		// These are the prices of items 1 to 6, so buying one of each leaves exactly 0 gems.
		UserEmpty.mDiamod = 100 + 350 + 600 + 450 + 50 + 20;
		for (int id = 1; id <= 6; id++) {
			Do("click GUIManager buyItemShop " + id);
		}
		Assert.Equal(new[] { 0, 6, 6, 4, 4, 4, 6 }, new[] { UserEmpty.mDiamod, UserEmpty.mHammer, UserEmpty.mKiem, UserEmpty.mSongDoan, UserEmpty.mGiapSat, UserEmpty.mClocked, UserEmpty.mLife });
		Assert.Equal(6, PlayerPrefs.GetInt(UserEmpty.ID + "_KIEM"));
		// At 0 gems a purchase opens the gem shop instead and the stock stays the same.
		Do("click GUIManager buyItemShop 1");
		Assert.Contains("dialogs: dia_shopQcoint\n", Screen);
		Assert.Equal(6, UserEmpty.mHammer);

		Do("click GUIManager PlayGame", "wait 160", "click GUIManager buyItemShop 2");
		Assert.Contains("dialogs: dia_shopQcoint\n", Screen);
		// A clock this small runs out within one frame, which fails the match.
		Find<GUIManager>().TimeCount = 0.01f;
		Do("wait 1");
		Assert.Contains("dia_fail", Screen);
		// Failing cost a life (6 to 5). The life bought for 20 gems is spent at once on the
		// restart, so the count is back at 5 with the level-one clock of 66.
		UserEmpty.mDiamod = 20;
		Do("click GUIManager buyItemShop 6", "wait 1");
		Assert.Equal(5, UserEmpty.mLife);
		Assert.Equal(66, Find<GUIManager>().TimeCount);
		Assert.Contains("dialogs:\n", Screen);
	}

	[Fact]
	public void Ads_HomeShowsItsFullScreenAdAndARewardedVideoGivesTenSavedGems()
	{
		NewPlayer();
		Do("wait 100");
		Assert.Contains("Ad: FULLPAGE", Out.ToString());
		Do("click GUIManager PlayGame", "wait 1", "click GUIManager PlayVideoAds");
		Assert.Contains("Ad: REWARDED_VIDEO", Out.ToString());
		// The video's ten gems are saved at once: 500 + 10 = 510.
		Assert.Equal(510, PlayerPrefs.GetInt(UserEmpty.ID + "_DIAMOD"));
		Assert.Contains("gems: 510\n", Do("wait 1", "show"));
	}

	[Fact]
	public void MatchStart_CountsDownThenShowsClockHeartsLevelItemsAndOnlyThisLevelsEnemy()
	{
		NewPlayer(2);
		// With no double swords in stock, that row is absent from the item list below.
		UserEmpty.mSongDoan = 0;
		Do("click GUIManager PlayGame", "wait 60");
		// After 60 frames the countdown still shows; after 160 in all it is gone and level 2 has a
		// 72-second clock and 1600 hearts.
		Assert.Contains("CountText: 2\n", Screen);
		string screen = Do("wait 100", "show");
		Assert.DoesNotContain("CountText", screen);
		Assert.Contains("Time:  72\nheartUser: 1600/1600\n", screen);
		Assert.Contains("gems: 500\ntxt_hammer: 5\ntxt_sword: 5\ntxt_shield: 3\ntxt_clock: 3\ntxt_level: Level: 2\n", screen);
		Assert.NotNull(GameObject.Find("Enemy_BUA"));
		Assert.Null(GameObject.Find("Enemy_NODE"));
	}

	[Fact]
	public void Moving_TheStickDrivesThePlayerTheViewsFollowAndPauseFreezesBodies()
	{
		Match();
		Transform player = Find<Control>().transform;
		Vector3 orbit = Find<RotateAround>().transform.position;
		Do("stick 1 0", "wait 20");
		// The player starts at about -5.9 in x, so a larger x proves the stick moved them right.
		Assert.True(player.position.x > -5.9f);
		Assert.Equal(player.position.x, Find<CameraFollow>().transform.position.x);
		Assert.Equal(Find<EnemyControl>().transform.position.x, Find<MiniMap>().transform.position.x);
		// The background scrolls with time at half speed.
		Assert.Equal(Time.time * 0.5f, Find<BackgroundRun>().GetComponent<Renderer>().material.mainTextureOffset.x);
		Assert.NotEqual(orbit.x, Find<RotateAround>().transform.position.x);
		Do("stick 0 1", "wait 5");
		Assert.True(player.GetComponent<Rigidbody2D>().velocity.y > 0);
		Do("stick 0 -1", "wait 5");
		Assert.True(player.GetComponent<Rigidbody2D>().velocity.y < 0);
		Do("click GUIManager showPause", "wait 1");
		Vector3 paused = player.position;
		// While paused, the stick no longer moves the player.
		Do("stick 1 0", "wait 20");
		Assert.Equal(paused.x, player.position.x);
	}

	[Fact]
	public void Enemy_SeeksThePlayerInRangeOnlyAndKeepsOffWalls()
	{
		Match();
		Rigidbody2D enemy = Find<EnemyControl>().GetComponent<Rigidbody2D>();
		// Right after the countdown the enemy heads left, toward the player.
		Assert.True(enemy.velocity.x < 0);
		// With the player far out of range and the enemy's velocity zeroed, the enemy stays still
		// for ten frames.
		Find<Control>().transform.position = new Vector3(-100, 0, 0);
		enemy.transform.position = new Vector3(0, 0, 0);
		Do("wait 1");
		enemy.velocity = Vector2.zero;
		Do("wait 10");
		Assert.Equal(0, enemy.velocity.x);
		// Near the right wall the enemy moves left even with the player out of range.
		enemy.transform.position = new Vector3(18.5f, 0, 0);
		Do("wait 2");
		Assert.True(enemy.velocity.x < 0);
	}

	[Fact]
	public void Fight_ContactsDealTheTablesBothWaysWithEffectsPopupsShieldAndKnockback()
	{
		Match();
		// Enemy above-left: the enemy loses 40 of its 820 and the player 5 of 1550. The popup
		// shows both numbers.
		Touch(-0.9f, 0.7f);
		Assert.Equal(820 - 40, Find<EnemyManager>().HealthEnemy);
		Assert.Equal(1550 - 5, UserEmpty.heartCurrent);
		Assert.Contains("Score(Clone): 40 5\n", Do("wait 1", "show"));
		Assert.NotNull(GameObject.Find("HitEffect(Clone)"));
		// Item 3 is the shield. With it on, the next contact costs the player nothing and the
		// enemy 10.
		Do("click GUIManager UseItems 3", "stick 1 0");
		Touch(-0.9f, -0.7f);
		Assert.Equal(780 - 10, Find<EnemyManager>().HealthEnemy);
		Assert.Equal(1545, UserEmpty.heartCurrent);
		Do("wait 1");
		// The stick alone gives about 0.4 by now; the push adds about 0.16.
		Assert.True(Find<Control>().GetComponent<Rigidbody2D>().velocity.x > 0.5f);
	}

	[Fact]
	public void Win_WalkingIntoTheEnemyWinsLevelOneAndTheNextLevelStarts()
	{
		Match();
		string screen = Do("stick 1 0", "wait 1500", "show");
		Assert.Contains("dialogs: dia_winner\n", screen);
		// The timer line shows the seconds left out of level one's 66.
		Assert.Contains("tv_level: Level :1\ntv_diamond: 500\ntv_timer: Timer: " + UserEmpty.timer + "/66\n", screen);
		Assert.True(UserEmpty.timer > 6);
		Assert.Null(GameObject.Find("Enemy_NODE"));
		// The stick is released so the next level starts from rest: level 2, a 72-second clock,
		// 1600 hearts and its own enemy.
		Do("stick 0 0", "click GUIManager showNextLevelGame", "wait 1");
		Assert.Equal(2, UserEmpty.level);
		Assert.Equal(72, Find<GUIManager>().TimeCount);
		Assert.Equal(1600, UserEmpty.heartCurrent);
		Assert.NotNull(GameObject.Find("Enemy_BUA"));
	}

	[Fact]
	public void Lose_HeartsOrClockAtZeroCostALifeAndReplayOrResumeNeedALifeThatCanBeBought()
	{
		Match();
		// Hearts at zero fail the match and take a life (5 to 4). A clock that runs out takes
		// another (4 to 3).
		UserEmpty.heartCurrent = 0;
		Assert.Contains("dialogs: dia_fail\n", Do("wait 2", "show"));
		Assert.Contains("respawnTitle: Click heart respawn: \n", Screen);
		Assert.Equal(4, UserEmpty.mLife);
		Do("click GUIManager replayPlayGame", "wait 160");
		Assert.Contains("dialogs:\n", Screen);
		Find<GUIManager>().TimeCount = 0.01f;
		Do("wait 2");
		Assert.Equal(3, UserEmpty.mLife);
		Assert.Contains("dialogs: dia_fail\n", Screen);
		// One life lets resume start again. The next failure spends it, leaving 0, so replay and
		// resume both leave the fail dialog open with a buy prompt.
		UserEmpty.mLife = 1;
		Do("click GUIManager resumePlay", "wait 160");
		UserEmpty.heartCurrent = 0;
		Do("wait 2", "click GUIManager replayPlayGame", "click GUIManager resumePlay", "wait 1");
		Assert.Contains("dialogs: dia_fail\n", Screen);
		Assert.Contains("respawnTitle: Buy Heart! to respawn \n", Screen);
		Assert.NotNull(GameObject.Find("btn_buy_failure"));
		// A life bought there is spent at once on a new match.
		Do("click GUIManager buyItemShop 6", "wait 5");
		Assert.Contains("dialogs:\nTime: \n", Screen);
		Assert.Contains("CountText: 3\n", Screen);
		// The life cost 20 gems (500 to 480) and went straight into the new match, whose countdown
		// is showing.
		Assert.Equal(480, UserEmpty.mDiamod);
		Assert.Equal(0, UserEmpty.mLife);
	}

	[Fact]
	public void Pause_PausesResumesContinuesGoesHomeAndEscapeShowsTheRateDialog()
	{
		Match();
		Do("click GUIManager showPause");
		Assert.True(GameManager.IsPause);
		Assert.Contains("dialogs: dia_pause\n", Screen);
		Do("click GUIManager showPause");
		Assert.False(GameManager.IsPause);
		// continePlay resumes from the pause dialog just as a second showPause does.
		Do("click GUIManager showPause", "click GUIManager continePlay");
		Assert.False(GameManager.IsPause);
		Assert.Contains("dialogs: dia_rate\n", Do("key Escape", "show"));
		Do("click GUIManager showHome");
		Assert.Contains("scene: Home\n", Screen);
	}

	[Fact]
	public void Items_AWeaponFirstThenOnlyShieldOrClockStockSavedAndWeaponsExpire()
	{
		Match();
		// Item 0 is the hammer. Its stock is saved at once (5 to 4), and once a weapon is out,
		// both weapon rows leave the item list.
		Do("click GUIManager UseItems 0");
		Assert.NotNull(GameObject.Find("Hammer"));
		Assert.Equal(4, PlayerPrefs.GetInt(UserEmpty.ID + "_HAMMER"));
		string screen = Do("wait 1", "show");
		Assert.DoesNotContain("txt_hammer", screen);
		Assert.DoesNotContain("txt_double_sword", screen);
		Assert.Contains("txt_shield: 3\ntxt_clock: 3\n", screen);
		Do("click GUIManager UseItems 3", "click GUIManager UseItems 4");
		Assert.True(Find<GUIManager>().IsUseShield);
		Assert.Equal(2, PlayerPrefs.GetInt(UserEmpty.ID + "_GIAP"));
		Assert.Equal(2, PlayerPrefs.GetInt(UserEmpty.ID + "_CLOCKED"));
		// The clock adds time past level one's 66 seconds.
		Assert.True(Find<GUIManager>().TimeCount > 95);
		Touch(2.1f, -1.3f);
		// A hammer contact costs the enemy 30.
		Assert.Equal(820 - 30, Find<EnemyManager>().HealthEnemy);
		// A short countdown makes the hammer expire within ten frames.
		Find<WeaponControl>().WeaponCountDownTime = 0.1f;
		Do("wait 10");
		Assert.Null(GameObject.Find("Hammer"));
		Assert.False(Find<GUIManager>().IsUseHammer);

		Match();
		// The reverse order gives the same result, and after the shield is used its row leaves the
		// list.
		Do("click GUIManager UseItems 4", "click GUIManager UseItems 3");
		Assert.True(Find<GUIManager>().TimeCount > 95);
		Assert.Equal(2, PlayerPrefs.GetInt(UserEmpty.ID + "_CLOCKED"));
		Assert.Equal(2, PlayerPrefs.GetInt(UserEmpty.ID + "_GIAP"));
		Assert.True(Find<GUIManager>().IsUseShield);
		Assert.DoesNotContain("txt_shield", Do("wait 1", "show"));
	}
}
