using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Zenrotor.Environment;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Launches the game through the player on its own progress folder and drives it with the player's
// commands, as a person would.
public class Game
{
	public StringWriter output = new StringWriter();
	public Player player;
	public string folder;

	public Game(int seed = 1, string folder = null)
	{
		Engine.Reset();
		this.folder = folder ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "slide-puzzle-tests", Guid.NewGuid().ToString());
		Application.persistentDataPath = this.folder;
		GameEnvironment.EnableSound(true);
		GameEnvironment.EnableMusic(true);
		UnityEngine.Random.seed = seed;
		player = new Player(output);
	}

	// Runs the commands and returns what the last one printed.
	public string Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			output.GetStringBuilder().Clear();
			player.Execute(command);
		}
		return output.ToString();
	}

	public string Screen()
	{
		return Do("show");
	}

	public Game ToMenu()
	{
		Do("wait 2.5");
		return this;
	}

	// From the stage list into a level, the tutorial seen before.
	public Game IntoLevel(int stage, int level)
	{
		GameEnvironment.SetFirstPlayDisabled();
		Do("tap " + stage, "tap " + level + "/Play", "wait 1.5");
		Assert.Equal("scene_gameplay", Application.loadedLevelName);
		return this;
	}

	public static T Find<T>()
	{
		return (T)(object)UnityEngine.Object.FindObjectsOfType(typeof(T))[0];
	}

	public static int Count(string text, string part)
	{
		return Regex.Matches(text, Regex.Escape(part)).Count;
	}

	// The rect drawn last frame with this texture.
	public static Rect Drawn(string texture)
	{
		return GUI.drawn.Find(draw => draw.texture == texture).rect;
	}

	// Each row of the board as the photo tiles its cells show, such as "0.1 1.1".
	public static string[] Board()
	{
		MatrixVector2 size = Find<MatrixGame>().GetSize();
		string[] rows = new string[size.line];
		for (int row = 0; row < size.line; row++)
		{
			List<string> cells = new List<string>();
			for (int column = 0; column < size.column; column++)
			{
				MatrixVector2 tile = Player.TileAt(row, column);
				cells.Add(tile.line + "." + tile.column);
			}
			rows[row] = string.Join(" ", cells);
		}
		return rows;
	}

	// Reads the board from the screen, finds the fewest swipes that put the photo back together and
	// makes them.
	public void Solve()
	{
		MatrixVector2 size = Find<MatrixGame>().GetSize();
		int[] board = new int[size.line * size.column];
		for (int row = 0; row < size.line; row++)
			for (int column = 0; column < size.column; column++)
			{
				MatrixVector2 tile = Player.TileAt(row, column);
				board[row * size.column + column] = tile.line * size.column + tile.column;
			}
		List<string> swipes = new List<string>();
		for (int depth = 0; !Search(board, size, depth, swipes); depth++)
			;
		foreach (string swipe in swipes)
			Do("swipe " + swipe);
	}

	private static bool Search(int[] board, MatrixVector2 size, int depth, List<string> swipes)
	{
		int cell = 0;
		while (cell < board.Length && board[cell] == cell)
			cell++;
		if (cell == board.Length)
			return true;
		if (depth == 0)
			return false;
		for (int row = 0; row < size.line + size.column; row++)
			for (int step = -1; step <= 1; step += 2)
			{
				bool line = row < size.line;
				int index = line ? row : row - size.line;
				int[] next = (int[])board.Clone();
				for (int i = 0; i < (line ? size.column : size.line); i++)
					if (line)
						next[index * size.column + (i + step + size.column) % size.column] = board[index * size.column + i];
					else
						next[(i + step + size.line) % size.line * size.column + index] = board[i * size.column + index];
				swipes.Add(line ? index + " 0 " + (step > 0 ? "right" : "left") : "0 " + index + " " + (step > 0 ? "down" : "up"));
				if (Search(next, size, depth - 1, swipes))
					return true;
				swipes.RemoveAt(swipes.Count - 1);
			}
		return false;
	}
}
