using UnityEngine;

/// <summary>
/// Merges two touching base defenders into a stronger one taken from _Characters by index, which
/// needs at least seven entries.
/// </summary>
public class FusionObjects : MonoBehaviour 
{

	public GameObject[] _Characters;
	// Set on both of a merging pair: they stay until the frame ends, but merge no more.
	private bool _merged;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


	//instantiate depends on collision and tag
	void OnTriggerStay(Collider other)
	{
		// Each pair is listed from both sides, so both objects see the trigger; whichever runs
		// first spawns the merged defender and destroys the pair, and the other then does nothing.
		if (_merged)
			return;
		if (tag == "Character1") {
			if (other.tag == "Character2") {
				Object.Instantiate(_Characters[3],transform.position,transform.rotation);
				destroyElements(other);
			}
				
			if (other.tag == "Character3") {
				Object.Instantiate(_Characters[5],transform.position,transform.rotation);
				destroyElements(other);
			}
		}
		
		if (tag == "Character2") {
			if (other.tag == "Character1") {
				Object.Instantiate(_Characters[3],transform.position,transform.rotation);
				destroyElements(other);
			}
				
			if (other.tag == "Character3") {
					Object.Instantiate(_Characters[4],transform.position,transform.rotation);
					destroyElements(other);
				}
		}
		
		if (tag == "Character3") {
			if (other.tag == "Character1") {
				Object.Instantiate(_Characters[5],transform.position,transform.rotation);
				destroyElements(other);
			}
				
			if (other.tag == "Character2") {
				Object.Instantiate(_Characters[4],transform.position,transform.rotation);
				destroyElements(other);
			}
		}

		// Higher tiers merge only with their listed partner: 4 with 3, 5 with 1 and 6 with 2, all
		// into index 6.
		if (tag == "Character4") {
			if (other.tag == "Character3")
			{
				Object.Instantiate(_Characters[6],transform.position,transform.rotation);
				destroyElements(other);
			}
		}

		if (tag == "Character5") {
			if (other.tag == "Character1")
			{
				Object.Instantiate(_Characters[6],transform.position,transform.rotation);
				destroyElements(other);
			}
		}

		if (tag == "Character6") {
			if (other.tag == "Character2")
			{
				Object.Instantiate(_Characters[6],transform.position,transform.rotation);
				destroyElements(other);
			}
		}
	}

	private void destroyElements(Collider other)
	{
		_merged = true;
		other.GetComponent<FusionObjects>()._merged = true;
		Destroy (other.gameObject);
		Destroy (gameObject);
	}
}
