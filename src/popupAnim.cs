using UnityEngine;

public class popupAnim : MonoBehaviour 
{
	/// <summary>
	/// Each popup keeps its own count, so a newly started popup leaves one already sliding alone.
	/// </summary>
	public int count;
	// Use this for initialization
	void Start () 
	{
		count = 0;
		InvokeRepeating("shouldSlide",0,1f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Called every second. Tick 0 slides to x 0, tick 1 slides to x -35, and tick 2 destroys the
	/// popup.
	/// </summary>
	void shouldSlide()
	{
		if (count == 0) 
		{
			iTween.MoveTo (this.gameObject, iTween.Hash("x", 0f, "time", 2f));
		} 
		else if(count == 1) 
		{
			iTween.MoveTo (this.gameObject, iTween.Hash("x", -35f, "time", 2f));
		} 
		else 
		{
			Destroy(this.gameObject);
		}
		count++;
	}
}
