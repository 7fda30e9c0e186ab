using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Keeps the saved scenes and the most recent scene in persistentDataPath, as the [Serializable] binary
/// save that Game describes. savedGames is kept oldest first; a missing file loads as no saves.
/// </summary>
public static class SaveLoad
{
    public static List<Game> savedGames = new List<Game>();
    public static Game recentGame;

    // The saves on disk are read first, so the current scene is added to them and the file written right away.
    public static void Save()
    {
        LoadSavedStates();
        savedGames.Add(Game.current);
        SaveAfterDelete();
    }

    public static void SaveAfterDelete()
    {
        Write(Constants.Save_FileName_SavedState, savedGames);
    }

    public static void SaveRecentAdd()
    {
        recentGame = Game.current;
        Write(Constants.Save_FileName_SaveRecent, recentGame);
    }

    public static void LoadSavedStates()
    {
        savedGames = Read(Constants.Save_FileName_SavedState) as List<Game> ?? new List<Game>();
    }

    public static void LoadRecentState()
    {
        recentGame = Read(Constants.Save_FileName_SaveRecent) as Game;
    }

    static void Write(string fileName, object data)
    {
        using (FileStream file = File.Create(Application.persistentDataPath + "/" + fileName))
        {
            new BinaryFormatter().Serialize(file, data);
        }
    }

    static object Read(string fileName)
    {
        string path = Application.persistentDataPath + "/" + fileName;
        if (!File.Exists(path))
        {
            return null;
        }
        using (FileStream file = File.Open(path, FileMode.Open))
        {
            return new BinaryFormatter().Deserialize(file);
        }
    }
}
