/*
 * Handles achievement and title messages from the server. Each handler casts the incoming object,
 * returns if it is of another type, and passes the data to the HonorData held on the shared player
 * data pool. The list replies initialise achievement or title state in one call. A new achievement
 * is dropped in the landlord scene class and is queued while character select is open. A new title
 * gets an unread flag and red-point events unless it is already the current title.
 */
using Shark;

#region 成就

//成就列表
public class GC_RetAchievement_Handler
{
    public static void Execute(object msg)
    {
        GC_RetAchievement mMsg = msg as GC_RetAchievement;
        if (mMsg == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.HonorData.AchieveInit(mMsg);
    }
}

//刷新成就
public class GC_NewAchievement_Handler
{
    public static void Execute(object msg)
    {
        GC_NewAchievement mMsg = msg as GC_NewAchievement;
        if (mMsg == null)
        {
            return;
        }
        // New achievements arriving while the current scene class is the landlord one are
        // discarded here; nothing is queued for them.
        if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == (int)ESceneClass.SC_LANDLORD)
        {
            return;
        }
        // While the character select UI exists, the id is stored through PushNewAchvBeforeLogin
        // instead of being handled at once through HandleOneNewAchv.
        if (UIManager.GetUIByUIInfo((int)UIDefine.UIID_CHARACTER_SELECT) != null)
        {
            GameManager.gameManager.PlayerDataPool.HonorData.PushNewAchvBeforeLogin(mMsg.Id);
        }
        else
        {
            GameManager.gameManager.PlayerDataPool.HonorData.HandleOneNewAchv(mMsg.Id);
        }
    }
}

//领取成就奖励
public class GC_RetAchievementAward_Handler
{
    public static void Execute(object msg)
    {
        GC_RetAchievementAward mMsg = msg as GC_RetAchievementAward;
        if (mMsg == null)
        {
            return;
        }
        // Only Result 1 updates the honor data, but the panel event below fires for every result.
        if (mMsg.Result == 1)
        {
            GameManager.gameManager.PlayerDataPool.HonorData.GetAchvReward(mMsg);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdatePanelByAchievementReward, mMsg.Id);
    }
}

//称号列表
public class GC_RetTitle_Handler
{
    public static void Execute(object msg)
    {
        GC_RetTitle mMsg = msg as GC_RetTitle;
        if (mMsg == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.HonorData.TitleInit(mMsg);
    }
}

//获得新称号
public class GC_NewTitle_Handler
{
    public static void Execute(object msg)
    {
        GC_NewTitle mMsg = msg as GC_NewTitle;
        if (mMsg == null)
        {
            return;
        }
        // An id with no row in the title table is ignored completely, and no event fires.
        Tab_TitleBase curTitle = DataInstance<Tab_TitleBase>.Instance.GetDataById(mMsg.Id);
        if (curTitle != null)
        {
            var honorData = GameManager.gameManager.PlayerDataPool.HonorData;
            honorData.DeleteReadFlagTitle(); //每次获得新称号，清空称号读取标记

            // For a title that is not the one currently worn, the read flag is set to false
            // whether or not an entry already exists, and the three red-point events fire.
            if (curTitle.ID != honorData.CurrentTitleId)
            {
                if (!honorData.m_titleReadFlagDict.ContainsKey(curTitle.ID))
                {
                    honorData.m_titleReadFlagDict.Add(curTitle.ID, false);
                }
                else
                {
                    honorData.m_titleReadFlagDict[curTitle.ID] = false;
                }
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateTitleRedPoint, true);
                CEventManager.Instance.FireEvent(EEventType.Event_TitleTabShowRedPoint, true);
                CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnRoleBtn, false, true); //显示各种主界面红点
            }
            else
            {
                // For the title already worn, an existing flag is left unchanged and only a
                // missing entry is added as false; no red-point events fire in this branch.
                if (!honorData.m_titleReadFlagDict.ContainsKey(curTitle.ID))
                {
                    honorData.m_titleReadFlagDict.Add(curTitle.ID, false);
                }
            }
            // These two events fire in both branches, as long as the title was found in the table.
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTitleActivity, curTitle.ID);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTitleBtnRedPoint);
        }
    }
}

//切换称号
public class GC_RetChangeTitle_Handler
{
    public static void Execute(object msg)
    {
        GC_RetChangeTitle mMsg = msg as GC_RetChangeTitle;
        if (mMsg == null)
        {
            return;
        }
        GameManager.gameManager.PlayerDataPool.HonorData.ChangeTitle(mMsg);
    }
}
#endregion
