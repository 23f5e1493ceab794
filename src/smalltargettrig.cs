using UnityEngine;

public class smalltargettrig : MonoBehaviour 
{
	public static bool time_sprite_bool;
	public static bool forTimerAnim;
	private float speed;
	public GameObject particleEffects;
	public static bool forParticleEffects_false3;
	// Use this for initialization
	void Start () 
	{
		speed = 100f;
		time_sprite_bool = false;
		forTimerAnim = false;
		forParticleEffects_false3 = false;
	}

	// Update is called once per frame
	void Update () 
	{
		// Once hit, the target climbs 1.2 units/s and spins 100°/s. The flag is static, so every
		// instance moves.
		if(forTimerAnim)
		{
			transform.Translate( 0, Time.deltaTime * 1.2f, 0f );
			transform.Rotate( 0, Time.deltaTime * speed, 0 );
		}
	}

	public void OnTriggerEnter( Collider cc )
	{
		// A target already climbing away has been hit, so a repeat contact adds nothing and spawns
		// no other popup or effect.
		if( cc.gameObject.tag == "Ball" && !forTimerAnim )
		{
			forParticleEffects_false3 = true;
			GameController.total_hits_in_levels++;
			GameController.score_counter = 1000;
			print("show me score on small target : "+GameController.score_counter);
			PlayerPrefs.SetInt("save_level_score", PlayerPrefs.GetInt("save_level_score") + GameController.score_counter);
			// The Animator is disabled so it cannot override the climb and spin applied in Update.
			GetComponent<Animator>().enabled = false ;
			Instantiate( GameController.instance.small_target, new Vector3(0f, 17.5f, 0f), Quaternion.Euler( 0, 0, 0 ) );
			Instantiate( particleEffects, transform.position, Quaternion.identity );
			forTimerAnim = true;
			GamePlaySound.instance.gamePlayS[2].Play();
		}
	}
}
