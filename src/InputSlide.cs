using UnityEngine;

/// <summary>
/// Reads multi-touch swipes and sends a single row or column move per valid swipe to the MatrixGame
/// on the same object.
/// </summary>
public class InputSlide : MonoBehaviour {
	
	public Camera mainCamera;
	
	private MatrixGame matrix;
	private OneInput[] touches;
	
	/// <summary>
	/// A swipe needs more than 30 accumulated pixels before its direction is fixed.
	/// </summary>
	private readonly float LIMIT = 30;
	/// <summary>
	/// tan(PI/4) equals 1, so the ratio test rejects only exact diagonals.
	/// </summary>
	private readonly float PERCENT_LIMIT = Mathf.Tan(Mathf.PI / 4);
	
	class OneInput{
		public bool validTouch;
		public Vector2 delta;
		public DeltaMove deltaMove;
		public bool hasDeltaMove;
		public Piece piece;
		
		public OneInput()
		{
			validTouch = false;
			delta = Vector2.zero;
			deltaMove = DeltaMove.none;
			hasDeltaMove = false;
			piece = null;
		}
	}

	
	#region Unity Methods
	void Awake(){
		// Slots are indexed by fingerId, which is assumed to be below 10.
		touches = new OneInput[10];
		matrix = this.GetComponent<MatrixGame>();
	}
	
	void Update(){
		if(Input.touchCount > 0){
			//Para cada touch registrado, registrar o toque
			for(int count = 0; count < Input.touchCount; count++){
				SelectAction(Input.touches[count]);
			}
		}
	}
	#endregion

	#region Methods
	
	//Método para tratar o toque
	private void SelectAction(Touch touch){
		switch(touch.phase){
		case TouchPhase.Began:
			RegisterTouch(touch);
			TryValidateTouch(touch);
			break;
		case TouchPhase.Ended:
			// The move is sent before the slot is cleared, because sending reads the slot.
			TrySendMoveToMatriz(touch);
			UnregisterTouch(touch);
			break;
		case TouchPhase.Canceled:
			UnregisterTouch(touch);
			break;
		default:
			SaveMove(touch);
			break;
		}
	}
	
	//Armazenar o toque inicial na struct.
	private void RegisterTouch(Touch touch){
		touches[touch.fingerId] = new OneInput();
	}
	
	//Validar se foi um toque nas pecas, se sim, registrar a peca.
	private void TryValidateTouch(Touch touch){
		GetPiece(touch);
		if(touches[touch.fingerId].piece != null)
			touches[touch.fingerId].validTouch = true;
	}
	
	//Mandar a jogada efetuada somente se foi valida.
	private void TrySendMoveToMatriz(Touch touch){
		if(touches[touch.fingerId].validTouch){
			matrix.Move(touches[touch.fingerId].piece.GetCurrentPosition(), touches[touch.fingerId].deltaMove);
		}
	}
	
	//Desregistrar o toque apos o final da jogada.
	private void UnregisterTouch(Touch touch){
		touches[touch.fingerId] = null;
	}
	
	//Registrar o toque atual como soma ao toque anterior
	//e verifica direcao da jogada se possivel.
	private void SaveMove(Touch touch){
		// Phases other than Began, Ended and Canceled accumulate the delta; this assumes the slot
		// was created on Began.
		touches[touch.fingerId].delta += touch.deltaPosition;
		
		if(touches[touch.fingerId].validTouch){
			//Verificar se já é hora de avaliar o toque
			if(//Não ter fixado deltaMove ainda
				!touches[touch.fingerId].hasDeltaMove
				//E o toque já deslizou o suficiente para poder ser avaliado
				&&
				touches[touch.fingerId].delta.magnitude > LIMIT){
				//Setar os campos da struct permitindo o acesso.
				touches[touch.fingerId].hasDeltaMove = true;
				// The direction is fixed once, on the first frame past the threshold.
				touches[touch.fingerId].deltaMove = DecideDeltaMove(touches[touch.fingerId].delta);
			}
			
			//Verificar se houve mudança na direção do toque.
			if(touches[touch.fingerId].hasDeltaMove && 
				touches[touch.fingerId].deltaMove != DecideDeltaMove(touches[touch.fingerId].delta)){
				//Setar direcao como nula para desprezar.
				touches[touch.fingerId].deltaMove = DeltaMove.none;
				//Invalidar o toque
				touches[touch.fingerId].validTouch = false;
			}
		}
	}
	
	//Método para registrar rayCast e qual peca foi tocada.
	private void GetPiece(Touch touch){
		Ray ray = mainCamera.ScreenPointToRay(touch.position);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit, 1000) && (hit.collider != null))
			touches[touch.fingerId].piece = hit.collider.gameObject.GetComponent<Piece>();
		else
			touches[touch.fingerId].piece = null;
	}
	
	//Função para calcular o módulo da menor ou da maior relação de coordenada x ou y no movimento.
	private float CalcPercent(Vector2 delta){
		//transforma o movimento diagonal em valor absoluto, numa relacao entre vertical para horizontal. Se > 1, mudar relacao para inverso.
		float percent = Mathf.Abs(delta.x) / Mathf.Abs(delta.y);
		if(percent <= 1)
			return percent;
		return 1/percent;
	}

	//Metodo para decidir a direcao do movimento baseado na relacao do x e y e de qual eixo eh maior.
	private DeltaMove DecideDeltaMove(Vector2 delta){
		//Somente processar variacao na combinacao na direcao da jogada se estiver em PI/4 de diferenca.
		if(CalcPercent(delta) < PERCENT_LIMIT){
			float deltaX = (Mathf.Abs(delta.x) > Mathf.Abs(delta.y)) ? Mathf.Abs(delta.x) : 0f;
			float deltaY = (Mathf.Abs(delta.y) > Mathf.Abs(delta.x)) ? Mathf.Abs(delta.y) : 0f;
			
			if(deltaX > deltaY){
				if(delta.x > 0)
					return DeltaMove.right;
				return DeltaMove.left;
			}
			else if(deltaY > deltaX){
				if(delta.y > 0)
					return DeltaMove.up;
				return DeltaMove.down;
			}
			
			return DeltaMove.none;
		}else
			return DeltaMove.none;
	}
	#endregion
}
