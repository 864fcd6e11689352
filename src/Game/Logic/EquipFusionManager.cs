using System.Collections.Generic;
using Shark;

// the fusion (HuoLian) equipment of a player: how many pieces of a suit and which suit attributes are active
public class EquipFusionManager
{
    public int GetOtherPlayerSuitCount(int baseId, List<WELTATROEquipFusionData> list)
    {
        return list == null ? 0 : list.FindAll(d => d.BaseId == baseId).Count;
    }

    public bool OtherPlayerIsActivited(int suitAttrId, WELTATROEquipFusionData data)
    {
        return data != null && data.ActiveSuitAttr.Contains(suitAttrId);
    }
}
