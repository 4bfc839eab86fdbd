/*
 * Turns time and move count into 0 to 3 stars. Each scores up to 3, with moves measured against
 * multiples of the shuffle count, and the two are averaged rounding up. For example, time 200
 * gives 2 and 30 moves with shuffle 10 give 2, so 2 stars.
 */
using UnityEngine;

public static class Score{

	public static int CalculateStars(float totalTime, int totalMoves, int shuffleParam){
		int stars = 0;
		int starsMoves = 0;

		#region Calculo do Tempo
		
		if(totalTime <= 120){
			stars = 3;
		}
		else if(totalTime <= 240){
			stars = 2;
		}
		else if(totalTime <= 360){
			stars = 1;
		}
		#endregion

		#region Calculo numero de movimentos
		
		if(totalMoves <= 2.5 * shuffleParam){
			starsMoves = 3;
		}
		else if(totalMoves <= 3.5 * shuffleParam){
			starsMoves = 2;
		}
		else if(totalMoves <= 4.5 * shuffleParam){
			starsMoves = 1;
		}
		
		#endregion
		
		//Calculo Final!
		return (int)Mathf.Ceil((float)(stars + starsMoves) / 2);
	}
}
