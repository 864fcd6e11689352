using Shark;

// the strengthen guide's entries: which rule measures a Tab_StrengthenBase row
public enum EAnalyzeLogiceId
{
    ID_SoulPowerCombatPower,
    ID_WarPet,
}

// a strengthen-guide rule: how far the player has come toward its row's goal
public class AnalyzeLogic
{
    public Tab_StrengthenBase CurStrengthenBaseData;

    public void InitAnalyze(EAnalyzeLogiceId id)
    {
    }

    /// <summary>
    /// The base rule shows nothing; each rule gives its own rate.
    /// </summary>
    public virtual string GetCurRate(Tab_StrengthenBase vTargetBase = null)
    {
        return string.Empty;
    }

    // the rate shown: the current value over the goal
    public string SetCurRate(int curValue, string goal)
    {
        // With curValue 3 and goal "10" this gives "3/10". The goal text is used as given.
        return curValue + "/" + goal;
    }
}
