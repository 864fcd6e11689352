using System.Collections.Generic;

// the collect suits (TuJian): the reward stage reached per Tab_TaoZhuangBase suit
public class CollectSuitData
{
    public List<WELTATROWuShuangSuit> Suits = new List<WELTATROWuShuangSuit>();
}

// the equipment collection: its stages by JieLevel and the stage last activated
public class EquipCollData
{
    public WELTATROUserCollectData EquipCollectUserData;
    public List<WELTATROEquipCollectUnit> EquipCollectList = new List<WELTATROEquipCollectUnit>();
    public WELTATROEquipCollectUnit CurentColletUnit;
}
