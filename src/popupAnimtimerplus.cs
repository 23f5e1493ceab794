using UnityEngine;

public class popupAnimtimerplus : MonoBehaviour 
{
	/// <summary>
	/// Each popup keeps its own count, so starting another leaves the others alone.
	/// </summary>
	public int count;
	// Use this for initialization
	void Start () 
	{
		count = 0;
		InvokeRepeating("timerAnimation",0,1.5f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Called every 1.5 s. Rises to y 5, then to 17.5, and is destroyed on the third call, 3 s
	/// after Start.
	/// </summary>
	void timerAnimation()
	{
		if (count == 0) 
		{
			iTween.MoveTo (this.gameObject, iTween.Hash("y", 5f, "time", 2f));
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
