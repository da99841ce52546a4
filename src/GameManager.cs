/*
 * Runs one level of a tile-pairing game on an x by y grid whose outer ring holds invisible empty
 * tiles, so connecting paths can run along the border. Start finds the UI objects and calls Spawn,
 * which makes matched pairs of tiles, shuffles them into the inner cells and indexes every cell in
 * _tiles row by row from the bottom-left, so a cell's id equals row*x+column. Each frame Update
 * counts down the timer and refreshes the bars and buttons. On a mouse release, SelectTile
 * collects two tiles and hands them to Compare, which tries a straight, a one-corner and a
 * two-corner path through empty cells while filling drawLine's waypoints. Matches raise score2,
 * with a bonus for quick successive matches; when the pairs or the time run out, Update grades
 * stars, stores records in PlayerPrefs and shows the result panel through Clearance or Failure.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour 
{
	/// <summary>
	/// Level number from 1 to 9; it selects the PlayerPrefs star and unlock keys, the level sprite
	/// and the next scene, and other values match none of those branches.
	/// </summary>
	public int levelnum;
	/// <summary>
	/// Tells CheckTwoStep whether Compare called it directly (two) or CheckThreeStep did (three),
	/// which changes which waypoints it appends.
	/// </summary>
	private enum stepType
	{
		one,
		two,
		three
	}

	private GameObject[] tagObject;
	/// <summary>
	/// Receives the matched route as transforms in waypoints; Compare moves it to the first tile
	/// before each test.
	/// </summary>
	public DrawLine drawLine;
	/// <summary>
	/// Grid width in cells, including the empty border column on each side; y is the height with
	/// its border rows.
	/// </summary>
	public int x;
	public int y;
	/// <summary>
	/// Seconds left; it counts down with scaled delta time, so it freezes while Time.timeScale is
	/// 0.
	/// </summary>
	float gametime;
	/// <summary>
	/// Reshuffles left, shown on ui009_num and spent by the ui009 button.
	/// </summary>
	public int reshuffle;
	/// <summary>
	/// Starting time, kept as the denominator of the timer bar.
	/// </summary>
	float gametime2;
	/// <summary>
	/// Number of inner tiles, the denominator of the progress bar and of the star ratio.
	/// </summary>
	float score;
	/// <summary>
	/// Points earned, 1 or 2.2 per match, so score2/score can exceed 1.
	/// </summary>
	float score2;
	public GameObject tilePrefab;//產生磚塊元件
	/// <summary>
	/// Filled by Spawn with two tiles per texture pick and emptied by CreatTile as it places them.
	/// </summary>
	public List<Tile> tiles;//亂數磚塊
	/// <summary>
	/// Every cell in row-major order from the bottom-left, so the index equals Tile.id and
	/// row*x+column; the path checks index it directly.
	/// </summary>
	public List<Tile> _tiles;//固定磚塊
	/// <summary>
	/// Scratch list for a reshuffle: refresh00 fills it and refresh01 empties it into tiles4.
	/// </summary>
	public List<Tile> tiles3;
	public List<Tile> tiles4;
	/// <summary>
	/// One empty placeholder per border cell, consumed in order by CreatTile.
	/// </summary>
	public List<Tile> tilesEdge;
	/// <summary>
	/// First selected tile; null means no selection is pending.
	/// </summary>
	Tile tileA;
	Tile tileB;
	/// <summary>
	/// Outcome of the path tests in Compare.
	/// </summary>
	bool destroy;
	Vector3 mousePos;//滑鼠座標
	stepType _stepType;
	private int tagObject2;
	/// <summary>
	/// Number of live inner tiles saved by refresh00, and the loop count of refresh01.
	/// </summary>
	private int tagObject3;
	private GameObject ui010_03;//倒數
	/// <summary>
	/// Pairs still on the board; the timer runs only while this is above zero.
	/// </summary>
	private int number_of_decks;
	private GameObject ui009;//重排
	private GameObject ui009_num;//重排次數
	private GameObject ui011;//關卡
	private GameObject ui008_03;//進度
	private GameObject ClearanceGUI;
	private GameObject ui013_02;
	private GameObject ui013_03;
	private GameObject ui013_04;
	private GameObject ui013_05;
	private GameObject ui013_06;
	private GameObject ui013_07;
	private GameObject ReturnGUI;
	private GameObject ui012_02;
	private GameObject ui012_03;//返回介面
	private GameObject ui012_04;//返回介面2
	private GameObject ui007_01;//暫停
	private GameObject ui007_02;//暫停
	private GameObject s01;
	private GameObject ui005_01;//關音樂
	private GameObject ui005_02;//開音樂
	private GameObject ui006_01;//關音效
	private GameObject ui006_02;//開音效
	/// <summary>
	/// Effect prefabs, instantiated only when the Sound preference is 0: s02 on a win, s03 on a
	/// tile click, s04 on a loss, s05 at a progress milestone, s06 on a match and s07 on a button.
	/// </summary>
	public GameObject s02;
	public GameObject s03;
	public GameObject s04;
	public GameObject s05;
	public GameObject s06;
	public GameObject s07;
	/// <summary>
	/// Once-flags, because Clearance and Failure run on every frame after the level ends; s05_num
	/// is the milestone stage from 0 to 3.
	/// </summary>
	int s02_num;
	int s04_num;
	int s05_num;






	
	/// <summary>
	/// Time.timeScale is global and survives scene loads, so the level resets it before anything
	/// else.
	/// </summary>
	void Start () 
	{	Time.timeScale = 1;



		// Two seconds per inner cell: x=8, y=10 gives 6*8*2 = 96 seconds, 24 pairs and a score of
		// 48.
		gametime = (x-2)*(y-2)*2;
		gametime2  = gametime;
		ui010_03 = GameObject.Find("ui010_03");
		number_of_decks = (x-2)*(y-2)/2;
		ui009 = GameObject.Find("ui009");
		ui009_num = GameObject.Find("ui009_num");
		ui011 = GameObject.Find("ui011");
		ui008_03 = GameObject.Find("ui008_03");
		// Seeds the last-match time with the full time, so a first match within 2.5 s of the start
		// earns the bonus.
		PlayerPrefs.SetFloat("floptime",gametime);
		score = (x-2)*(y-2);

		ClearanceGUI = GameObject.Find("ClearanceGUI");
		ui013_02 = GameObject.Find("ui013_02");
		ui013_03 = GameObject.Find("ui013_03");
		ui013_04 = GameObject.Find("ui013_04");
		ui013_05 = GameObject.Find("ui013_05");
		ui013_06 = GameObject.Find("ui013_06");
		ui013_07 = GameObject.Find("ui013_07");
		// The panel's children are looked up before it is deactivated, because GameObject.Find
		// returns only active objects; deactivating first would leave them null.
		ClearanceGUI.SetActiveRecursively(false);

		ReturnGUI = GameObject.Find("ReturnGUI");
		ui012_02 = GameObject.Find("ui012_02");
		ui012_03 = GameObject.Find("ui012_03");
		ui012_04 = GameObject.Find("ui012_04");
		// The same lookup-then-hide order as for the result panel.
		ReturnGUI.SetActiveRecursively(false);


		ui007_01 = GameObject.Find("ui007_01");
		ui007_02 = GameObject.Find("ui007_02");
		s01 = GameObject.Find("s01");
		ui005_01 = GameObject.Find("ui005_01");
		ui005_02 = GameObject.Find("ui005_02");
		ui006_01 = GameObject.Find("ui006_01");
		ui006_02 = GameObject.Find("ui006_02");


		//===================== 讓整個物件至於標準位置(0,0,0)
		transform.position = Vector3.zero;
		// Spawn relies on the zero position set just above: tiles are positioned in world space
		// and then parented, so their local positions equal their grid coordinates.
		Spawn();
		_stepType = stepType.one;
		s02_num=0;
		s04_num=0;
		s05_num =0;



	}


	//產生Tiles
	void Spawn()
	{
		//產生8x10 10板塊(滿版)
		float sum = (x*y - (2*x+2*y-4))*0.5f;



		// sum is half the inner cell count; with x=8, y=10 that is (80-32)/2 = 24 iterations, each
		// making two tiles with the same texture index from 0 to 24, so every tile has a partner.
		for (int i=0; i<sum; i++)
		{
			int rn = Random.Range(0,25);
			
			GameObject G1=Instantiate(tilePrefab) as GameObject;
			GameObject G2=Instantiate(tilePrefab) as GameObject;
			Tile s1=G1.GetComponent<Tile>();
			Tile s2=G2.GetComponent<Tile>();
			s1.Init(rn);
			s2.Init(rn);
			tiles.Add(s1);
			tiles.Add(s2);
		}



		// One placeholder per border cell: 2x+2y-4 of them, 32 for an 8 by 10 grid.
		for (int i=0; i<2*x+2*y-4; i++)
		{
			
			
			GameObject G1=Instantiate(tilePrefab) as GameObject;
			G1.name = "edage";
			Tile s1=G1.GetComponent<Tile>();
			
			tilesEdge.Add(s1);
			
		}




		//**8x10 10板塊 亂數排序
		CreatTile();
		
		
		
		//排序,設置左下方矩陣的ID
		for (int i = 0; i< _tiles.Count; i++)
		{
			// The loop index equals row*x+column because CreatTile filled _tiles row by row, and
			// the path checks rely on that.
			_tiles[i].transform.name = i.ToString();
			_tiles[i].id = i;
		}
		// Centres the grid on the origin: for x=8, columns 0..7 land at -3.5..3.5, and refresh00
		// tests border cells against these same world coordinates.
		transform.position = new Vector3(-(x/2.0f-0.5f),-(y/2.0f-0.5f),0);
	}



	//**8x10 10板塊 亂數排序
	void CreatTile()
	{
		//放置隨機物件。從左下至右依序放置
		int id = 0;
		float ypos = 0;
		// Rows run from the bottom (ypos) and columns from the left (xpos). Ring cells take the
		// next placeholder, shrunk to zero scale and marked type false so paths may cross them.
		// Inner cells take a random tile from the pool, which shuffles the pairs. The two pools
		// must hold exactly the counts Spawn made.
		for(int i = 0;i < y; i++)
		{
			float xpos = 0;
			for(int j = 0; j < x; j++)
			{
				if(i==0 || j==0 || i==(y-1) || j==(x-1))
				{
					tilesEdge[0].transform.position = new Vector3(xpos, ypos, 0);
					tilesEdge[0].pos     = new Vector2(xpos, ypos);
					tilesEdge[0].transform.parent = gameObject.transform;
					_tiles.Add(tilesEdge[0]);
					tilesEdge[0].transform.localScale = Vector3.zero;
					tilesEdge[0].type = false;
					tilesEdge.RemoveAt(0);
					
				}
				else
				{
					// Random.Range with int arguments excludes the upper bound, so rn is a valid
					// index into the shrinking pool.
					int rn = Mathf.FloorToInt(Random.Range(0,tiles.Count));
					tiles[rn].transform.position = new Vector3(xpos, ypos, 0);
					tiles[rn].pos     = new Vector2(xpos, ypos);
					tiles[rn].transform.parent = gameObject.transform;
					_tiles.Add(tiles[rn]);
					tiles.RemoveAt(rn);
				}
				xpos++;	
			}
			ypos++;
		}
	}












	//*更新
	void Update () 
	{
		// The clock stops once every pair is matched, so the win test below stays true on later
		// frames and Clearance runs again each frame.
		if(number_of_decks > 0)
		{
			gametime -= 1*Time.deltaTime;
		}

		if(gametime >=0)
		{

			// Each milestone sound plays once: s05_num advances 0, 1, 2, 3 as score2/score passes
			// one third, two thirds and one.
			if(s05_num == 0)
			{
				if(score2/score >= 0.33f)
				{

					s05_num =1;
					if(PlayerPrefs.GetInt("Sound") == 0)
					{
						Instantiate(s05,new Vector3(0,0,0),transform.rotation);
					}

				}
			}
			if(s05_num == 1)
			{
				if(score2/score >= 0.66f)
				{
					
					s05_num =2;
					if(PlayerPrefs.GetInt("Sound") == 0)
					{
						Instantiate(s05,new Vector3(0,0,0),transform.rotation);
					}
					
				}
			}
			if(s05_num == 2)
			{
				if(score2/score >= 1f)
				{
					
					s05_num =3;
					if(PlayerPrefs.GetInt("Sound") == 0)
					{
						Instantiate(s05,new Vector3(0,0,0),transform.rotation);
					}
					
				}
			}
		}



		// Failure is called on every frame after time runs out; s04_num keeps its sound to one
		// play.
		if(gametime < 0 && number_of_decks >0)
		{

			PlayerPrefs.SetInt("stars_num",0);
			print("時間到");
			Failure();
		}
		// Stars come from score2/score. With score 48 and 24 pairs, all plain matches give 24/48 =
		// 0.5, one star. Reaching 1.0, three stars, needs at least 20 bonus matches, since 2.2k +
		// (24-k) >= 48 gives k >= 20.
		if(number_of_decks==0 && gametime >=0)
		{
			if(score2/score < 0.33f)
			{
				PlayerPrefs.SetInt("stars_num",0);
				Failure();
			}


			if(score2/score >= 0.33f && score2/score < 0.66f)
			{
				// A level's stored best is raised only when the new star count is higher.
				PlayerPrefs.SetInt("stars_num",1);

				if(levelnum ==1 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV01_star"))
				{
					PlayerPrefs.SetInt("LV01_star",1);
				}
				if(levelnum ==2 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV02_star"))
				{
					PlayerPrefs.SetInt("LV02_star",1);
				}
				if(levelnum ==3 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV03_star"))
				{
					PlayerPrefs.SetInt("LV03_star",1);
				}
				if(levelnum ==4 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV04_star"))
				{
					PlayerPrefs.SetInt("LV04_star",1);
				}
				if(levelnum ==5 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV05_star"))
				{
					PlayerPrefs.SetInt("LV05_star",1);
				}
				if(levelnum ==6 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV06_star"))
				{
					PlayerPrefs.SetInt("LV06_star",1);
				}
				if(levelnum ==7 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV07_star"))
				{
					PlayerPrefs.SetInt("LV07_star",1);
				}
				if(levelnum ==8 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV08_star"))
				{
					PlayerPrefs.SetInt("LV08_star",1);
				}
				if(levelnum ==9 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV09_star"))
				{
					PlayerPrefs.SetInt("LV09_star",1);
				}
				Clearance();
			}

			if(score2/score >= 0.66f && score2/score < 1)
			{
				PlayerPrefs.SetInt("stars_num",2);

				if(levelnum ==1 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV01_star"))
				{
					PlayerPrefs.SetInt("LV01_star",2);
				}
				if(levelnum ==2 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV02_star"))
				{
					PlayerPrefs.SetInt("LV02_star",2);
				}
				if(levelnum ==3 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV03_star"))
				{
					PlayerPrefs.SetInt("LV03_star",2);
				}
				if(levelnum ==4 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV04_star"))
				{
					PlayerPrefs.SetInt("LV04_star",2);
				}
				if(levelnum ==5 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV05_star"))
				{
					PlayerPrefs.SetInt("LV05_star",2);
				}
				if(levelnum ==6 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV06_star"))
				{
					PlayerPrefs.SetInt("LV06_star",2);
				}
				if(levelnum ==7 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV07_star"))
				{
					PlayerPrefs.SetInt("LV07_star",2);
				}
				if(levelnum ==8 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV08_star"))
				{
					PlayerPrefs.SetInt("LV08_star",2);
				}
				if(levelnum ==9 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV09_star"))
				{
					PlayerPrefs.SetInt("LV09_star",2);
				}
				Clearance();
			}


			if(score2/score >= 1)
			{
				PlayerPrefs.SetInt("stars_num",3);

				if(levelnum ==1 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV01_star"))
				{
					PlayerPrefs.SetInt("LV01_star",3);
				}
				if(levelnum ==2 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV02_star"))
				{
					PlayerPrefs.SetInt("LV02_star",3);
				}
				if(levelnum ==3 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV03_star"))
				{
					PlayerPrefs.SetInt("LV03_star",3);
				}
				if(levelnum ==4 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV04_star"))
				{
					PlayerPrefs.SetInt("LV04_star",3);
				}
				if(levelnum ==5 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV05_star"))
				{
					PlayerPrefs.SetInt("LV05_star",3);
				}
				if(levelnum ==6 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV06_star"))
				{
					PlayerPrefs.SetInt("LV06_star",3);
				}
				if(levelnum ==7 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV07_star"))
				{
					PlayerPrefs.SetInt("LV07_star",3);
				}
				if(levelnum ==8 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV08_star"))
				{
					PlayerPrefs.SetInt("LV08_star",3);
				}
				if(levelnum ==9 && PlayerPrefs.GetInt("stars_num") > PlayerPrefs.GetInt("LV09_star"))
				{
					PlayerPrefs.SetInt("LV09_star",3);
				}
				Clearance();
			}
		

			print("過關");
			
		}



		// Timer bar as a fraction of the starting time; the progress bar below uses score2/score.
		ui010_03.GetComponent<UISprite>().fillAmount = gametime/gametime2;
		ui009_num.GetComponent<UILabel>().text = "" + reshuffle;

		ui008_03.GetComponent<UISprite>().fillAmount = score2/score;





		ui009.gameObject.GetComponent<UIImageButton>();
		// onClick is assigned, not added to, so repeating this every frame replaces the handler
		// instead of stacking handlers.
		UIEventListener.Get(ui009.gameObject).onClick = (go)=>{
			


			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				Instantiate(s07,new Vector3(0,0,0),transform.rotation);
			}

			// A reshuffle is spent only while some remain; the click sound plays either way.
			if(reshuffle>0)
			{
				reshuffle-=1;
				refresh00();
			}

		};




		// Shows the pause button while running and the resume button while paused.
		if(Time.timeScale ==1)
		{
		ui007_01.SetActiveRecursively(true);
		ui007_02.SetActiveRecursively(false);
		}
		if(Time.timeScale ==0)
		{
		ui007_01.SetActiveRecursively(false);
		ui007_02.SetActiveRecursively(true);
		}

		ui007_01.gameObject.GetComponent<UIImageButton>();
		UIEventListener.Get(ui007_01.gameObject).onClick = (go)=>{
			
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				Instantiate(s07,new Vector3(0,0,0),transform.rotation);
			}
				
			ui007_01.SetActiveRecursively(false);
			ui007_02.SetActiveRecursively(true);
			// Pausing through timeScale also freezes the countdown, which uses Time.deltaTime, and
			// the mouse check at the end of Update ignores clicks.
			Time.timeScale =0 ;
		};
		ui007_02.gameObject.GetComponent<UIImageButton>();
		UIEventListener.Get(ui007_02.gameObject).onClick = (go)=>{
			
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				Instantiate(s07,new Vector3(0,0,0),transform.rotation);
			}
				
			ui007_01.SetActiveRecursively(true);
			ui007_02.SetActiveRecursively(false);
			Time.timeScale =1;
		};







		// Music 0 means on, with the music object s01 enabled; the buttons below only write the
		// preference, and this poll updates the visuals on the next frame.
		if(PlayerPrefs.GetInt("Music") == 0)
		{
			ui005_01.SetActiveRecursively(true);
			ui005_02.SetActiveRecursively(false);
			s01.SetActiveRecursively(true);
		}
		if(PlayerPrefs.GetInt("Music") == 1)
		{
			ui005_01.SetActiveRecursively(false);
			ui005_02.SetActiveRecursively(true);
			s01.SetActiveRecursively(false);
		}



		ui005_01.gameObject.GetComponent<UIImageButton>();
		UIEventListener.Get(ui005_01.gameObject).onClick = (go)=>{
	
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				Instantiate(s07,new Vector3(0,0,0),transform.rotation);
			}
			PlayerPrefs.SetInt("Music",1);
		};
		ui005_02.gameObject.GetComponent<UIImageButton>();
		UIEventListener.Get(ui005_02.gameObject).onClick = (go)=>{
			
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				Instantiate(s07,new Vector3(0,0,0),transform.rotation);
			}
			PlayerPrefs.SetInt("Music",0);
		};




		// Sound 0 means effects on; every effect prefab in this class is instantiated only under
		// that test.
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			ui006_01.SetActiveRecursively(true);
			ui006_02.SetActiveRecursively(false);
		}
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			ui006_01.SetActiveRecursively(false);
			ui006_02.SetActiveRecursively(true);
		}


		
		
		ui006_01.gameObject.GetComponent<UIImageButton>();
		UIEventListener.Get(ui006_01.gameObject).onClick = (go)=>{
			
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				Instantiate(s07,new Vector3(0,0,0),transform.rotation);
			}
			// The click sound plays before Sound is set to 1, so turning effects off still gives
			// audible feedback.
			PlayerPrefs.SetInt("Sound",1);
		};
		ui006_02.gameObject.GetComponent<UIImageButton>();
		UIEventListener.Get(ui006_02.gameObject).onClick = (go)=>{
			
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				Instantiate(s07,new Vector3(0,0,0),transform.rotation);
			}
			PlayerPrefs.SetInt("Sound",0);
		};







		LevelShow();


		// A or Escape toggles the return menu.
		if(Input.GetKeyDown(KeyCode.A)  || Input.GetKeyDown(KeyCode.Escape))
		{
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				Instantiate(s07,new Vector3(0,0,0),transform.rotation);
			}
			SetupMenu();
		}
		// Clicks count only on release, with time left and the game unpaused.
		if(Input.GetMouseButtonUp(0) && gametime >= 0f  && Time.timeScale ==1)
		{//放開左鍵執行
			mousePos = Input.mousePosition;
			SelectTile();
		}
	}
	

	void SelectTile()
	{
		// Casts up to 256 units from the main camera; only hits tagged Plane are treated as tiles.
		Ray ray = Camera.mainCamera.ScreenPointToRay(mousePos);
		RaycastHit hit;
		int distance = 256;
		if(Physics.Raycast(ray, out hit, distance))
		{

			if(hit.collider.gameObject.tag == "Plane")
			{
				if(PlayerPrefs.GetInt("Sound") == 0)
				{
					Instantiate(s03,new Vector3(0,0,0),transform.rotation);
				}

				// The first click highlights tileA; the second highlights tileB and triggers
				// Compare, which clears both selections in every outcome.
				if(tileA == null)
				{
					tileA = hit.transform.GetComponent<Tile>();
					tileA.SetTileTexture(1);
				}
				else 
				{
					tileB = hit.transform.GetComponent<Tile>();
					tileB.SetTileTexture(1);
					Compare(tileA,tileB);
				}
			}
		}
	}
	
	/// <summary>
	/// Tries paths of growing length between the two tiles and stops at the first success: straight
	/// along a row or column, then one corner, then two corners. drawLine.waypoints starts with
	/// tile1, and each check appends the rest of the route only when it succeeds.
	/// </summary>
	void Compare(Tile tile1, Tile tile2 )
	{
		
		//暫時型別
		_stepType = stepType.one;
		
		//移動線段到該位子 把第一個目的地存進去
		drawLine.waypoints.Add(tile1.transform);
		//回到tileA
		drawLine.transform.position = tile1.transform.position;


		// Reset here so a result from the previous pair cannot carry over.
		destroy = false;
		
		//清除同位子牌組
		if(tile1.pos.x == tile2.pos.x && tile1.pos.y == tile2.pos.y)
		{
			print("清除同位子牌組");
			drawLine.ClearPath();
			
			tileA.SetTileTexture(0);
			tileB.SetTileTexture(0);
			tileA = null;
			tileB = null;
			
			return;
		}
		
		
		
		
		//縱向
		if(tile1.pos.x == tile2.pos.x && tile1.pos.y != tile2.pos.y)
		{
			// CheckY also requires equal textures; when it fails, the corner tests below still
			// run.
			destroy = CheckY(tile1,tile2);
			
			
			
		
			//確認可以消除兩個牌組
			if(destroy)
			{

				
				//結束點也存進去
				drawLine.waypoints.Add(tile2.transform);
				
			}
		}
		
		
		//橫向
		if(tile1.pos.x != tile2.pos.x && tile1.pos.y == tile2.pos.y)
		{

			destroy = CheckX(tile1,tile2);
			
			
			
		
			if(destroy)
			{

				
				
				drawLine.waypoints.Add(tile2.transform);
				
			}
		}
		
		
		
		//fail
		if(destroy == false)
		{
			// _stepType is set before each call so CheckTwoStep knows whether to append b itself.
			_stepType = stepType.two;
			destroy = CheckTwoStep(tile1,tile2);
			
			
			//fail
			if(destroy == false)
			{
				_stepType = stepType.three;
				destroy = CheckThreeStep(tile1,tile2);
				
			}
		}
		
		

		if(destroy)
		{
			// Removed tiles stay in _tiles: zero scale hides them, and type false lets later paths
			// pass through their cells.
			tile1.transform.localScale = Vector3.zero;
			tile2.transform.localScale = Vector3.zero;
			tile1.type = false;
			tile2.type =  false;
			
			tileA = null;
			tileB = null;
			
			//線段移動到該位子
			drawLine.MoveToWaypoint();

			number_of_decks -= 1;

			print("==============="+tile1.transform.position);
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				Instantiate(s06,new Vector3(0,0,0),transform.rotation);
			}




			// Bonus for quick successive matches: floptime holds gametime at the last match, and
			// gametime counts down, so a match within 2.5 s scores 2.2. Last match at 60 and now
			// 58 gives 57.5 <= 58, a bonus; now 57 gives 57.5 > 57, one point.
			if(PlayerPrefs.GetFloat("floptime")-2.5f <= gametime)
			{
				score2 += 2.2f;
				PlayerPrefs.SetFloat("floptime",gametime);
			}
			else{
				score2 += 1;
				PlayerPrefs.SetFloat("floptime",gametime);
			}


			print("score2="+score2);
			print(PlayerPrefs.GetFloat("floptime"));

		}
		else 
		{
				// No path was found: the route is dropped and both tiles are unhighlighted so the
				// player can choose again.
				drawLine.ClearPath();

			tileA.SetTileTexture(0);
			tileB.SetTileTexture(0);
			
			tileA = null;
			tileB = null;
			
			return;
		}
	}
	
	
	
	/// <summary>
	/// For two tiles in one row, true when their textures match and every cell strictly between
	/// them is empty. Since ids are row*x+column, those cells are just the ids between: ids 10 and
	/// 13 test 11 and 12, and ids 10 and 11 return true at once as neighbours. Callers must pass
	/// tiles in the same row.
	/// </summary>
	bool CheckX(Tile a, Tile b)
	{
		bool result = true;
		if(a.idTex == b.idTex)
		{
			int min ;
			int max ;
			
			CompareID(a,b, out min, out max);

			min++;
			
			//相鄰
			if(min == max)
			{	
				return true;
			}
			
			
			//主要邏輯
			for(int i= min; i < max; i++)
			{
				if(_tiles[i].type == true)
				{
					result = false;
					break;
				}
			}
			
			return result;
		}
		return false;
	}
	
	/// <summary>
	/// Column counterpart of CheckX: cells in one column differ by x in id, so the scan starts one
	/// row above the lower tile and steps by x. With x=8, ids 9 and 33 test 17 and 25, while ids 9
	/// and 17 are neighbours.
	/// </summary>
	bool CheckY(Tile a, Tile b)
	{
		
		bool result = true;
		
		if(a.idTex == b.idTex)
		{
			int min;
			int max;
			
			CompareID(a,b, out min, out max);
			
			min += x;

			
			//相鄰
			if(min == max)
			{	
				return true;
			}
			for(int i= min; i < max;)
			{
				if(_tiles[i].type == true)
				{
					result = false;
					break;
				}
				i+=x;
				
			}
			
			return result;
		}
		return false;
	}
	
	/// <summary>
	/// Looks for an L-shaped path with one corner in an empty cell. The corner takes its row from
	/// one tile and its column from the other. Its idTex is overwritten with a tile's texture, so
	/// the straight checks, which compare textures, pass only when a and b share a texture. Returns
	/// false at once when a and b share a row or column.
	/// </summary>
	bool CheckTwoStep(Tile a, Tile b)
	{

		//不在同一橫或直線上
		if(a.pos.x != b.pos.x && a.pos.y != b.pos.y)
		{
			//a. 座標圖 ab為對角線 此id為左下右上或右下左上 分別兩個
			//a.idTex只是片狀圖號碼。   a.id才是片位置號碼
			int id = (int)(a.pos.y*x+b.pos.x);

			//左下右上測試點
			if(!_tiles[id].type)
			{
				_tiles[id].idTex = a.idTex;//設置左下右上測試點tex  此為暫時測試用 片狀號碼
				if(CheckY(_tiles[id], b) && CheckX(a,_tiles[id]))
				{
					// Called directly, the route is complete here; called from CheckThreeStep,
					// only the corner is added and the caller appends the rest.
					if(_stepType == stepType.two)
					{
					drawLine.waypoints.Add(_tiles[id].transform);

						drawLine.waypoints.Add(b.transform);

					}
					else if(_stepType == stepType.three)
						
					{
						drawLine.waypoints.Add(_tiles[id].transform);

						print("=====================:" + 1);

					}


					
					return true;
				}
				
			}
			
			
			//b. 右下左上
			id = (int)(b.pos.y*x+a.pos.x);
			
			//右下左上 測試點
			if(!_tiles[id].type)
			{
				// Second corner: b's row and a's column. CheckY covers a to the corner, and CheckX
				// covers the corner to b.
				_tiles[id].idTex = b.idTex;
				if(CheckY(a, _tiles[id]) && CheckX(b,_tiles[id]))
				{
					if(_stepType == stepType.two)
					{

						drawLine.waypoints.Add(_tiles[id].transform);
						
						
						drawLine.waypoints.Add(b.transform);
						
					}			
					else if(_stepType == stepType.three)
					{
						
						drawLine.waypoints.Add(_tiles[id].transform);
						
						print("=====================:" + 2);
						
					}

					
					return true;
				}
				
				
				
			}
			
			
			
		}
		
		return false;
	}
	
	/// <summary>
	/// Two-corner path: each empty cell in straight sight of b, from ComparePoints, is tried as the
	/// second corner, and CheckTwoStep finds the first corner from a. If none works, the cells in
	/// sight of a are tried with b as the start. ComparePoints walks to the grid edge and the
	/// border ring is empty, so such paths can run around the outside of the tiles.
	/// </summary>
	bool CheckThreeStep(Tile a, Tile b)
	{
		print("a:"+a.idTex +"b:" +b.idTex );
		
		bool returnValue = false;
		//檢測第一個 可能的角落的點
		
		print ("returnValue:" + returnValue);
		
		List<Tile> temp;
		ComparePoints(b, out temp);
		
		//檢查點要移動的點.  與b遞迴  檢查兩次
		for(int i = 0; i < temp.Count ;i++)
		{
			returnValue = CheckTwoStep(a,temp[i]);
			if(returnValue)
			{

				// The route so far is a and the first corner; the cell in sight of b and b itself
				// complete it.
				drawLine.waypoints.Add(temp[i].transform);


				drawLine.waypoints.Add(b.transform);


				return returnValue;
			}
		}
		
		//fail  繼續進行
		if(returnValue == false)
		{
			List<Tile> temp2;
			ComparePoints(a, out temp2);
			print (a.name);
			print (b.name);

			for(int i = 0; i < temp2.Count ;i++)
			{
				print ("--------------"+ b.idTex);
				
				returnValue = CheckTwoStep(b,temp2[i]);
				
				if(returnValue)
				{
					// CheckTwoStep has just added the corner next to b, so temp2[i], next to a, goes before it.
					drawLine.waypoints.Insert(drawLine.waypoints.Count - 1, temp2[i].transform);


					drawLine.waypoints.Add(b.transform);

					return returnValue;
				}
			}
			
		}
		
		
		
		return returnValue;
	}
	
	
	
	
	
	
	
	
	/// <summary>
	/// Collects the empty cells in straight sight of a, each walk stopping at the first occupied
	/// cell or at the grid edge. Each collected cell gets a's idTex as a scratch value, so the
	/// texture comparison in CheckTwoStep matches it to a.
	/// </summary>
	void ComparePoints(Tile a, out List<Tile> comparePoints)
	{
		print ("a.idtex" + a.idTex);
		comparePoints = new List<Tile>();
		comparePoints.Clear();
		////左方遍歷
		for(int i = (int)a.pos.y-1; i> -1; i--)
		{
			// Walks down a's column, toward lower rows.
			int id = (int)(i*x +a.pos.x);
			
			//找到沒有東西的片
			if(_tiles[id].type == false)
			{
				comparePoints.Add(_tiles[id]);
				_tiles[id].idTex = a.idTex;
				
				print ("_tiles [id].idTex = a.idTex; " + _tiles [id].idTex);
				
			}
			//找到下一個片
			else 
			{
				break;
			}
		}
		
		
		//右方遍歷
		for(int i = (int)a.pos.y+1; i< y; i++)
		{
			// Walks up a's column.
			int id = (int)(i*x + a.pos.x);
			if(_tiles[id].type == false)
			{
				comparePoints.Add(_tiles[id]);
				_tiles[id].idTex = a.idTex;
				
				
				print ("_tiles [id].idTex = a.idTex; " + _tiles [id].idTex);
				
			}
			
			else 
			{
				break;
			}
			
		}
		
		
		//上方遍歷
		for(int i = (int)a.pos.x-1; i> -1; i--)
		{
			// Walks left along a's row.
			int id = (int)(a.pos.y*x + i);
			//找下一個片在能這個片的範圍內  找到下一個點，找到之後停止

			if(_tiles[id].type == false)
			{
				comparePoints.Add(_tiles[id]);
				_tiles[id].idTex = a.idTex;
				
				
				print ("_tiles [id].idTex = a.idTex; " + _tiles [id].idTex);
				
			}
			
			else 
			{
				break;
			}
			
		}
		
		
		
		//下方遍歷
		for(int i = (int)a.pos.x+1; i<x;i++)
		{
			// Walks right along a's row.
			int id = (int)(a.pos.y*x + i);
			
			
			if(_tiles[id].type == false)
			{
				comparePoints.Add(_tiles[id]);
				
				_tiles[id].idTex = a.idTex;
				print ("_tiles [id].idTex = a.idTex; " + _tiles [id].idTex);
				
			}
			else 
			{
				break;
			}
		}
	}
	
	/// <summary>
	/// Orders the two ids so the scans in CheckX and CheckY can run upward from min.
	/// </summary>
	void CompareID(Tile a,Tile b,  out int min, out int max)
	{
		
		if(a.id < b.id)
		{
			min = a.id;
			max = b.id;
		}
		else 
		{
			min = b.id;
			max = a.id;
		}
		
	}




	/// <summary>
	/// Reshuffle: clears any half-made selection, then gathers every live inner tile, saves its
	/// texture index under a numbered PlayerPrefs key and lists it in tiles3 for refresh01.
	/// </summary>
	void refresh00(){
		if(tileB != null)
		{
			tileB.SetTileTexture(0);
		}
		if(tileA != null)
		{
			tileA.SetTileTexture(0);
		}
		tileB = null;
		tileA = null;
		
		tagObject3=0;
		tagObject = GameObject.FindGameObjectsWithTag("Plane");
		tagObject2 =tagObject.Length;
		int t=0;
		for (var i=0;i<tagObject.Length;i++) {
			// Skips border cells by comparing world positions with the centred grid's outer
			// columns and rows (for x=8, -3.5 and 3.5), and skips matched tiles, whose scale is
			// zero.
			if(tagObject[i].transform.position.x !=  -(x/2.0f-0.5f)
			   && tagObject[i].transform.position.y != -(y/2.0f-0.5f)
			   && tagObject[i].transform.position.x != (x-1) -(x/2.0f-0.5f)
			   && tagObject[i].transform.position.y != (y-1) -(y/2.0f-0.5f)
			   && tagObject[i].transform.localScale != new Vector3(0,0,0))
			{
				// Keys are numbered 1 to t in the order found; refresh01 reads them back with the
				// same numbering.
				string keyA = "uygiu_"+(t+1)+"_01";
				
				PlayerPrefs.SetInt(keyA,tagObject[i].GetComponent<Tile>().idTex);
				
				
				tiles3.Add(tagObject[i].GetComponent<Tile>());
				tagObject3++;
				t++;
			}	
		}
		refresh01();
	}
	/// <summary>
	/// Deals the saved texture indices back onto randomly chosen tiles from tiles3, each tile once,
	/// so the same set of textures, and therefore the same pairs, ends up in new cells.
	/// </summary>
	void refresh01(){
		for (int i=0;i<tagObject3;i++) {
			int rn = Mathf.FloorToInt(Random.Range(0,tiles3.Count));
			string keyB = "uygiu_"+(i+1)+"_01";
			Tile tt =tiles3[rn];
			tt.idTex = PlayerPrefs.GetInt(keyB);
			// The texture sheet is a 5 by 5 grid indexed from the top-left: idTex 7 gives row 1,
			// column 2 and offset (0.4, 0.6).
			int yy= PlayerPrefs.GetInt(keyB)/5;
			int xx= PlayerPrefs.GetInt(keyB)%5;
			tt.renderer.material.SetTextureOffset ("_MainTex", new Vector2(xx/5.0f,(4-yy)/5.0f));
			tiles4.Add(tt);
			
			
			tiles3.RemoveAt(rn);
		}
	}
	/// <summary>
	/// Runs every frame from Update; sets the level label sprite and leaves it unchanged for levels
	/// outside 1 to 9.
	/// </summary>
	void LevelShow(){
		
		
		if(levelnum == 1)
		{
			ui011.GetComponent<UISprite>().spriteName = "ui011_01";
		}
		
		if(levelnum == 2)
		{
			ui011.GetComponent<UISprite>().spriteName = "ui011_02";
		}
		if(levelnum == 3)
		{
			ui011.GetComponent<UISprite>().spriteName = "ui011_03";
		}
		if(levelnum == 4)
		{
			ui011.GetComponent<UISprite>().spriteName = "ui011_04";
		}
		if(levelnum == 5)
		{
			ui011.GetComponent<UISprite>().spriteName = "ui011_05";
		}
		if(levelnum == 6)
		{
			ui011.GetComponent<UISprite>().spriteName = "ui011_06";
		}
		if(levelnum == 7)
		{
			ui011.GetComponent<UISprite>().spriteName = "ui011_07";
		}
		if(levelnum == 8)
		{
			ui011.GetComponent<UISprite>().spriteName = "ui011_08";
		}
		if(levelnum == 9)
		{
			ui011.GetComponent<UISprite>().spriteName = "ui011_09";
		}
		
		
		
	}


	/// <summary>
	/// Win panel, called every frame once the level is won. s02_num keeps the sound to one play,
	/// and the rest rewrites the same state on each call.
	/// </summary>
	void Clearance(){
		
		
		if(s02_num == 0)
		{
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				Instantiate(s02,new Vector3(0f,0f,0f),transform.rotation);
			}
			s02_num =1;
		}

		ClearanceGUI.SetActiveRecursively(true);
		// The reload button ui013_03 is hidden and the next button ui013_05 is shown; Failure does
		// the reverse.
		ui013_03.SetActiveRecursively(false);
		ui013_04.SetActiveRecursively(true);
		ui013_05.SetActiveRecursively(true);

		if(PlayerPrefs.GetInt("stars_num") == 1)
		{
			ui013_06.GetComponent<UISprite>().spriteName = "ui013_06_01";
		}
		if(PlayerPrefs.GetInt("stars_num") == 2)
		{
			ui013_06.GetComponent<UISprite>().spriteName = "ui013_06_02";
		}
		if(PlayerPrefs.GetInt("stars_num") == 3)
		{
			ui013_06.GetComponent<UISprite>().spriteName = "ui013_06_03";
		}

		if(levelnum == 1)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_01";
		}
		if(levelnum == 2)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_02";
		}
		if(levelnum == 3)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_03";
		}
		if(levelnum == 4)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_04";
		}
		if(levelnum == 5)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_05";
		}
		if(levelnum == 6)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_06";
		}
		if(levelnum == 7)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_07";
		}
		if(levelnum == 8)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_08";
		}
		if(levelnum == 9)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_09";
		}
		
		ui013_02.gameObject.GetComponent<UIImageButton>();
		UIEventListener.Get(ui013_02.gameObject).onClick = (go)=>{
			
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				Instantiate(s07,new Vector3(0,0,0),transform.rotation);
			}
			Application.LoadLevel("EL000");
			
		};
		
		ui013_04.gameObject.GetComponent<UIImageButton>();
		UIEventListener.Get(ui013_04.gameObject).onClick = (go)=>{
			
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				Instantiate(s07,new Vector3(0,0,0),transform.rotation);
			}
			Application.LoadLevel("EL000");
			
		};
		ui013_05.gameObject.GetComponent<UIImageButton>();
		// Next loads the scene numbered one past levelnum; level 9 returns to EL000.
		UIEventListener.Get(ui013_05.gameObject).onClick = (go)=>{
			
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				Instantiate(s07,new Vector3(0,0,0),transform.rotation);
			}
			if(levelnum == 1)
			{
				Application.LoadLevel("EL002");
			}
			
			if(levelnum == 2)
			{
				Application.LoadLevel("EL003");
			}
			if(levelnum == 3)
			{
				Application.LoadLevel("EL004");
			}
			if(levelnum == 4)
			{
				Application.LoadLevel("EL005");
			}
			if(levelnum == 5)
			{
				Application.LoadLevel("EL006");
			}
			if(levelnum == 6)
			{
				Application.LoadLevel("EL007");
			}
			if(levelnum == 7)
			{
				Application.LoadLevel("EL008");
			}
			if(levelnum == 8)
			{
				Application.LoadLevel("EL009");
			}
			if(levelnum == 9)
			{
				Application.LoadLevel("EL000");
			}
			
			
		};
		
		// Unlocks the following level by setting its Clearance key, for levels 1 to 8.
		if(levelnum == 1)
		{
			PlayerPrefs.SetInt("LV02_Clearance",1);
		}
		
		if(levelnum == 2)
		{
			PlayerPrefs.SetInt("LV03_Clearance",1);
		}
		if(levelnum == 3)
		{
			PlayerPrefs.SetInt("LV04_Clearance",1);
		}
		if(levelnum == 4)
		{
			PlayerPrefs.SetInt("LV05_Clearance",1);
		}
		if(levelnum == 5)
		{
			PlayerPrefs.SetInt("LV06_Clearance",1);
		}
		if(levelnum == 6)
		{
			PlayerPrefs.SetInt("LV07_Clearance",1);
		}
		if(levelnum == 7)
		{
			PlayerPrefs.SetInt("LV08_Clearance",1);
		}
		if(levelnum == 8)
		{
			PlayerPrefs.SetInt("LV09_Clearance",1);
		}
	}

	/// <summary>
	/// Loss panel, called every frame after a loss in the same way as Clearance; it shows the
	/// zero-star sprite and the reload button, which restarts the current scene.
	/// </summary>
	void Failure(){
		
		if(s04_num == 0)
		{
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				Instantiate(s04,new Vector3(0f,0f,0f),transform.rotation);
			}
			s04_num =1;
		}

		ClearanceGUI.SetActiveRecursively(true);
		ui013_03.SetActiveRecursively(true);
		ui013_04.SetActiveRecursively(true);
		ui013_05.SetActiveRecursively(false);
		
		ui013_06.GetComponent<UISprite>().spriteName = "ui013_06_00";
		
		if(levelnum == 1)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_01";
		}
		if(levelnum == 2)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_02";
		}
		if(levelnum == 3)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_03";
		}
		if(levelnum == 4)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_04";
		}
		if(levelnum == 5)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_05";
		}
		if(levelnum == 6)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_06";
		}
		if(levelnum == 7)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_07";
		}
		if(levelnum == 8)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_08";
		}
		if(levelnum == 9)
		{
			ui013_07.GetComponent<UISprite>().spriteName = "ui013_07_09";
		}
		
		ui013_02.gameObject.GetComponent<UIImageButton>();
		UIEventListener.Get(ui013_02.gameObject).onClick = (go)=>{
			
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				Instantiate(s07,new Vector3(0,0,0),transform.rotation);
			}

			Application.LoadLevel("EL000");
		};
		
		ui013_04.gameObject.GetComponent<UIImageButton>();
		UIEventListener.Get(ui013_04.gameObject).onClick = (go)=>{
			
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				Instantiate(s07,new Vector3(0,0,0),transform.rotation);
			}

			Application.LoadLevel("EL000");
		};
		ui013_03.gameObject.GetComponent<UIImageButton>();
		UIEventListener.Get(ui013_03.gameObject).onClick = (go)=>{
			
			if(PlayerPrefs.GetInt("Sound") == 0)
			{
				Instantiate(s07,new Vector3(0,0,0),transform.rotation);
			}

			Application.LoadLevel(Application.loadedLevelName);
		};
	}

	/// <summary>
	/// Toggles the return menu unless the result panel is showing. Opening it pauses with timeScale
	/// 0, and each of its buttons sets timeScale back to 1, including before a scene load, since
	/// timeScale persists across scenes.
	/// </summary>
	void SetupMenu(){
		if(ClearanceGUI.activeInHierarchy == false)
		{
			// Set to 0 first; the branch below sets it back to 1 when the menu was already open.
			Time.timeScale=0;
			if(ReturnGUI.activeInHierarchy==true)
			{
				Time.timeScale=1;
				ReturnGUI.SetActiveRecursively(false);
			}else{
				
				
				
				ReturnGUI.SetActiveRecursively(true);
				
				ui012_02.gameObject.GetComponent<UIImageButton>();
				UIEventListener.Get(ui012_02.gameObject).onClick = (go)=>{
					if(PlayerPrefs.GetInt("Sound") == 0)
					{
						Instantiate(s07,new Vector3(0,0,0),transform.rotation);
					}
					Time.timeScale=1 ;
					ReturnGUI.SetActiveRecursively(false);
				};
				
				
				ui012_03.gameObject.GetComponent<UIImageButton>();
				UIEventListener.Get(ui012_03.gameObject).onClick = (go)=>{
					
					if(PlayerPrefs.GetInt("Sound") == 0)
					{
						Instantiate(s07,new Vector3(0,0,0),transform.rotation);
					}

					Time.timeScale=1 ;
					Application.LoadLevel("EL000");
				};
				
				ui012_04.gameObject.GetComponent<UIImageButton>();
				UIEventListener.Get(ui012_04.gameObject).onClick = (go)=>{
					if(PlayerPrefs.GetInt("Sound") == 0)
					{
						Instantiate(s07,new Vector3(0,0,0),transform.rotation);
					}

					Time.timeScale=1 ;
					ReturnGUI.SetActiveRecursively(false);
				};
				
			}
		}
	}
	
}
