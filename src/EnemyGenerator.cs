/*
 * Spawns waves of enemy prefabs at five fixed lanes. Start builds empty marker objects in a row,
 * then repeatedly calls CrearEnemigo, which picks one of eleven combinations and places one to
 * three enemies on distinct random markers, but only while time runs at normal speed.
 */
using UnityEngine;

public class EnemyGenerator : MonoBehaviour
{
	private GameObject[] _finalpositions;
	public GameObject _Enemies1;
	public GameObject _Enemies2;
	public GameObject _Enemies3;
	public GameObject _Enemies4;
	public GameObject _Enemies5;
	public GameObject _Enemies6;
	public GameObject _Enemies7;

	private int[] types;

	private float _initialX = -3f;
	private float _offsetX = 1.5f;
	public float _distance = 10f;

	// Use this for initialization
	void Start ()
	{
		_finalpositions = new GameObject[5];	
		
		for(int i = 0; i < _finalpositions.Length; i++) {
			_finalpositions[i] = new GameObject();
			// With the defaults the markers sit at x = -3, -1.5, 0, 1.5 and 3, all at y 0.5 and z
			// = _distance (10).
			_finalpositions[i].transform.position =	new Vector3(_initialX + (i * _offsetX), 0.5f, _distance);
		}	
		// Starts after 2 seconds and repeats every 4; the repeat keeps firing during game over,
		// and the check in CrearEnemigo is what stops spawning then.
		InvokeRepeating("CrearEnemigo", 2f, 4f);
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	//instantiate of the enemies depends on the random position and type
	void CrearEnemigo() 
	{
		// Spawns only at timeScale exactly 1, so nothing appears while game over has time stopped
		// at 0.
		if (Time.timeScale == 1) {
			int type = GetCombination();
			//index of finalpositions (Vector3)
			int index = Random.Range (0, 5);
			// The loops redraw until index2 differs from index and index3 differs from both, so
			// enemies in one combination never share a marker; five markers leave room for all
			// three.
			int index2 = Random.Range (0, 5);
			do {
				index2 = Random.Range (0, 5);
			} while (index == index2);
			int index3 = Random.Range (0, 5);
			do {
				index3 = Random.Range (0, 5);
			} while (index == index3 || index2 == index3);
			
			// Cases 1 to 6 and 11 spawn one enemy, 7 to 9 pair two, and 10 places three; _Enemies7
			// comes only from case 11.
			switch(type)
			{
			case 1:
				Object.Instantiate(_Enemies1,_finalpositions[index].transform.position, Quaternion.Euler(-90f,-180f,0f));
				break;
			case 2:
				Object.Instantiate(_Enemies2,_finalpositions[index].transform.position, Quaternion.Euler(-90f,-180f,0f));
				break;
			case 3:
				Object.Instantiate(_Enemies3,_finalpositions[index].transform.position, Quaternion.Euler(-90f,-180f,0f));
				break;
			case 4:
				Object.Instantiate(_Enemies4,_finalpositions[index].transform.position, Quaternion.Euler(-90f,-180f,0f));
				break;
			case 5:
				// _Enemies5 keeps identity rotation and _Enemies6 turns -90 on x without the -180
				// y turn the other prefabs use.
				Object.Instantiate(_Enemies5,_finalpositions[index].transform.position, Quaternion.identity);
				break;
			case 6:
				Object.Instantiate(_Enemies6,_finalpositions[index].transform.position, Quaternion.Euler(-90,0,0));
				break;
			case 7:
				Object.Instantiate(_Enemies1,_finalpositions[index].transform.position, Quaternion.Euler(-90f,-180f,0f));
				Object.Instantiate(_Enemies5,_finalpositions[index2].transform.position, Quaternion.identity);
				break;
			case 8:
				Object.Instantiate(_Enemies2,_finalpositions[index].transform.position, Quaternion.Euler(-90f,-180f,0f));
				Object.Instantiate(_Enemies6,_finalpositions[index2].transform.position, Quaternion.Euler(-90,0,0));
				break;
			case 9:
				Object.Instantiate(_Enemies3,_finalpositions[index].transform.position, Quaternion.Euler(-90f,-180f,0f));
				Object.Instantiate(_Enemies4,_finalpositions[index2].transform.position, Quaternion.Euler(-90f,-180f,0f));
				break;
			case 10:
				Object.Instantiate(_Enemies1,_finalpositions[index].transform.position, Quaternion.Euler(-90f,-180f,0f));
				Object.Instantiate(_Enemies2,_finalpositions[index2].transform.position, Quaternion.Euler(-90f,-180f,0f));
				Object.Instantiate(_Enemies3,_finalpositions[index3].transform.position, Quaternion.Euler(-90f,-180f,0f));
				break;
			case 11:
				Object.Instantiate(_Enemies7,_finalpositions[index].transform.position, Quaternion.Euler(-90f,-180f,0f));
				break;
			}
		}
	}

	//gets random a combination
	private int GetCombination()
	{
		// The integer overload excludes the maximum, so this yields 1 to 11, one value per switch
		// case, each equally likely.
		return Random.Range (1, 12);
	}
}
