/*
 * Lists the world bosses of the current scene class. Init runs on the init and refresh events. It
 * resets the clip panel, shows either the description or the challenge-count label depending on
 * the scene type, rebuilds boss rows from Type 0 Tab_WorldBoss records for the scene, and writes
 * the remaining-challenge label. Rows are grid children named by boss id, and that name ties
 * clicks, effect placement, countdown updates and single-boss refreshes back to their record.
 * Countdown labels of dead bosses are kept in m_lstTime, which Update refreshes and prunes,
 * redrawing a row once its respawn time passes.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.LogicObj;
using Shark;
using DG.Tweening;


public class ShenMoStageUILogic : ComponentBase
{
    WorldBossData BossData { get { return GameManager.gameManager.PlayerDataPool.WorldBossData; } }

    GameObject Desc;
    UIGrid List;
    GameObject BossUnit;
    UIPanel Panel;
    UIScrollView ScrollView;

    GameObject EffectRoot;
    GameObject EffectPrefab;

    /// <summary>
    /// Used as the clip height, and with ListOffsetY to place the grid: y = 240 / 2 - 30 / 2 = 105.
    /// </summary>
    float HomeSizeY = 240.0f;
    float HomeOffsetY = 15.0f;

    float WorldSizeY = 274.0f;
    float WorldOffsetY;

    float ListOffsetY = 30.0f;

    /// <summary>
    /// Countdown labels that Update refreshes. ResetBossUnit adds to it, and InitBossList and
    /// OnDisable clear it.
    /// </summary>
    List<UILabel> m_lstTime = new List<UILabel>();
    UILabel m_challengNum;
    /// <summary>
    /// Local scale and position given to EffectRoot when SetEffect moves it under a row.
    /// </summary>
    Vector3 Scale = new Vector3(0.995f, 0.45f, 1.0f);
    Vector3 Position = new Vector3(0.0f, 16.5f, 0.0f);
    public override void Awake()
    {
        InitAttr();

        // The effect prefab is instanced under EffectRoot with an identity local transform. The
        // root then stays hidden until SetEffect or ShowEffectRoot turns it on.
        GameObject go = GameObject.Instantiate<GameObject>(EffectPrefab, EffectRoot.transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        EffectRoot.gameObject.SetActive(false);

        CreateUpdateTimer(UpdateTimerType.OneThousand);
        OnEnable();
    }

    void InitAttr()
    {
        var attrList = GetAttrList();
        var gameObjectList = attrList.m_lstGameObj;

        // Index 1 supplies both the clip panel and the scroll view, so both must be on the same
        // object.
        List = gameObjectList[0].GetComponent<UIGrid>();
        Panel = gameObjectList[1].GetComponent<UIPanel>();
        ScrollView = gameObjectList[1].GetComponent<UIScrollView>();
        EffectRoot = gameObjectList[2];
        EffectPrefab = gameObjectList[3];
        Desc = gameObjectList[4];
        BossUnit = gameObjectList[5];

        m_challengNum = attrList.m_lstLabel[0];
    }

    public void ShowEffectRoot(bool bShow)
    {
        if (EffectRoot != null)
        {
            EffectRoot.SetActive(bShow);
        }
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_BossInfoChanged, ResetBossInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_InitBossInfo, Init);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_WorldBossRefresh, OnRefreshWorldBoss);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_BossInfoChanged, ResetBossInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitBossInfo, Init);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_WorldBossRefresh, OnRefreshWorldBoss);
        m_lstTime.Clear();
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    public override void Update()
    {
        UpdateCountDownTime();
    }

    /// <summary>
    /// The button delegate passes the row itself, whose name InitBossList set to the boss id; a
    /// name that is not a number sends no request.
    /// </summary>
    public void OnGotoWorldBossBtnClick(GameObject go)
    {
        int nWorldBossId = -1;
        if (!int.TryParse(go.name, out nWorldBossId))
            return;
        BossData.RequestGotoWorldBoss(nWorldBossId, null);
    }

    /// <summary>
    /// Moves the shared effect under the row named by the boss id; if there is no such row or no
    /// grid, the effect is left where it was.
    /// </summary>
    public void SetEffect(int nWorldBossId)
    {
        if (List == null)
            return;
        Transform target = List.transform.Find(nWorldBossId.ToString());
        if (target == null)
            return;
        EffectRoot.SetActive(true);
        EffectRoot.transform.parent = target;
        EffectRoot.transform.localPosition = Position;
        EffectRoot.transform.localScale = Scale;
    }

    /// <summary>
    /// The scene id is ignored and the whole list is rebuilt.
    /// </summary>
    private void OnRefreshWorldBoss(int nSceneId)
    {
        Init();
    }

    public void Init()
    {
        int nSceneClassId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;

        bool bShowDesc = false;

        Tab_SceneClass vSceneClassRecord = DataInstance<Tab_SceneClass>.Instance.GetDataById(nSceneClassId);
        // The description is shown only for scene classes of Type 6 other than 114; in every other
        // case the challenge-count label is shown instead.
        if (vSceneClassRecord != null && vSceneClassRecord.Type == 6 && nSceneClassId != 114)
        {
            bShowDesc = true;
        }

        // Resets clip offset, clip height, scroll position and grid position to the home layout on
        // every rebuild.
        Panel.clipOffset = Vector2.zero;
        Vector4 clipRegion = Panel.baseClipRegion;
        clipRegion.w = HomeSizeY;
        Panel.baseClipRegion = clipRegion;
        Vector3 pos = ScrollView.transform.localPosition;
        pos.y = HomeOffsetY;
        ScrollView.transform.localPosition = pos;
        pos = List.transform.localPosition;
        pos.y = HomeSizeY / 2 - ListOffsetY / 2;
        List.transform.localPosition = pos;

        Desc.SetActive(bShowDesc);
        m_challengNum.gameObject.SetActive(!bShowDesc);

        InitBossList(nSceneClassId);
        InitTirelabel(nSceneClassId);

    }

    void InitTirelabel(int sceneId)
    {
        // Example: a total of 5 with 2 dead gives "3/5" in text 2002503; with 5 dead, text 2002504
        // shows 0. If the scene has no matching boss, the label is left unchanged.
        Tab_WorldBoss fWorldBoss = GetTiredData(sceneId);
        if (fWorldBoss != null)
        {
            int totalDefNum = 0;
            int nTireDieCount = BossData.GetWorldBossTireCount(fWorldBoss.Tired, out totalDefNum);

            int realDefCount = totalDefNum - nTireDieCount;
            string curDec = "";
            if (nTireDieCount < totalDefNum)
            {
                curDec = StrDictionary.GetClientDictionaryString(2002503, realDefCount, totalDefNum);
            }
            else
            {
                curDec = StrDictionary.GetClientDictionaryString(2002504, realDefCount, totalDefNum);
            }
            UIManager.SetLabel(m_challengNum, curDec);
        }
    }

    /// <summary>
    /// Returns the first Type 0 boss of the scene in table order, using the same filter as
    /// InitBossList but without the level check.
    /// </summary>
    Tab_WorldBoss GetTiredData(int sceneId)
    {
        List<Tab_WorldBoss> lstWorldMap = DataInstance<Tab_WorldBoss>.Instance.ListData;
        for (int i = 0; i < lstWorldMap.Count; ++i)
        {
            if (lstWorldMap[i].SceneID != sceneId)
                continue;
            if (lstWorldMap[i].Type != 0)
                continue;
            return lstWorldMap[i];
        }
        return null;
    }

    /// <summary>
    /// Clears the tracked labels first, so ResetBossUnit adds back only the labels of rows redrawn
    /// now.
    /// </summary>
    void InitBossList(int sceneId)
    {
        m_lstTime.Clear();
        int nIndex = 0;
        List<Tab_WorldBoss> lstWorldMap = DataInstance<Tab_WorldBoss>.Instance.ListData;
        for (int i = 0; i < lstWorldMap.Count; ++i)
        {
            if (lstWorldMap[i].SceneID != sceneId)
                continue;
            if (lstWorldMap[i].Type != 0)
                continue;
            // Scenes 981 and 985 list only bosses whose RefreshLevel equals the player's
            // ShenYuLevel and that have an attribute row.
            if (sceneId == 981 || sceneId == 985)
            {
                if (lstWorldMap[i].RefreshLevel != GameManager.gameManager.PlayerDataPool.OtherWorldData.ShenYuLevel)
                    continue;
                Tab_RoleBaseAttr bossAttr = DataInstance<Tab_RoleBaseAttr>.Instance.GetDataById(lstWorldMap[i].Param);
                if (bossAttr == null)
                    continue;
            }

            GameObject go = null;
            // nIndex counts shown rows. An existing child at that position is reused, and the
            // prefab is instanced only when the grid runs out.
            if (nIndex < List.transform.childCount)
                go = List.transform.GetChild(nIndex).gameObject;
            if (go == null)
                go = GameObject.Instantiate<GameObject>(BossUnit, List.transform);
            nIndex++;

            go.name = lstWorldMap[i].Id.ToString();

            UIButton btn = go.transform.Find("Container").GetComponent<UIButton>();
            if (btn != null)
            {
                // Cleared before adding so that a reused row does not keep handlers from earlier
                // rebuilds.
                btn.onClick.Clear();
                btn.onClick.Add(new EventDelegate(new EventDelegate.CallbackWithGO(OnGotoWorldBossBtnClick), go));
            }
            go.SetActive(true);
            ResetBossUnit(go.transform, lstWorldMap[i]);
        }
        // Rows left over from a longer earlier list are hidden, not destroyed.
        for (int i = nIndex; i < List.transform.childCount; ++i)
            List.transform.GetChild(i).gameObject.SetActive(false);
        List.Reposition();
        ScrollView.ResetPosition();
    }

    /// <summary>
    /// A boss without an attribute row leaves the row untouched. Type and Type2 are always hidden.
    /// </summary>
    void ResetBossUnit(Transform trans, Tab_WorldBoss vWorldBoss)
    {
        Tab_RoleBaseAttr bossAttr = DataInstance<Tab_RoleBaseAttr>.Instance.GetDataById(vWorldBoss.Param);
        if (bossAttr == null)
            return;

        bool bDie = BossData.IsBossDie(vWorldBoss.Id);

        Transform child = trans.Find("Level");
        if (child != null)
        {
            UIManager.SetLabel(child.GetComponent<UILabel>(), "Lv." + bossAttr.Level.ToString());
        }

        child = trans.Find("Name");
        if (child != null)
        {
            UIManager.SetLabel(child.GetComponent<UILabel>(), bossAttr.Name);
        }

        child = trans.Find("Time");
        if (child != null)
        {
            child.gameObject.SetActive(bDie);
            if (bDie)
            {
                UILabel time = child.GetComponent<UILabel>();
                if (time != null)
                {
                    int nClassType = vWorldBoss.Class / 100;
                    // Example: Class 612 gives 6, and 1303 gives 13 with 3, so both show fixed
                    // text. Class 1302 shows a live countdown and its label is tracked.
                    if (nClassType == 6 || (nClassType == 13 && vWorldBoss.Class % 10 == 3))
                    {
                        UIManager.SetLabel(time, StrDictionary.GetClientDictionaryString(11184));
                    }
                    else
                    {
                        long EndTime = BossData.GetBossRespawnTime(vWorldBoss.Id);
                        UIManager.SetLabel(time, UITool.GetLeftTimeString(EndTime));
                        if (!m_lstTime.Contains(time))
                        {
                            m_lstTime.Add(time);
                        }
                    }
                }
            }
        }

        child = trans.Find("Alive");
        if (child != null)
        {
            child.gameObject.SetActive(!bDie);
        }

        child = trans.Find("Type");
        if (child != null)
        {
            child.gameObject.SetActive(false);
        }

        child = trans.Find("Type2");
        if (child != null)
        {
            child.gameObject.SetActive(false);
        }

        child = trans.Find("EquipOrder");
        if (child != null)
        {
            child.GetComponent<UILabel>().text = BossData.GetWorldBossEquipmentOrder(vWorldBoss);
        }
      
    }

    /// <summary>
    /// Walks backwards so that RemoveAt does not skip the next label. Labels that are inactive, or
    /// whose row name is not a non-negative integer, are dropped.
    /// </summary>
    void UpdateCountDownTime()
    {
        for (int i = m_lstTime.Count - 1; i >= 0; i--)
        {
            UILabel lb = m_lstTime[i];
            if (!lb.gameObject.activeSelf)
            {
                m_lstTime.RemoveAt(i);
                continue;
            }
            Transform parentTran = lb.transform.parent;
            int worldBossId = -1;

            if (!int.TryParse(parentTran.name, out worldBossId))
            {
                m_lstTime.RemoveAt(i);
                continue;
            }
            if (worldBossId < 0)
            {
                m_lstTime.RemoveAt(i);
                continue;
            }

            long EndTime = BossData.GetBossRespawnTime(worldBossId);
            // Once the respawn time passes, the row is redrawn. The label is still in the list
            // during ResetBossUnit, so its Contains check does not add it again, and it is then
            // dropped.
            if (EndTime < Shark.ServerTimeHelper.CurServerTime)
            {
                Tab_WorldBoss vWorldBoss = DataInstance<Tab_WorldBoss>.Instance.GetDataById(worldBossId);
                if (vWorldBoss != null)
                {
                    ResetBossUnit(parentTran, vWorldBoss);
                }
                m_lstTime.RemoveAt(i);
                continue;
            }
            UIManager.SetLabel(lb, UITool.GetLeftTimeString(EndTime));
        }
    }

    /// <summary>
    /// Bosses of other scenes are ignored. The matching row, if any, is redrawn, and the
    /// challenge-count label is always refreshed for the scene.
    /// </summary>
    void ResetBossInfo(int nId)
    {
        Tab_WorldBoss vWorldBoss = DataInstance<Tab_WorldBoss>.Instance.GetDataById(nId);
        if (vWorldBoss == null)
            return;
        int nSceneId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        if (vWorldBoss.SceneID != nSceneId)
            return;
        int worldBossId = -1;
        for (int i = 0; i < List.transform.childCount; ++i)
        {
            Transform parentTran = List.transform.GetChild(i);
            if (int.TryParse(parentTran.name, out worldBossId) && worldBossId == nId)
            {
                ResetBossUnit(parentTran, vWorldBoss);
                break;
            }
        }
        InitTirelabel(nSceneId);
    }
}
