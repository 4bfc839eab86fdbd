using UnityEngine;

/// <summary>
/// Keeps the move count and shows it on the GUILabel of its object.
/// </summary>
public class MovesController : MonoBehaviour {
	
	private int totalMoves;
	
	public void SetMoves(int moves){
		totalMoves = moves;
		GetComponent<GUILabel>().content.text = "Moves: " + moves;
	}
	
	public int GetTotalMoves(){
		return totalMoves;
	}
}
