/*
 * Crossfades this object's legacy Animation to a shoot or hit clip, then one second later back to
 * the standing clip, using per-instance clip names.
 */
using UnityEngine;

public class AnimationChange : MonoBehaviour
{
	public string _standState = "rStand";
	public string _standShoot = "rShoot";
	public string _standHit = "rHit";

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void changeAnimation()
	{
		animation.CrossFade (_standShoot);
		// Invoke finds returnAnimation by its name string, so renaming that method silently stops
		// the return to standing.
		Invoke ("returnAnimation", 1f);
	}

	public void changeAnimation2()
	{
		animation.CrossFade (_standHit);
		Invoke ("returnAnimation", 1f);
	}

	public void returnAnimation()
	{
		animation.CrossFade (_standState);
	}
}
