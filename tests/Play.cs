using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests drive one game host with shared statics: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example's commands and reads its status lines.</summary>
static class Play
{
	/// <summary>A fresh start on the map, with nothing stored.</summary>
	public static void Begin()
	{
		PlayerPrefs.DeleteAll();
		GameState.meteorUsed = GameState.transformBombUsed = GameState.extraBallUsed = false;
		Example.Begin();
	}

	/// <summary>Runs the commands and returns the last status line.</summary>
	public static string Run(params string[] commands)
	{
		string status = null;
		foreach (string command in commands)
			status = Example.Run(command);
		return status;
	}

	/// <summary>Writes level <paramref name="number"/> beside the example's level files.</summary>
	public static void WriteLevel(int number, Const.LevelType type, string bricks)
	{
		File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "level_" + number + ".json"),
			"{\"type\": " + (int)type + ", \"bricks\": \"" + bricks + "\", \"scores\": [1000, 2000, 3000]}");
	}

	/// <summary>Writes level <paramref name="number"/>, starts it from the map and waits until it
	/// is loaded.</summary>
	public static string Level(int number, Const.LevelType type, string bricks)
	{
		WriteLevel(number, type, bricks);
		Begin();
		return Run("level " + number, "click Play", "wait 0.3");
	}

	/// <summary>The value of a key in a status line.</summary>
	public static string Value(string status, string key)
	{
		return status.Split(' ').First(part => part.StartsWith(key + "=")).Substring(key.Length + 1);
	}

	/// <summary>Launches straight up from the launch point.</summary>
	public static string Launch(float x = 0, float y = 0)
	{
		return Run("down " + x + " " + y, "up " + x + " " + y);
	}

	/// <summary>The tile at a cell, or null.</summary>
	public static Brick Tile(int col, int row) => TileRegion.instance.GetTile(new Vector2(col, row));
}
