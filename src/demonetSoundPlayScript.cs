using UnityEngine;

/// <summary>
/// Net trigger that decides goal or miss half a second after any contact and shows the matching
/// popup.
/// </summary>
public class demonetSoundPlayScript : MonoBehaviour {

	public GameObject missPopUp, goalPopUp;
	public static bool miss, goal, netBorder, both_miss_goal, gkMiss;
	public static int counter;

	public bool showresult;
	// Use this for initialization
	void Start () {
		counter = 0;
		miss = false;
		goal = false;
		netBorder = false;
		both_miss_goal = false;
		gkMiss = false;
	}
	
	// Update is called once per frame
	void Update () {

	}

	void reset_counter_forGK_miss()
	{
		counter = 0;
	}

	public void showresults()
	{
		if (showresult == true)
		{
			
			// A popup appears only for the first goal contact while counter is 1, and a miss popup
			// only while counter is still 0. counter is reset below for the next shot.
			if (counter == 1)
			{
				GameObject.FindGameObjectWithTag("soundsGP").GetComponent<GamePlaySound>().gamePlayS[1].Play();
				Instantiate(goalPopUp, new Vector3(11.6f, 4.48f, -3.17f), Quaternion.Euler(90, 180, 0));
				print("goal in condition");
			}
			print("goal");
			
			
		}
		else
		{

			if (counter == 0)
			{
				GameObject.FindGameObjectWithTag("soundsGP").GetComponent<GamePlaySound>().gamePlayS[0].Play();
				
				Instantiate(missPopUp, new Vector3(11.6f, 4.48f, -3.17f), Quaternion.Euler(90, 180, 0));
				print("miss in condition");
			}
			print("miss");
			
		}

		showresult = false ;
		counter = 0;
		
	}//re

	public void OnTriggerEnter(Collider cc)
	{
		if (cc.gameObject.tag == "soundsGoal")
		{
		
			counter++;
			showresult = true;
			
			
		}
			
		// Runs for every collider, not just goal ones; a pending result is replaced, so a shot is
		// judged once, 0.5 s after its last contact.
		CancelInvoke("showresults");
		Invoke("showresults",0.5f);
		
	}

	public void OnCollisionEnter(Collision c)
	{
		
	}
}
