using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The saved data, kept in PlayerPrefs. Loaded once when the game starts.
/// </summary>
public static class SaveManager
{
    public static int bestDistance;
    public static int diamondAmmound;
    // 1 on, 0 off
    public static int audioEnable;
    public static string rankTime;
    // One a skin, 0 = owned
    public static int[] circle;
    public static int Numberofskins;
    public static int SkinID;
    // One a level in config order: 0 open, 1 locked, 2 completed
    public static int[] levelUnlock;

    public static void LoadData()
    {
        bestDistance = PlayerPrefs.GetInt("bestDistance", 0);
        diamondAmmound = PlayerPrefs.GetInt("diamondAmmound", 0);
        audioEnable = PlayerPrefs.GetInt("audioEnable", 1);
        rankTime = PlayerPrefs.GetString("rankTime", null);
        Numberofskins = PlayerPrefs.GetInt("Numberofskins", 1);
        SkinID = PlayerPrefs.GetInt("SkinID", 0);
        // At first only skin 0 is owned and only the first level is open.
        circle = LoadArray("circle", 16);
        Singleton<ConfigManager>.instance.Initialize(new ConfigParser());
        levelUnlock = LoadArray("levelUnlock", Singleton<ConfigManager>.instance._levelCfgs.Count);
    }

    private static int[] LoadArray(string key, int count)
    {
        IEnumerable<int> first = Enumerable.Range(0, count).Select(i => i == 0 ? 0 : 1);
        return PlayerPrefs.GetString(key, string.Join(",", first)).Split(',').Select(int.Parse).ToArray();
    }

    public static void SaveData()
    {
        PlayerPrefs.SetInt("bestDistance", bestDistance);
        PlayerPrefs.SetInt("diamondAmmound", diamondAmmound);
        PlayerPrefs.SetInt("audioEnable", audioEnable);
        if (rankTime != null)
            PlayerPrefs.SetString("rankTime", rankTime);
        PlayerPrefs.SetInt("Numberofskins", Numberofskins);
        PlayerPrefs.SetInt("SkinID", SkinID);
        PlayerPrefs.SetString("circle", string.Join(",", circle));
        PlayerPrefs.SetString("levelUnlock", string.Join(",", levelUnlock));
    }
}
