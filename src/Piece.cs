using UnityEngine;

/// <summary>
/// A piece of the photo: it shows the tile of its solved cell and slides to the cell it is in.
/// </summary>
public class Piece : MonoBehaviour {
	
	public float moveTime = 0.2f;
	
	private MatrixGame matrix;
	private MatrixVector2 currentPosition;
	private MatrixVector2 solvedPosition;
	private Vector3 target;
	private float speed;
	private bool isInMove;
	
	void Update(){
		if(isInMove){
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
			isInMove = Vector3.Distance(transform.position, target) > 0;
		}
	}
	
	//Registra a peca na celula em que esta; a celula resolvida vem do layout do level.
	public void SetPiece(MatrixVector2 position, MatrixGame matrix){
		this.matrix = matrix;
		solvedPosition = matrix.AccessFaseStartPositions(position);
		
		// The tile of the solved cell, with line 0 at the top of the photo.
		MatrixVector2 size = matrix.GetSize();
		Material material = renderer.material;
		material.mainTexture = matrix.GetTexture();
		material.mainTextureScale = new Vector2(1f / size.column, 1f / size.line);
		material.mainTextureOffset = new Vector2((float)solvedPosition.column / size.column, 1f - (float)(solvedPosition.line + 1) / size.line);
		
		currentPosition = position;
		SlideTo(matrix.GetPosition(position.line, position.column));
	}
	
	//Move a peca para a celula de destino; direction e o eixo em que a coordenada muda.
	public void Move(MatrixVector2 destination, Direction direction){
		// A piece that wraps round to the other end of its row or column jumps there.
		bool wraps = Mathf.Abs(destination.Get(direction) - currentPosition.Get(direction)) > 1;
		currentPosition = destination;
		SlideTo(matrix.GetPosition(destination.line, destination.column));
		if(wraps)
			transform.position = target;
	}
	
	private void SlideTo(Vector3 position){
		target = position;
		speed = Vector3.Distance(transform.position, target) / moveTime;
		isInMove = true;
	}
	
	public bool IsInMove(){
		return isInMove;
	}
	
	public MatrixVector2 GetCurrentPosition(){
		return currentPosition;
	}
	
	public bool VerifyPosition(){
		return (currentPosition.line == solvedPosition.line) && (currentPosition.column == solvedPosition.column);
	}
}
