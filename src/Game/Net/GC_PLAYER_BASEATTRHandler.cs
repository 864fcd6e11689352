using Shark;

// the main player's attributes: GUID, name, level, school, VIP level, sex, experience, realm level, combat power and ShenYu level
public class GC_PLAYER_BASEATTRHandler
{
    public static void Execute(object msg)
    {
        GC_PLAYER_BASEATTR data = msg as GC_PLAYER_BASEATTR;
        if (data == null)
        {
            return;
        }
        PlayerData player = GameManager.gameManager.PlayerDataPool;
        player.MainPlayerBaseAttr.Guid = data.Guid;
        player.MainPlayerBaseAttr.RoleName = data.RoleName;
        player.MainPlayerBaseAttr.Level = data.Level;
        player.AttrData.Level = data.Level;
        player.AttrData.MenPai = data.MenPai;
        player.VipLvl = data.VipLevel;
        player.AttrData.Sex = data.Sex;
        player.AttrData.CurExp = data.CurExp;
        player.RealmData.Level = data.RealmLevel;
        player.AttrData.CombatValue = data.CombatValue;
        player.OtherWorldData.ShenYuLevel = data.ShenYuLevel;
    }
}
