using Shark;

// the soul powers: each one's level and step, as the server sent them
public class SoulPowerData
{
    public WELTATROSoulPowerData m_WELTATROSoulPowerData = new WELTATROSoulPowerData();

    // the level-up attributes of a soul power; none before its first level
    public Tab_SoulPowerLevelUp GetSoulPowerLevelUpConfig(int id, int level)
    {
        if (level <= 0)
        {
            return null;
        }
        return DataInstance<Tab_SoulPowerLevelUp>.Instance.GetDataById(id);
    }

    // the value of the config's attribute index at that level
    public int GetSoulPowerLevelUpAttrValue(Tab_SoulPowerLevelUp config, int level, int index)
    {
        return config.AttrValueList[index] * level;
    }
}

// the war pet: its tactical (bing fu) level
public class WarPetData
{
    public int TacticalLevel = 1;

    public int GetTacticalLevel()
    {
        return TacticalLevel;
    }
}
