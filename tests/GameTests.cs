// The menu and the levels, played through the example's scenes and commands.
using UnityEngine;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this resets the static state one test can leave
	/// behind. A timeScale left at 0 by the pause menu would freeze every later timer.
	/// </summary>
	public GameTests()
	{
		Host.scene.Clear();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Host.quit = false;
	}

	/// <summary>
	/// Output is dropped, so a click on a hidden name, which Find cannot reach, simply does
	/// nothing.
	/// </summary>
	static void Run(params string[] commands)
	{
		foreach(string command in commands)
			Commands.Run(command);
	}

	static string Sprite(string name) { return GameObject.Find(name).GetComponent<UISprite>().spriteName; }
	static float Fill(string name) { return GameObject.Find(name).GetComponent<UISprite>().fillAmount; }
	static bool Shown(string name) { return GameObject.Find(name) != null; }
	/// <summary>
	/// Counts the live copies of a sound prefab; each copy removes itself about a second after it
	/// spawns.
	/// </summary>
	static int Sounds(string name) { return Host.scene.Count(g => g.name == name + "(Clone)"); }
	static bool Removed(Tile tile) { return !tile.type && tile.transform.localScale == Vector3.zero; }
	static string Path(GameManager game) { return string.Join(" ", game.drawLine.waypoints.Select(w => w.name)); }

	static GameManager Level(int levelnum)
	{
		// Load runs two frames, so the board already exists when the manager is returned.
		Commands.Load("EL00" + levelnum);
		return GameObject.Find("GameManager").GetComponent<GameManager>();
	}

	// A known board: columns 1-2, 3-4 and 5-6 of each row are pairs, each with a face of its own.
	static GameManager PairedLevel(int levelnum)
	{
		GameManager game = Level(levelnum);
		// Ids step by 2 over columns 1, 3 and 5, then by 4 to the next row: 9, 11, 13, 17. Rows 1
		// to 8 give 24 pairs with faces 0 to 23, which leaves face 24 free.
		for(int id = 9, face = 0; id < 71; id += id % 8 == 5 ? 4 : 2, face++)
		{
			game._tiles[id].Init(face);
			game._tiles[id + 1].Init(face);
		}
		return game;
	}

	// Matches the pairs in order; the first `slow` of them after a wait that makes them slow.
	static void ClearPairs(int from, int count, int slow)
	{
		for(int n = 0, id = 9; n < from + count; n++, id += id % 8 == 5 ? 4 : 2)
		{
			if(n < from)
				continue;
			// A three-second wait makes the next match slow. Twenty-four such waits take 72 s,
			// still within the 96-second timer.
			if(n < slow)
				Run("wait 3");
			Run("click " + id, "click " + (id + 1));
		}
	}

	[Fact]
	public void FirstStartWritesTheSaveDefaults()
	{
		Commands.Load("EL000");
		// Prefs start empty, so loading the menu writes the defaults: only level 1 is unlocked,
		// and no level has stars.
		Assert.Equal(1, PlayerPrefs.GetInt("LV01_Clearance"));
		for(int n = 1; n <= 9; n++)
		{
			Assert.True(PlayerPrefs.HasKey("LV0" + n + "_star") && PlayerPrefs.GetInt("LV0" + n + "_star") == 0);
			Assert.True(n == 1 || PlayerPrefs.HasKey("LV0" + n + "_Clearance") && PlayerPrefs.GetInt("LV0" + n + "_Clearance") == 0);
		}
		Assert.True(PlayerPrefs.HasKey("Music") && PlayerPrefs.HasKey("Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music") + PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void MapShowsUnlockedLevelsAndBestStars()
	{
		// Keys set before the load survive the defaults. Stars show whatever is saved, so locked
		// level 3 still gets ui003_03.
		PlayerPrefs.SetInt("LV02_Clearance", 1);
		PlayerPrefs.SetInt("LV02_star", 2);
		PlayerPrefs.SetInt("LV03_star", 3);
		Commands.Load("EL000");
		Assert.Equal("ui002_02_01", Sprite("ui002_02"));
		Assert.Equal("ui002_03", Sprite("ui002_03"));
		Assert.Equal("ui003_00", Sprite("ui003_01"));
		Assert.Equal("ui003_02", Sprite("ui003_02"));
		Assert.Equal("ui003_03", Sprite("ui003_03"));
	}

	[Fact]
	public void ClickingALevelIconLoadsItOnlyWhenUnlocked()
	{
		Commands.Load("EL000");
		Run("click ui002_02");
		Assert.Equal("EL000", Application.loadedLevelName);
		Assert.Equal(0, Sounds("ClickSound"));
		Run("click ui002_01");
		Assert.Equal("EL001", Application.loadedLevelName);
	}

	[Fact]
	public void KeyXClearsAllSavedDataAndRestoresTheDefaults()
	{
		PlayerPrefs.SetInt("LV02_Clearance", 1);
		PlayerPrefs.SetInt("LV02_star", 2);
		Commands.Load("EL000");
		Run("key X");
		Assert.Equal(0, PlayerPrefs.GetInt("LV02_Clearance") + PlayerPrefs.GetInt("LV02_star"));
		Assert.Equal("ui002_02", Sprite("ui002_02"));
		Run("click ui002_01");
		Assert.Equal("EL001", Application.loadedLevelName);
	}

	[Fact]
	public void KeyOpensAndClosesTheQuitDialog()
	{
		Commands.Load("EL000");
		Assert.False(Shown("ui012"));
		Run("key A");
		Assert.True(Shown("ui012"));
		Assert.Equal(1, Sounds("ClickSound"));
		Run("click ui012_04");
		Assert.False(Shown("ui012"));
		Run("key Escape", "click ui012_02");
		Assert.False(Shown("ui012"));
		Run("key A", "key A");
		Assert.False(Shown("ui012"));
		Run("key A", "click ui012_05");
		Assert.True(Host.quit);
	}

	[Fact]
	public void SpawnedSoundsRemoveThemselves()
	{
		Commands.Load("EL000");
		// A 1-second delay is about 50 frames of 0.02 s. The key's two frames plus 45 more leave
		// the sound in place, and ten more frames pass its removal.
		Run("key A", "wait 0.9");
		Assert.Equal(1, Sounds("ClickSound"));
		Run("wait 0.2");
		Assert.Equal(0, Sounds("ClickSound"));
	}

	[Fact]
	public void LevelStartsWithABorderedBoardOfPairs()
	{
		GameManager game = Level(3);
		// The outer ring starts empty, and the tiles are centred on the origin: id 0 sits at
		// (-3.5, -4.5) and id 79 at (3.5, 4.5).
		Assert.Equal(80, game._tiles.Count);
		for(int id = 0; id < 80; id++)
		{
			Tile tile = game._tiles[id];
			bool border = id < 8 || id >= 72 || id % 8 == 0 || id % 8 == 7;
			Assert.Equal(border, Removed(tile));
			Assert.Equal(id.ToString(), tile.name);
			Assert.Equal(new Vector3(id % 8 - 3.5f, id / 8 - 4.5f, 0f), tile.transform.position);
			Assert.True(border || Commands.Face(tile) == tile.idTex && tile.idTex >= 0 && tile.idTex < 25);
		}
		Assert.All(game._tiles.Where(t => t.type).GroupBy(t => t.idTex), faces => Assert.Equal(0, faces.Count() % 2));
		Assert.Equal("ui011_03", Sprite("ui011"));
		Assert.Equal(1f, Fill("ui010_03"), 2);
		Assert.Equal("3", GameObject.Find("ui009_num").GetComponent<UILabel>().text);
	}

	[Fact]
	public void ClicksSelectDeselectAndMatch()
	{
		GameManager game = PairedLevel(1);
		// Now 9 and 14 share face 0, and 10 and 13 share face 2, with the face-1 tiles 11 and 12
		// between them.
		game._tiles[10].Init(2);
		game._tiles[14].Init(0);
		Run("click 10");
		Assert.True(Commands.Selected(game._tiles[10]));
		Assert.Equal(1, Sounds("s03"));
		Run("click 11");
		Assert.False(Commands.Selected(game._tiles[10]) || Commands.Selected(game._tiles[11]) || Removed(game._tiles[11]));
		Run("click 9", "click 9");
		Assert.False(Commands.Selected(game._tiles[9]));
		Run("click 9", "click 14");
		Assert.True(Removed(game._tiles[9]) && Removed(game._tiles[14]));
		Assert.Equal(1, Sounds("s06"));
		// Row 1 is full between 9 and 14, so the route turns through the empty border row above
		// them.
		Assert.Equal("9 1 6 14", Path(game));
		Run("click 10", "click 13");
		Assert.Equal("10 2 5 13", Path(game));
		// The second path is 5 units long at 0.4 units per frame, about 13 frames, so one second
		// lets the segment finish and clear it.
		Run("wait 1");
		Assert.Equal(game._tiles[13].transform.position, game.drawLine.transform.position);
		Assert.Empty(game.drawLine.waypoints);
	}

	[Theory]
	[InlineData(9, 12, new[] { 10, 11 }, 24, "9 12")]
	[InlineData(9, 25, new[] { 17 }, 24, "9 25")]
	[InlineData(9, 18, new[] { 10 }, 24, "9 10 18")]
	[InlineData(17, 20, new[] { 25, 26, 27, 28 }, 24, "17 25 28 20")]
	[InlineData(9, 12, new int[0], 24, "9 1 4 12")]
	[InlineData(17, 20, new int[0], 24, null)]
	[InlineData(9, 10, new int[0], 23, null)]
	public void Compare_MatchesAlongPathsOfAtMostTwoTurns(int first, int second, int[] empty, int secondFace, string path)
	{
		// The routes are shown by their corners: straight, one turn at emptied 10, or two turns
		// through emptied row 3 or the border row. Tiles 17 and 20 fail when rows 1 and 3 are
		// full.
		GameManager game = Level(1);
		foreach(int id in empty)
		{
			game._tiles[id].type = false;
			game._tiles[id].transform.localScale = Vector3.zero;
		}
		game._tiles[first].Init(24);
		game._tiles[second].Init(secondFace);
		Run("click " + first, "click " + second);
		Assert.Equal(path != null, Removed(game._tiles[first]) && Removed(game._tiles[second]));
		Assert.Equal(path ?? "", Path(game));
		Assert.True(path != null || !Commands.Selected(game._tiles[first]) && !Commands.Selected(game._tiles[second]));
	}

	[Fact]
	public void TimerBarAndScoreFollowPlay()
	{
		PairedLevel(1);
		// Ten seconds is 500 frames, which leave 86 of 96 seconds on the bar; the frames spent
		// loading fall within two decimals.
		Run("wait 10");
		Assert.Equal(86f / 96f, Fill("ui010_03"), 2);
		ClearPairs(0, 2, 0);
		Assert.Equal(3.2f / 48f, Fill("ui008_03"), 4);
		ClearPairs(2, 5, 0);
		// Seven quick matches take 28 frames, less than a sound's second, so an s05 played during
		// them would still be counted.
		Assert.Equal(0, Sounds("s05"));
		ClearPairs(7, 2, 0);
		Assert.Equal(1, Sounds("s05"));
	}

	[Theory]
	[InlineData(24, 1, 2)]
	[InlineData(13, 2, 2)]
	[InlineData(0, 3, 3)]
	public void StarsFollowTheScoreAndOnlyTheBestIsKept(int slow, int stars, int best)
	{
		// The saved best starts at 2. Runs with 24 or 13 slow matches earn 1 or 2 stars and keep
		// it, while an all-fast run earns 3 and replaces it.
		PlayerPrefs.SetInt("LV01_star", 2);
		PairedLevel(1);
		ClearPairs(0, 24, slow);
		Assert.Equal(stars, PlayerPrefs.GetInt("stars_num"));
		Assert.Equal(best, PlayerPrefs.GetInt("LV01_star"));
		Assert.Equal("ui013_06_0" + stars, Sprite("ui013_06"));
	}

	[Fact]
	public void WinUnlocksAndGoesToTheNextLevel()
	{
		PairedLevel(8);
		ClearPairs(0, 24, 0);
		// A win hides the retry button and unlocks level 9; after level 9, next returns to the
		// map.
		Assert.True(Shown("ClearanceGUI") && !Shown("ui013_03"));
		Assert.Equal("ui013_07_08", Sprite("ui013_07"));
		Assert.Equal(1, PlayerPrefs.GetInt("LV09_Clearance"));
		Run("click ui013_05");
		Assert.Equal("ui011_09", Sprite("ui011"));
		PairedLevel(9);
		ClearPairs(0, 24, 0);
		Run("click ui013_05");
		Assert.Equal("EL000", Application.loadedLevelName);
	}

	[Fact]
	public void ReshuffleKeepsTheFacesAndStopsAtZero()
	{
		GameManager game = PairedLevel(1);
		ClearPairs(0, 1, 0);
		Run("click 11");
		string before = string.Join(",", game._tiles.Where(t => t.type).Select(t => t.idTex).OrderBy(f => f));
		Run("click ui009");
		Assert.Equal("2", GameObject.Find("ui009_num").GetComponent<UILabel>().text);
		Assert.False(Commands.Selected(game._tiles[11]));
		Assert.True(Removed(game._tiles[9]) && Removed(game._tiles[10]));
		// Faces are moved, not replaced: the sorted idTex values from before match the faces read
		// back from the textures.
		Assert.Equal(before, string.Join(",", game._tiles.Where(t => t.type).Select(t => Commands.Face(t)).OrderBy(f => f)));
		Run("click ui009", "click ui009");
		int[] faces = game._tiles.Select(t => t.idTex).ToArray();
		// The three presses used up the count of 3, so a fourth changes neither the label nor any
		// face.
		Run("click ui009");
		Assert.Equal("0", GameObject.Find("ui009_num").GetComponent<UILabel>().text);
		Assert.Equal(faces, game._tiles.Select(t => t.idTex));
	}

	[Fact]
	public void PauseStopsTheTimerAndClicks()
	{
		GameManager game = Level(1);
		float timer = Fill("ui010_03");
		// Pausing freezes the timer bar and ignores tile clicks until ui007_02 resumes play.
		Run("click ui007_01", "wait 2", "click 9");
		Assert.True(Shown("ui007_02") && !Shown("ui007_01"));
		Assert.Equal(timer, Fill("ui010_03"));
		Assert.False(Commands.Selected(game._tiles[9]));
		Run("click ui007_02", "click 9");
		Assert.True(Commands.Selected(game._tiles[9]));
	}

	[Fact]
	public void MusicAndSoundTogglesAreSaved()
	{
		GameManager game = Level(1);
		// A value of 1 means off: muting hides the music object s01, and with Sound at 1 a
		// selection spawns no s03.
		Run("click ui005_01");
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.True(Shown("ui005_02") && !Shown("s01"));
		Run("click ui005_02");
		Assert.True(Shown("s01"));
		Run("click ui006_01", "click 9");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.True(Shown("ui006_02") && Commands.Selected(game._tiles[9]));
		Assert.Equal(0, Sounds("s03"));
	}

	[Fact]
	public void TimeRunningOutShowsTheFailurePanel()
	{
		GameManager game = Level(1);
		// 96.1 seconds outlasts the timer. The failure panel then offers retry and back but not
		// next, and it blocks tile clicks.
		Run("wait 96.1", "click 9");
		Assert.True(Shown("ClearanceGUI") && Shown("ui013_03") && !Shown("ui013_05"));
		Assert.Equal("ui013_06_00", Sprite("ui013_06"));
		Assert.False(Commands.Selected(game._tiles[9]));
		Run("click ui013_03");
		Assert.Equal("EL001", Application.loadedLevelName);
		Assert.False(Shown("ClearanceGUI"));
		Run("wait 96.1", "click ui013_04");
		Assert.Equal("EL000", Application.loadedLevelName);
	}

	[Fact]
	public void KeyOpensThePauseMenu()
	{
		Level(1);
		// Escape pauses with a timeScale of 0, which zeroes Time.deltaTime here; resuming, or
		// leaving for the map, sets it back to 1.
		Run("key Escape");
		Assert.True(Shown("ReturnGUI"));
		Assert.Equal(0f, Time.timeScale);
		Run("click ui012_02");
		Assert.False(Shown("ReturnGUI"));
		Assert.Equal(1f, Time.timeScale);
		Run("key A", "click ui012_04", "key A", "key A");
		Assert.False(Shown("ReturnGUI"));
		Run("key A", "click ui012_03");
		Assert.Equal("EL000", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}
}
