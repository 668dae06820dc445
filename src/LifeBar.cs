using UnityEngine;

public class LifeBar : MonoBehaviour
{
	public GUISkin _skinLifeBar;
	private int _life = 100;
	
	// Use this for initialization
	void Start ()
	{
		// Resets the shared life key each time this scene starts; other scripts read it with a
		// default of 100.
		PlayerPrefs.SetInt ("life", 100);
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	void OnGUI()
	{
		GUI.skin = _skinLifeBar;
		int life = PlayerPrefs.GetInt ("life", 100);
		string message = life.ToString() + "/100";
		// Button width scales with life, so 50 life gives half the screen width.
		GUI.Button(
			new Rect(0,0,Screen.width * (life/100.0f),Screen.height * 0.05f), 
			message);
	}
}
