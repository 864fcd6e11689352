using System.Collections.Generic;
using Shark;

// lookups built from the tables
public class DataOpt
{
    static Dictionary<int, Dictionary<int, Tab_CopySceneTower>> s_CSTDataLst;
    public static bool IsInit;

    // the tables are read: the lookups are built again from them on their first use
    public static void Init()
    {
        s_CSTDataLst = null;
        IsInit = true;
    }

    // the tower floors by level limit, then by condition type
    public static Dictionary<int, Dictionary<int, Tab_CopySceneTower>> CSTDataLst
    {
        get
        {
            if (s_CSTDataLst == null)
            {
                s_CSTDataLst = new Dictionary<int, Dictionary<int, Tab_CopySceneTower>>();
                foreach (var row in DataInstance<Tab_CopySceneTower>.Instance.ListData)
                {
                    Dictionary<int, Tab_CopySceneTower> byCondition;
                    if (!s_CSTDataLst.TryGetValue(row.LevelLimit, out byCondition))
                    {
                        s_CSTDataLst[row.LevelLimit] = byCondition = new Dictionary<int, Tab_CopySceneTower>();
                    }
                    byCondition[row.ConditionType] = row;
                }
            }
            return s_CSTDataLst;
        }
    }
}
