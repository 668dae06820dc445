/*
 * Handles defender contacts: a CharacterN defender touching the matching EnemyN destroys it
 * without damage and plays shooting, while any other non-Character object costs 5 life in
 * PlayerPrefs "life", plays hit sound and animation, then is destroyed. At exactly zero life, time
 * stops and game-over audio plays.
 */
using UnityEngine;

public class DefenseCharacter : MonoBehaviour
{
	private bool lifedown = true;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		int life = PlayerPrefs.GetInt ("life", 100);
		if (life == 0) 
		{
		}
	}
	
	void OnTriggerEnter(Collider other) {
		// Reset on every contact, so each new collider can cost life once unless a matching kill
		// clears it.
		lifedown = true;
		if (other.tag == "Enemy1" && tag == "Character1") {
			DestroyEnemy(other.gameObject);
		}
		if (other.tag == "Enemy2" && tag == "Character2") {
			DestroyEnemy(other.gameObject);
		}
		if (other.tag == "Enemy3" && tag == "Character3") {
			DestroyEnemy(other.gameObject);
		}
		if (other.tag == "Enemy4" && tag == "Character4") {
			DestroyEnemy(other.gameObject);
		}
		if (other.tag == "Enemy5" && tag == "Character5") {
			DestroyEnemy(other.gameObject);
		}
		if (other.tag == "Enemy6" && tag == "Character6") {
			DestroyEnemy(other.gameObject);
		}
		if (other.tag == "Enemy7" && tag == "Character7") {
			DestroyEnemy(other.gameObject);
		}
		// Enemy tags lack "Character", so a matched enemy also enters here; only lifedown, cleared
		// by DestroyEnemy, keeps it from costing life.
		if (!other.tag.Contains("Character")) {
			if (lifedown) {
				//sonido de golpe
				GameObject.Find("AudioDamage").GetComponent<AudioSource>().Play();//AUDIO
				int life = PlayerPrefs.GetInt ("life",100);
				PlayerPrefs.SetInt("life", life-5);
				// Starting at 100 and losing 5 per hit, life reaches exactly 0 on the twentieth
				// loss.
				if (PlayerPrefs.GetInt("life", 100) == 0)
				{
					Time.timeScale = 0;//hay Game Over y se para el tiempo en función
					Camera.main.GetComponent<AudioSource>().volume=0.3f;
					GameObject.Find("AudioGameOver").GetComponent<AudioSource>().Play();//AUDIO
				}
				lifedown = false;
				GetComponent<AnimationChange>().changeAnimation2();
			} 
			Destroy (other.gameObject);		
		}
	}
	void DestroyEnemy(GameObject enemy)
	{
		lifedown = false;
		//cambio de animación
		GetComponent<AnimationChange> ().changeAnimation ();

		Destroy(enemy);
	}
}
