/*
 * Each row becomes a LevelCfg keyed by its first field, and a repeated ID keeps the last row; a
 * number field that is not numeric throws FormatException.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the text asset Config/LevelCfg: a header line, then ID,Name,Scene,Award,unlock a line.
/// </summary>
public class ConfigParser
{
    public Dictionary<int, LevelCfg> ParseLevelCfgs()
    {
        Dictionary<int, LevelCfg> cfgs = new Dictionary<int, LevelCfg>();
        string[] lines = Resources.Load<TextAsset>("Config/LevelCfg").text.Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            // Trim removes a \r left by Windows line ends, so the last number still parses.
            string[] f = lines[i].Trim().Split(',');
            if (f.Length < 5)
                continue;
            cfgs[int.Parse(f[0])] = new LevelCfg { ID = int.Parse(f[0]), Name = f[1], Scene = f[2], Award = int.Parse(f[3]), unlock = int.Parse(f[4]) };
        }
        return cfgs;
    }
}
