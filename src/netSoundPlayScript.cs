/*
 * Judges each shot as a goal or a miss from trigger contacts. Goal and target tags add
 * mode-dependent points to a saved score and raise static flags, while other contacts lower a
 * counter. Each contact schedules showresults 0.9 seconds later, which plays a sound and spawns
 * the matching popup. All state is static, shared by every instance, and reset in Start.
 */
using UnityEngine;

public class netSoundPlayScript : MonoBehaviour 
{
	public GameObject missPopUp;
	public GameObject goalPopUp;
	/// <summary>
	/// Net tally of contacts since the last judgement: plus one for each goal or target tag, minus
	/// one for anything else.
	/// </summary>
	public static int counter ;
	public static bool showresult;
	/// <summary>
	/// This script sets it only on a knockout miss and clears it only in Start.
	/// </summary>
	public static bool forknockout_miss;
	// Use this for initialization
	void Start () 
	{
		showresult = false;
		forknockout_miss = false ;
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void showresults()
	{
		if (showresult) 
		{
			// A goal needs showresult and a counter not below zero; for example, one stray contact
			// and then the net give -1+1=0, which still counts as a goal.
			if(counter >= 0)
			{
				if((MainMenu.storeLevels_T >= 1 && MainMenu.storeLevels_T <= 15) || (MainMenu.storeLevels_TR >= 1 && MainMenu.storeLevels_TR <= 15) || (MainMenu.knockOut_levels == 1 || MainMenu.Practise == 1))
				{
					GameObject.FindGameObjectWithTag("soundsGP").GetComponent<GamePlaySound>().gamePlayS[1].Play();
					Instantiate( goalPopUp, new Vector3(13.76f, 3.62f, 0.8f), Quaternion.Euler( 90, 180, 0 ) );
					print("when counter increment : "+ counter);
				}
				else
				{
				}
			}
			else
			{
			}
		}
		else if(!showresult)
		{
			// A miss needs no goal contact and a negative counter, such as a single stray contact
			// alone giving -1.
			if(counter < 0)
			{
				if(MainMenu.storeLevels_T >= 1 && MainMenu.storeLevels_T <= 15 || MainMenu.storeLevels_TR >= 1 && MainMenu.storeLevels_TR <= 15)
				{
					GameObject.FindGameObjectWithTag("soundsGP").GetComponent<GamePlaySound>().gamePlayS[0].Play();
					Instantiate( missPopUp, new Vector3(13.76f, 3.62f, 0.8f), Quaternion.Euler( 90, 180, 0 ) );
				}
				else if(MainMenu.knockOut_levels == 1)
				{
					GameObject.FindGameObjectWithTag("soundsGP").GetComponent<GamePlaySound>().gamePlayS[0].Play();
					Instantiate( missPopUp, new Vector3(13.76f, 3.62f, 0.8f), Quaternion.Euler( 90, 180, 0 ) );
					forknockout_miss = true;
					print("when knockout miss!!! : "+forknockout_miss);
					print("when counter decrement : "+ counter);
				}
				else if(MainMenu.Practise == 1)
				{
					GameObject.FindGameObjectWithTag("soundsGP").GetComponent<GamePlaySound>().gamePlayS[0].Play();
					Instantiate( missPopUp, new Vector3(13.76f, 3.62f, 0.8f), Quaternion.Euler( 90, 180, 0 ) );
					print("when knockout miss!!! : "+forknockout_miss);
					print("when counter decrement : "+ counter);
				}


			}
			else
			{
			}
		}
		// Cleared so that a later delayed call does not repeat the goal popup, and the next shot
		// is judged from zero.
		showresult = false;
		counter = 0;

	}

	public void OnTriggerEnter( Collider cc )
	{
		if( cc.gameObject.tag == "soundsGoal" || cc.gameObject.tag == "timersprite" || cc.gameObject.tag == "large_target_S"  || cc.gameObject.tag == "medium_target_S" || cc.gameObject.tag == "small_target_S" )
		{
			if(MainMenu.storeLevels_T >= 1 && MainMenu.storeLevels_T <= 15 || MainMenu.storeLevels_TR >= 1 && MainMenu.storeLevels_TR <= 15)
			{
				GameController.score_counter = 100;
			}
			else if(MainMenu.knockOut_levels == 1)
			{
				GameController.score_counter = 10;
			}
			else if(MainMenu.Practise == 1)
			{
				GameController.score_counter = 10;
			}

			PlayerPrefs.SetInt("save_level_score", PlayerPrefs.GetInt("save_level_score") + GameController.score_counter);

			showresult = true;
			counter++;
		}
		else
		{
			counter--;
		}
		// Each contact schedules its own call, and the first call to run clears the state, so a
		// later call with no new contact finds counter 0 and shows nothing.
		Invoke("showresults",0.9f);
	}
}
