using UnityEngine;

/// <summary>
/// Time pickup: a ball hit adds 10 seconds to the game timer and starts the rise and spin.
/// </summary>
public class acticesprites : MonoBehaviour {
	public static bool time_sprite_bool;
	public static bool forTimerAnim;
	private float speed;
	public GameObject particleEffects;
	public static bool forParticleEffects_false;
	// Use this for initialization
	void Start () {
		speed = 100f;
		time_sprite_bool = false;
		forTimerAnim = false;
		forParticleEffects_false =false;
	}
	
	// Update is called once per frame
	void Update () {
		if (forTimerAnim)
		{
			// Rises 1.2 units and turns 100 degrees per second. forTimerAnim is static, so every
			// copy of this script moves together.
			transform.Translate(0,Time.deltaTime * 1.2f,0, Space.World);
			transform.Rotate(0,Time.deltaTime * speed, 0, Space.World);
		}
	}//updatw

	public void OnTriggerEnter (Collider cc)
	{
		// A pickup already climbing away has been taken and takes no further contact.
		if (cc.gameObject.tag == "Ball" && !forTimerAnim)
		{
			GetComponent<Animator>().enabled = false;
			Instantiate(GameController.instance.timerPlus, new Vector3(0,17.5f,0), Quaternion.Euler(0, 0, 0));
			Instantiate(particleEffects, transform.position, Quaternion.identity);
			forParticleEffects_false = true;
			forTimerAnim = true;

			GamePlaySound.instance.gamePlayS[2].Play();
			GameController.game_timer += 10f;
		}//if ball
	}//e
}//c
