using System.Collections.Generic;

/// <summary>
/// The game's configs, by ID.
/// </summary>
public class ConfigManager
{
    public Dictionary<int, LevelCfg> _levelCfgs = new Dictionary<int, LevelCfg>();

    public void Initialize(ConfigParser parser)
    {
        _levelCfgs = parser.ParseLevelCfgs();
    }
}
