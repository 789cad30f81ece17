/*
 * Runs a treatment level. It builds or restores the mission list in GameStatic and lets the player
 * drag tool sprites that the Mission scripts react to. Those scripts only decrement counts in
 * GameStatic.nhiemvu. Update copies the counts into the toggles, and once all six small toggles
 * are on, it records progress, awards score once and swaps the tool panel for the Done button. One
 * tool per level can sit behind Lock, which opens the mini game, and it is freed when
 * GameStatic.LuckyBoxOk is set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour 
{
	public Toggle[] smallToggle;
	public Toggle[] fullToggle;
    public static bool isOldData = true;
	private int _level;
	/// <summary>
	/// Index into challenge of this level's locked tool; values above 5 mean nothing is locked.
	/// </summary>
	private int _ToolLock;
	private bool test;

	public Transform Lock;
    public GameObject[] challenge;
    public int[] numberChallenge;
    public Sprite[] ImageTut;
    public GameObject TutBoder;
    public GameObject UITut;
    public GameObject ButtonDone;
    public GameObject ToolManager;
    public GameObject popUp;
	public GameObject EyesClose;
	public GameObject EyesOpen;
	public GameObject Target;
	public GameObject SoundManager;
	public AudioClip[] Sound;
    /// <summary>
    /// Guards the score award and the interstitial so they happen once per scene load.
    /// </summary>
    private bool isWin=false;
    public bool va = false;
    Vector3 _posMove;
    private bool _castHit=false;
	Vector3 _toolsFirstPosition;
	RaycastHit2D _hit;
	/// <summary>
	/// Pointer-to-tool offset taken on press, so the tool keeps its place under the pointer instead
	/// of jumping to centre on it.
	/// </summary>
	Vector2 _grabOffset;
    public GameObject UISmallList;
    public static bool isTouch =true;
    public static bool canWin = true;
	public static bool isTool12 = false;
	/// <summary>
	/// Lock shows unless a lucky box was won; Start and Update hide it again when the level has no
	/// locked tool.
	/// </summary>
	void OnEnable()
	{
		if (GameStatic.LuckyBoxOk) 
		{
			Lock.gameObject.SetActive(false);
		}
		else
		{
			Lock.gameObject.SetActive(true);
		}
	}
 



	void Start()
	{
		SoundManager = GameObject.Find("Sound manager");
		if (GameStatic.WinMiniGame || !GameStatic.NexLevel) 
		{
			Target.SetActive(false);
		}
		// Manager.Level counts from 1, while LockTool and the Locktool prefs key are indexed from
		// 0, e.g. level 3 reads LockTool[2].
		_level = Manager.Level - 1;

        Debug.Log("Level : " + _level);

		_ToolLock = GameStatic.LockTool[_level];
		GameStatic.CurrentLevel =Manager.Level;

		// A won lucky box frees the tool: its collider is re-enabled, the level's slot becomes 7
		// (beyond any challenge index) and is saved, and the flag is consumed.
		if(GameStatic.LuckyBoxOk)
		{
			challenge[_ToolLock].GetComponent<PolygonCollider2D>().enabled =true;
			GameStatic.LockTool[_level] = 7;
			PlayerPrefs.SetInt("Locktool"+_level, 7);
			_ToolLock = GameStatic.LockTool[_level];
			GameStatic.LuckyBoxOk = false ;
		}



		// A locked tool loses its collider so the raycast in ClickToTools can't pick it, and its
		// sprite is stored in GameStatic.ImageToolLock.
		if(_ToolLock <= 5)
		{
			challenge[_ToolLock].GetComponent<PolygonCollider2D>().enabled =false;
			GameStatic.ImageToolLock =challenge[_ToolLock].GetComponent<SpriteRenderer>().sprite;
		}
		else
		{
			Lock.gameObject.SetActive(false);
		}

		for (int i = 0; i<6; i++) 
		{
			smallToggle [i].isOn = false;
			fullToggle [i].isOn = false;
		}

		// NexLevel set means a fresh level, so missions are rebuilt. Otherwise, if deletions were
		// recorded, objects already used up are destroyed again so the scene matches saved
		// progress. With nothing recorded, the scene is built fresh.
		if (GameStatic.NexLevel) 
		{
            isOldData = false;

			Debug.Log("Setup/........");
		    this.SetUpScene();
		} 
		else if(GameStatic.DeletedObject.Count >0 || GameStatic.DeleteObject_2.Count>0 ) 
		{
			Debug.Log("Load 2/........");
			foreach(DeletedList a in GameStatic.DeletedObject )
			{
				Debug.Log(a.NameObject);
				GameObject deleted = GameObject.Find(a.NameObject);
			
				// On level 6, the crashed tooth's Mission6 has its White_Tooth collider enabled
				// before the crashed tooth is destroyed.
				if(a.NameObject == "crash tooth" || a.NameObject =="crash tooth 1")
				{
					if(Manager.Level == 6)
					{
						deleted.transform.GetComponent<Mission6>().White_Tooth.transform.GetComponent<PolygonCollider2D>().enabled =true;
					}
				}
				deleted = GameObject.Find(a.NameObject);
				
				if(deleted !=null)
				{
					Destroy(deleted);
				}
			}
			// Clean du lieu cu
		}
		else
		{
			Debug.Log("Load 3/........");
            isOldData = false;
			this.SetUpScene();
		}

	}
		

	void Update()
	{
		this.ClickToTools();

		// Escape or A, when no popup is open, returns Home with NexLevel set, so the level is
		// rebuilt on the next entry.
		if (Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.A))
		{
			if (!popUp.activeInHierarchy)
			{
				GameStatic.NexLevel =true;
				Application.LoadLevel("Home");
				return;
			}

		}
        // Mission scripts raise Done_mission when a count reaches zero; Done clears it after two
        // seconds of the list animation.
        if(GameStatic.Done_mission)
        {
            StartCoroutine(Done());
        }
		if(GameStatic.LuckyBoxOk)
		{
			challenge[_ToolLock].GetComponent<PolygonCollider2D>().enabled =true;
			GameStatic.LockTool[_level] = 7;
			PlayerPrefs.SetInt("Locktool"+_level, 7);
			_ToolLock = GameStatic.LockTool[_level];
			GameStatic.LuckyBoxOk = false ;
		}
		if(_ToolLock <= 5)
		{
			challenge[_ToolLock].GetComponent<PolygonCollider2D>().enabled =false;

			Lock.position =challenge[_ToolLock].transform.position;
		}
		else
		{
			Lock.gameObject.SetActive(false);
		}
		
		
		// Each mission's own toggles are set from its count, then the arrays are set by list
		// index; the two agree when nhiemvu was built by SetUpScene in challenge order.
		foreach  (DataManager manager in GameStatic.nhiemvu) 
		{
			if(manager.number <= 0)
			{
				manager.smallCheck.isOn = true ;
				manager.fullCheck.isOn = true ;	
			}
			else
			{
				manager.smallCheck.isOn = false ;
				manager.fullCheck.isOn = false ;
			}
		}
		for(int i =0 ; i < GameStatic.nhiemvu.Count; i++)
		{
		
			if(GameStatic.nhiemvu[i].number <= 0)
			{
				smallToggle[i].isOn = true ;
				fullToggle[i].isOn = true ;	
			}
			else
			{
				smallToggle[i].isOn = false ;
				fullToggle[i].isOn = false ;
			}
		}

		// NexLevel doubles as the win flag: it is true only when all six small toggles are on, and
		// the same value picks the Start branch on the next load.
		GameStatic.NexLevel = ( smallToggle[0].isOn && smallToggle[1].isOn && smallToggle[2].isOn && smallToggle[3].isOn
		                       && smallToggle[4].isOn && smallToggle[5].isOn );


			if (GameStatic.NexLevel &&canWin)
			{
			// MaxLevel advances only from the furthest level reached, e.g. finishing level 3 with
			// MaxLevel 3 sets 4, while replaying level 2 leaves it.
			if (Manager.Level == PlayerPrefs.GetInt("MaxLevel", 1))
            {
                PlayerPrefs.SetInt("MaxLevel",Manager.Level+1);
			}

			GameStatic.level = PlayerPrefs.GetInt("MaxLevel", 1);
				if (isWin == false)
				{
					// Score grows by ten times MaxLevel, e.g. 40 when MaxLevel is 4, and is saved.
					GameStatic.MiniGameScore += GameStatic.level *10 ;
					PlayerPrefs.SetInt("MiniGameScore" , GameStatic.MiniGameScore);
				}
                if (isWin == false)
                {
                    isWin = true;
                    if (GameObject.Find("GameServices") != null)
                    {
                        GameObject.Find("GameServices").transform.GetComponent<AdmobService>().ShowInterstitial();
                    }

                }
                ToolManager.SetActive(false);
				ButtonDone.SetActive(true);
			}
	}

	/// <summary>
	/// On press, a raycast at the pointer decides the action: Lock opens the mini game, and an
	/// unlocked Tools collider starts a drag with its tutorial image and sound. Release puts the
	/// tool back where it was picked up, and while dragging, the tool follows the pointer.
	/// </summary>
	private void ClickToTools()
	{
		Vector2 screen = Camera.main.ScreenPointToRay(Input.mousePosition).origin;

		if(Input.GetMouseButtonDown(0))
		{
			if(popUp.activeInHierarchy)
			{
				this.Pop_uphide();
			}
			_hit = Physics2D.Raycast(screen, Vector2.zero , 2000);

			// unlock_tool set to 1 marks the mini game as opened from the lock; MenuMiniGame sets
			// it to 0.
			if(_hit.collider!=null && _hit.collider.name.StartsWith("Lock"))
			{
				PlayerPrefs.SetInt("unlock_tool",1);
				Application.LoadLevel("miniGameManager");

			}
			if (_hit.collider != null && _hit.collider.name.StartsWith("Tools"))
			{
				if(CheckToolUnlocked(_hit.collider.name))
				{
					this.EyesClose.SetActive(true);
					this.EyesOpen.SetActive(false);
					this.TutBoder.gameObject.SetActive(true);
					for(int i =0; i < this.ImageTut.Length; i ++)
					{
						if(this.ImageTut[i] != null && _hit.collider.name == this.ImageTut[i].name)
						{
							this.UITut.GetComponent<Image>().sprite = this.ImageTut[i];
							break;
						}
					}
					// Sound index follows challenge index; Tools12 sets isTool12 instead of
					// playing, and the loop keeps going.
					for(int i = 0; i <= 5 ; i ++)
					{
						if(_hit.collider.name == this.challenge[i].name && Sound[i] != null)
						{
							if(this.challenge[i].name == "Tools12" )
							{
								isTool12 = true;
							}
							else
							{
								this.SoundManager.GetComponent<AudioSource>().clip = Sound[i];
								this.SoundManager.GetComponent<AudioSource>().Play();
								break;
							}
						}
					}
					_hit.collider.GetComponent<SpriteRenderer>().sortingOrder = 6;
					_toolsFirstPosition = _hit.transform.position;
					this._posMove =  Camera.main.ScreenToWorldPoint(Input.mousePosition);
					this._grabOffset.x = this._posMove.x - _hit.collider.gameObject.transform.position.x;
					this._grabOffset.y = this._posMove.y - _hit.collider.gameObject.transform.position.y;
					_castHit = true;
					
				}
				else
				{
					return;
				}
				
				
				
			}
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			EyesClose.SetActive(false);
			EyesOpen.SetActive(true);
			TutBoder.gameObject.SetActive(false);
			UITut.GetComponent<Image>().sprite = null;
			this.SoundManager.GetComponent<AudioSource>().Stop();
			_castHit =false;
			
			
			if(_hit.collider != null && _hit.collider.name.StartsWith("Tools"))
			{
				if(!CheckToolUnlocked(_hit.collider.name))
				{
					return;
				}
				// Release snaps the tool back to where it was grabbed and drops its sorting order
				// from 6 to 4; a locked tool was never moved, so it is left alone.
				_hit.transform.position = _toolsFirstPosition;
				_hit.collider.GetComponent<SpriteRenderer>().sortingOrder = 4;
			}
			
		}
		
		if(_castHit) 
		{
			_posMove =  Camera.main.ScreenToWorldPoint(Input.mousePosition);
			_posMove.x -= _grabOffset.x;
			_posMove.y -= _grabOffset.y;
			_posMove.z = -1.3f;
			_hit.collider.gameObject.transform.position = _posMove;
		}
		
		
	}
	/// <summary>
	/// Levels 3 to 6 each have one lockable tool name, which counts as unlocked only once Lock is
	/// hidden; every other name, and every tool on other levels, is unlocked.
	/// </summary>
	private bool CheckToolUnlocked(string toolName)
	{
		
		if(Manager.Level == 3)
			
		{
			if(toolName == "Tools12" && !Lock.gameObject.activeSelf)
			{
				return true;
			}
			if( toolName != "Tools12" )
			{
				return true;
			}
		}
		else if(Manager.Level == 4)
		{
			if(toolName == "Tools15"  && !Lock.gameObject.activeSelf)
			{
				return true;
			}
			if( toolName != "Tools15" )
			{
				return true;
			}
		}
		else if(Manager.Level == 5)
		{
			if(toolName == "ToolsX"  && !Lock.gameObject.activeSelf)
			{
				return true;
			}
			if( toolName != "ToolsX" )
			{
				return true;
			}
		}
		else if(Manager.Level == 6)
		{
			if(toolName == "Tools16"  && !Lock.gameObject.activeSelf)
			{
				return true;
			}
			if( toolName != "Tools16" )
			{
				return true;
			}
		}
		else 
		{
			return true;
		}
		return false;
	}
	private IEnumerator Done()
	{
		this.UISmallList.GetComponent<Animator>().SetBool("Done", true);
		yield return new WaitForSeconds(2.0f);
		this.UISmallList.GetComponent<Animator>().SetBool("Done",false);
		GameStatic.Done_mission = false;

	}
	
	/// <summary>
	/// Rebuilds the mission list from challenge and numberChallenge, pairing entry i with toggles
	/// i, and clears recorded deletions so a later restore destroys nothing.
	/// </summary>
	private void SetUpScene()
	{
		GameStatic.nhiemvu.Clear();

		GameStatic.DeletedObject.Clear();

        Debug.Log(this.challenge.Length);

        Debug.Log(this.numberChallenge.Length);
		for(int i = 0 ; i < challenge.Length; i ++)
		{
            this.smallToggle[i].isOn = false;

            this.fullToggle[i].isOn = false;

			GameStatic.nhiemvu.Add(new DataManager(this.challenge[i].name, this.numberChallenge[i], this.smallToggle[i], this.fullToggle[i]));
		}
	}

	public void Pop_upShow()
	{
		popUp.SetActive(true);
	}
	public void Pop_uphide()
	{
		popUp.SetActive(false);
	}

	public void Restart()
	{
		Application.LoadLevelAsync("GamePlay");
	}
}
