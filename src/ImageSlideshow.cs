using UnityEngine;

public class ImageSlideshow : MonoBehaviour 
{
	/// <summary>
	/// Frames, not seconds, between slides, so the wait depends on frame rate.
	/// </summary>
	private const int DELAY = 100;
	public GameObject image;
	public GameObject camera;
	private int state;
	private int counter;
	private int currentState;
	private float transitionDuration = 0.001f;

	// Use this for initialization
	void Start () 
	{
		state = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// State 0 waits, then moves on to the next slide; each slide state returns to 0 when its
		// target is reached.
		switch(state)
		{
		case 0:// on screen both
			doState0();
			Debug.Log("state0");
			break;
		case 1: //peacock goes in
			doState1();
			Debug.Log("state1");
			break;
		case 2://logo comes down
			doState2();
			Debug.Log("state2");
			break;
		case 3://unicorn goes in
			Debug.Log("state3");
			doState3();
			break;
		case 4://spaceship comes in
			Debug.Log("state4");
			doState4();
			break;
		case 5://it goes to the menu
			// Queued once: no case matches state 6, so the slideshow waits for the load.
			Invoke("LoadLevel", 2);
			state = 6;
			break;
		}
	}


	void LoadLevel()
	{
		Application.LoadLevel("Menu");
	}

	//time to waiting
	void doState0()
	{
		// currentState remembers which slide comes next, since state goes back to 0 between
		// slides.
		counter++;
		if (counter == DELAY) 
		{
			counter = 0;
			state = currentState + 1;
			currentState++;
		}
	}

	//peacock goes in
	void doState1()
	{
		// Lerp toward a target 15 units left of the current spot, recomputed each frame, so it
		// moves at a steady 0.015 units per frame.
		image.transform.position = Vector3.Lerp(image.transform.position,new Vector3(image.transform.position.x - 15, image.transform.position.y,0), transitionDuration);
		// Each slide stops at a deeper x: camera - 10, then - 21.5, then - 32.5 in the later
		// states.
		if (image.transform.position.x <= camera.transform.position.x - 15 + 5.0f)
		{
			state = 0;
		}
	}
	//logo comes down
	void doState2()
	{
		image.transform.position = Vector3.Lerp(image.transform.position,new Vector3(image.transform.position.x ,camera.transform.position.y + 15,0), transitionDuration);
		if (image.transform.position.y >= camera.transform.position.y + 15 - 8.5f)
		{
			state = 0;
		}
	}
	//unicorn goes in
	void doState3()
	{
		image.transform.position = Vector3.Lerp(image.transform.position,new Vector3(image.transform.position.x - 15, image.transform.position.y,0), transitionDuration);
		if (image.transform.position.x <= camera.transform.position.x - 25 + 3.5f)
		{
			state = 0;
		}
	}
	//spaceship comes in
	void doState4()
	{
		image.transform.position = Vector3.Lerp(image.transform.position,new Vector3(image.transform.position.x - 15, image.transform.position.y,0), transitionDuration);
		if (image.transform.position.x <= camera.transform.position.x - 35 + 2.5f)
		{
			state = 0;
		}
	}
}
