/*
 * Handles artifact messages. A new artifact is added, made the shown artifact and announced by
 * event before the artifact camera logic of the active scene is initialised. A level-up reply
 * applies the new unit, then posts a system chat message when the table's LevelUpType is 2 and the
 * level went up.
 */
using Shark;

public class GC_AddNewArtifactHandler
{
    public static void Execute(object msg)
    {
        GC_AddNewArtifact mMsg = msg as GC_AddNewArtifact;
        if (mMsg == null) { return; }
        GameManager.gameManager.PlayerDataPool.ArtifactData.AddNewArtifact(mMsg.Unit);
        GameManager.gameManager.PlayerDataPool.ArtifactData.ShowArtifactId = mMsg.Unit.Id;
        CEventManager.Instance.FireEvent(EEventType.Event_ArtifactLevelUp, mMsg.Unit.Id);
        GameManager.gameManager.ActiveScene.ArtifactCameraLogic.Init(true);
    }
}

public class GC_ArtifactLevelUp_RetHandler
{
    public static void Execute(object msg)
    {
        GC_ArtifactLevelUp_Ret mMsg = msg as GC_ArtifactLevelUp_Ret;
        if (mMsg == null) { return; }
        // The previous level must be read before ArtifactLevelUp replaces the unit. An unknown
        // unit leaves 0, so any positive new level counts as a rise.
        int preLevel = 0;
        WELTATROArtifactUnit currUnit = GameManager.gameManager.PlayerDataPool.ArtifactData.GetArtifactUnitById(mMsg.vUnit.Id);
        if (currUnit != null)
        {
            preLevel = currUnit.Level;
        }
        GameManager.gameManager.PlayerDataPool.ArtifactData.ArtifactLevelUp(mMsg.vUnit);
        CEventManager.Instance.FireEvent(EEventType.Event_ArtifactLevelUp, mMsg.vUnit.Id);

        Tab_ArtifactBase tempTabArtifactBase = DataInstance<Tab_ArtifactBase>.Instance.GetDataById(mMsg.vUnit.Id);
        // Example: a level 3 unit returned at level 4, with LevelUpType 2, posts a message with 4.
        // A reply at the same level, or a table row with another type, posts nothing.
        if (tempTabArtifactBase != null && tempTabArtifactBase.LevelUpType == 2 && mMsg.vUnit.Level > preLevel)
        {
            GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.System_BaGuaLu, mMsg.vUnit.Level);   
        }
    }
}
