/*
 * Saves and loads the whole GameModeAndLevel object as a binary file in Unity's persistent data
 * folder. Load fills savedGameState, which the caller copies into current.
 */
using System.IO;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

public static class SaveLoad
{
	public static GameModeAndLevel savedGameState;
	
	public static void Save()
	{
		savedGameState = GameModeAndLevel.current;
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (Application.persistentDataPath + "/savedGameState.gd");
		bf.Serialize (file, savedGameState);
		file.Close ();
	}
	
	public static bool Load()
	{
		if (File.Exists (Application.persistentDataPath + "/savedGameState.gd")) 
		{
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream file = File.Open (Application.persistentDataPath + "/savedGameState.gd", FileMode.Open);
			try
			{
				savedGameState = (GameModeAndLevel)bf.Deserialize (file);
			}
			finally
			{
				file.Close ();
			}
			// Returns true whenever the file exists; a deserialization exception propagates after
			// the file closes.
			return true;
		}
		return false;
	}
}
