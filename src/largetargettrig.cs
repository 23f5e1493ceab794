using UnityEngine;

/// <summary>
/// Large target: each ball hit is worth 300 and is added to "save_level_score".
/// </summary>
public class largetargettrig : MonoBehaviour
{
	public static  bool time_sprite_bool;
	public static  bool forTimerAnim;
	private float speed;
	public GameObject particleEffects;
	public static bool forParticleEffects_false1;
	// Use this for initialization
	void Start()
	{
		speed = 100f;
		time_sprite_bool = false;
		forTimerAnim = false;
		forParticleEffects_false1 = false;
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
			forParticleEffects_false1 = true;

			// Statics shared with the controller; score_counter is overwritten with this target's
			// value, not added to.
			GameController.total_hits_in_levels ++;
			GameController.score_counter = 300;
			print("show me score on large target : " + GameController.score_counter);
			// Adds to a stored total; the check above lets each target count once.
			PlayerPrefs.SetInt("save_level_score", PlayerPrefs.GetInt("save_level_score") + GameController.score_counter);

			GetComponent<Animator>().enabled = false;
			Instantiate(GameController.instance.large_target, new Vector3(0, 17.5f, 0), Quaternion.Euler(0, 0, 0));
			Instantiate(particleEffects, transform.position, Quaternion.identity);
			forTimerAnim = true;
			GamePlaySound.instance.gamePlayS[2].Play();
			

		}//if ball
	}//e
}//c
