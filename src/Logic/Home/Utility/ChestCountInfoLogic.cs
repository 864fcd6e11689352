/*
 * Shows how many small and big chests exist and walks the player to the nearest one when its
 * button is pressed. While enabled, the component listens for three events: a full sync replaces a
 * chest kind's id and position lists, and each collect event removes one chest from them. After
 * every change the count label is refreshed. A button click picks the closest stored chest, builds
 * an auto-path to it, and on arrival picks up that chest if it is still in the scene and hides the
 * hint bubble for good.
 */
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;
using System.Collections.Generic;
using UnityEngine;

public class ChestCountInfoLogic : ComponentBase
{
    /// <summary>
    /// Count labels. They are set in InitInspector from label slot 1 (big) and slot 0 (small).
    /// </summary>
    private UILabel m_LabelBigChestCount;
    private UILabel m_LabelSmlChestCount;

    //小宝箱和大宝箱按钮
    public GameObject m_SmlChest;
    public GameObject m_BigChest;
    public GameObject m_Tip;

    //大宝箱列表
    private List<int> m_BigChestObjId = new List<int>();
    private List<float> m_BigChestPosX = new List<float>();
    private List<float> m_BigChestPosZ = new List<float>();

    //小宝箱列表
    private List<int> m_SmlChestObjId = new List<int>();
    private List<float> m_SmlChestPosX = new List<float>();
    private List<float> m_SmlChestPosZ = new List<float>();

    /// <summary>
    /// The AttributeList slot order is fixed: object slots 0, 1 and 2 are the small chest, big
    /// chest and hint, and label slots 0 and 1 are the small and big counts. Reordering the
    /// prefab's lists breaks these bindings.
    /// </summary>
    private void InitInspector()
    {
        AttributeList lAttrList = transform.GetComponent<AttributeList>();

        m_SmlChest = lAttrList.m_lstGameObj[0];
        m_BigChest = lAttrList.m_lstGameObj[1];
        m_Tip = lAttrList.m_lstGameObj[2];
        m_LabelSmlChestCount = lAttrList.m_lstLabel[0];
        m_LabelBigChestCount = lAttrList.m_lstLabel[1];

        //点击小宝箱
        UIEventListener.Get(m_SmlChest).onClick = OnClickSmallChest;
        //点击大宝箱
        UIEventListener.Get(m_BigChest).onClick = OnClickBigChest;
    }

    public override void Awake()
    {
        InitInspector();
        // The hint bubble appears only while the saved preference is still 0. The path-arrival
        // callbacks set it to 1, so after the player's first chest trip it stays hidden.
        m_Tip.SetActive(PlayerPreferenceData.ShownChestBubble == 0);
    }

    public override void OnEnable()
    {
        // Handlers are registered on enable and removed on disable, so a hidden panel ignores
        // syncs and its lists can go stale until the next sync.
        CEventManager.Instance.RegisterEvent<GC_SyncAllGroupPointObjPos>(EEventType.Event_SyncAllGroupPointObjPos, OnEvent_SyncAllGroupPointObjPos);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SmallChestCollectComplete, OnEvent_SmallChestCollectComplete);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_BigChestCollectComplete, OnEvent_BigChestCollectComplete);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_SyncAllGroupPointObjPos>(EEventType.Event_SyncAllGroupPointObjPos, OnEvent_SyncAllGroupPointObjPos);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SmallChestCollectComplete, OnEvent_SmallChestCollectComplete);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_BigChestCollectComplete, OnEvent_BigChestCollectComplete);
    }

    public override void OnDestroy()
    {
        // Unregisters again on destroy so the event manager keeps no handlers on a destroyed
        // component.
        OnDisable();
    }

    void UpdateBigChestInfo()
    {
        m_LabelBigChestCount.text = m_BigChestObjId.Count.ToString();
        // Green means at least one chest is known and red means none. For example, 3 shows a green
        // "3" and 0 shows a red "0".
        m_LabelBigChestCount.color = m_BigChestObjId.Count > 0 ? Color.green : Color.red;
    }

    void UpdateSmallChestInfo()
    {
        m_LabelSmlChestCount.text = m_SmlChestObjId.Count.ToString();
        m_LabelSmlChestCount.color = m_SmlChestObjId.Count > 0 ? Color.green : Color.red;
    }

    void OnEvent_SyncAllGroupPointObjPos(GC_SyncAllGroupPointObjPos vMsg)
    {
        // Two group-point ids feed the big-chest lists and two others feed the small-chest lists.
        // Any other id is ignored.
        if (vMsg.GroupPointId == 6021 || vMsg.GroupPointId == 6023)
        {
            m_LabelBigChestCount.text = vMsg.Count.ToString();
            // Each sync is a full snapshot, not a delta. The lists are cleared first so that
            // chests missing from the message are dropped and the three lists stay the same
            // length.
            m_BigChestObjId.Clear();
            m_BigChestPosX.Clear();
            m_BigChestPosZ.Clear();
            m_BigChestObjId.AddRange(vMsg.ObjIdList);
            m_BigChestPosX.AddRange(vMsg.ObjXPosList);
            m_BigChestPosZ.AddRange(vMsg.ObjZPosList);
            UpdateBigChestInfo();
        }
        else if (vMsg.GroupPointId == 6022 || vMsg.GroupPointId == 6024)
        {
            m_LabelSmlChestCount.text = vMsg.Count.ToString();
            m_SmlChestObjId.Clear();
            m_SmlChestPosX.Clear();
            m_SmlChestPosZ.Clear();
            m_SmlChestObjId.AddRange(vMsg.ObjIdList);
            m_SmlChestPosX.AddRange(vMsg.ObjXPosList);
            m_SmlChestPosZ.AddRange(vMsg.ObjZPosList);
            UpdateSmallChestInfo();
        }
    }

    /// <summary>
    /// Finds the collected id, removes that index from all three parallel lists, then refreshes the
    /// label. An id that is not in the list changes nothing except the refresh.
    /// </summary>
    void OnEvent_SmallChestCollectComplete(int objId)
    {
        for (int i = 0; i < m_SmlChestObjId.Count; i++)
        {
            if (m_SmlChestObjId[i] == objId)
            {
                m_SmlChestObjId.RemoveAt(i);
                m_SmlChestPosX.RemoveAt(i);
                m_SmlChestPosZ.RemoveAt(i);
                // Only the first match is removed, so a duplicated id would need two events to
                // clear.
                break;
            }
        }
        UpdateSmallChestInfo();
    }

    void OnEvent_BigChestCollectComplete(int objId)
    {
        for (int i = 0; i < m_BigChestObjId.Count; i++)
        {
            if (m_BigChestObjId[i] == objId)
            {
                m_BigChestObjId.RemoveAt(i);
                m_BigChestPosX.RemoveAt(i);
                m_BigChestPosZ.RemoveAt(i);
                break;
            }
        }
        UpdateBigChestInfo();
    }

    void OnClickSmallChest(GameObject go)
    {
        // With no known chests, the button shows a dictionary tip instead of pathing.
        if (m_SmlChestObjId.Count == 0)
        {
            GameManager.gameManager.MessagtTipManager.ShowTip(StrDictionary.GetClientDictionaryString(60000026));
            return;
        }

        // Linear scan for the nearest chest. Chest points use Y = 0 and are measured against the
        // player's full position. Example: with the player at (3,0,4), a chest at (0,0,0) is 5
        // away and one at (3,0,6) is 2 away, so index 1 wins.
        float minDis = 1000000000.0f;
        int nearest_index = -1;
        for (int i = 0; i < m_SmlChestObjId.Count; i++)
        {
            float tmpDis = Vector3.Distance(new Vector3(m_SmlChestPosX[i],0,m_SmlChestPosZ[i]), Singleton<ObjManager>.Instance.MainPlayer.Position);
            if (tmpDis < minDis)
            {
                minDis = tmpDis;
                nearest_index = i;
            }
        }

        // The object id is copied before the asynchronous path starts, so later list edits cannot
        // shift which chest the callback picks up.
        int objId = m_SmlChestObjId[nearest_index];
        AutoSearchPoint pos = new AutoSearchPoint(GameManager.gameManager.RunningScene, m_SmlChestPosX[nearest_index], m_SmlChestPosZ[nearest_index], -1);
        GameManager.gameManager.AutoSearch.BuildPath(pos, true, true, 2f, delegate (object[] param)
        {
            // Runs when the path completes: hides the hint and saves the flag that keeps it hidden
            // on later Awakes.
            m_Tip.SetActive(false);
            PlayerPreferenceData.ShownChestBubble = 1;
            Games.LogicObj.Obj_GroupPoint lGroupObj = Singleton<ObjManager>.Instance.FindObjGroupPointInScene(objId);
            // The chest may have been collected or despawned during the walk. In that case the
            // lookup fails and nothing is picked up.
            if (lGroupObj != null)
            {
                GameManager.gameManager.GroupPointsManager.PickUpGroupPoint(lGroupObj.gameObject);
            }
        });
    }

    /// <summary>
    /// Same flow as OnClickSmallChest, using the big-chest lists.
    /// </summary>
    void OnClickBigChest(GameObject go)
    {
        if (m_BigChestObjId.Count == 0)
        {
            GameManager.gameManager.MessagtTipManager.ShowTip(StrDictionary.GetClientDictionaryString(60000026));
            return;
        }

        float minDis = 1000000000.0f;
        int nearest_index = -1;
        for (int i = 0; i < m_BigChestObjId.Count; i++)
        {
            float tmpDis = Vector3.Distance(new Vector3(m_BigChestPosX[i], 0, m_BigChestPosZ[i]), Singleton<ObjManager>.Instance.MainPlayer.Position);
            if (tmpDis < minDis)
            {
                minDis = tmpDis;
                nearest_index = i;
            }
        }

        int objId = m_BigChestObjId[nearest_index];
        AutoSearchPoint pos = new AutoSearchPoint(GameManager.gameManager.RunningScene, m_BigChestPosX[nearest_index], m_BigChestPosZ[nearest_index], -1);
        GameManager.gameManager.AutoSearch.BuildPath(pos, true, true, 2f, delegate (object[] param)
        {
            m_Tip.SetActive(false);
            PlayerPreferenceData.ShownChestBubble = 1;
            Games.LogicObj.Obj_GroupPoint lGroupObj = Singleton<ObjManager>.Instance.FindObjGroupPointInScene(objId);
            if (lGroupObj != null)
            {
                GameManager.gameManager.GroupPointsManager.PickUpGroupPoint(lGroupObj.gameObject);
            }
        });
    }
}
