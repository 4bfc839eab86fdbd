using UnityEngine;

/// <summary>
/// Counts the play time in seconds while playing and shows it on the GUILabel of its object.
/// </summary>
public class TimeController : MonoBehaviour {
	
	private float totalTime;
	private bool isPlaying;
	
	void Update(){
		if(isPlaying)
			totalTime += Time.deltaTime;
		GetComponent<GUILabel>().content.text = "Time: " + ((int)totalTime / 60).ToString("00") + ":" + ((int)totalTime % 60).ToString("00");
	}
	
	public void Play(){
		isPlaying = true;
	}
	
	public void Pause(){
		isPlaying = false;
	}
	
	//Volta o tempo para zero.
	public void Restart(){
		totalTime = 0;
	}
	
	public float GetTotalTime(){
		return totalTime;
	}
}
