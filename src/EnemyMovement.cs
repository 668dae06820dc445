using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
	//modelo de enemigo
	public GameObject model0;
	public GameObject model1;
	public GameObject model2;


	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		//movimiento de hacia el player
		transform.position = transform.position + new Vector3(0f,0f,-0.04f * Time.timeScale);
		// Past z = -2 the enemy has got through and costs 5 life; at 0.04 per frame while time runs,
		// speed depends on frame rate.
		if (transform.position.z < -2f)
		{
			Destroy (gameObject);
			int life = PlayerPrefs.GetInt ("life",100);
			PlayerPrefs.SetInt("life", life-5);
			// Same exact-zero game over check as DefenseCharacter, so both loss paths must keep
			// the step of 5.
			if (PlayerPrefs.GetInt("life", 100) == 0)
			{
				Time.timeScale = 0;//hay Game Over y se para el tiempo en función
				Camera.main.GetComponent<AudioSource>().volume=0.3f;
				GameObject.Find("AudioGameOver").GetComponent<AudioSource>().Play();//AUDIO
				

			}
		}
	}
}
