using Shark;

// the main player's attributes: GUID, name, level, school and VIP level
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
    }
}
