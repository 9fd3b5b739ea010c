/// <summary>
/// One level of the level mode, a row of Config/LevelCfg.
/// </summary>
public class LevelCfg
{
    public int ID;
    public string Name;
    public string Scene;
    public int Award;
    public int unlock;
}
