/*
 * Holds the player's progress as one serializable object: levels, outfits, jam counts and flags
 * passed between scenes. A single static instance, current, is shared by the scripts; SaveLoad
 * writes and reads it whole, and Logo sets it at startup. Levels are numbered from 1 and stored at
 * index level-1 in a 50-entry array.
 */
using UnityEngine;

[System.Serializable]
public class GameModeAndLevel
{
	//versioncodes
	private int lastVersionCode;
	/// <summary>
	/// check copies this into lastVersionCode after a saved state loads.
	/// </summary>
	private static int currentVersionCode = 1;

	/// <summary>
	/// Static, so BinaryFormatter leaves it out of the save file.
	/// </summary>
	public static GameModeAndLevel current;

	private int currentLevel;
	private bool[] completedLevels = new bool[50];
	private int max_Level;

	private int currentOutfit;
	private bool[] unlockedOutfits = new bool[6];

	private int totalJams;
	private int jamsEarnedLast;

	private int lastContinue;

	/// <summary>
	/// 0 selects the "Levels" scene in Ads; any other n selects "Level"+n.
	/// </summary>
	private int sceneToLoad;

	private bool win;
	private bool shouldContinue;

	/// <summary>
	/// Fresh progress: level 1 reachable, only outfit 0 unlocked, no level completed.
	/// </summary>
	public GameModeAndLevel ()
	{
		currentLevel = 1;
		currentOutfit = 0;
		max_Level = 1;
		totalJams = 0;
			
		for (int i = 0; i < 50; i++) 
		{
			completedLevels [i] = false;
		}

		for (int i = 0; i < 6; i++) 
		{
			if (i == 0) 
			{
				unlockedOutfits [0] = true;
			} 
			else 
			{
				unlockedOutfits [i] = false;
			}
		}
	}

	/// <summary>
	/// current must already be set.
	/// </summary>
	public static void check()
	{
		current.lastVersionCode = currentVersionCode;
	}

	//Getters
	public int getCurrentLevel()
	{
		return currentLevel;
	}

	public int getMaxLevel()
	{
		return max_Level;
	}

	public bool getLevelCompleted(int pLevel)
	{
		// Valid pLevel runs 1 to 50; level 1 reads index 0.
		return completedLevels [pLevel - 1];
	}

	public int getCurrentOutfit()
	{
		return currentOutfit;
	}

	public int getTotalJams()
	{
		return totalJams;
	}

	public int getJamsEarnedLast()
	{
		return jamsEarnedLast;
	}

	public int getLastContinue()
	{
		return lastContinue;
	}

	public int getSceneToLoad()
	{
		return sceneToLoad;
	}

	public bool getWin()
	{
		return win;
	}

	public bool getShouldContinue()
	{
		return shouldContinue;
	}

	//Checkers
	public bool checkCompleteLevels()
	{
		// 50 is the highest value setMaxLevel can produce.
		if (max_Level == 50) 
		{
			return true;
		} 
		else 
		{
			return false;
		}
	}

	public bool checkOutfitUnlocked(int pOutfit)
	{
		return unlockedOutfits[pOutfit];
	}

	//Setters
	public void setCurrentLevel(int pLevel)
	{
		currentLevel = pLevel;
	}

	public void setMaxLevel(int pLevelWon)
	{
		// Winning level n raises max_Level to n+1 and never lowers it. For example, with max 4,
		// winning 2 keeps 4 and winning 4 gives 5; winning 50 changes nothing.
		if (pLevelWon != 50) 
		{
			if (pLevelWon + 1 > max_Level) 
			{
				max_Level = pLevelWon + 1;
			}
		}
	}

	public void setCompletedLevel(int pLevel)
	{
		if (!completedLevels [pLevel - 1]) 
		{
			completedLevels [pLevel - 1] = true;
		}
	}

	public void unlockOutfit(int pOutfit)
	{
		unlockedOutfits [pOutfit] = true;
	}

	public void setCurrentOutfit(int pOutfit)
	{
		currentOutfit = pOutfit;
	}

	/// <summary>
	/// Adds to the total rather than replacing it.
	/// </summary>
	public void setTotalJams(int addJams)
	{
		totalJams += addJams;
	}

	public void setJamsEarnedLast(int jamsEarned)
	{
		jamsEarnedLast = jamsEarned;
	}

	public void setLastContinue(int continueLoc)
	{
		lastContinue = continueLoc;
	}

	public void setWin(bool pBool)
	{
		win = pBool;
	}

	public void setShouldContinue(bool pBool)
	{
		shouldContinue = pBool;
	}

	public void setSceneToLoad(int pScene)
	{
		sceneToLoad = pScene;
	}
}
