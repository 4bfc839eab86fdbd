/*
 * Static store for game progress and settings. Progress lives in PlayerPrefs under keys such as
 * "Stages.<stage>.<level>.highscore", ".stars" and ".lock", plus a few global flags, and
 * SaveGameProgress calls PlayerPrefs.Save to write them out. The sound and music flags are plain
 * static fields, so they start true on each launch and are never stored.
 */
using System;
using UnityEngine;

namespace Zenrotor.Environment
{
	/// <summary>
	/// Game environment.
	/// </summary>
	public static class GameEnvironment
	{
		private static bool isMusicEnable = true;
		private static bool isSoundEnable = true;
			
		public static void EnableSound (bool enable)
		{
			isSoundEnable = enable;
		}
		
		public static void EnableMusic (bool enable)
		{
			isMusicEnable = enable;
		}
		
		
		public static void RegisterHighscore (int stageID, int levelID, int highscore, int stars)
		{
			string keyHighscore = "Stages." + stageID + "." + levelID + ".highscore";
			string keyStars = "Stages." + stageID + "." + levelID + ".stars";
			
			// A new score is kept only if it beats the stored one. Its stars then replace the old
			// ones even when fewer, so the stars match the best score.
			if(PlayerPrefs.HasKey(keyHighscore))
			{
				int OldHighscore = PlayerPrefs.GetInt(keyHighscore);
				if(OldHighscore < highscore)
				{
					PlayerPrefs.SetInt(keyHighscore, highscore);
					PlayerPrefs.SetInt(keyStars, stars);
				}
			}
			else
			{
				PlayerPrefs.SetInt(keyHighscore, highscore);
				PlayerPrefs.SetInt(keyStars, stars);	
			}
		}
		
				
		public static void RegisterStars (int stageID, int levelID, int stars)
		{			
			string keyStars = "Stages." + stageID + "." + levelID + ".stars";
			
			// Unlike RegisterHighscore, stored stars here can only rise.
			if(PlayerPrefs.HasKey(keyStars))
			{
				int OldStars = PlayerPrefs.GetInt(keyStars);
				if(OldStars < stars)
				{
					PlayerPrefs.SetInt(keyStars, stars);
				}
			}
			else
			{
				PlayerPrefs.SetInt(keyStars, stars);
			}
		}
		
		
		public static void UnlockStage (int stageID) 
		{
			string keyLocked = "Stages." + stageID + ".lock";			
			// 0 means unlocked. A missing lock key reads as 1, so every stage and level starts
			// locked until unlocked here.
			PlayerPrefs.SetInt(keyLocked, 0);
		}
				
		public static void UnlockLevel (int stageID, int levelID) 
		{			
			string keyLocked = "Stages." + stageID + "." + levelID + ".lock";	
			PlayerPrefs.SetInt(keyLocked, 0);
		}
		
		public static bool IsStageLocked (int stageID) 
		{
			string keyLocked = "Stages." + stageID + ".lock";
			int locked = PlayerPrefs.GetInt(keyLocked, 1);
			
			return (locked == 1) ? true : false;
		}
		
		public static bool IsLevelLocked (int stageID, int levelID) 
		{
			string keyLocked = "Stages." + stageID + "." + levelID + ".lock";	
			int locked = PlayerPrefs.GetInt(keyLocked, 1);
			
			return (locked == 1) ? true : false;
		}
		
		
		public static bool IsFirstPlay () 
		{
			string key = "Player.bFirstPlay";
			
			// Reads as true until SetFirstPlayDisabled stores 0.
			return (PlayerPrefs.GetInt(key, 1) == 1) ? true : false;
		}
				
		public static bool IsGameRated ()
		{
			string key = "Game.bRated";
			
			return (PlayerPrefs.GetInt(key, 0) == 1) ? true : false;
		}
		
		public static bool IsEnvironmentCreated ()
		{
			string key = "Environment.bSaved";
			
			// True once SetEnvironmentSaved has stored 1; EnvironmentController checks it so
			// first-run setup happens once.
			return (PlayerPrefs.GetInt(key, 0) == 1) ? true : false;
		}
		
		public static void SetFirstPlayDisabled () 
		{
			string key = "Player.bFirstPlay";
			
			PlayerPrefs.SetInt(key, 0);
		}
		
		public static void SetGameRated ()
		{
			string key = "Game.bRated";
			
			PlayerPrefs.SetInt(key, 1);
		}
		
		public static void SetEnvironmentSaved ()
		{
			string key = "Environment.bSaved";
			
			PlayerPrefs.SetInt(key, 1);
		}
		
		public static int GetLevelHighscore (int stageID, int levelID)
		{
			string key = "Stages." + stageID + "." + levelID + ".highscore";
			
			// Levels never scored read as 0.
			return PlayerPrefs.GetInt(key, 0);
		}
		
		public static int GetLevelStars (int stageID, int levelID)
		{
			string key = "Stages." + stageID + "." + levelID + ".stars";
			
			return PlayerPrefs.GetInt(key, 0);
		}
		
		public static void SaveGameProgress ()
		{
			PlayerPrefs.Save();
		}
		
		public static bool IsSoundEnable ()
		{
			return isSoundEnable;
		}
		
		public static bool IsMusicEnable ()
		{
			return isMusicEnable;
		}
		
	}
}
