using UnityEngine;

/// <summary>
/// Holds the play scene's sounds; the other scripts reach them through instance, set when this
/// object wakes.
/// </summary>
public class GamePlaySound : MonoBehaviour
{
	public static GamePlaySound instance;

	public AudioSource[] gamePlayS;

	private void Awake()
	{
		GamePlaySound.instance = this;
	}
}
