using UnityEngine;

/// <summary>
/// Spins the object every frame by _valor degrees around the chosen axis.
/// </summary>
public class Rotation : MonoBehaviour {
	
	public int _axis = 3;
	public float _valor = 5;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// 1 is x, 2 is y, 3 is z; any other value leaves the object still.
		switch(_axis){
			case 1: transform.Rotate(new Vector3(_valor, 0, 0)); break;
			case 2: transform.Rotate(new Vector3(0, _valor, 0)); break;
			case 3: transform.Rotate(new Vector3(0, 0, _valor)); break;
		}
	}
}
