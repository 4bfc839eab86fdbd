using UnityEngine;

public class GameController : MonoBehaviour {
	
	public AlbumXml xmlReader;
	public MatrixGame gameMatrix;
	public GUIGameplayController guiController;
	public MovesController movesController;
	public TimeController timeControler;
	public LevelCompleteController levelCompleteController;
	
	private EnvironmentController environment;
	
	/// <summary>
	/// Guards Update so EndGame fires once per solve rather than every frame while the puzzle stays
	/// solved.
	/// </summary>
	private bool isPlaying;
	
	#region Unity Methods
	void Awake(){
		GameObject aux = GameObject.FindGameObjectWithTag("Environment");
		if(aux != null){
			environment = aux.GetComponent<EnvironmentController>();
		}
		else{
			Debug.LogError("Impossivel encontrar objeto Environment");
		}
	}
	
	void Start () {
		// Start builds the level layout once; Restart reuses the same start positions and only
		// rebuilds the pieces.
		gameMatrix.SetLevel(xmlReader.data[environment.GetSelectedStageID()].levels[environment.GetSelectedLevelID()]);
		gameMatrix.BuildLevel();
		gameMatrix.BuildMatrixGame();
		
		//Iniciar jogo.
		isPlaying = true;
	}
	
	// Update is called once per frame
	void Update () {
		//Apenas chamar o método EndGame, caso o jogador tenha vencido o jogo.
		if(isPlaying && gameMatrix.IsGameEnd())
			EndGame();
		
	}
	#endregion
	
	#region Methods
	
	public void Restart(){
		gameMatrix.DestroyMatrixGame();
		gameMatrix.BuildMatrixGame();
		
		//Iniciar jogo.
		isPlaying = true;
	}
	
	//Método para terminar o jogo e mandar para a tela de level complete.
	public void EndGame(){
		//Terminando jogo.
		isPlaying = false;
		// The timer is paused before its total is read, so the score uses the time at the moment
		// of solving.
		timeControler.Pause();
		
		//Verificando se existe um próximo level.
		bool hasNextLevel = false;
		int stageID = environment.GetSelectedStageID();
		int levelID = environment.GetSelectedLevelID();
		
		//Calculando pontuação e registrando no banco.
		int stars = Score.CalculateStars(timeControler.GetTotalTime(), movesController.GetTotalMoves(), xmlReader.data[stageID].levels[levelID].shuffle);
		Zenrotor.Environment.GameEnvironment.RegisterStars(stageID, levelID, stars);
		
		//Desbloqueando o próximo level.
		if(environment.HasNextLevel()){
			Zenrotor.Environment.GameEnvironment.UnlockLevel(stageID, levelID + 1);
			hasNextLevel = true;
		}
		
		//Passando flag para Level Complete setar opção no GUI, e passar informacoes de terminados do jogo.
		levelCompleteController.Setup(stars, levelID, hasNextLevel);
		// Tells the environment whether a next level exists; the next stage is unlocked only when
		// this is the last level.
		environment.SetHasMoreLevelsToPlay(hasNextLevel);	//Setando se pode passar para o level.
		
		//Caso não exista mais levels, unlockar o próximo stage.
		if(!hasNextLevel && environment.HasNextStage())
			Zenrotor.Environment.GameEnvironment.UnlockStage(stageID + 1);
		
		//Atualizando a statemachine.
		guiController.EndGame();
	}
	
	//Metodo para controlar a mudanca para o próximo level.
	public void LoadNextLevel(){
		gameMatrix.DestroyMatrixGame();
		gameMatrix.SetLevel(xmlReader.data[environment.GetSelectedStageID()].levels[environment.GetSelectedLevelID()]);
		gameMatrix.BuildLevel();
		gameMatrix.BuildMatrixGame();
		
		//Iniciar jogo.
		isPlaying = true;
	}
	
	#endregion
}
