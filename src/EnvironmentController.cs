/*
 * Holds the player's selected stage and level and the return-from-gameplay and more-levels flags,
 * and survives scene loads. On wake it takes the AlbumXml from the object tagged "XMLReader" and
 * uses its data array to create first-run progress. It also keeps the screen from sleeping.
 * HasNextStage and HasNextLevel compare the selection with that album data, so the selection must
 * be set before they are asked.
 */
using UnityEngine;
using Zenrotor.Environment;

public class EnvironmentController : MonoBehaviour 
{
	
	private int currentStageID;
	private int currentLevelID;
	private bool isBackingFromGameplay = false;
	private AlbumXml xmlReader;
	
	
	private bool moreLevelsToPlay = true;
	

	
	private void Awake ()
	{
		GameObject xml =  GameObject.FindGameObjectWithTag("XMLReader");
		if(xml != null)
		{
			xmlReader = xml.GetComponent<AlbumXml>();
		}
		else
		{
			Debug.LogError("Impossivel encontrar XMLReader");
		}
		
		SetupEnvironment();
		
		// The selection and the return flag must reach the next scene.
		DontDestroyOnLoad(gameObject);
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
		
	public void DestroyEnvironment ()
	{
		DestroyObject(gameObject);
	}
	
	private void ClearEnvironment ()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Runs only on first launch. It unlocks stage 0 and level 0 of every stage in the album, then
	/// marks the environment saved and writes the prefs, so later launches skip it.
	/// </summary>
	private void SetupEnvironment ()
	{
		if(!GameEnvironment.IsEnvironmentCreated())
		{
			GameEnvironment.UnlockStage(0);
			for (int i = 0; i < xmlReader.data.Length; i++) 
			{
				GameEnvironment.UnlockLevel(i, 0);
			}
			
			GameEnvironment.SetEnvironmentSaved();
			GameEnvironment.SaveGameProgress();
		}
	}
	
	/// <summary>
	/// With 3 stages in the data, stage IDs 0 and 1 give true and 2 gives false.
	/// </summary>
	public bool HasNextStage ()
	{
		if((currentStageID + 1) < xmlReader.data.Length)
		{
			return true;
		}
		
		return false;
	}
	
	public bool HasNextLevel ()
	{
		// Counts the levels of the currently selected stage only, so currentStageID must index a
		// valid stage.
		if((currentLevelID + 1) < xmlReader.data[currentStageID].levels.Length)
		{
			return true;
		}
		
		return false;
	}
	
	public bool IsBackingFromGameplay ()
	{
		return isBackingFromGameplay;
	}
	
	public bool HasLevelsToPlay ()
	{
		return moreLevelsToPlay;
	}
	
	public void SetStageID (int stageID)
	{
		currentStageID = stageID;
	}
	
	public void SetLevelID (int levelID)
	{
		currentLevelID = levelID;
	}	
	
	public void SetBackFromGameplay ()
	{
		this.isBackingFromGameplay = true;
	}
	
	public void SetHasMoreLevelsToPlay (bool b)
	{
		this.moreLevelsToPlay = b;
	}
		
	public int GetSelectedStageID ()
	{
		return currentStageID;
	}	
	
	public int GetSelectedLevelID ()
	{
		return currentLevelID;
	}
}
