using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the example's scenes and commands, as a player would.
static class Game
{
	public static StringWriter Out;

	// A new player on a fresh profile file: Home loaded and started at the given level.
	public static void NewPlayer(int level = 1)
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"));
		Out = new StringWriter();
		Console.SetOut(Out);
		Engine.quit = false;
		UserEmpty.level = level;
		Do("stick 0 0");
		Program.Start();
	}

	// Into a match, past the countdown.
	public static void Match(int level = 1)
	{
		NewPlayer(level);
		Do("click GUIManager PlayGame", "wait 160");
	}

	public static string Do(params string[] commands)
	{
		return string.Concat(commands.Select(Program.Command));
	}

	public static string Screen { get { return Program.Show(); } }

	public static T Find<T>() where T : Object
	{
		return Object.FindObjectOfType<T>();
	}

	// Sets the enemy apart, then down at this offset from the player, so that the limbs there touch.
	public static void Touch(float dx, float dy)
	{
		Transform enemy = Find<EnemyManager>().transform;
		Transform player = Find<Control>().transform;
		enemy.position = new Vector3(50, 50, 0);
		Do("wait 1");
		enemy.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		enemy.position = player.position + new Vector3(dx, dy, 0);
		Do("wait 1");
	}
}
