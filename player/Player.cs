// The host's part of Unity for this game: starts at scene_splash and runs frames of 0.02 s from typed
// commands, one a line, for what a person does on the phone; "show" prints the screen.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Player
{
	public const float Frame = 0.02f;
	public const string Commands = "commands: tap NAME | tap PARENT/NAME | tap X Y | swipe ROW COL left|right|up|down | drag X Y DX DY | key escape | wait SECONDS | show | quit";

	private TextWriter output;
	private string scene;

	public Player(TextWriter output)
	{
		this.output = output;
		Scenes.Register();
		Engine.LoadScene("scene_splash");
		ReportScene();
	}

	public static void Main(string[] args)
	{
		// A seed repeats the same shuffles.
		if (args.Length > 0)
			UnityEngine.Random.seed = int.Parse(args[0]);
		Player player = new Player(Console.Out);
		Console.WriteLine(Commands);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				if (!player.Execute(line))
					break;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e is IndexOutOfRangeException || e is FormatException ? Commands : e.Message);
			}
		}
	}

	// Runs one command; false on quit. An input is followed by half a second of frames.
	public bool Execute(string line)
	{
		string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		switch (words[0])
		{
			case "tap":
				Vector2 point = words.Length == 3 ? new Vector2(Number(words[1]), Number(words[2])) : Find(words[1]);
				Gesture(point, Vector2.zero, 0, true);
				break;
			case "swipe":
				Vector2 step = new Vector2(0, 0);
				switch (words[3])
				{
					case "left": step.x = -20; break;
					case "right": step.x = 20; break;
					case "up": step.y = -20; break;
					case "down": step.y = 20; break;
					default: throw new ArgumentException("a swipe goes left, right, up or down");
				}
				Gesture(CellPoint(int.Parse(words[1]), int.Parse(words[2])), step, 3, false);
				break;
			case "drag":
				Gesture(new Vector2(Number(words[1]), Number(words[2])), new Vector2(Number(words[3]) / 5, Number(words[4]) / 5), 5, false);
				break;
			case "key":
				if (words[1] != "escape")
					throw new ArgumentException("the only key is escape");
				Input.PressKey(KeyCode.Escape);
				Engine.RunFrame(Frame);
				break;
			case "wait":
				Wait(Number(words[1]));
				break;
			case "show":
				Show();
				return true;
			case "quit":
				return false;
			default:
				output.WriteLine(Commands);
				return true;
		}
		if (words[0] != "wait")
			Wait(0.5f);
		ReportScene();
		return true;
	}

	private static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	public void Wait(float seconds)
	{
		for (float time = 0; time < seconds - Frame / 2; time += Frame)
			Engine.RunFrame(Frame);
	}

	// A touch that begins at a GUI point (y down), moves by step for some frames and ends; a tap
	// is also the GUI click it makes.
	private void Gesture(Vector2 point, Vector2 step, int moves, bool click)
	{
		Vector2 position = new Vector2(point.x, Screen.height - point.y);
		step.y = -step.y;
		Touch(TouchPhase.Began, position, Vector2.zero);
		if (click)
			GUI.Click(point);
		Engine.RunFrame(Frame);
		for (int i = 0; i < moves; i++)
		{
			position += step;
			Touch(TouchPhase.Moved, position, step);
			Engine.RunFrame(Frame);
		}
		Touch(TouchPhase.Ended, position, Vector2.zero);
		Engine.RunFrame(Frame);
	}

	private static void Touch(TouchPhase phase, Vector2 position, Vector2 delta)
	{
		UnityEngine.Touch touch = new UnityEngine.Touch();
		touch.phase = phase;
		touch.position = position;
		touch.deltaPosition = delta;
		Input.touches = new UnityEngine.Touch[] { touch };
	}

	private void ReportScene()
	{
		if (scene != Application.loadedLevelName)
			output.WriteLine("scene: " + Application.loadedLevelName);
		scene = Application.loadedLevelName;
	}

	// The button or toggle that drew itself with this content, or null.
	private static GUIComponent Owner(GUIDraw draw)
	{
		foreach (GUIButton button in UnityEngine.Object.FindObjectsOfType(typeof(GUIButton)))
			if (button.content == draw.content)
				return button;
		foreach (GUIToggle toggle in UnityEngine.Object.FindObjectsOfType(typeof(GUIToggle)))
			if (toggle.content == draw.content)
				return toggle;
		return null;
	}

	// The centre of the button or toggle drawn in the last frame under that name or PARENT/NAME.
	private static Vector2 Find(string path)
	{
		foreach (GUIDraw draw in GUI.drawn)
		{
			GUIComponent owner = Owner(draw);
			if (owner != null && (owner.name == path || owner.transform.parent.name + "/" + owner.name == path))
				return draw.rect.center;
		}
		throw new ArgumentException("no button or toggle " + path + " on the screen");
	}

	// The screen point (y down) of a board cell, counted from the top left of the board.
	private static Vector2 CellPoint(int row, int column)
	{
		MatrixGame matrix = (MatrixGame)UnityEngine.Object.FindObjectsOfType(typeof(MatrixGame))[0];
		Camera camera = (Camera)UnityEngine.Object.FindObjectsOfType(typeof(Camera))[0];
		Transform board = matrix.transform;
		Vector3 a = camera.WorldToScreenPoint(board.position - board.localScale * 0.5f);
		Vector3 b = camera.WorldToScreenPoint(board.position + board.localScale * 0.5f);
		float left = Math.Min(a.x, b.x), top = Screen.height - Math.Max(a.y, b.y);
		MatrixVector2 size = matrix.GetSize();
		return new Vector2(left + (column + 0.5f) * Math.Abs(b.x - a.x) / size.column, top + (row + 0.5f) * Math.Abs(b.y - a.y) / size.line);
	}

	// The photo tile (line, column) that the piece seen at a board cell shows, or null.
	public static MatrixVector2 TileAt(int row, int column)
	{
		Camera camera = (Camera)UnityEngine.Object.FindObjectsOfType(typeof(Camera))[0];
		MatrixGame matrix = (MatrixGame)UnityEngine.Object.FindObjectsOfType(typeof(MatrixGame))[0];
		Vector2 point = CellPoint(row, column);
		RaycastHit hit;
		if (!Physics.Raycast(camera.ScreenPointToRay(new Vector2(point.x, Screen.height - point.y)), out hit, 1000))
			return null;
		Vector2 offset = hit.collider.renderer.material.mainTextureOffset;
		MatrixVector2 size = matrix.GetSize();
		return new MatrixVector2(size.line - 1 - (int)Math.Round(offset.y * size.line), (int)Math.Round(offset.x * size.column));
	}

	public void Show()
	{
		output.WriteLine("scene: " + Application.loadedLevelName);
		string names = " ";
		foreach (GUIDraw draw in GUI.drawn)
			if (Owner(draw) != null)
				names += Owner(draw).name + " ";
		foreach (GUIDraw draw in GUI.drawn)
		{
			GUIComponent owner = Owner(draw);
			if (draw.color.a == 0 || (draw.kind == "box" && string.IsNullOrEmpty(draw.text)))
				continue;
			string text = draw.kind;
			if (owner != null)
				// PARENT/NAME where the name repeats on the screen.
				text += " " + (names.IndexOf(" " + owner.name + " ") != names.LastIndexOf(" " + owner.name + " ") ? owner.transform.parent.name + "/" : "") + owner.name;
			if (owner is GUIToggle)
				text += ((GUIToggle)owner).on ? " on" : " off";
			if (draw.texture != null)
				text += " " + draw.texture;
			if (draw.text != null && owner == null)
				text += " \"" + draw.text + "\"";
			output.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} at {1:0},{2:0} {3:0}x{4:0}{5}", text, draw.rect.x, draw.rect.y, draw.rect.width, draw.rect.height, draw.color.a < 1 ? " dimmed" : ""));
		}
		if (UnityEngine.Object.FindObjectsOfType(typeof(Piece)).Length > 0)
		{
			MatrixGame matrix = (MatrixGame)UnityEngine.Object.FindObjectsOfType(typeof(MatrixGame))[0];
			output.WriteLine("board (the photo tile line.column in each cell):");
			for (int row = 0; row < matrix.GetSize().line; row++)
			{
				string cells = " ";
				for (int column = 0; column < matrix.GetSize().column; column++)
				{
					MatrixVector2 tile = TileAt(row, column);
					cells += tile == null ? " -.-" : " " + tile.line + "." + tile.column;
				}
				output.WriteLine(cells);
			}
		}
		string sounds = "sounds playing:";
		foreach (AudioSource source in UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)))
			if (source.isPlaying)
				sounds += " " + source.clip.name + (source.mute ? " (muted)" : "");
		output.WriteLine(sounds);
	}
}
