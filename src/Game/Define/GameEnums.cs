public enum Sex
{
    Sex_Male,
    Sex_Female,
}

public enum BloodType
{
    ALL = -1,
}

public enum ActionDefine
{
    UIShow = 30,
}

// the device activation statistics' points (GameStatics.DeviceActivationMonitor)
public enum DevOpenType
{
    Login = 340,
}

// the OPPO channel's report points
public enum EOppoPrintType
{
    Type_GameActivate,
}

// the scene kinds of Tab_SceneClass.Type: above ADVENTURE_NULL a scene is an adventure (copy scene, boss field)
public class GDE
{
    public enum ADVENTURE_TYPE
    {
        ADVENTURE_NULL = 0,
    }
}

// the ranking lists (Tab_RankBase ids)
public enum RankType
{
    SUIT_FATE_INST,
}

// the systems a GC_MaiDianSuit_Ret speaks for
public enum EMaiDian
{
    MaiDian_GuiZeLingYu = 1,
    MaiDian_StarSoul = 2,
    MaiDian_BloodLongHun = 3,
}

// what a GC_MaiDianSuit_Ret reports: the first data, a change, an activation, a change of the active suits, the start
public enum EMaiDianAction
{
    Action_Init = 1,
    Action_Update = 2,
    Action_Active = 3,
    Action_UpdateActive = 4,
    Action_Start = 5,
}

// Tab_SceneClass ids the handlers single out
public enum ESceneClass
{
    SC_LANDLORD = 60,
}

// the system lines of the player's own chat channel
public enum ESystemMessageType
{
    System_Item,
    System_BaGuaLu,
}

// what a GC_ArenaMatch_Ret reports during an arena fight
public enum EArenaOptType
{
    SyncHp,
    StartCountTime,
}

// what a GC_Arena_Ret answers
public enum EArenaAction
{
    Sync,
    Opponents,
    Ticket,
    Challenge,
    Reward,
    Titles,
}

// the equipment slots; 0-10 are the character sheet's slots in this order
public enum EEquipPoint
{
    EEquip_Invalid = -1,
    EEquip_Weapon,
    EEquip_Clothes,
    EEquip_Glove,
    EEquip_YaoDai,
    EEquip_HuTui,
    EEquip_Shoe,
    EEquip_Necklace,
    EEquip_ViceWeapon,
    EEquip_JieZhiFrist,
    EEquip_JieZhiSec,
    EEquip_ShouHu,
}

// the sounds the screens play on a click (Tab_Sounds ids)
public enum SoundSetting
{
    SOUND_BTN_ON_CLICK = 22003,
    SOUND_HELP_ON_CLICK = 22021,
}

// how an item slot shows its item: rows of Tab_CommonItemParamTypeList
public enum ItemShowType
{
    IST_WAREHOUSE = 2101,
    IST_COMBATPET_COPYSCENE = 2109,
}

// the kinds of the combat-pet copy scene's stages
public enum StageType
{
    ST_SimpleStage = 1,
}

// the group points (Tab ids) the collect messages name: mines of scenes 999/114, chests of the PiaoMiao scenes
public enum EGroupPointId
{
    GroupPointID_SendBigMine,
    GroupPointID_SendSmallMine,
    GroupPointID_XPM_Xc_BigChest = 6021,
    GroupPointID_XPM_Xc_SmallChest = 6022,
    GroupPointID_XPM_Zs_BigChest = 6023,
    GroupPointID_XPM_Zs_SmallChest = 6024,
}
