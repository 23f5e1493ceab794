using UnityEngine;

public class popupAnimtimerorig : MonoBehaviour 
{
	/// <summary>
	/// Each popup of this type keeps its own count.
	/// </summary>
	public int count;
	// Use this for initialization
	void Start () 
	{
		count = 0;
		InvokeRepeating("timerAnimation",0,1.2f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Called every 1.2 s. The second move starts while the 2.5 s rise is still running.
	/// </summary>
	void timerAnimation()
	{
		if (count == 0) 
		{
			iTween.MoveTo (this.gameObject, iTween.Hash("y", 6.0f, "time", 2.5f));
		} 
		else if(count == 1) 
		{
			iTween.MoveTo (this.gameObject, iTween.Hash("y", 17.5f, "time", 2f));
		} 
		else 
		{
			Destroy(this.gameObject);
		}
		count++;
	}
}
