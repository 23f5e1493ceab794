/*
 * Runs one match scene: a ready/go countdown, level setup from the mode picked in MainMenu, a
 * per-frame clock with a win or lose check, pause and scene buttons, and result screens followed
 * by interstitial ads. Start resets the shared static counters, applies the saved flags and audio
 * settings, picks the clock length and goal for the level, then calls calling_counter once a
 * second. Its fifth tick opens the play panel and sets start_timer, and Update needs that flag
 * before it counts game_timer down. Other scripts talk to this one through static fields and flags
 * that Update reads and clears. Time.timeScale is set to 0 for pause and result screens and set
 * back to 1 on resume and on Restart or Home.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// The order of these members is the contract with the UI, because gamemangerfunctions casts
	/// the button's int straight to this type. Inserting a member shifts every later value.
	/// </summary>
	public enum Buttonss
	{
		NONE,
		PAUSE,
		RESUME,
		RESTART,
		HOME,
		NEXT,
		RATE
	}

	public GameObject flag_replace;

	public Sprite[] flags;

	public Image opponentFlag;

	public Image PlayerFlag;

	public GameObject[] flag_names;

	public GameObject touchControl;

	public GameObject Player1Text;

	public Text target_score;

	public GameObject timer_obj_KO;

	/// <summary>
	/// Static fields outlive SceneManager.LoadScene, which is why Start zeroes most of them on
	/// every match load.
	/// </summary>
	public static int knock_out_counter;

	public static int opponentCounter;

	public Text target_hits;

	public Text levels_hit;

	public static int target_hits_int;

	/// <summary>
	/// Only time levels assign this in Start. In other modes it keeps whatever an earlier scene
	/// left in it.
	/// </summary>
	public static int target_score_int = 0;

	public static int total_hits_in_levels;

	/// <summary>
	/// Roles as used here: 0 is the in-play HUD, 1 pause, 2 level complete, and 4 both level fail
	/// and the knockout miss. forpanelsclose is called before one of them is shown, so only one is
	/// visible at a time.
	/// </summary>
	public GameObject[] panelsGM;

	/// <summary>
	/// Four countdown images, shown one at a time on ticks 1 to 4 of calling_counter.
	/// </summary>
	public GameObject[] readyGo;

	/// <summary>
	/// Countdown tick, starting at 1 from Start. calling_counter reads it before adding one, so
	/// call n sees the value n.
	/// </summary>
	public static int counter_for_go;

	public GameObject time_panel;

	public GameObject target_panel;

	public GameObject PenaltyKicks;

	public GameObject scorePanel;

	public GameObject timer_sprite;

	public GameObject timerPlus;

	public GameObject swipePanel;

	public GameObject large_target;

	public GameObject medium_target;

	public GameObject small_target;

	public static int timer_image_counter;

	/// <summary>
	/// Assigned in Start, not Awake, so other objects' Awake methods in a freshly loaded scene
	/// cannot rely on it yet.
	/// </summary>
	public static GameController instance;

	/// <summary>
	/// Set true by the NEXT button just before the welcome scene loads, and cleared again by Start
	/// here.
	/// </summary>
	public static bool next_bool;

	/// <summary>
	/// Gates the countdown in Update. It stays false until the fifth countdown tick, so the clock
	/// does not run during "ready/go".
	/// </summary>
	public static bool start_timer;

	public GameObject[] targets;

	public GameObject collider_GK;

	public Text timer_text;

	public Text score_text;

	public Text p1Score;

	public Text p2Score;

	/// <summary>
	/// Seconds left on the level clock. Update subtracts Time.deltaTime from it each frame, and it
	/// is forced to -1 once a result has fired.
	/// </summary>
	public static float game_timer;

	public static int score_counter;

	public static int scoreP1;

	public static int scoreP2;

	public static GameController.Buttonss btnType;

	/// <summary>
	/// Driven by the InvokeRepeating call in Start, once per second of scaled time. Ticks 1 to 3
	/// show readyGo[0..2] with sound 4, and tick 4 shows readyGo[3] with sound 5. Tick 5 hides them
	/// all, shows the swipe hint for 5 s, opens the HUD, starts the clock and cancels the
	/// repetition. The check against 5 keeps any later call from changing panels.
	/// </summary>
	private void calling_counter()
	{
		if (GameController.counter_for_go <= 5)
		{
			if (GameController.counter_for_go == 1)
			{
				this.readyGo[0].SetActive(true);
				this.readyGo[1].SetActive(false);
				this.readyGo[2].SetActive(false);
				this.readyGo[3].SetActive(false);
				GamePlaySound.instance.gamePlayS[4].Play();
			}
			else if (GameController.counter_for_go == 2)
			{
				this.readyGo[0].SetActive(false);
				this.readyGo[1].SetActive(true);
				this.readyGo[2].SetActive(false);
				this.readyGo[3].SetActive(false);
				GamePlaySound.instance.gamePlayS[4].Play();
			}
			else if (GameController.counter_for_go == 3)
			{
				this.readyGo[0].SetActive(false);
				this.readyGo[1].SetActive(false);
				this.readyGo[2].SetActive(true);
				this.readyGo[3].SetActive(false);
				GamePlaySound.instance.gamePlayS[4].Play();
			}
			else if (GameController.counter_for_go == 4)
			{
				this.readyGo[0].SetActive(false);
				this.readyGo[1].SetActive(false);
				this.readyGo[2].SetActive(false);
				this.readyGo[3].SetActive(true);
				GamePlaySound.instance.gamePlayS[5].Play();
			}
			else if (GameController.counter_for_go == 5)
			{
				this.readyGo[0].SetActive(false);
				this.readyGo[1].SetActive(false);
				this.readyGo[2].SetActive(false);
				this.readyGo[3].SetActive(false);
				this.swipePanel.SetActive(true);
				base.Invoke("SwipeOffPanel", 5f);
				this.forpanelsclose();
				this.panelsGM[0].SetActive(true);
				GameController.start_timer = true;
				// When MainMenu.Opponnet is 1, Player1Text and PenaltyKicks replace the swipe hint
				// at first. offText brings the hint back after 2 s for 3 s more, so both pending
				// hides land about 5 s after this tick.
				if (MainMenu.Opponnet == 1)
				{
					this.Player1Text.SetActive(true);
					this.swipePanel.SetActive(false);
					this.PenaltyKicks.SetActive(true);
					base.Invoke("offText", 2f);
				}
				// Without this cancel the counter would keep rising each second. The branches
				// would then do nothing, but the invoke would stay active.
				base.CancelInvoke("calling_counter");
			}
		}
		GameController.counter_for_go++;
	}

	public void SwipeOffPanel()
	{
		this.swipePanel.SetActive(false);
	}

	/// <summary>
	/// Each step up to the mode chain must run before the first return. The level branches return
	/// as soon as they have set their values, so code added after the chain would not run for time
	/// levels 1 to 14 or target levels 1 to 14.
	/// </summary>
	private void Start()
	{
		GameController.knock_out_counter = 0;
		GameController.scoreP1 = 0;
		GameController.scoreP2 = 0;
		GameController.opponentCounter = 0;
		GameController.total_hits_in_levels = 0;
		// The scene can be entered with the game still frozen, because NEXT loads a scene without
		// resetting timeScale. Invoke and Update both depend on scaled time.
		Time.timeScale = 1f;
		GameController.counter_for_go = 1;
		// A delay of 0 makes tick 1 fire right away. Later ticks then follow once per second.
		base.InvokeRepeating("calling_counter", 0f, 1f);
		GameController.next_bool = false;
		GameController.start_timer = false;
		GameController.score_counter = 0;
		// The in-level score lives in PlayerPrefs, and Update both shows it and compares it with
		// the target. Zeroing it here starts every level at 0.
		PlayerPrefs.SetInt("save_level_score", GameController.score_counter);
		GameController.instance = this;
		GameController.timer_image_counter = 0;
		// PlayerPrefs.GetInt returns 0 for a missing key, so index 0 is the default flag. A saved
		// id past the end of flags or flag_names throws, and Start then stops before the mode
		// setup.
		this.flag_replace.GetComponent<SpriteRenderer>().sprite = this.flags[PlayerPrefs.GetInt("saveCountry")];
		this.PlayerFlag.sprite = this.flags[PlayerPrefs.GetInt("saveCountry")];
		this.opponentFlag.sprite = this.flags[PlayerPrefs.GetInt("saveoOpponentCountry")];
		this.flag_names[PlayerPrefs.GetInt("saveCountry")].SetActive(true);
		// A value of 2 turns that sound group off. SOUND disables child 6 of GameSoundsController,
		// and MUSIC disables children 0 to 5, 7 and 8. Play on a disabled AudioSource then gives
		// no sound.
		if (PlayerPrefs.GetInt("SOUND") == 2)
		{
			GameObject.Find("GameSoundsController").transform.GetChild(6).GetComponent<AudioSource>().enabled = false;
		}
		if (PlayerPrefs.GetInt("MUSIC") == 2)
		{
			GameObject.Find("GameSoundsController").transform.GetChild(0).GetComponent<AudioSource>().enabled = false;
			GameObject.Find("GameSoundsController").transform.GetChild(1).GetComponent<AudioSource>().enabled = false;
			GameObject.Find("GameSoundsController").transform.GetChild(2).GetComponent<AudioSource>().enabled = false;
			GameObject.Find("GameSoundsController").transform.GetChild(3).GetComponent<AudioSource>().enabled = false;
			GameObject.Find("GameSoundsController").transform.GetChild(4).GetComponent<AudioSource>().enabled = false;
			GameObject.Find("GameSoundsController").transform.GetChild(5).GetComponent<AudioSource>().enabled = false;
			GameObject.Find("GameSoundsController").transform.GetChild(7).GetComponent<AudioSource>().enabled = false;
			GameObject.Find("GameSoundsController").transform.GetChild(8).GetComponent<AudioSource>().enabled = false;
		}
		// Modes are tried in a fixed order: time levels, then target levels, knockout, practice,
		// and finally opponent. The first match wins. For example, storeLevels_T = 3 gives 80 s
		// and a target score of 1500.
		if (MainMenu.storeLevels_T >= 1 && MainMenu.storeLevels_T <= 15)
		{
			this.time_panel.SetActive(true);
			this.target_panel.SetActive(false);
			this.timer_obj_KO.SetActive(true);
			if (MainMenu.storeLevels_T == 1)
			{
				GameController.game_timer = 60f;
				GameController.target_score_int = 1000;
				return;
			}
			if (MainMenu.storeLevels_T == 2)
			{
				GameController.game_timer = 70f;
				GameController.target_score_int = 1200;
				return;
			}
			if (MainMenu.storeLevels_T == 3)
			{
				GameController.game_timer = 80f;
				GameController.target_score_int = 1500;
				return;
			}
			if (MainMenu.storeLevels_T == 4)
			{
				GameController.game_timer = 90f;
				GameController.target_score_int = 1800;
				return;
			}
			if (MainMenu.storeLevels_T == 5)
			{
				GameController.game_timer = 110f;
				GameController.target_score_int = 2000;
				return;
			}
			if (MainMenu.storeLevels_T == 6)
			{
				GameController.game_timer = 120f;
				GameController.target_score_int = 2200;
				return;
			}
			if (MainMenu.storeLevels_T == 7)
			{
				GameController.game_timer = 120f;
				GameController.target_score_int = 2500;
				return;
			}
			if (MainMenu.storeLevels_T == 8)
			{
				GameController.game_timer = 150f;
				GameController.target_score_int = 3000;
				return;
			}
			if (MainMenu.storeLevels_T == 9)
			{
				GameController.game_timer = 140f;
				GameController.target_score_int = 3500;
				return;
			}
			if (MainMenu.storeLevels_T == 10)
			{
				GameController.game_timer = 150f;
				GameController.target_score_int = 3500;
				return;
			}
			if (MainMenu.storeLevels_T == 11)
			{
				GameController.game_timer = 160f;
				GameController.target_score_int = 3500;
				return;
			}
			if (MainMenu.storeLevels_T == 12)
			{
				GameController.game_timer = 170f;
				GameController.target_score_int = 3500;
				return;
			}
			if (MainMenu.storeLevels_T == 13)
			{
				GameController.game_timer = 180f;
				GameController.target_score_int = 3500;
				return;
			}
			if (MainMenu.storeLevels_T == 14)
			{
				GameController.game_timer = 210f;
				GameController.target_score_int = 3500;
				return;
			}
			if (MainMenu.storeLevels_T == 15)
			{
				GameController.game_timer = 230f;
				GameController.target_score_int = 3600;
				return;
			}
		}
		else if (MainMenu.storeLevels_TR >= 1 && MainMenu.storeLevels_TR <= 15)
		{
			// Target levels use hits instead of score: storeLevels_TR = 4 gives 90 s to land 10
			// hits. target_score_int is left untouched here.
			this.time_panel.SetActive(false);
			this.target_panel.SetActive(true);
			this.timer_obj_KO.SetActive(true);
			if (MainMenu.storeLevels_TR == 1)
			{
				GameController.game_timer = 60f;
				GameController.target_hits_int = 3;
				return;
			}
			if (MainMenu.storeLevels_TR == 2)
			{
				GameController.game_timer = 70f;
				GameController.target_hits_int = 5;
				return;
			}
			if (MainMenu.storeLevels_TR == 3)
			{
				GameController.game_timer = 80f;
				GameController.target_hits_int = 8;
				return;
			}
			if (MainMenu.storeLevels_TR == 4)
			{
				GameController.game_timer = 90f;
				GameController.target_hits_int = 10;
				return;
			}
			if (MainMenu.storeLevels_TR == 5)
			{
				GameController.game_timer = 120f;
				GameController.target_hits_int = 15;
				return;
			}
			if (MainMenu.storeLevels_TR == 6)
			{
				GameController.game_timer = 130f;
				GameController.target_hits_int = 17;
				return;
			}
			if (MainMenu.storeLevels_TR == 7)
			{
				GameController.game_timer = 140f;
				GameController.target_hits_int = 18;
				return;
			}
			if (MainMenu.storeLevels_TR == 8)
			{
				GameController.game_timer = 150f;
				GameController.target_hits_int = 30;
				return;
			}
			if (MainMenu.storeLevels_TR == 9)
			{
				GameController.game_timer = 150f;
				GameController.target_hits_int = 30;
				return;
			}
			if (MainMenu.storeLevels_TR == 10)
			{
				GameController.game_timer = 150f;
				GameController.target_hits_int = 35;
				return;
			}
			if (MainMenu.storeLevels_TR == 11)
			{
				GameController.game_timer = 160f;
				GameController.target_hits_int = 35;
				return;
			}
			if (MainMenu.storeLevels_TR == 12)
			{
				GameController.game_timer = 170f;
				GameController.target_hits_int = 35;
				return;
			}
			if (MainMenu.storeLevels_TR == 13)
			{
				GameController.game_timer = 180f;
				GameController.target_hits_int = 35;
				return;
			}
			if (MainMenu.storeLevels_TR == 14)
			{
				GameController.game_timer = 210f;
				GameController.target_hits_int = 40;
				return;
			}
			if (MainMenu.storeLevels_TR == 15)
			{
				GameController.game_timer = 230f;
				GameController.target_hits_int = 45;
			}
		}
		else if (MainMenu.knockOut_levels == 1)
		{
			// Knockout and practice set no clock. Update only counts down for the time and target
			// ranges, so game_timer is not used in these modes.
			this.time_panel.SetActive(false);
			this.target_panel.SetActive(false);
			this.timer_obj_KO.SetActive(false);
		}
		else if (MainMenu.Practise == 1)
		{
			this.time_panel.SetActive(false);
			this.target_panel.SetActive(false);
			this.timer_obj_KO.SetActive(false);
		}
		else if (MainMenu.Opponnet == 1)
		{
			this.time_panel.SetActive(false);
			this.target_panel.SetActive(false);
			this.timer_obj_KO.SetActive(false);
			// The score panel is hidden as well, yet Update still writes p1Score and p2Score every
			// frame.
			this.scorePanel.SetActive(false);
		}
	}

	/// <summary>
	/// Called 2 s after tick 5 in opponent mode. It swaps the player text back for the swipe hint
	/// and hides that hint 3 s later.
	/// </summary>
	public void offText()
	{
		this.Player1Text.SetActive(false);
		this.swipePanel.SetActive(true);
		base.Invoke("SwipeOffPanel", 3f);
	}

	/// <summary>
	/// buttonIndex is cast straight to Buttonss, so UI buttons must pass the enum's position (0 NONE
	/// up to 6 RATE). Other values reach the default case and do nothing.
	/// </summary>
	public void gamemangerfunctions(int buttonIndex)
	{
		GameController.btnType = (GameController.Buttonss)buttonIndex;
		this.buttonsActions();
	}

	/// <summary>
	/// Opens an external store listing. No game state changes.
	/// </summary>
	public void flyingcar()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.flyinggame");
	}

	/// <summary>
	/// Acts on btnType, which gamemangerfunctions sets just before the call. Pause freezes time,
	/// and Restart and Home set timeScale back to 1 before loading, because timeScale carries over
	/// into the next scene. NEXT leaves it at 0 if it was frozen.
	/// </summary>
	private void buttonsActions()
	{
		switch (GameController.btnType)
		{
		case GameController.Buttonss.PAUSE:
			// The ad is skipped once removeads is saved as anything other than 0.
			if (PlayerPrefs.GetInt("removeads") == 0)
			{
				AdsManager.ShowAdmobInterstitial();
			}
			GameObject.Find("GameSoundsController").transform.GetChild(7).GetComponent<AudioSource>().Play();
			Time.timeScale = 0f;
			this.forpanelsclose();
			this.panelsGM[1].SetActive(true);
			return;
		case GameController.Buttonss.RESUME:
			GameObject.Find("GameSoundsController").transform.GetChild(5).GetComponent<AudioSource>().Play();
			Time.timeScale = 1f;
			this.forpanelsclose();
			this.panelsGM[0].SetActive(true);
			return;
		case GameController.Buttonss.RESTART:
			GameObject.Find("GameSoundsController").transform.GetChild(6).GetComponent<AudioSource>().Play();
			Time.timeScale = 1f;
                SceneManager.LoadScene("1.Shoot");
			return;
		case GameController.Buttonss.HOME:
			GameObject.Find("GameSoundsController").transform.GetChild(6).GetComponent<AudioSource>().Play();
			Time.timeScale = 1f;
                SceneManager.LoadScene("0.Welcome");
			return;
		case GameController.Buttonss.NEXT:
			GameObject.Find("GameSoundsController").transform.GetChild(6).GetComponent<AudioSource>().Play();
			GameController.next_bool = true;
                SceneManager.LoadScene("0.Welcome");
			return;
		case GameController.Buttonss.RATE:
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.soccergame");
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Deactivates every entry in targets. A null slot would throw partway through the loop.
	/// </summary>
	public void hideallthetargets()
	{
		for (int i = 0; i < this.targets.Length; i++)
		{
			this.targets[i].SetActive(false);
		}
	}

	public void forpanelsclose()
	{
		for (int i = 0; i < this.panelsGM.Length; i++)
		{
			this.panelsGM[i].SetActive(false);
		}
	}

	/// <summary>
	/// Uses the market: scheme, which goes straight to the store app. The RATE button opens a web
	/// address instead.
	/// </summary>
	public void rate()
	{
		Application.OpenURL("market://details?id=com.example.soccergame");
	}

	/// <summary>
	/// Runs every frame. It refreshes the HUD texts, advances the clock for time and target levels,
	/// then handles flags raised by other scripts and the Escape key.
	/// </summary>
	private void Update()
	{
		this.p1Score.text = GameController.scoreP1.ToString();
		this.p2Score.text = GameController.scoreP2.ToString();
		// Minutes and seconds come from the truncated clock: 75.4 becomes 75, which shows as
		// "1:15".
		this.timer_text.text = string.Format("{0}:{1:00}", (int)GameController.game_timer / 60, (int)GameController.game_timer % 60);
		this.score_text.text = PlayerPrefs.GetInt("save_level_score").ToString();
		// The clock only runs in the time-level branch when start_timer is set.
		if (MainMenu.storeLevels_T >= 1 && MainMenu.storeLevels_T <= 15)
		{
			this.target_score.text = GameController.target_score_int.ToString();
			if (GameController.start_timer)
			{
				if (GameController.game_timer >= 0f)
				{
					GameController.game_timer -= Time.deltaTime;
				}
				else if (Mathf.RoundToInt(GameController.game_timer) == 0 && PlayerPrefs.GetInt("save_level_score") >= GameController.target_score_int)
				{
					GameObject.Find("GameSoundsController").transform.GetChild(5).GetComponent<AudioSource>().Play();
					// Only raises the saved highest time level, and never lowers it.
					if (PlayerPrefs.GetInt("LEVELS_TIME") < MainMenu.storeLevels_T)
					{
						PlayerPrefs.SetInt("LEVELS_TIME", MainMenu.storeLevels_T);
					}
					// Adds this level's score to the running total saved across levels.
					PlayerPrefs.SetInt("save_total_score", PlayerPrefs.GetInt("save_total_score") + PlayerPrefs.GetInt("save_level_score"));
					this.touchControl.SetActive(false);
					this.forpanelsclose();
					// Waits 2 s of scaled time. The clock runs at timeScale 1 here, so the delay
					// really is 2 s.
					base.Invoke("forlevelcompleteInvoke", 2f);
					print("print time check in complete level : " + Mathf.RoundToInt(GameController.game_timer));
					// Setting -1 makes the rounded value -1 on later frames, so neither result
					// branch runs twice and the total is added only once.
					GameController.game_timer = -1f;
				}
				else if (Mathf.RoundToInt(GameController.game_timer) == 0 && PlayerPrefs.GetInt("save_level_score") < GameController.target_score_int)
				{
					GameObject.Find("GameSoundsController").transform.GetChild(5).GetComponent<AudioSource>().Play();
					this.touchControl.SetActive(false);
					base.Invoke("forlevelfailInvoke", 2f);
					this.forpanelsclose();
					print("print time check in fail level : " + Mathf.RoundToInt(GameController.game_timer));
					GameController.game_timer = -1f;
				}
			}
		}
		else if (MainMenu.storeLevels_TR >= 1 && MainMenu.storeLevels_TR <= 15)
		{
			// Same flow as the time branch. The goal is total_hits_in_levels reaching
			// target_hits_int, and progress is saved under LEVELS_TARGET.
			this.target_hits.text = GameController.target_hits_int.ToString();
			this.levels_hit.text = GameController.total_hits_in_levels.ToString();
			if (GameController.start_timer)
			{
				if (GameController.game_timer >= 0f)
				{
					GameController.game_timer -= Time.deltaTime;
				}
				else if (Mathf.RoundToInt(GameController.game_timer) == 0 && GameController.total_hits_in_levels >= GameController.target_hits_int)
				{
					GameObject.Find("GameSoundsController").transform.GetChild(5).GetComponent<AudioSource>().Play();
					if (PlayerPrefs.GetInt("LEVELS_TARGET") < MainMenu.storeLevels_TR)
					{
						PlayerPrefs.SetInt("LEVELS_TARGET", MainMenu.storeLevels_TR);
					}
					PlayerPrefs.SetInt("save_total_score", PlayerPrefs.GetInt("save_total_score") + PlayerPrefs.GetInt("save_level_score"));
					this.touchControl.SetActive(false);
					base.Invoke("forlevelcompleteInvoke", 2f);
					this.forpanelsclose();
					print("print time check in complete level : " + Mathf.RoundToInt(GameController.game_timer));
					GameController.game_timer = -1f;
				}
				else if (Mathf.RoundToInt(GameController.game_timer) == 0 && GameController.total_hits_in_levels < GameController.target_hits_int)
				{
					GameObject.Find("GameSoundsController").transform.GetChild(5).GetComponent<AudioSource>().Play();
					this.touchControl.SetActive(false);
					this.forpanelsclose();
					base.Invoke("forlevelfailInvoke", 2f);
					print("print time check in fail level : " + Mathf.RoundToInt(GameController.game_timer));
					GameController.game_timer = -1f;
				}
			}
		}
		// Checked in every mode. The flag is cleared after the fail panel opens, so this runs once
		// for each time it is raised.
		if (netSoundPlayScript.forknockout_miss)
		{
			Time.timeScale = 0f;
			this.forpanelsclose();
			this.panelsGM[4].SetActive(true);
			netSoundPlayScript.forknockout_miss = false;
		}
		if (acticesprites.time_sprite_bool)
		{
			acticesprites.time_sprite_bool = false;
		}
		// One effect flag is cleared per frame, in the order listed. Each frame a flag is still
		// set schedules another makeFalseParticleEffect.
		if (acticesprites.forParticleEffects_false || largetargettrig.forParticleEffects_false1 || mediumtargettrig.forParticleEffects_false2 || smalltargettrig.forParticleEffects_false3)
		{
			base.Invoke("makeFalseParticleEffect", 0.3f);
			if (acticesprites.forParticleEffects_false)
			{
				acticesprites.forParticleEffects_false = false;
			}
			else if (largetargettrig.forParticleEffects_false1)
			{
				largetargettrig.forParticleEffects_false1 = false;
			}
			else if (mediumtargettrig.forParticleEffects_false2)
			{
				mediumtargettrig.forParticleEffects_false2 = false;
			}
			else if (smalltargettrig.forParticleEffects_false3)
			{
				smalltargettrig.forParticleEffects_false3 = false;
			}
		}
		// Escape toggles between the HUD and the pause panel like PAUSE and RESUME, but shows no
		// ad. The return stops the resume check from undoing the pause in the same frame.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (this.panelsGM[0].activeSelf)
			{
				GameObject.Find("GameSoundsController").transform.GetChild(7).GetComponent<AudioSource>().Play();
				Time.timeScale = 0f;
				this.forpanelsclose();
				this.panelsGM[1].SetActive(true);
				return;
			}
			if (this.panelsGM[1].activeSelf)
			{
				GameObject.Find("GameSoundsController").transform.GetChild(5).GetComponent<AudioSource>().Play();
				Time.timeScale = 1f;
				this.forpanelsclose();
				this.panelsGM[0].SetActive(true);
			}
		}
	}

	/// <summary>
	/// FindGameObjectWithTag returns a single match, so each call destroys at most one object
	/// tagged partice_eff.
	/// </summary>
	public void makeFalseParticleEffect()
	{
		UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("partice_eff"));
	}

	public void forlevelcompleteInvoke()
	{
		Time.timeScale = 0f;
		print("when level complete time zero : " + Time.timeScale);
		// Other panels are not closed here. The Update branches that schedule this call have
		// already run forpanelsclose.
		this.panelsGM[2].SetActive(true);
		// Invoke counts scaled time, which is frozen now, so the ad waits 1.5 s of real time.
		base.StartCoroutine("levelsCompleteAdsRealtime");
	}

	/// <summary>
	/// Started by name from forlevelcompleteInvoke. WaitForSecondsRealtime keeps counting while
	/// timeScale is 0.
	/// </summary>
	private IEnumerator levelsCompleteAdsRealtime()
	{
		yield return new WaitForSecondsRealtime(1.5f);
		this.levelsCompleteAds();
	}

	/// <summary>
	/// Shows the interstitial unless removeads has been saved as something other than 0.
	/// </summary>
	public void levelsCompleteAds()
	{
		if (PlayerPrefs.GetInt("removeads") == 0)
		{
			AdsManager.ShowAdmobInterstitial();
		}
	}

	/// <summary>
	/// Same gate as levelsCompleteAds, reached from the fail path.
	/// </summary>
	public void levelsFailAds()
	{
		if (PlayerPrefs.GetInt("removeads") == 0)
		{
			AdsManager.ShowAdmobInterstitial();
		}
	}

	/// <summary>
	/// Panel 4 is the same panel the knockout miss opens in Update.
	/// </summary>
	public void forlevelfailInvoke()
	{
		Time.timeScale = 0f;
		this.panelsGM[4].SetActive(true);
		// As on completion, the ad waits 1.5 s of real time while the game is frozen.
		base.StartCoroutine("levelsFailAdsRealtime");
	}

	private IEnumerator levelsFailAdsRealtime()
	{
		yield return new WaitForSecondsRealtime(1.5f);
		this.levelsFailAds();
	}
}
