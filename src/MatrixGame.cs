/*
 * Builds and runs the sliding-picture board. SetLevel takes the level, texture and cell sizes and
 * precomputes a world position for every cell, BuildLevel fetches the start cells, and
 * BuildMatrixGame creates one piece per cell, so they must run in that order. Move turns a swipe
 * into a row or column shift through Matrix.Move, counts accepted moves and rechecks the solution.
 * IsGameEnd reports the end once the puzzle is solved and no piece is still moving.
 */
using UnityEngine;

[System.Serializable]
public class MatrixGame : MonoBehaviour {
	#region Variaveis
	
	public MovesController movesController;
	public GameObject prefabPiece;
	public float thickness;
	
	private float widthPiece;
	private float heightPiece;
	
	private Level level;
	private Texture2D texture;
	
	/// <summary>
	/// World position of each cell's centre, indexed [line, column].
	/// </summary>
	private Vector3[,] positions;
	/// <summary>
	/// For each home cell, the cell where its piece starts.
	/// </summary>
	private MatrixVector2[,] faseStartPositions;
	
	//Variaveis de controle do jogo e placar.
	private bool isPuzzleSolved;
	private int moveCount;
	
	private Piece[,] pieces;

	#endregion
	
	#region Unity Methods
	void Start () {
		this.renderer.enabled = false;
	}
	#endregion
	
	#region Methods
	
	//Método para mandar o movimento para o embaralhamento e registrar no controlador de movimentos (para fim do level).
	public void Move(MatrixVector2 position, DeltaMove deltaMove){
		// Once solved, swipes are ignored until BuildMatrixGame or DestroyMatrixGame clears the
		// flag.
		if(!isPuzzleSolved){
			bool move;
			// A Piece[,] converts to object[,] as the same array, so the shifts made by
			// Matrix.Move reorder pieces itself.
			object[,] matrix = pieces;
			switch(deltaMove){
			case DeltaMove.right:
				move = Matrix.Move(ref matrix, GetSize(), Direction.Line, position.line, true);
				break;
			case DeltaMove.left:
				move = Matrix.Move(ref matrix, GetSize(), Direction.Line, position.line, false);
				break;
			case DeltaMove.up:
				// Up shifts the column toward lower line indices, down toward higher ones.
				move = Matrix.Move(ref matrix, GetSize(), Direction.Column, position.column, false);
				break;
			case DeltaMove.down:
				move = Matrix.Move(ref matrix, GetSize(), Direction.Column, position.column, true);
				break;
			default:
				move = false;
				// An undecided swipe returns without counting or checking the puzzle.
				return;
			}
			if(move){
				//Avisar aor movesController que o movimento eh valido.
				moveCount++;
				movesController.SetMoves(moveCount);
				
				if(Zenrotor.Environment.GameEnvironment.IsSoundEnable())
					audio.Play();
			}
			//Atualmente em jogo, verificar se a puzzle esta resolvida:
			VerifyPuzzle();
		}
	}

	public void SetLevel(Level level){
		this.level = level;
		this.texture = level.LoadTexture();
		// Board scale divided by the cell count; for example, a scale x of 4 with 4 columns gives
		// pieces 1 unit wide.
		widthPiece = this.transform.localScale.x / GetSize().column;
		heightPiece = this.transform.localScale.z / GetSize().line;
		SavePositions();
	}
	
	public void BuildLevel(){
		faseStartPositions = level.BuildFase();
	}
	
	private void SavePositions(){
		positions = new Vector3[GetSize().line, GetSize().column];
		for(int line = 0;line < GetSize().line;line++){
			for(int column = 0;column < GetSize().column;column++){
				positions[line, column] = CoordinatesToPosition(line, column);
			}
		}
	}
	
	private Vector3 CoordinatesToPosition(int line, int column){
		
		
		float invColumn = (GetSize().column - column - 1);
		
		Vector3 aux = Vector3.zero;
		
		// Local coordinates are divided by the scale because TransformPoint applies it again.
		// Columns are mirrored: with scale x 4 and 4 columns, column 0 gives (3.5 − 2) / 4 = 0.375
		// on the +x side, and column 3 gives −0.375.
		aux.x = (((0.5f + invColumn) * widthPiece) - (this.transform.localScale.x / 2)) / this.transform.localScale.x;
		aux.z = (((0.5f + line) * heightPiece) - (this.transform.localScale.z / 2)) / this.transform.localScale.z;

		return this.transform.TransformPoint(aux);
	}
	
	public MatrixVector2 GetSize(){
		return level.size;
	}
	
	public Texture2D GetTexture(){
		return texture;
	}
	public Vector3 GetPosition(int Line, int column){
		return positions[Line, column];
	}
	
	public MatrixVector2 AccessFaseStartPositions(MatrixVector2 position){
		return faseStartPositions[position.line, position.column];
	}
	
	
		public void BuildMatrixGame(){
		isPuzzleSolved = false;
		moveCount = 0;
		movesController.SetMoves(moveCount);
		
		GenerateAllPieces();
	}
	
	private void GenerateAllPieces(){
		pieces = new Piece[GetSize().line, GetSize().column];
		for(int line = 0;line < GetSize().line;line++){
			for(int column = 0;column < GetSize().column;column++){
				pieces[line, column] = GeneratePiece(line, column);
			}
		}
	}
	
	private Piece GeneratePiece(int line, int column){
		// The piece for home cell (line, column) is placed at its start cell but is given its home
		// coordinates.
		MatrixVector2 aux = faseStartPositions[line,column];
		
		GameObject piece = (GameObject)Instantiate(prefabPiece, positions[aux.line,aux.column], this.transform.rotation);
		piece.transform.localScale = new Vector3(widthPiece, thickness, heightPiece);
		piece.transform.parent = this.transform;
		
		piece.GetComponent<Piece>().SetPiece(new MatrixVector2(line, column), this);
		
		return piece.GetComponent<Piece>();
	}
	
	/// <summary>
	/// With no level or pieces set yet, it only resets the counters.
	/// </summary>
	public void DestroyMatrixGame(){
		isPuzzleSolved = false;
		moveCount = 0;
		movesController.SetMoves(moveCount);
		
		if((level != null) && (pieces != null)){
			for(int line = 0;line < GetSize().line;line++){
				for(int column = 0;column < GetSize().column;column++){
					Destroy(pieces[line, column].gameObject);
				}
			}
		}		
	}
	
	//Método para verificar se a matriz esta na posicao final.
	public void VerifyPuzzle(){
		// Stops at the first piece out of place; only a full pass marks the puzzle solved, and
		// once solved it stays solved.
		if(!isPuzzleSolved)
			for(int line = 0;line < GetSize().line;line++)
				for(int column = 0;column < GetSize().column;column++)
					//Caso tenha alguma posicao errada, verificar depois.
					if(!pieces[line, column].VerifyPosition())
						return;
		isPuzzleSolved = true;
	}
	
	//Método para verificar se a gameMatrix esta em movimento.
	public bool IsMatrixMoving(){
		object[,] matrix = pieces;
		for(int line = 0;line < GetSize().line;line++)
			if(Matrix.VerifyMovimetPieces(ref matrix, GetSize(), Direction.Line, line))
				return true;
		
		return false;
	}
	
	/// <summary>
	/// Waiting for movement to stop lets the last shift finish before the level ends.
	/// </summary>
	public bool IsGameEnd(){
			return ((isPuzzleSolved) && (!IsMatrixMoving()));
	}
	#endregion
}
