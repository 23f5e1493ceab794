using UnityEngine;

/// <summary>
/// Medium target: each ball hit is worth 500, more than the large target's 300.
/// </summary>
public class mediumtargettrig : MonoBehaviour
{
	public static  bool time_sprite_bool;
	public static  bool forTimerAnim;
	private float speed;
	public GameObject particleEffects;
	public static bool forParticleEffects_false2;
	// Use this for initialization
	void Start()
	{
		speed = 100f;
		time_sprite_bool = false;
		forTimerAnim = false;
		forParticleEffects_false2 = false;
	}

	// Update is called once per frame
	void Update()
	{
		if (forTimerAnim)
		{
			transform.Translate(0, Time.deltaTime * 1.2f, 0, Space.World);
			transform.Rotate(0, Time.deltaTime * speed, 0, Space.World);


		}
	}//updatw

	public void OnTriggerEnter(Collider cc)
	{
		// A target already climbing away has been hit and takes no further contact.
		if (cc.gameObject.tag == "Ball" && !forTimerAnim)
		{
			forParticleEffects_false2 = true;
			GameController.total_hits_in_levels++;
			//for showing  scores
			GameController.score_counter = 500;
			print("show me score on medium target : " + GameController.score_counter);
			// Adds to "save_level_score" once a target; the check above stops a second contact.
			PlayerPrefs.SetInt("save_level_score", PlayerPrefs.GetInt("save_level_score") + GameController.score_counter);

			GetComponent<Animator>().enabled = false;
			Instantiate(GameController.instance.medium_target, new Vector3(0, 17.5f, 0), Quaternion.Euler(0, 0, 0));
			Instantiate(particleEffects, transform.position, Quaternion.identity);
			forTimerAnim = true;
			GamePlaySound.instance.gamePlayS[2].Play();
		}//if ball
	}//e
}//c
