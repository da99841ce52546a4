/*
 * Runs a level-select menu. Start caches scene objects by name, hides the ui012 panel and seeds
 * any missing PlayerPrefs keys with defaults. After that, every frame Update re-reads the stored
 * progress to set each level icon and its star sprite, turns a left click into a raycast that
 * loads a level only if it is unlocked, wipes all saved keys on X, and toggles the ui012 panel on
 * A or Escape. Every click path spawns the ClickSound prefab only while the "Sound" key holds 0.
 */
using UnityEngine;

public class _01_MenuUI : MonoBehaviour 
{
	/// <summary>
	/// Level icons, paired by number with the LV01–LV09 keys; TouchObj also matches their names
	/// against the clicked collider, so the scene objects must keep these exact names.
	/// </summary>
	GameObject ui002_01;
	GameObject ui002_02;
	GameObject ui002_03;
	GameObject ui002_04;
	GameObject ui002_05;
	GameObject ui002_06;
	GameObject ui002_07;
	GameObject ui002_08;
	GameObject ui002_09;
	
	/// <summary>
	/// Star displays, one per level, whose sprite StarsJudgment picks from the matching LVxx_star
	/// value.
	/// </summary>
	GameObject ui003_01;
	GameObject ui003_02;
	GameObject ui003_03;
	GameObject ui003_04;
	GameObject ui003_05;
	GameObject ui003_06;
	GameObject ui003_07;
	GameObject ui003_08;
	GameObject ui003_09;
	
	public GameObject ClickSound;//按鈕音效
	
	/// <summary>
	/// Popup panel toggled by A or Escape, with three button children that get click handlers each
	/// time it opens.
	/// </summary>
	GameObject ui012;
	GameObject ui012_02;//確定鈕
	GameObject ui012_04;//xx鈕
	GameObject ui012_05;//離開鈕
	
	// Use this for initialization
	void Start () 
	{
		ui002_01 = GameObject.Find("ui002_01");
		ui002_02 = GameObject.Find("ui002_02");
		ui002_03 = GameObject.Find("ui002_03");
		ui002_04 = GameObject.Find("ui002_04");
		ui002_05 = GameObject.Find("ui002_05");
		ui002_06 = GameObject.Find("ui002_06");
		ui002_07 = GameObject.Find("ui002_07");
		ui002_08 = GameObject.Find("ui002_08");
		ui002_09 = GameObject.Find("ui002_09");
		
		ui003_01 = GameObject.Find("ui003_01");
		ui003_02 = GameObject.Find("ui003_02");
		ui003_03 = GameObject.Find("ui003_03");
		ui003_04 = GameObject.Find("ui003_04");
		ui003_05 = GameObject.Find("ui003_05");
		ui003_06 = GameObject.Find("ui003_06");
		ui003_07 = GameObject.Find("ui003_07");
		ui003_08 = GameObject.Find("ui003_08");
		ui003_09 = GameObject.Find("ui003_09");
		
		ui012 = GameObject.Find("ui012");
		ui012_02 = GameObject.Find("ui012_02");
		ui012_04 = GameObject.Find("ui012_04");
		ui012_05 = GameObject.Find("ui012_05");
		
		ui012.SetActiveRecursively(false);
		
		// Runs after the lookups, so the first Update already reads seeded keys.
		ArchiveJudgment();
	}
	
	

	
	//存檔數量
	void ArchiveJudgment()
	{
		//關卡通關判定
		if(!PlayerPrefs.HasKey("LV01_Clearance"))
		{
			// Level 1 is the only level seeded as cleared (1), so on a fresh save it is the only
			// one that can be clicked; levels 2–9 start locked at 0.
			PlayerPrefs.SetInt("LV01_Clearance", 1);
		}
		
		if(!PlayerPrefs.HasKey("LV02_Clearance"))
		{
			// HasKey guards mean these defaults apply only on first run or after the X wipe, and
			// never overwrite stored progress.
			PlayerPrefs.SetInt("LV02_Clearance", 0);
		}
		
		if(!PlayerPrefs.HasKey("LV03_Clearance"))
		{
			PlayerPrefs.SetInt("LV03_Clearance", 0);
		}

		if(!PlayerPrefs.HasKey("LV04_Clearance"))
		{
			PlayerPrefs.SetInt("LV04_Clearance", 0);
		}
		
		if(!PlayerPrefs.HasKey("LV05_Clearance"))
		{
			PlayerPrefs.SetInt("LV05_Clearance", 0);
		}
		
		if(!PlayerPrefs.HasKey("LV06_Clearance"))
		{
			PlayerPrefs.SetInt("LV06_Clearance", 0);
		}
		
		if(!PlayerPrefs.HasKey("LV07_Clearance"))
		{
			PlayerPrefs.SetInt("LV07_Clearance", 0);
		}
		
		if(!PlayerPrefs.HasKey("LV08_Clearance"))
		{
			PlayerPrefs.SetInt("LV08_Clearance", 0);
		}
		
		if(!PlayerPrefs.HasKey("LV09_Clearance"))
		{
			PlayerPrefs.SetInt("LV09_Clearance", 0);
		}
		
		//關卡星星的判定
		if(!PlayerPrefs.HasKey("LV01_star"))
		{
			// A star value of 0 matches none of StarsJudgment's cases, so the star sprite stays as
			// the scene set it.
			PlayerPrefs.SetInt("LV01_star", 0);
		}
		
		if(!PlayerPrefs.HasKey("LV02_star"))
		{
			PlayerPrefs.SetInt("LV02_star", 0);
		}
		
		if(!PlayerPrefs.HasKey("LV03_star"))
		{
			PlayerPrefs.SetInt("LV03_star", 0);
		}
		
		if(!PlayerPrefs.HasKey("LV04_star"))
		{
			PlayerPrefs.SetInt("LV04_star", 0);
		}
		
		if(!PlayerPrefs.HasKey("LV05_star"))
		{
			PlayerPrefs.SetInt("LV05_star", 0);
		}
		
		if(!PlayerPrefs.HasKey("LV06_star"))
		{
			PlayerPrefs.SetInt("LV06_star", 0);
		}
		
		if(!PlayerPrefs.HasKey("LV07_star"))
		{
			PlayerPrefs.SetInt("LV07_star", 0);
		}
		
		if(!PlayerPrefs.HasKey("LV08_star"))
		{
			PlayerPrefs.SetInt("LV08_star", 0);
		}
		
		if(!PlayerPrefs.HasKey("LV09_star"))
		{
			PlayerPrefs.SetInt("LV09_star", 0);
		}
		
		// Music is only seeded here; Sound is read throughout this class, where 0 means click
		// sounds play.
		if(!PlayerPrefs.HasKey("Music"))
		{
			PlayerPrefs.SetInt("Music", 0);
		}
		
		if(!PlayerPrefs.HasKey("Sound"))
		{
			PlayerPrefs.SetInt("Sound", 0);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Called every frame. The sprites are only ever set, never reset, so a value that drops
		// back to 0 leaves the icon unchanged until the scene reloads.
		PassJudgment();
		StarsJudgment();
		
		// Button 0 is the left mouse button; on touch devices Unity also reports a tap through
		// this call.
		if(Input.GetMouseButtonDown(0))
		{
			TouchObj();
		}
		
		//清除記憶
		if(Input.GetKeyDown(KeyCode.X))
		{
			// Clears every saved key, including the music and sound settings, then reloads the
			// menu, so Start sets the defaults again and the icons start over.
			PlayerPrefs.DeleteAll();
			Application.LoadLevel("EL000");
			print("Remove");
		}
		
		// The click sound plays on both opening and closing, before the panel state is checked.
		if(Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.Escape))
		{
			if(PlayerPrefs.GetInt("Sound") == 0)
				Instantiate(ClickSound, new Vector3(0f, 0f, 0f), transform.rotation);
			
			// activeInHierarchy is also false when a parent is inactive, so a hidden parent makes
			// this branch reopen the panel.
			if(ui012.activeInHierarchy == true)
			{
				ui012.SetActiveRecursively(false);
			}
			else
			{
				ui012.SetActiveRecursively(true);
				ui012_02.gameObject.GetComponent<UIImageButton>();
				// Assigning onClick with = replaces the handler from any earlier opening, so
				// reopening the panel does not stack duplicate handlers.
				UIEventListener.Get(ui012_02.gameObject).onClick = delegate(GameObject go) 
				{
					if(PlayerPrefs.GetInt("Sound") == 0)
					Instantiate(ClickSound, new Vector3(0f, 0f, 0f), transform.rotation);					
					// Confirm only closes the panel; the handlers stay attached until the next
					// opening replaces them.
					ui012.SetActiveRecursively(false);
				}; 
				
				ui012_05.gameObject.GetComponent<UIImageButton>();
				UIEventListener.Get(ui012_05.gameObject).onClick = delegate(GameObject go) 
				{
					if(PlayerPrefs.GetInt("Sound") == 0)
					Instantiate(ClickSound, new Vector3(0f, 0f, 0f), transform.rotation);
					// Application.Quit has no effect in the editor, so this exit can only be seen
					// in a built player.
					Application.Quit();					
				}; 
				
				ui012_04.gameObject.GetComponent<UIImageButton>();
				UIEventListener.Get(ui012_04.gameObject).onClick = delegate(GameObject go) 
				{
					if(PlayerPrefs.GetInt("Sound") == 0)
					Instantiate(ClickSound, new Vector3(0f, 0f, 0f), transform.rotation);
					// This button does the same as confirm: it plays the sound and closes the
					// panel.
					ui012.SetActiveRecursively(false);					
				}; 
			}
		}
		
	}//Update End
	
	//存檔判定
	void PassJudgment()
	{
		// Only the exact value 1 switches icon N to its "ui002_0N_01" sprite; 0 or any other value
		// leaves the scene's default sprite.
		if(PlayerPrefs.GetInt("LV01_Clearance") == 1)
		{
			ui002_01.GetComponent<UISprite>().spriteName = "ui002_01_01";
		}
		
		if(PlayerPrefs.GetInt("LV02_Clearance") == 1)
		{
			ui002_02.GetComponent<UISprite>().spriteName = "ui002_02_01";
		}
		
		if(PlayerPrefs.GetInt("LV03_Clearance") == 1)
		{
			ui002_03.GetComponent<UISprite>().spriteName = "ui002_03_01";
		}
		
		if(PlayerPrefs.GetInt("LV04_Clearance") == 1)
		{
			ui002_04.GetComponent<UISprite>().spriteName = "ui002_04_01";
		}
		
		if(PlayerPrefs.GetInt("LV05_Clearance") == 1)
		{
			ui002_05.GetComponent<UISprite>().spriteName = "ui002_05_01";
		}
		
		if(PlayerPrefs.GetInt("LV06_Clearance") == 1)
		{
			ui002_06.GetComponent<UISprite>().spriteName = "ui002_06_01";
		}	
		
		if(PlayerPrefs.GetInt("LV07_Clearance") == 1)
		{
			ui002_07.GetComponent<UISprite>().spriteName = "ui002_07_01";
		}	
		
		if(PlayerPrefs.GetInt("LV08_Clearance") == 1)
		{
			ui002_08.GetComponent<UISprite>().spriteName = "ui002_08_01";
		}	
		
		if(PlayerPrefs.GetInt("LV09_Clearance") == 1)
		{
			ui002_09.GetComponent<UISprite>().spriteName = "ui002_09_01";
		}	
	}
	
	//檢批是否完成關卡星等級
	void StarsJudgment()
	{
		//三顆
		if(PlayerPrefs.GetInt("LV01_star") == 1)
		{
			// Values 1, 2 and 3 map to sprites "ui003_01", "ui003_02" and "ui003_03" for every
			// level. For example, LV04_star = 2 gives ui003_04 the sprite "ui003_02". Since a key
			// holds one value, at most one of the three groups fires per level.
			ui003_01.GetComponent<UISprite>().spriteName = "ui003_01";
		}
		
		if(PlayerPrefs.GetInt("LV02_star") == 1)
		{
			ui003_02.GetComponent<UISprite>().spriteName = "ui003_01";
		}
		
		if(PlayerPrefs.GetInt("LV03_star") == 1)
		{
			ui003_03.GetComponent<UISprite>().spriteName = "ui003_01";
		}
		
		if(PlayerPrefs.GetInt("LV04_star") == 1)
		{
			ui003_04.GetComponent<UISprite>().spriteName = "ui003_01";
		}
		
		if(PlayerPrefs.GetInt("LV05_star") == 1)
		{
			ui003_05.GetComponent<UISprite>().spriteName = "ui003_01";
		}
		
		if(PlayerPrefs.GetInt("LV06_star") == 1)
		{
			ui003_06.GetComponent<UISprite>().spriteName = "ui003_01";
		}
		
		if(PlayerPrefs.GetInt("LV07_star") == 1)
		{
			ui003_07.GetComponent<UISprite>().spriteName = "ui003_01";
		}
		
		if(PlayerPrefs.GetInt("LV08_star") == 1)
		{
			ui003_08.GetComponent<UISprite>().spriteName = "ui003_01";
		}
		
		if(PlayerPrefs.GetInt("LV09_star") == 1)
		{
			ui003_09.GetComponent<UISprite>().spriteName = "ui003_01";
		}
		
		//二星
		if(PlayerPrefs.GetInt("LV01_star") == 2)
		{
			// Second group of the mapping: the value 2 picks "ui003_02".
			ui003_01.GetComponent<UISprite>().spriteName = "ui003_02";
		}
		
		if(PlayerPrefs.GetInt("LV02_star") == 2)
		{
			ui003_02.GetComponent<UISprite>().spriteName = "ui003_02";
		}
		
		if(PlayerPrefs.GetInt("LV03_star") == 2)
		{
			ui003_03.GetComponent<UISprite>().spriteName = "ui003_02";
		}
		
		if(PlayerPrefs.GetInt("LV04_star") == 2)
		{
			ui003_04.GetComponent<UISprite>().spriteName = "ui003_02";
		}
		
		if(PlayerPrefs.GetInt("LV05_star") == 2)
		{
			ui003_05.GetComponent<UISprite>().spriteName = "ui003_02";
		}
		
		if(PlayerPrefs.GetInt("LV06_star") == 2)
		{
			ui003_06.GetComponent<UISprite>().spriteName = "ui003_02";
		}
		
		if(PlayerPrefs.GetInt("LV07_star") == 2)
		{
			ui003_07.GetComponent<UISprite>().spriteName = "ui003_02";
		}
		
		if(PlayerPrefs.GetInt("LV08_star") == 2)
		{
			ui003_08.GetComponent<UISprite>().spriteName = "ui003_02";
		}
		
		if(PlayerPrefs.GetInt("LV09_star") == 2)
		{
			ui003_09.GetComponent<UISprite>().spriteName = "ui003_02";
		}
		
		//一星
		if(PlayerPrefs.GetInt("LV01_star") == 3)
		{
			// Third group: the value 3 picks "ui003_03"; a value above 3 leaves the sprite
			// unchanged.
			ui003_01.GetComponent<UISprite>().spriteName = "ui003_03";
		}
		
		if(PlayerPrefs.GetInt("LV02_star") == 3)
		{
			ui003_02.GetComponent<UISprite>().spriteName = "ui003_03";
		}
		
		if(PlayerPrefs.GetInt("LV03_star") == 3)
		{
			ui003_03.GetComponent<UISprite>().spriteName = "ui003_03";
		}
		
		if(PlayerPrefs.GetInt("LV04_star") == 3)
		{
			ui003_04.GetComponent<UISprite>().spriteName = "ui003_03";
		}
		
		if(PlayerPrefs.GetInt("LV05_star") == 3)
		{
			ui003_05.GetComponent<UISprite>().spriteName = "ui003_03";
		}
		
		if(PlayerPrefs.GetInt("LV06_star") == 3)
		{
			ui003_06.GetComponent<UISprite>().spriteName = "ui003_03";
		}
		
		if(PlayerPrefs.GetInt("LV07_star") == 3)
		{
			ui003_07.GetComponent<UISprite>().spriteName = "ui003_03";
		}
		
		if(PlayerPrefs.GetInt("LV08_star") == 3)
		{
			ui003_08.GetComponent<UISprite>().spriteName = "ui003_03";
		}
		
		if(PlayerPrefs.GetInt("LV09_star") == 3)
		{
			ui003_09.GetComponent<UISprite>().spriteName = "ui003_03";
		}
	}
	
	
	
	
	//Click Judgement 觸控判定
	void TouchObj()
	{
		// The ray comes from Camera.main, so the menu camera must carry the MainCamera tag, and
		// the icons need 3D colliders for Physics.Raycast to hit them.
		Ray checkRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit rayHit ; 
		if(Physics.Raycast(checkRay,out rayHit,Mathf.Infinity))
		{
			// A click only counts when the hit name matches and that level's clearance is 1. For
			// example, clicking ui002_03 while LV03_Clearance is 0 does nothing, with no sound.
			if(rayHit.collider.gameObject.name == "ui002_01" && PlayerPrefs.GetInt("LV01_Clearance") == 1)
			{
				if(PlayerPrefs.GetInt("Sound") == 0)
					Instantiate(ClickSound, new Vector3(0f, 0f, 0f), transform.rotation);
				
				// The sound object is created before the scene change, so it only keeps playing if
				// it survives the load.
				Application.LoadLevel("EL001"); 
			}
			
			if(rayHit.collider.gameObject.name == "ui002_02" && PlayerPrefs.GetInt("LV02_Clearance") == 1)
			{
				if(PlayerPrefs.GetInt("Sound") == 0)
					Instantiate(ClickSound, new Vector3(0f, 0f, 0f), transform.rotation);
				
				// Each icon N loads scene "EL00N", so these names must match the scenes in the
				// build settings.
				Application.LoadLevel("EL002"); 
			}
			
			if(rayHit.collider.gameObject.name == "ui002_03" && PlayerPrefs.GetInt("LV03_Clearance") == 1)
			{
				if(PlayerPrefs.GetInt("Sound") == 0)
					Instantiate(ClickSound, new Vector3(0f, 0f, 0f), transform.rotation);
				
				Application.LoadLevel("EL003"); 
			}
			
			if(rayHit.collider.gameObject.name == "ui002_04" && PlayerPrefs.GetInt("LV04_Clearance") == 1)
			{
				if(PlayerPrefs.GetInt("Sound") == 0)
					Instantiate(ClickSound, new Vector3(0f, 0f, 0f), transform.rotation);
				
				Application.LoadLevel("EL004"); 
			}
			
			if(rayHit.collider.gameObject.name == "ui002_05" && PlayerPrefs.GetInt("LV05_Clearance") == 1)
			{
				if(PlayerPrefs.GetInt("Sound") == 0)
					Instantiate(ClickSound, new Vector3(0f, 0f, 0f), transform.rotation);
				
				Application.LoadLevel("EL005"); 
			}
			
			if(rayHit.collider.gameObject.name == "ui002_06" && PlayerPrefs.GetInt("LV06_Clearance") == 1)
			{
				if(PlayerPrefs.GetInt("Sound") == 0)
					Instantiate(ClickSound, new Vector3(0f, 0f, 0f), transform.rotation);
				
				Application.LoadLevel("EL006"); 
			}
			
			if(rayHit.collider.gameObject.name == "ui002_07" && PlayerPrefs.GetInt("LV07_Clearance") == 1)
			{
				if(PlayerPrefs.GetInt("Sound") == 0)
					Instantiate(ClickSound, new Vector3(0f, 0f, 0f), transform.rotation);
				
				Application.LoadLevel("EL007"); 
			}
			
			if(rayHit.collider.gameObject.name == "ui002_08" && PlayerPrefs.GetInt("LV08_Clearance") == 1)
			{
				if(PlayerPrefs.GetInt("Sound") == 0)
					Instantiate(ClickSound, new Vector3(0f, 0f, 0f), transform.rotation);
				
				Application.LoadLevel("EL008"); 
			}
			
			if(rayHit.collider.gameObject.name == "ui002_09" && PlayerPrefs.GetInt("LV09_Clearance") == 1)
			{
				if(PlayerPrefs.GetInt("Sound") == 0)
					Instantiate(ClickSound, new Vector3(0f, 0f, 0f), transform.rotation);
				
				// The nine checks are separate ifs, but a ray hits one collider, so at most one
				// level loads per click.
				Application.LoadLevel("EL009"); 
			}
		}
	}
}
