using UnityEngine;

/// <summary>
/// The prompt appears whenever timeScale is exactly 0, which is the game over signal set on zero
/// life.
/// </summary>
public class GameOver : MonoBehaviour 
{
	private Rect _windowRect;
	public Texture _GameOverLogo;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}


	// Gui, in this case, Game Over message
	void OnGUI()
	{
		if (Time.timeScale == 0)
		{
			_windowRect = new Rect(Screen.width/8,Screen.height/8,3*Screen.width/4,3*Screen.height/4);
			// Rebuilt every frame at one eighth inset covering three quarters of the screen, so
			// any drag on the window is lost.
			_windowRect = GUI.Window(0,_windowRect, GameOverWindow, "GAME OVER");
		}
	}

	void GameOverWindow(int id)
	{
		GUI.skin.label.fontSize = Screen.width/35;
		Rect labelRect = new Rect(Screen.width/16, Screen.height/10, 5*Screen.width/8, 3*Screen.height/4);
		GUI.Label(labelRect, "GAME OVER...Continue?");
		GUI.DrawTexture(new Rect(0,100,3*Screen.width/4,Screen.height*0.7f), _GameOverLogo);
		
		GUI.skin.button.fontSize = Screen.width/35;
		Rect button1Rect = new Rect (0, 6*Screen.height/8 - Screen.height/11, 3*Screen.width/8, Screen.height/11);
		if (GUI.Button(button1Rect, "Yes")) 
		{
			// Needs a PlayerMovement on this same object; timeScale is reset afterwards so play
			// resumes.
			GetComponent<PlayerMovement>().ResetGame();
			Time.timeScale=1;
		}
		
		Rect button2Rect = new Rect (3*Screen.width/8, 6*Screen.height/8 - Screen.height/11, 3*Screen.width/8, Screen.height/11);
		if (GUI.Button(button2Rect, "No")) 
		{
		//if exit is sellected, you have to start the game
			Application.LoadLevel("Menu");	
		}
	}
}
