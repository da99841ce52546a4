// Unity's part: scenes are not written, so each one is built here by name with the objects that
// the scripts find or hold, and the values an Inspector would set.
using UnityEngine;
using System.Collections.Generic;

public static class Scenes
{
	public static void Build(string name)
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
		if(name == "EL000")
			Menu();
		else
			Level(int.Parse(name.Substring(2)));
	}

	// EL000: the level map and the quit dialog.
	static void Menu()
	{
		new GameObject("MenuUI").AddComponent<_01_MenuUI>().ClickSound = Sound("ClickSound");
		for(int n = 1; n <= 9; n++)
		{
			GameObject icon = Widget("ui002_0" + n, null);
			icon.transform.position = new Vector3((n - 1) % 3 * 3f - 3f, 3f - (n - 1) / 3 * 3f, 0f);
			icon.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 0f);
			Widget("ui003_0" + n, null).GetComponent<UISprite>().spriteName = "ui003_00";
		}
		Buttons(Widget("ui012", null), "ui012_02", "ui012_04", "ui012_05");
	}

	// EL001..EL009: one level.
	static void Level(int levelnum)
	{
		GameObject tile = Host.Prefab("Plane");
		tile.tag = "Plane";
		tile.AddComponent<BoxCollider>();
		tile.AddComponent<Renderer>();
		tile.AddComponent<Tile>();

		GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
		game.levelnum = levelnum;
		game.x = 8;
		game.y = 10;
		game.reshuffle = 3;
		game.tilePrefab = tile;
		game.tiles = new List<Tile>();
		game._tiles = new List<Tile>();
		game.tiles3 = new List<Tile>();
		game.tiles4 = new List<Tile>();
		game.tilesEdge = new List<Tile>();
		game.s02 = Sound("s02");
		game.s03 = Sound("s03");
		game.s04 = Sound("s04");
		game.s05 = Sound("s05");
		game.s06 = Sound("s06");
		game.s07 = Sound("s07");
		game.drawLine = new GameObject("DrawLine").AddComponent<DrawLine>();
		new GameObject("s01");

		Widget("ui010_03", null);
		Widget("ui011", null);
		Widget("ui008_03", null);
		new GameObject("ui009_num").AddComponent<UILabel>();
		Buttons(null, "ui009", "ui007_01", "ui007_02", "ui005_01", "ui005_02", "ui006_01", "ui006_02");
		GameObject clearance = Widget("ClearanceGUI", null);
		Buttons(clearance, "ui013_02", "ui013_03", "ui013_04", "ui013_05");
		Widget("ui013_06", clearance);
		Widget("ui013_07", clearance);
		Buttons(Widget("ReturnGUI", null), "ui012_02", "ui012_03", "ui012_04");
	}

	// A sound effect prefab that removes itself once played.
	static GameObject Sound(string name)
	{
		GameObject sound = Host.Prefab(name);
		sound.AddComponent<_14_DestroyMe>().DestroyDelay = 1f;
		return sound;
	}

	// An NGUI sprite; the art is a blank placeholder named like the object.
	static GameObject Widget(string name, GameObject parent)
	{
		GameObject widget = new GameObject(name);
		if(parent != null)
			widget.transform.parent = parent.transform;
		widget.AddComponent<UISprite>().spriteName = name;
		return widget;
	}

	static void Buttons(GameObject parent, params string[] names)
	{
		foreach(string name in names)
			Widget(name, parent).AddComponent<UIImageButton>();
	}
}
