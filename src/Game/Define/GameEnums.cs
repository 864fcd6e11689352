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
