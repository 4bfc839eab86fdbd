using UnityEngine;

// Esta classe é a controladora da parte da GUI referente ao menu principal

public class GUIMainMenuController : MonoBehaviour, GUIComponentHandler {
	public GameObject guiRoot;
	public Loading loadingBehaviour;
	public AlbumXml xmlReader;
	public GUIScrollView stageScrollView;
	public GUITableView levelTableView;
	public GameObject stagePrefab;
	public GameObject levelPrefab;

	private EnvironmentController environment;
	private MusicController musicController;
	
	//Performs initializations.
	void Awake(){
		GameObject aux = GameObject.FindGameObjectWithTag("Environment");
		if(aux != null){
			environment = aux.GetComponent<EnvironmentController>();
		}
		else{
			Debug.LogError("MainMenuController >> Impossivel encontrar objeto Environment");
		}
		
		aux = GameObject.FindGameObjectWithTag("MusicController");
		if(aux != null){
			musicController = aux.GetComponent<MusicController>();
		}
		else{
			Debug.LogError("Music Controller >> Impossivel encontrar objeto MusicController");
		}
		
		musicController.PlayMusic(0);
	}
	
	void Start () {
		// Um tile por stage, com a primeira foto como capa.
		for(int stage = 0;stage < xmlReader.data.Length;stage++){
			GameObject tile = (GameObject)Instantiate(stagePrefab);
			tile.GetComponent<StagePrefab>().Setup(stage, xmlReader.data[stage].levels[0].LoadTexture(), Zenrotor.Environment.GameEnvironment.IsStageLocked(stage), stageScrollView, gameObject);
		}
		stageScrollView.SetupScrollView();
		
		// Voltando do gameplay, abre os levels do stage selecionado enquanto houver levels.
		if(environment.IsBackingFromGameplay() && environment.HasLevelsToPlay()){
			OpenLevels(environment.GetSelectedStageID());
		}
	}
	
	/// <summary>
	/// Replaces the level tiles with those of the stage; the old tiles leave the table at once, as
	/// Destroy only takes them at the end of the frame.
	/// </summary>
	private void OpenLevels(int stageID){
		environment.SetStageID(stageID);
		
		foreach(LevelPrefab oldTile in levelTableView.GetComponentsInChildren<LevelPrefab>()){
			oldTile.transform.parent = null;
			Destroy(oldTile.gameObject);
		}
		
		Level[] levels = xmlReader.data[stageID].levels;
		for(int level = 0;level < levels.Length;level++){
			GameObject tile = (GameObject)Instantiate(levelPrefab);
			tile.GetComponent<LevelPrefab>().Setup(level, levels[level].LoadTexture(),
				Zenrotor.Environment.GameEnvironment.IsLevelLocked(stageID, level),
				Zenrotor.Environment.GameEnvironment.GetLevelStars(stageID, level), levelTableView, gameObject);
		}
		levelTableView.SetupTableView();
		
		guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Levels.Open");
	}
	
	/// <summary>
	/// Stage and level tiles are told apart by the tile their button belongs to; the level ID is
	/// the level tile's name.
	/// </summary>
	public void HandleMessage(GUIMessage m) {
		if (m.replyTo) {
			GUIComponent component = m.replyTo;
			string componentName = component.name;
			Transform tile = component.transform.parent;
			
			if (componentName == "Sound")
			{
				guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Button.Click");
				guiRoot.GetComponent<AudioController>().EnableSound((bool)m.obj);
			}
			else if (componentName == "Music")
			{
				guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Button.Click");
				bool result = (bool)m.obj;
				Zenrotor.Environment.GameEnvironment.EnableMusic(result);
				musicController.Mute(!result);
			}
			else if (componentName == "Back")
			{
				guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Button.Click");
				guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Stages.Open");
			}
			else if (componentName == "Button_Tutorial_3")
			{
				// Ultima pagina do tutorial: o primeiro jogo acabou de ser explicado.
				Zenrotor.Environment.GameEnvironment.SetFirstPlayDisabled();
				Zenrotor.Environment.GameEnvironment.SaveGameProgress();
				loadingBehaviour.LoadScene("scene_gameplay");
			}
			else if (tile != null && tile.GetComponent<StagePrefab>() != null)
			{
				guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Button.Click");
				OpenLevels(int.Parse(tile.name));
			}
			else if (tile != null && tile.GetComponent<LevelPrefab>() != null)
			{
				guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Sound.Button.Click");
				environment.SetLevelID(int.Parse(tile.name));
				if(Zenrotor.Environment.GameEnvironment.IsFirstPlay()){
					guiRoot.GetComponent<GUIEventAnimator>().CallGUIAction("Tutorial.Screen.0.Visible");
				}
				else{
					loadingBehaviour.LoadScene("scene_gameplay");
				}
			}
		}
	}
}
