// The start: does Unity's part and no more. It loads EL000, runs the stand-in's frame loop and
// turns the player's typed commands into clicks, keys and frames.
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public static class Commands
{
	public const string Help = "commands: click NAME, key A|X|Escape, wait SECONDS, show, quit\n";

	// Loads a scene as the game does: the load ends a frame, and the next starts its scripts.
	public static void Load(string scene)
	{
		Host.buildScene = Scenes.Build;
		Application.LoadLevel(scene);
		Step(null, KeyCode.None);
	}

	// The frame that takes the input, and the next one, which shows what it did.
	static void Step(Vector3? click, KeyCode key)
	{
		Host.Frame(click, key);
		Host.Frame();
	}

	public static string Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		KeyCode key;
		float seconds;
		if(words.Length == 0)
			return "";
		if(words[0] == "click")
			return Click(arg);
		if(words[0] == "key" && Enum.TryParse(arg, true, out key) && key != KeyCode.None)
			Step(null, key);
		else if(words[0] == "wait" && float.TryParse(arg, out seconds))
			for(int i = 0; i < Math.Round(seconds / Host.frameTime); i++)
				Host.Frame();
		else if(words[0] == "show")
			return Show();
		else
			return Help;
		return "";
	}

	// An NGUI button through its listener; anything else with the mouse at its place on screen.
	static string Click(string name)
	{
		GameObject target = GameObject.Find(name);
		if(target == null)
			return "no active object " + name + "\n";
		UIEventListener button = target.GetComponent<UIEventListener>();
		if(button != null)
			button.OnClick();
		Step(button != null ? (Vector3?)null : Camera.main.WorldToScreenPoint(target.transform.position), KeyCode.None);
		return "";
	}

	static string Show()
	{
		StringBuilder s = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach(GameObject g in Host.scene)
		{
			if(!g.activeInHierarchy)
				continue;
			GameManager game = g.GetComponent<GameManager>();
			UISprite sprite = g.GetComponent<UISprite>();
			UILabel label = g.GetComponent<UILabel>();
			if(game != null)
				Board(s, game);
			if(sprite != null)
				s.Append(g.name + ": " + sprite.spriteName + (sprite.fillAmount != 1f ? " fill " + sprite.fillAmount.ToString("0.00") : "") + "\n");
			if(label != null)
				s.Append(g.name + ": \"" + label.text + "\"\n");
			if(g.GetComponent<_14_DestroyMe>() != null)
				s.Append("sound " + g.name + "\n");
		}
		s.Append("prefs:");
		foreach(KeyValuePair<string, object> kv in PlayerPrefs.all)
			s.Append(" " + kv.Key + "=" + kv.Value);
		return s.Append("\n").ToString();
	}

	// The face a player sees, read back from the tile's texture offset.
	public static int Face(Tile tile)
	{
		Vector2 offset = tile.renderer.material.GetTextureOffset("_MainTex");
		return (4 - (int)Math.Round(offset.y * 5)) * 5 + (int)Math.Round(offset.x * 5);
	}

	public static bool Selected(Tile tile)
	{
		return tile.renderer.material.color.Equals(Color.yellow);
	}

	// Rows from the top.
	static void Board(StringBuilder s, GameManager game)
	{
		s.Append("board: a tile's name is the number before its row plus its column; * is selected\n");
		for(int row = game.y - 1; row >= 0; row--)
		{
			s.Append((row * game.x).ToString().PadLeft(3) + ":");
			for(int column = 0; column < game.x; column++)
			{
				Tile tile = game._tiles[row * game.x + column];
				s.Append(tile.transform.localScale == Vector3.zero ? " .. " : " " + Face(tile).ToString("00") + (Selected(tile) ? "*" : " "));
			}
			s.Append("\n");
		}
		s.Append("line at " + game.drawLine.transform.position + ", path:");
		foreach(Transform waypoint in game.drawLine.waypoints)
			s.Append(" " + waypoint.name);
		s.Append("\n");
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		// The saved data's file: the first argument, or PlayerPrefs.txt in the working folder.
		PlayerPrefs.Load(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
		Commands.Load("EL000");
		Console.Write(Commands.Help);
		string line;
		while(!Host.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Console.Write(Commands.Run(line));
			PlayerPrefs.Save();
		}
		PlayerPrefs.Save();
	}
}
