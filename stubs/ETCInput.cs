// Stand-in for the touch joystick package's ETCInput: the axes "Horizontal" and "Vertical" of one
// joystick that the host sets with SetAxis.
using System.Collections.Generic;
using UnityEngine;

public static class ETCInput
{
	static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
	static readonly Dictionary<string, int> pushed = new Dictionary<string, int>();

	// The host's joystick. Pushing the axis up or down counts on the next frame.
	public static void SetAxis(string name, float value)
	{
		if (System.Math.Sign(value) != 0 && System.Math.Sign(value) != System.Math.Sign(GetAxis(name))) {
			pushed[name] = Time.frameCount + 1;
		}
		axes[name] = value;
	}

	public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }

	static bool Pushed(string name) { return pushed.TryGetValue(name, out int f) && f == Time.frameCount; }
	public static bool GetAxisPressedUp(string name) { return Pushed(name) && GetAxis(name) > 0; }
	public static bool GetAxisPressedDown(string name) { return Pushed(name) && GetAxis(name) < 0; }
}
