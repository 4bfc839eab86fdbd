/*
 * Drives the gameplay screen through a state machine. Button messages from the GUI reach
 * HandleMessage, which plays click and popup animations and moves between gameplay, pause, photo
 * preview, level complete and scene loading. Every transition calls stateMachine.SendStateChange
 * and only then assigns currentState. The OnEnter, OnLoop and OnExit callbacks registered in Start
 * all switch on currentState to start or pause the timer, show the preview and open or close
 * menus. Awake must find the environment and music objects by tag before Start reads the selected
 * stage and level.
 */
using UnityEngine;

using System.Xml;

// Esta classe é a controladora da parte da GUI referente ao gameplay

public class GUIGameplayController : MonoBehaviour, GUIComponentHandler {
	public GameObject guiRoot;
	public Loading loadingBehaviour;
	public TimeController timeController;
	public PreviewController previewController;
	public LevelCompleteController levelController;
	public AlbumXml xmlReader;

    public GameController gameController;

	private XmlDocument xmlStages = new XmlDocument();
	private EnvironmentController environment;
	private MusicController musicController;

	public enum States {
		None,
		OnGameplay,		// Estado apos iniciar o level
		OnPause,		// Estado quando apertado o botao de pause durante o gameplay
		OnPreviewPhoto,	// Estado apos apertar o botao de preview
		OnLevelComplete,
		OnLoadLevel
	}
	
	/// <summary>
	/// Its enter, loop and exit callbacks are registered in Start, and Update drives it once per
	/// frame.
	/// </summary>
	private Zenrotor.StateMachine.StateMachine stateMachine = new Zenrotor.StateMachine.StateMachine();
	/// <summary>
	/// Set by BackToMainMenu and read only when OnEnter runs for OnLoadLevel.
	/// </summary>
	private string sceneToLoad = string.Empty;

	/// <summary>
	/// Copied into currentState in Start, so changing it in the inspector picks the state the
	/// screen opens in.
	/// </summary>
	public States initialState = States.OnGameplay;
	private States currentState;
	
	//Performs initializations.
	void Awake(){
		
		
		GameObject aux = GameObject.FindGameObjectWithTag("Environment");
		if(aux != null){
			environment = aux.GetComponent<EnvironmentController>();
		}
		else{
			Debug.LogError("GameplayController >> Impossivel encontrar objeto Environment");
		}
		
		aux = GameObject.FindGameObjectWithTag("MusicController");
		if(aux != null){
			musicController = aux.GetComponent<MusicController>();
		}
		else{
			Debug.LogError("Music Controller >> Impossivel encontrar objeto Environment");
		}
		
		musicController.PlayMusic(1);
    }
	
	/// <summary>
	/// The preview texture comes from the level the environment currently has selected, so this
	/// relies on Awake having found the environment.
	/// </summary>
	void Start () {
		// setando o estado inicial
		currentState = initialState;
		
		// habilitando a maquina de estados
		stateMachine.SetOnEnterMethod(OnEnter);
		stateMachine.SetOnLoopMethod(OnLoop);
		stateMachine.SetOnExitMethod(OnExit);
		
		//Setando a tela de preview.
		previewController.Setup(xmlReader.data[environment.GetSelectedStageID()].levels[environment.GetSelectedLevelID()].LoadTexture());
	}
	
	// Update is called once per frame
	void Update () {
		stateMachine.Update();
	}
	
	/// <summary>
	/// sceneToLoad is set first because the OnLoadLevel state entered at the end passes it to the
	/// loading behaviour.
	/// </summary>
	private void BackToMainMenu(){
		sceneToLoad = "scene_mainmenu";
		
		// Salvando as configurações no preferences
		Zenrotor.Environment.GameEnvironment.SaveGameProgress();

		// Setando o environment para voltar do gameplay
		environment.SetBackFromGameplay();

		//Mandando situação para statemachine.
		stateMachine.SendStateChange();
		currentState = States.OnLoadLevel;
	}
	
	/// <summary>
	/// The level ID is raised before LoadNextLevel and the preview setup, since both read the
	/// selected level from the environment; reversing the order would rebuild and preview the level
	/// just finished.
	/// </summary>
	private void NextLevel(){
		//escondendo a previeaw
		previewController.Hide();
		
		//Reiniciando o timer.
		timeController.Restart();
		
		//Aumentando numero da fase.
		environment.SetLevelID(environment.GetSelectedLevelID() + 1);
		//Carregar próxima fase.
		gameController.LoadNextLevel();
		
		//Setando a tela de preview.
		previewController.Setup(xmlReader.data[environment.GetSelectedStageID()].levels[environment.GetSelectedLevelID()].LoadTexture());
		
		// Salvando as configurações no preferences
		Zenrotor.Environment.GameEnvironment.SaveGameProgress();
		
		//Mandando situação para statemachine.
		stateMachine.SendStateChange();
		currentState = States.OnGameplay;
	}
	
	/// <summary>
	/// Keeps the current level: the preview is hidden, the timer reset and the pieces rebuilt
	/// before returning to gameplay, where OnEnter starts the timer again.
	/// </summary>
	private void Restart(){
		//escondendo a previeaw
		previewController.Hide();
		
		//Reiniciando o timer.
		timeController.Restart();
		
		//Reiniciando o gameplay(pedindo para gameController).
        gameController.Restart();
		
		// Salvando as configurações no preferences
		Zenrotor.Environment.GameEnvironment.SaveGameProgress();
		
		//Mandando situação para statemachine.
		stateMachine.SendStateChange();
		currentState = States.OnGameplay;
		
	}
	
	/// <summary>
	/// Called once the puzzle is solved and the score registered; entering OnLevelComplete shows
	/// the preview and opens the level panel.
	/// </summary>
	public void EndGame(){
		//mandando para o level Complete.
		stateMachine.SendStateChange();
		currentState = States.OnLevelComplete;
		
	}

	/// <summary>
	/// Messages with no replyTo component are ignored. Sound and Music are handled before the state
	/// switch, so they work in every state; all other buttons act only in the states listed below.
	/// </summary>
	public void HandleMessage(GUIMessage m) {
		if (m.replyTo) {
			GUIComponent component = m.replyTo;
			string componentName = component.name;
			// estado independente
            if (componentName == "Sound")
            {
                // som
                guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Button.Click");
                // m.obj must hold a bool here; any other payload makes the cast throw.
                guiRoot.GetComponent<AudioController>().EnableSound((bool)m.obj);
            }
            else if (componentName == "Music")
            {
                // musica
                guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Button.Click");
                bool result = (bool)m.obj;
                Zenrotor.Environment.GameEnvironment.EnableMusic(result);
                // Music on means not muted, hence the negation.
                musicController.Mute(!result);
            }
			switch (currentState) {
			case States.OnGameplay:
				if(componentName == "Pause"){
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Button.Click");
					stateMachine.SendStateChange();
					currentState = States.OnPause;
				}
				else if(componentName == "Button_Preview"){
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Button.Click");
					stateMachine.SendStateChange();
					currentState = States.OnPreviewPhoto;
					// The same Preview.Popup action runs again when the preview button closes the
					// photo in OnPreviewPhoto.
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Preview.Popup");
				}
				break;
			case States.OnPause:
				if(componentName == "Resume"){
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Button.Click");
					stateMachine.SendStateChange();
					currentState = States.OnGameplay;
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Pause.Button.Resume.Popup");
				}
				else if(componentName == "MainMenu"){
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Button.Click");
					// BackToMainMenu switches to OnLoadLevel before the popup action runs.
					BackToMainMenu();
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Pause.Button.MainMenu.Popup");
				}
				else if(componentName == "Restart"){
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Button.Click");
					Restart();
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Pause.Button.Restart.Popup");
				}
				break;
			case States.OnPreviewPhoto:
				if(componentName == "Button_Preview"){
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Button.Click");
					stateMachine.SendStateChange();
					currentState = States.OnGameplay;
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Preview.Popup");
				}
				else if(componentName == "Pause"){
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Button.Click");
					stateMachine.SendStateChange();
					currentState = States.OnPause;
				}
				break;
			case States.OnLevelComplete:
				if(componentName == "MainMenu"){
					// Each way out of the level-complete panel stops its sound before leaving.
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Lvl.Sound.Stop");
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Button.Click");
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Lvl.Menu.Popup");
					BackToMainMenu();
				}
				else if(componentName == "Restart"){
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Button.Click");
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Lvl.Sound.Stop");
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Lvl.Restart.Popup");
					Restart();
				}
				else if(componentName == "Next"){
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Lvl.Sound.Stop");
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Button.Click");
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Lvl.Next.Popup");
					NextLevel();
				}
				break;
			// While a scene is loading, only Sound and Music still respond.
			case States.OnLoadLevel:
				break;
			}
		}
	}
	
	#region ESTADOS
	
	private void OnEnter(){
		switch (currentState) {
		case States.OnGameplay:
			// Resumes the timer on every return to gameplay, including after Restart and
			// NextLevel, which reset it first.
			timeController.Play();
			break;
		case States.OnPause:
			timeController.Pause();
			guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("PauseMenu.Open");
			
			break;
		case States.OnPreviewPhoto:
			previewController.Show();
			break;
		case States.OnLevelComplete:
			// The finished picture is shown again on the level-complete screen.
			previewController.Show();
			guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Preview.Click");
			guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Lvl.Open");

			break;
		case States.OnLoadLevel:
			loadingBehaviour.LoadScene(sceneToLoad);
			break;
		}
	}
	
	/// <summary>
	/// Runs every frame through the state machine; Escape toggles pause and closes the photo
	/// preview, while level complete and loading ignore it.
	/// </summary>
	private void OnLoop() {
		switch (currentState) {
		case States.OnGameplay:
			if (Input.GetKeyDown(KeyCode.Escape)){
				stateMachine.SendStateChange();
				currentState = States.OnPause;
			}
            break;
		case States.OnPause:
			
			if (Input.GetKeyDown(KeyCode.Escape)){
				stateMachine.SendStateChange();
				currentState = States.OnGameplay;
			}
		
			break;
		case States.OnPreviewPhoto:
			if (Input.GetKeyDown(KeyCode.Escape)){
				stateMachine.SendStateChange();
				currentState = States.OnGameplay;
			}

			break;
		case States.OnLevelComplete:

			break;
		case States.OnLoadLevel:
				break;
			}
	}
	
	/// <summary>
	/// Undoes what OnEnter opened for the state being left.
	/// </summary>
	private void OnExit(){
		switch (currentState) {
		case States.OnGameplay:
			break;
		case States.OnPause:
			guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("PauseMenu.Close");
			break;
		case States.OnPreviewPhoto:
			previewController.Hide();
			break;
		case States.OnLevelComplete:
			
			guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Lvl.Close");
			// Clears the lit stars so the next level-complete Setup lights only its own count.
			levelController.RestartStars();
			break;
		case States.OnLoadLevel:
			break;
		}
	}
	
	#endregion
}
