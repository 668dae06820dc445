using UnityEngine;

public class GUIMenu : MonoBehaviour 
{
	private string[] tooltip;
	public Texture textLogo;		//Texto con imagen con el 'Title Game'

	public Texture btnPlayTexture;	//Play button (PLAY GAME)
	public Texture Creditos;		//Imagen Creditos
	public Texture Controles;		//Imagen Controles
	public Texture btnCreditTexture;//Credits button (CREDIT)
	public Texture btnControlesTexture;//Controles button (CONTROLES)
	public Texture CreditosNombre;	//Texto que muestra el/los Desarrollador/es
	public Texture btnExitTexture;	//Button exit (EXIT)

	private EstadosMenu EstadoMenu;		//Definición interna enumerada de estados

	public Texture BackgroundTexture;	//Fondo de pantalla


	/// <summary>
	/// Juego has no branch in OnGUI; Play Game loads the "Game" scene instead.
	/// </summary>
	private enum EstadosMenu	//Estados del juego
	{
		MenuPrincipal=0,		
		
		Juego=1,		
		Controles=2,
		Creditos=3,		

	}	
	// Use this for initialization
	void Start () 
	{
		EstadoMenu = EstadosMenu.MenuPrincipal;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}


	//OnGUI show the screen of the menu
	void OnGUI()
	{
		// Make a background box
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), BackgroundTexture);

		if (EstadoMenu==EstadosMenu.MenuPrincipal)	//Muestra las opciones de Menú Principal
		{


			// Buttons sit 60 pixels apart from 20% of screen height down, each 10% of height tall.
			if(GUI.Button (new Rect(Screen.width*0.25f,Screen.height*0.2f+20,Screen.width*0.5f,Screen.height*0.1f),"Play Game"))
			{
				Application.LoadLevel("Game");
			}

			if(GUI.Button (new Rect(Screen.width*0.25f,Screen.height*0.2f+80,Screen.width*0.5f,Screen.height*0.1f),"Credits"))
			{
				EstadoMenu=EstadosMenu.Creditos;
			}

			if(GUI.Button (new Rect(Screen.width*0.25f,Screen.height*0.2f+140,Screen.width*0.5f,Screen.height*0.1f),"Controles"))
			{
				EstadoMenu=EstadosMenu.Controles;
			}

			if(GUI.Button (new Rect(Screen.width*0.25f,Screen.height*0.2f+200,Screen.width*0.5f,Screen.height*0.1f),"Exit"))
			{
				//aplication.Quit() no funciona en editor
				Application.Quit();
			}


		}



		// The background from above is still drawn under the credits image every frame.
		if (EstadoMenu==EstadosMenu.Creditos)	//Adelante si este mensaje contiene el estado créditos
		{
			// Stretched to fill the screen with alpha blending and a 10 aspect value.
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), Creditos, ScaleMode.StretchToFill, true, 10.0F);

			if(GUI.Button (new Rect(Screen.width*0.25f,Screen.height*0.8f,Screen.width*0.5f,Screen.height*0.1f),"Regresar"))
			{
				EstadoMenu=EstadosMenu.MenuPrincipal;

			}
		}

		// Separate if blocks, so a state set by a button here shows from the next OnGUI pass.
		if (EstadoMenu==EstadosMenu.Controles)	//Adelante si este mensaje contiene el estado controles
		{
			
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), Controles, ScaleMode.StretchToFill, true, 10.0F);
			
			
			
			if(GUI.Button (new Rect(Screen.width*0.25f,Screen.height*0.8f,Screen.width*0.5f,Screen.height*0.1f),"Regresar"))
			{
				EstadoMenu=EstadosMenu.MenuPrincipal;
				
			}
		}

	}

}
