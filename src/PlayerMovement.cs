/*
 * Moves one of three selectable characters along five fixed x markers, with a hop on the Up arrow,
 * and swaps in merged characters whenever characters stand at the same x. Start creates the
 * markers and places the three base characters; each Update then reads selection and arrow keys,
 * advances either the jump or the horizontal glide, and finally runs VerificarDesFusion. The move
 * flags, _startTime and the target index _indexFinalPositions are shared by these steps.
 * _characters needs at least seven entries: 0 to 2 are the base characters, 3 to 5 pair merges and
 * 6 the triple merge.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {
	public GameObject[] _characters;
	private GameObject _currentCharacter;

	public GameObject _finalposition;
	
	private GameObject[] _finalpositions;
	/// <summary>
	/// Index into _finalpositions of the current move target; written by GetIndexPosition and read
	/// by the glide, by its snap and by VerificarFusion.
	/// </summary>
	private int _indexFinalPositions;
	
	/// <summary>
	/// With these two values Start places the five markers at x = -3, -1.5, 0, 1.5 and 3.
	/// </summary>
	private float _initialX = -3;
	private float _offsetX = 1.5f;
	
	private int _selectState;
	
	private bool _inputState;
	
	public float _speed = 3f;
	public float _journeyTime = 30.0F;
	private float _startTime;

	private bool _horizontalMove;
	private bool _verticalMove;
	private bool _jumpingMove;
	
	/// <summary>
	/// Ceiling for the jump, set to 3 units above the height at which Up was pressed.
	/// </summary>
	private float _JumpLimit;
	
	/// <summary>
	/// Displacement added to the jumping character each frame, not a per-second velocity; it starts
	/// as 0.2 units upward.
	/// </summary>
	private Vector3 _velY;
	private float _gravityFactor = 1f;
	private float _defaultVelY = 0.2f;
	// Use this for initialization
	void Start () {
		// Update does nothing unless timeScale is exactly 1, so this reset is what lets play run.
		Time.timeScale = 1;
		_startTime = Time.time;
		_finalpositions = new GameObject[5];
		for(int i=0;i < _finalpositions.Length;i++){
			// The markers are new empty scene objects used only for their positions.
			_finalpositions[i] = new GameObject();
			_finalpositions[i].transform.position = new Vector3(_initialX+i *_offsetX, 0.5f, 0);
		}
		
		_velY = new Vector3(0f, _defaultVelY, 0f);
		
		//Inicializando posiciones
		_characters[0].transform.position = _finalpositions[1].transform.position;
		// Base characters start on markers 1 to 3, at x = -1.5, 0 and 1.5.
		_characters[1].transform.position = _finalpositions[2].transform.position;
		_characters[2].transform.position = _finalpositions[3].transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Any other time scale, such as 0, freezes input, motion and the merge check together.
		if(Time.timeScale == 1){
			
			if(Input.GetKeyDown(KeyCode.Q))
				SelectCharacter(0);
			else if(Input.GetKeyDown(KeyCode.W))
				SelectCharacter(1);
			else if(Input.GetKeyDown(KeyCode.E))
				SelectCharacter(2);

			
			//Movimiento del personaje seleccionado
			if(_currentCharacter){
				
				if( Input.GetKeyDown(KeyCode.LeftArrow) ){
					// A new glide is only started when none is running, so a second press cannot
					// shift the target mid-move; the timer restarts because the glide fraction is
					// measured from _startTime.
					if(!_horizontalMove){
						_startTime = Time.time;
						_horizontalMove = true;
						GetIndexPosition(-1);
					}
					
					// Pressing sideways during a jump switches the jump to the combined branch
					// below.
					if(_verticalMove)
						_jumpingMove = true;
				}
				else if( Input.GetKeyDown(KeyCode.RightArrow) ){
					if(!_horizontalMove){
						_startTime = Time.time;
						_horizontalMove = true;
						GetIndexPosition(1);
					}
					if(_verticalMove)
						_jumpingMove = true;
				}
				else if( Input.GetKeyDown(KeyCode.UpArrow) ){
					if(!_verticalMove){
						_startTime = Time.time;
						_verticalMove = true;
						GetIndexPosition(1);
						_JumpLimit = _currentCharacter.transform.position.y + 3;
					}
				}
			}

			//Accion del salto
			if(_verticalMove){
				
				//Subiendo al personaje
				if(!_horizontalMove){
					// With the default gravity (0, -9.81, 0), each frame takes 0.00981 off the 0.2
					// upward step, so the rise turns into a fall after about 20 frames; the step
					// is per frame, not scaled by deltaTime.
					_velY += Physics.gravity * 0.001f;

					_currentCharacter.transform.position = _currentCharacter.transform.position + _velY;
					
					if(_currentCharacter.transform.position.y >= _JumpLimit)
						_gravityFactor = -1f;
					
					// Landing clamps y back to the lane height 0.5, resets the upward velocity and
					// ends any jumping move, for the next jump.
					if( _currentCharacter.transform.position.y < 0.5f){
						_gravityFactor =  1f;
						_currentCharacter.transform.position = new Vector3(_currentCharacter.transform.position.x, 0.5f, _currentCharacter.transform.position.z);
						_velY = new Vector3(0f, _defaultVelY, 0f);
						_verticalMove = false;
						_jumpingMove = false;
					}
				}
				
				//Durante el salto
				if(_jumpingMove){
					_velY += Physics.gravity * 0.001f;

					// Same step as the plain jump; setting _horizontalMove back to false below
					// keeps the glide off while airborne.
					_currentCharacter.transform.position = _currentCharacter.transform.position + _velY;
					
					if(_currentCharacter.transform.position.y >= _JumpLimit)
						_gravityFactor = -1f;
					
					if( _currentCharacter.transform.position.y < 0.5f){
						_gravityFactor =  1f;
						_currentCharacter.transform.position = new Vector3(_currentCharacter.transform.position.x, 0.5f, _currentCharacter.transform.position.z);
						_velY = new Vector3(0f, _defaultVelY, 0f);
						_verticalMove = false;
						_jumpingMove = false;
					}
					
					_horizontalMove = false;
				}
			}
			
			// The glide only runs on the ground, so a jump never changes x.
			if(_horizontalMove && !_verticalMove){
				// Example: one second after the press, distCovered = 3 and fracJourney = 3 / 30 =
				// 0.1.
				float distCovered = (Time.time - _startTime) * _speed;			
			       // Fraction of journey completed = current distance divided by total distance.
		        float fracJourney = distCovered / _journeyTime;
		        // Set our position as a fraction of the distance between the markers.
				_currentCharacter.transform.position = Vector3.Lerp(_currentCharacter.transform.position, _finalpositions[_indexFinalPositions].transform.position, fracJourney);

				//Finalizacion del movimiento
				if(_currentCharacter.transform.position.x == _finalpositions[_indexFinalPositions].transform.position.x ){
					// The snap also sets y back to 0.5 and z to 0 from the marker.
					_currentCharacter.transform.position = _finalpositions[_indexFinalPositions].transform.position;
					_horizontalMove = false;
				}

			}
	
			// Merged characters are re-evaluated every active frame from the current x values.
			VerificarDesFusion();
		}
	}
	private void CharacterSelected(int state){
		_selectState = state;
	}
	
	private void SelectCharacter(int i){
		// Selection is locked while moving, so the jump and glide code keep acting on the
		// character that started the move.
		if(!_horizontalMove && !_verticalMove)
				_currentCharacter = _characters[i];
	}

	/// <summary>
	/// Finds the marker interval holding the character's x, then steps one marker in the given
	/// direction. Example: at x = 0 the loop matches i = 2 (0 &gt;= 0 and 0 &lt; 1.5), and
	/// direction +1 gives index 3, target x = 1.5.
	/// </summary>
	private void GetIndexPosition(int direction){
		float position = _currentCharacter.transform.position.x;
		
		_indexFinalPositions = 0;
		for(int i = 0; i < _finalpositions.Length-1; i++){
			if( position >= _finalpositions[i].transform.position.x){
				if(position < _finalpositions[i+1].transform.position.x)
					_indexFinalPositions = i;
			}
		}
		
		// The loop never matches the last marker because it needs a next one, so x = 3 or more is
		// handled here as index 4.
		if( position >= _finalpositions[_finalpositions.Length-1].transform.position.x )
			_indexFinalPositions = _finalpositions.Length-1;

		if(direction < 0){
			if(_indexFinalPositions > 0)
				_indexFinalPositions--;
		}else{
			// Four is the last index of the five markers, so moving right from x = 3 keeps the
			// target at 3.
			if(_indexFinalPositions < 4)
				_indexFinalPositions++;
		}

	}
	
	private void VerificarFusion(){
		for(int i = 0; i < _characters.Length; i++){
			for(int j = i+1; j < _characters.Length; j++){
				// Only visible characters can merge; the result from CompararTag is shown at the
				// current target marker.
				if( _characters[i].activeSelf && _characters[j].activeSelf ){
					if( _characters[i].transform.position.x == _characters[j].transform.position.x ){
						_characters[i].SetActive(false);
						_characters[j].SetActive(false);
						
						// An unlisted tag pair yields index 0, which brings back character 0.
						int index = CompararTag(_characters[i].tag, _characters[j].tag);
						
						_characters[index].SetActive(true);
						_characters[index].transform.position = _finalpositions[_indexFinalPositions].transform.position;
						
					}
				}
			}
		}
	}
	
	private void VerificarDesFusion2(){
			if(_characters[0].transform.position.x == _characters[1].transform.position.x){
				_characters[0].SetActive(true);
				_characters[1].SetActive(true);
				_characters[2].SetActive(true);
				_characters[6].SetActive(false);
			}
	}
	
	private void VerificarDesFusion(){
		// All three base x values differ, so the base characters are shown and every merged one is
		// hidden.
		if(_characters[0].transform.position.x != _characters[1].transform.position.x && _characters[1].transform.position.x != _characters[2].transform.position.x && _characters[0].transform.position.x != _characters[2].transform.position.x){ 
			_characters[0].SetActive(true);
			_characters[1].SetActive(true);
			_characters[2].SetActive(true);
			_characters[3].SetActive(false);
			_characters[4].SetActive(false);
			_characters[5].SetActive(false);
			_characters[6].SetActive(false);
		}
		
		if(_characters[0].transform.position.x == _characters[1].transform.position.x && _characters[1].transform.position.x == _characters[2].transform.position.x && _characters[0].transform.position.x == _characters[2].transform.position.x){ 
			_characters[0].SetActive(false);
			_characters[1].SetActive(false);
			_characters[2].SetActive(false);
			_characters[3].SetActive(false);
			_characters[4].SetActive(false);
			_characters[5].SetActive(false);
			_characters[6].SetActive(true);
			// The triple merge takes character 0's full position, including its current height.
			_characters[6].transform.position = _characters[0].transform.position;
		}
		else{
			
			// Pairs are tested in a fixed order: 0 with 1 gives 3, 1 with 2 gives 4, and 0 with 2
			// gives 5; the remaining base character stays visible.
			if(_characters[0].transform.position.x == _characters[1].transform.position.x){
				_characters[0].SetActive(false);
				_characters[1].SetActive(false);
				_characters[2].SetActive(true);
				_characters[3].SetActive(true);
				_characters[3].transform.position = _characters[0].transform.position;
				_characters[4].SetActive(false);
				_characters[5].SetActive(false);
				_characters[6].SetActive(false);
			}
			else{
				if(_characters[1].transform.position.x == _characters[2].transform.position.x){
					_characters[1].SetActive(false);
					_characters[2].SetActive(false);
					_characters[0].SetActive(true);
					_characters[4].SetActive(true);
					_characters[4].transform.position = _characters[1].transform.position;
					_characters[3].SetActive(false);
					_characters[5].SetActive(false);
					_characters[6].SetActive(false);
				}
				else{
					if(_characters[0].transform.position.x == _characters[2].transform.position.x){
						_characters[0].SetActive(false);
						_characters[2].SetActive(false);
						_characters[1].SetActive(true);
						_characters[5].SetActive(true);
						_characters[5].transform.position = _characters[0].transform.position;
						_characters[4].SetActive(false);
						_characters[3].SetActive(false);
						_characters[6].SetActive(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Maps an unordered pair of tags to a merged character index: 1 and 2 give 3, 2 and 3 give 4,
	/// 1 and 3 give 5, and a base tag paired with its matching merged tag gives 6.
	/// </summary>
	private int CompararTag(string name1, string name2){
		//Personaje1
		if(name1 == "Character1"){
			if(name2 == "Character2")
				return 3;
			if(name2 == "Character3")
				return 5;
			if(name2 == "Character5")
				return 6;
		}
		
		//Personaje2
		if(name1 == "Character2"){
			if(name2 == "Character1")
				return 3;
			if(name2 == "Character3")
				return 4;
			if(name2 == "Character6")
				return 6;
		}
		
		//Personaje3
		if(name1 == "Character3"){
			if(name2 == "Character1")
				return 5;
			if(name2 == "Character2")
				return 4;
			if(name2 == "Character4")
				return 6;
		}
		
		//Personaje4
		if(name1 == "Character4" && name2 == "Character3")
			return 6;
		
		//Personaje5
		if(name1 == "Character5" && name2 == "Character1")
			return 6;
		
		//Personaje6
		if(name1 == "Character6" && name2 == "Character2")
			return 6;

		// Any pair not listed falls back to 0.
		return 0;
	}
	
	/// <summary>
	/// Restores the start layout, needing the markers built in Start, and removes every object
	/// tagged Enemy1 to Enemy7.
	/// </summary>
	public void ResetGame(){
		Time.timeScale = 1;
		_characters[0].SetActive(true);
		_characters[1].SetActive(true);
		_characters[2].SetActive(true);
		
		_characters[0].transform.position = _finalpositions[1].transform.position;
		_characters[1].transform.position = _finalpositions[2].transform.position;
		_characters[2].transform.position = _finalpositions[3].transform.position;
		
		_characters[3].SetActive(false);
		_characters[4].SetActive(false);
		_characters[5].SetActive(false);
		_characters[6].SetActive(false);
		
		GameObject[] enemy1 = GameObject.FindGameObjectsWithTag("Enemy1");
		GameObject[] enemy2 = GameObject.FindGameObjectsWithTag("Enemy2");
		GameObject[] enemy3 = GameObject.FindGameObjectsWithTag("Enemy3");
		GameObject[] enemy4 = GameObject.FindGameObjectsWithTag("Enemy4");
		GameObject[] enemy5 = GameObject.FindGameObjectsWithTag("Enemy5");
		GameObject[] enemy6 = GameObject.FindGameObjectsWithTag("Enemy6");
		GameObject[] enemy7 = GameObject.FindGameObjectsWithTag("Enemy7");
		for (var i=0; i<enemy1.Length; i++){
			Destroy(enemy1[i]);
		}
		for (var i=0; i<enemy2.Length; i++){
			Destroy(enemy2[i]);
		}
		for (var i=0; i<enemy3.Length; i++){
			Destroy(enemy3[i]);
		}
		for (var i=0; i<enemy4.Length; i++){
			Destroy(enemy4[i]);
		}
		for (var i=0; i<enemy5.Length; i++){
			Destroy(enemy5[i]);
		}
		for (var i=0; i<enemy6.Length; i++){
			Destroy(enemy6[i]);
		}
		for (var i=0; i<enemy7.Length; i++){
			Destroy(enemy7[i]);
		}
		
		Camera.main.GetComponent<AudioSource>().volume = 1;
		// Stores the starting life value of 100 under the key "life".
		PlayerPrefs.SetInt("life", 100);
	}
}
