// the collect-suit (TuJian) screen (not in this program): the rules its suit rows use
public class CollectSuitUILogic : ComponentBase
{
    public enum ECollectSuitPosNo
    {
        headwear,
        armor,
        pants,
        shoes,
        hair,
        clothes,
        weapon,
    }

    // the column of Tab_TaoZhuangBase's per-MenPai lists for the player's MenPai (10, 20, 30, 40)
    public static int GetTabDataIndexByMenPai()
    {
        return GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10 - 1;
    }

    // a suit piece is unlocked once the player holds it
    public static bool IsUnlock(int itemId, int pos)
    {
        return GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId) > 0;
    }
}
