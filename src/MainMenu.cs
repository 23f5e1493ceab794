/*
 * Runs the main menu as a set of panels in `panels`, switched by hiding all of them with
 * forAllthePanels and then showing one by index. Buttons reach it through MainMenuFunctions and
 * the public handlers, the Escape key walks back through the panels in Update, and the play scene
 * returns here through GameController.next_bool. Choices made here go into static fields and
 * PlayerPrefs keys, which are still there after loading_panel starts loading "1.Shoot". Update
 * polls PlayerPrefs every frame to keep the score text, the sound and music toggles, the unlocked
 * level buttons and the player purchase buttons in step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
	public GameObject[] panels;
	public enum Buttons {NONE, TIMEMODE, TARGETMODE, KNOCKOUTMODE, BACKLEVELS, SHARE, MORE, SETTINGS, STORE, PLAY, YES, NO, COUNTRYSBACK, NEXTMODESELECTION, BACKFROMMODESELECTION, PRACTISE, OPPONENT}
	
	/// <summary>
	/// Static fields outlive the scene load, so Start zeroes them on each return to the menu.
	/// storeLevels_T and storeLevels_TR take level numbers, while knockOut_levels, Practise and
	/// Opponnet are set to 1 as mode flags.
	/// </summary>
	public static int storeLevels_T, storeLevels_TR, knockOut_levels, Practise, Opponnet;

	public Text total_score;
	public static int totol_score;
	public Slider soundSD;
	public Slider musicSD;
	public GameObject soundController;
	private float musicV;
	public static string sku;
	
	public GameObject soundOn, soundOff, musicOn, musicOff;
	/// <summary>
	/// Both are also written to PlayerPrefs ("saveCountry" and "saveoOpponentCountry") by the two
	/// country selectors.
	/// </summary>
	public static int country_select, opponent_Country ;

	public GameObject[] players_skills;
	public GameObject player;
	public Material player_material;
	public Texture[] players_mat;
	public GameObject left, right;
	/// <summary>
	/// select_player_int indexes players_mat and is changed by the "left" and "right" cases of
	/// sounds. fornextsceneplayer_int copies it only when NEXTMODESELECTION is pressed.
	/// </summary>
	public static int select_player_int, fornextsceneplayer_int;
	/// <summary>
	/// Update calls changevalues only on frames where Time.frameCount is a multiple of this. Start
	/// sets it to 3, so the stat sliders move at most once every 3 frames.
	/// </summary>
	private int interval;
	public Slider hitPower;
	public Slider stamina;
	public Slider dogde;

	/// <summary>
	/// Set by loading_panel and null until a load starts, which is why Update checks it before
	/// reading progress.
	/// </summary>
	private AsyncOperation loading;

	public Slider loadingSlider;

	public GameObject Levels_Time;
	public GameObject Levels_Target;

	public GameObject buy_btn, lock_btn,cash_25000, cash_50000, next_btn, not_enough_cash;
	public GameObject flag_main;
	public Sprite[] total_flags;
	public GameObject[] names_country ;

	public GameObject novideoText,nocashText;
	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt("removeads") == 0)
		{
			AdsManager.ShowBanner();
		}

		// Set here so other scripts can reach this menu through MainMenu.instance.
		instance = this;
		Time.timeScale =1f;
		country_select = 0;
		opponent_Country = 0 ;
		select_player_int = 0;
		interval = 3;
		fornextsceneplayer_int =0;
		musicV = 10;
		storeLevels_T =0;
		storeLevels_TR=0;
		knockOut_levels=0;
		Practise = 0 ;
		Opponnet =0;
		//for save total score
		PlayerPrefs.SetInt("save_total_score", PlayerPrefs.GetInt("save_total_score"));
		// Swaps the showcase flag every 1.5 s, starting after 0.5 s.
		InvokeRepeating("callFlagsAndNames",0.5f,1.5f);
	}//start

	public void callFlagsAndNames()
	{
		// The int overload of Random.Range excludes its upper bound, so fl is a valid index into
		// total_flags. The same index is used on names_country, so that array needs at least as
		// many entries.
		int fl = Random.Range(0, total_flags.Length);
		flag_main.GetComponent<SpriteRenderer>().sprite = total_flags[fl];
		hide_countryNames();
		names_country[fl].SetActive(true);
	}

	public void hide_countryNames()
	{
		foreach (GameObject nc in names_country)
		{
			nc.SetActive(false);
		}
	}
	// Update is called once per frame
	void Update () {

		// Read every frame, so a purchase in buy shows in the score text at once.
		total_score.text = PlayerPrefs.GetInt("save_total_score").ToString();
		// The play scene's NEXT button sets the flag; clearing it here makes the jump to the time
		// levels panel happen once per request.
		if (GameController.next_bool == true)
		{
			forAllthePanels();
			panels[1].SetActive(true);
			Time.timeScale = 1;
			GameController.next_bool = false;
		}

		// Escape steps back one panel, and the first active panel in this order wins: 4 goes to 7
		// (with an ad), 8 or 7 go to 4, 9 goes to 8, 0 goes to 9, and 1 or 2 go to 0. Other panels
		// ignore Escape.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (panels[4].activeSelf)
			{

				if (PlayerPrefs.GetInt("removeads") == 0)
				{
					AdsManager.ShowUnityAdmob();
				}
				soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
				forAllthePanels();
				panels[7].SetActive(true);
			}
			else if (panels[8].activeSelf || panels[7].activeSelf)
			{
				soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
				forAllthePanels();
				panels[4].SetActive(true);
			}
			else if (panels[9].activeSelf)
			{
				soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
				forAllthePanels();
				panels[8].SetActive(true);
			}
			else if (panels[0].activeSelf)
			{
				soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
				forAllthePanels();
				panels[9].SetActive(true);
			}
			else if (panels[1].activeSelf || panels[2].activeSelf)
			{
				soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
				forAllthePanels();
				panels[0].SetActive(true);
			}
		}

		//sound checking
		if (PlayerPrefs.GetInt("SOUND") == 0)
		{
			soundController.transform.GetChild(1).GetComponent<AudioSource>().enabled = true;
			soundOn.SetActive(true);
			soundOff.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("SOUND") == 2)
		{
			soundController.transform.GetChild(1).GetComponent<AudioSource>().enabled = false;
			soundOn.SetActive(false);
			soundOff.SetActive(true);
		}
		else if (PlayerPrefs.GetInt("SOUND") == 3)
		{
			soundController.transform.GetChild(1).GetComponent<AudioSource>().enabled = true;
			soundOn.SetActive(true);
			soundOff.SetActive(false);
		}

		 //music checking
		if (PlayerPrefs.GetInt("MUSIC") == 0)
		{
			soundController.transform.GetChild(0).GetComponent<AudioSource>().enabled = true;
			musicOn.SetActive(true);
			musicOff.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("MUSIC") == 2)
		{
			soundController.transform.GetChild(0).GetComponent<AudioSource>().enabled = false;
			musicOn.SetActive(false);
			musicOff.SetActive(true);
		}
		else if (PlayerPrefs.GetInt("MUSIC") == 3)
		{
			soundController.transform.GetChild(0).GetComponent<AudioSource>().enabled = true;
			musicOn.SetActive(true);
			musicOff.SetActive(false);
		}

		// At index 0 and index 2 the arrow that would leave the range is disabled. The "left" and
		// "right" cases in sounds re-enable the opposite arrow.
		if (select_player_int == 0)
		{
			player_material.mainTexture = players_mat[select_player_int];
			left.GetComponent<Button>().interactable = false;
		}//if
		else if (select_player_int == 2)
		{
			player_material.mainTexture = players_mat[select_player_int];
			right.GetComponent<Button>().interactable = false;
		}


		if (Time.frameCount % interval == 0)
		{
			changevalues();
		}

		// The slider takes AsyncOperation.progress directly, so it should span 0 to 1.
		if (panels[3].activeSelf)
		{
			if (loading != null)
			{
				loadingSlider.value = loading.progress;
			}
		}

		if (panels[1].activeSelf)
		{
			// LEVELS_TIME is the count of unlocked levels, and child 0 is skipped, so level n is
			// child n. For example, a stored 3 enables children 1 to 3. Buttons are only ever
			// enabled here, never disabled.
			for (int i =0; i<PlayerPrefs.GetInt("LEVELS_TIME"); i++)
			{
				Levels_Time.transform.GetChild(i + 1).GetComponent<Button>().interactable = true;
			}
		}

		if (panels[2].activeSelf)
		{
			for (int i = 0; i < PlayerPrefs.GetInt("LEVELS_TARGET"); i++)
			{
				Levels_Target.transform.GetChild(i + 1).GetComponent<Button>().interactable = true;
			}
		}

		// Player 0 is always free. Player 1 is unlocked once "for_hide_btn" is 2, and player 2
		// once "for_hide_btn1" is 3; buy sets both keys. A locked player shows the price, buy and
		// lock objects and hides next.
		if (select_player_int == 0)
		{
			buy_btn.SetActive(false);
			lock_btn.SetActive(false);
			cash_25000.SetActive(false);
			cash_50000.SetActive(false);
			next_btn.SetActive(true);
		}//0
		if (select_player_int == 1)
		{
			if (PlayerPrefs.GetInt("for_hide_btn") == 2)
			{
				cash_25000.SetActive(false);
				buy_btn.SetActive(false);
				lock_btn.SetActive(false);
				next_btn.SetActive(true);
			}
			else
			{
				cash_25000.SetActive(true);
				buy_btn.SetActive(true);
				lock_btn.SetActive(true);
				next_btn.SetActive(false);
			}
		}//1
		if (select_player_int == 2)
		{
			if (PlayerPrefs.GetInt("for_hide_btn1") == 3)
			{
				cash_50000.SetActive(false);
				buy_btn.SetActive(false);
				lock_btn.SetActive(false);
				next_btn.SetActive(true);
			}
			else
			{
				cash_50000.SetActive(true);
				buy_btn.SetActive(true);
				lock_btn.SetActive(true);
				next_btn.SetActive(false);
			}
		}//2
	}//update
	//============== >>
	//for player stats
	public void changevalues()
	{
		if (select_player_int == 0)
		{
			if (hitPower.value <= 50)
			{
				hitPower.value += 5;
			}
			if (stamina.value <= 40)
			{
				stamina.value += 5;
			}
			if (dogde.value <= 30)
			{
				dogde.value += 5;
			}
			if (hitPower.value >= 50)
			{
				hitPower.value -= 5;
			}
			if (stamina.value >= 40)
			{
				stamina.value -= 5;
			}
			if (dogde.value >= 30)
			{
				dogde.value -= 5;
			}
		}//0
		else if (select_player_int == 4)
		{
			if (hitPower.value <= 70)
			{
				hitPower.value += 5;
			}
			if (stamina.value <= 60)
			{
				stamina.value += 5;
			}
			if (dogde.value <= 50)
			{
				dogde.value += 5;
			}
			if (hitPower.value >= 70)
			{
				hitPower.value -= 5;
			}
			if (stamina.value >= 60)
			{
				stamina.value -= 5;
			}
			if (dogde.value >= 50)
			{
				dogde.value -= 5;
			}
		}//4
		else if (select_player_int == 1)
		{
			if (hitPower.value <= 80)
			{
				hitPower.value += 5;
			}
			if (stamina.value <= 70)
			{
				stamina.value += 5;
			}
			if (dogde.value <= 65)
			{
				dogde.value += 5;
			}
			if (hitPower.value >= 80)
			{
				hitPower.value -= 5;
			}
			if (stamina.value >= 70)
			{
				stamina.value -= 5;
			}
			if (dogde.value >= 65)
			{
				dogde.value -= 5;
			}
		}//1
		else if (select_player_int == 2)
		{
			if (hitPower.value <= 105)
			{
				hitPower.value += 5;
			}
			if (stamina.value <= 90)
			{
				stamina.value += 5;
			}
			if (dogde.value <= 85)
			{
				dogde.value += 5;
			}
			if (hitPower.value >= 105)
			{
				hitPower.value -= 5;
			}
			if (stamina.value >= 90)
			{
				stamina.value -= 5;
			}
			if (dogde.value >= 85)
			{
				dogde.value -= 5;
			}
		}//2
	}//========stats

	public static MainMenu instance;
	public Buttons buttonType;
	/// <summary>
	/// The int is cast to Buttons, so button parameters must follow the enum order (NONE=0 up to
	/// OPPONENT=16). Values with no matching case fall to default and do nothing.
	/// </summary>
	public void MainMenuFunctions (int param)
	{
        // Kept in a field because buttonsActionOccur takes no argument and reads the last value
        // set here.
        buttonType = (Buttons)param;
        buttonsActionOccur();
	}

	void buttonsActionOccur () 
	{
		switch (buttonType)
		{
		case Buttons.TIMEMODE:
				soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
			forAllthePanels();
			panels[1].SetActive (true);
			break;

		case Buttons.TARGETMODE:
				soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
				forAllthePanels();
			panels[2].SetActive (true);
			break;

		case Buttons.BACKLEVELS:
				soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
				forAllthePanels();
			panels[0].SetActive (true);
			break;

		case Buttons.KNOCKOUTMODE:
				soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
				// The mode flag is set before the load starts, so it is already in place when
				// "1.Shoot" comes up.
				knockOut_levels = 1;
				forAllthePanels();
			panels[3].SetActive (true);
			StartCoroutine("loading_panel");
			break;

		case Buttons.PRACTISE:
				soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
				Practise = 1;
				forAllthePanels();
				panels[3].SetActive (true);
				StartCoroutine("loading_panel");
				break;

		case Buttons.OPPONENT:
				soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
                Opponnet =1;
				forAllthePanels();
				// Opponent mode shows panel 10 instead of loading. select_oppent_country starts
				// the load once a country is picked.
				panels[10].SetActive (true);
				break;
			
		case Buttons.SHARE:
			break;
			
		case Buttons.MORE:
			//to open urls for more apps
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenvavio.santaclauspetun");
			break;
			
		case Buttons.SETTINGS:
			forAllthePanels();
			panels[6].SetActive (true);
			break;
			
		case Buttons.STORE:
			forAllthePanels();
			panels[5].SetActive (true);
			break;
			
		case Buttons.PLAY:
				if (PlayerPrefs.GetInt("removeads") == 0)
				{
					AdsManager.ShowAdmobInterstitial();
				}
				soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
				forAllthePanels();
			panels[8].SetActive (true);
			break;
		case Buttons.YES:
			Application.Quit();
			break;
			
		case Buttons.NO:
				soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
				forAllthePanels();
			panels[4].SetActive (true);
			break;
			
		case Buttons.COUNTRYSBACK:
				soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
				forAllthePanels();
			panels[4].SetActive (true);
			break;

		case Buttons.NEXTMODESELECTION:
				soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
				// Only this button commits the shown player; moving the arrows alone leaves
				// fornextsceneplayer_int unchanged.
				fornextsceneplayer_int = select_player_int;
				forAllthePanels();
			panels[0].SetActive (true);
			break;

		case Buttons.BACKFROMMODESELECTION:
				soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
				forAllthePanels();
			panels[9].SetActive (true);
			break;

		default:
			break;
		}
	}//metwod

	IEnumerator loading_panel()
	{
		// The operation is kept in loading so Update can feed its progress to loadingSlider while
		// panel 3 is shown.
		loading = Application.LoadLevelAsync("1.Shoot");
		yield return new WaitForSeconds(0.01f);
	}//loadingsa

	void forAllthePanels ()
	{
		for (int k = 0; k< panels.Length; k++)
		{
			panels[k].SetActive(false);
		}
	}//all panels miss

	//NUMBER LEVELS
	
	public void levelsSelectionTime (int lvlno)
	{
		if (PlayerPrefs.GetInt("removeads") == 0)
		{
			AdsManager.ShowAdmobInterstitial();
		}
		soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
		// The level number is stored before the load starts so it is set for the scene that reads
		// it.
		storeLevels_T = lvlno;
		forAllthePanels();
		panels[3].SetActive(true);
		StartCoroutine("loading_panel");
	}//timelevel
	
	public void levelsSelectionTarget (int lvlno)
	{
		if (PlayerPrefs.GetInt("removeads") == 0)
		{
			AdsManager.ShowAdmobInterstitial();
		}
		soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
		storeLevels_TR = lvlno;
		forAllthePanels();
		panels[3].SetActive(true);
		StartCoroutine("loading_panel");
	}//targetlevel


	public void loadnewscene()
	{
		// Loads the same scene synchronously, so nothing is reported to loadingSlider.
		Application.LoadLevel ("1.Shoot");
	}

	//BUTTONS
	public void sounds (string fallsound)
	{

		switch (fallsound)
		{
		case "soundon":
			PlayerPrefs.SetInt("SOUND", 2);
			break;
		case "soundoff":
			PlayerPrefs.SetInt("SOUND", 3);
			soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
			break;
		case "musicon":
			PlayerPrefs.SetInt("MUSIC", 2);
			break;
		case "musicoff":
			PlayerPrefs.SetInt("MUSIC", 3);
			soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
			break;
		case "right":
			soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
			// No bound is checked here. The index stays within 0 to 2 only because Update disables
			// the right arrow at 2 and the left arrow at 0.
			select_player_int++;
			player_material.mainTexture = players_mat[select_player_int];
			left.GetComponent<Button>().interactable = true;
			break;
		case "left" :
			soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
			select_player_int--;
			player_material.mainTexture = players_mat[select_player_int];
			right.GetComponent<Button>().interactable = true;
			break;
		}
	}//sound

	public void select_country (int param)
	{
		if (PlayerPrefs.GetInt("removeads") == 0)
		{
			AdsManager.ShowAdmobInterstitial();
		}
		soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
		country_select = param;
		// Stored both in the static field and in PlayerPrefs, after which the flow moves on to
		// panel 9.
		PlayerPrefs.SetInt("saveCountry", country_select);
		forAllthePanels();
		panels[9].SetActive(true);
	}

	public void select_oppent_country(int param)
	{
		soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
		opponent_Country = param;
		PlayerPrefs.SetInt("saveoOpponentCountry", opponent_Country);
		// Every panel is hidden and none is shown, so panel 3's progress bar is not filled on this
		// path.
		forAllthePanels();
		StartCoroutine("loading_panel");
	}//for oppent

	public void buy()
	{
		soundController.transform.GetChild(1).GetComponent<AudioSource>().Play();
		// The price is deducted from "save_total_score" and the unlock key is set. For example,
		// 30000 with player 1 leaves 5000 and sets "for_hide_btn" to 2. select_player_int lets
		// only one of the two blocks apply per call.
		if (PlayerPrefs.GetInt("save_total_score") >= 25000 && select_player_int == 1)
		{
			PlayerPrefs.SetInt("save_total_score", PlayerPrefs.GetInt("save_total_score") - 25000);
			PlayerPrefs.SetInt("for_hide_btn", 2);
		}
		else if (select_player_int == 1)
		{
			// The message is only switched on if the panel is hidden, but hideCashPanel is
			// scheduled on every press, so each press queues another hide 2 s later.
			if (not_enough_cash.activeSelf == false)
			{
				not_enough_cash.SetActive(true);
				nocashText.SetActive(true);
				novideoText.SetActive(false);
				
			}
			Invoke("hideCashPanel", 2);
		}//if score is not enough

		if (PlayerPrefs.GetInt("save_total_score") >= 50000 && select_player_int == 2)
		{
			PlayerPrefs.SetInt("save_total_score", PlayerPrefs.GetInt("save_total_score") - 50000);
			PlayerPrefs.SetInt("for_hide_btn1", 3);
		}
		else if (select_player_int == 2)
		{
			if (not_enough_cash.activeSelf == false)
			{
				not_enough_cash.SetActive(true);
				nocashText.SetActive(true);
				novideoText.SetActive(false);
			}
			Invoke("hideCashPanel", 2);
		}//if score is not enough
	}//bbbb
	public void hideCashPanel()
	{
		not_enough_cash.SetActive(false);
	}

	public void rate()
	{
		Application.OpenURL("market://details?id=com.zenvavio.realworldsoccerworldcup");
	}// rate app
	public void flyingcar()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenvavio.futuristicflyingcarrealdrive");
	}// other app
	public void rewarded_video()
	{
		// With no video to show, the no-video message shows for 2 seconds.
		if (!AdsManager.ShowRewardedVideo())
		{
			not_enough_cash.SetActive(true);
			novideoText.SetActive(true);
			nocashText.SetActive(false);
			Invoke("hideCashPanel", 2);
		}
	}//video

}//Class
