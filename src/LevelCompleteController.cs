using UnityEngine;

public class LevelCompleteController : MonoBehaviour {

	public GUILabel lvlTitle;
	public StarController[] stars;
	public GUIButton nextButton;
	
	#region Methods
	
	//Metodo para restartar todos os starts.
	public void RestartStars()
	{
		// Resets every star display; Setup only enables stars and never disables them.
		for (int star = 0; star < stars.Length; star++) {
			stars[star].RestartStars();
		}
	}
	
	//Método para setar destrinco do nivel feito.
	public void Setup(int stars, int levelID, bool hasNextLevel){
		//Setando se tem próximo level para completar.
		nextButton.isEnable = hasNextLevel;
		// A disabled Next button is also drawn at half alpha.
		if(!hasNextLevel)
			nextButton.color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
		
		//Setando número do level.
		lvlTitle.content.text = "Level " + (levelID + 1);
		
		//Distribuindo as estrelas.
		for (int star = 0; star < stars; star++) {
			// stars must not exceed this.stars.Length, which holds since the score is at most 3
			// when three stars are assigned.
			this.stars[star].isEnable = true;
		}		
	}
	
	#endregion
}
