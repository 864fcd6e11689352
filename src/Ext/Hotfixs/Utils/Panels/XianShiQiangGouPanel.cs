/*
 * Shows a limited-time purchase offer whose tiers come from the table row picked by a mission-data
 * reward id, with a live countdown and a per-tier purchase limit. Awake binds the widgets, creates
 * two pool nodes, registers the event handlers and builds the tag list. UpdateTagList then calls
 * SwitchTag, which highlights the chosen tier, requests that tier's contents over the network and
 * refreshes the price. UpdateItem is the handler for the item event and fills the reward grid.
 * Every frame, Update redraws the countdown and the remaining-purchase count.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Games.Item;
using UnityEngine;

public class XianShiQiangGouPanel :ComponentBase
{
    /// <summary>
    /// Base mission-data id for the per-tier purchase counters: tier i is counted in slot i + 369,
    /// so tier 2 uses 371.
    /// </summary>
    private const int ItemMissionDataStart = 369;

    UILabel m_MoneyLabel2;
    UISprite m_MoneyLabel1;
    GameObject m_ItemCtrl;
    UIGrid m_ItemGrid;
    UIScrollView m_TagScrollView;
    UIGrid m_TagGird;
    GameObject m_TagObj;
    UILabel m_TimeLabel;
    UILabel m_LimitLabel;

    GameObject m_CanOpen;
    GameObject m_NoOpen;

    GameObject itemRoot01;
    GameObject itemRoot02;

    /// <summary>
    /// Starts at -1 so the first Update always writes the countdown label.
    /// </summary>
    private int m_lastSecond = -1;
    /// <summary>
    /// Reads the widgets by fixed positions in the AttributeList, so the prefab's list order must
    /// match these indices.
    /// </summary>
    private void InitAttr()
    {
        AttributeList vAl = this.gameObject.GetComponent<AttributeList>();
        m_MoneyLabel1 = vAl.m_lstSprite[0];
        m_ItemCtrl = vAl.m_lstGameObj[0];
        m_ItemGrid = vAl.m_lstGameObj[1].GetComponent<UIGrid>();
        m_TagScrollView = vAl.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_TagGird = vAl.m_lstGameObj[3].GetComponent<UIGrid>();
        m_TagObj = vAl.m_lstGameObj[4];
        m_CanOpen = vAl.m_lstGameObj[5];
        m_NoOpen = vAl.m_lstGameObj[6];
        m_MoneyLabel2 = vAl.m_lstLabel[0];
        m_TimeLabel = vAl.m_lstLabel[1];
        m_LimitLabel = vAl.m_lstLabel[2];

        m_CanOpen.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBuy));
    }

    private int m_BitNum = 0;
    public override void Awake()
    {
        // The bit number is passed to every UIItemCtrl.ChangeItem call in UpdateItem.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(9001);
        InitAttr();
        //NOTE: 每个动态创建的控件，都用一个空Node挂在自己下面，初始隐藏(Note:不是NGUITools.AddChild，该方法等同于Instantiate)
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        //NOTE: 每个动态创建的控件，都用一个空Node挂在自己下面，初始隐藏(Note:不是NGUITools.AddChild，该方法等同于Instantiate)
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }

        // Handlers are registered only here, once per instance, and removed in OnDestroy. Calling
        // OnEnable directly builds the tag list right after the pool nodes exist.
        this.HandlerOnEnable();
        this.OnEnable();
        
        this.CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    
    void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, List<int>, List<int>>(EEventType.Event_XianShiQiangGouItem, UpdateItem);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, UpdateBtn);
    }
    
    public override void OnEnable()
    {
        UpdateTagList();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent<int, List<int>, List<int>>(EEventType.Event_XianShiQiangGouItem, UpdateItem);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, UpdateBtn);
    }

    public override void Update()
    {
        TimeSpan ts = GameManager.gameManager.ServerCfg.XianShiQiangGouEndTime - ServerTimeHelper.GetCurDateTime();
        // The label is rebuilt only when the seconds component changes, not on every frame.
        if (m_lastSecond != ts.Seconds)
        {
            StringBuilder sb = MyStrBuilder.Get();
            // Shows only the two largest units. For example, 1 day 3 hours 20 minutes shows the
            // day and hour parts only. When no component is positive, the dictionary text is
            // shown.
            if (ts.Days > 0)
            {
                sb.Append(ts.Days);
                sb.Append(Utils.Day);
                sb.Append(ts.Hours);
                sb.Append(Utils.Hour);
            }
            else if (ts.Hours > 0)
            {
                sb.Append(ts.Hours);
                sb.Append(Utils.Hour);
                sb.Append(ts.Minutes);
                sb.Append(Utils.Minute);
            }
            else if (ts.Minutes > 0)
            {
                sb.Append(ts.Minutes);
                sb.Append(Utils.Minute);
                sb.Append(ts.Seconds);
                sb.Append(Utils.Second);
            }
            else if (ts.Seconds > 0)
            {
                sb.Append(ts.Seconds);
                sb.Append(Utils.Second);
            }
            else
            {
                sb.Append(StrDictionary.GetClientDictionaryString("#{1671001}"));
            }

            string txtTime = sb.ToString();
            MyStrBuilder.Recycle(sb);
            m_TimeLabel.text = txtTime;
            m_lastSecond = ts.Seconds;
        }
          // Runs every frame, so the buy button follows changes to the purchase counter without
          // any event.
          UpdateLimitNum();
    }

    /// <summary>
    /// Handles the first-buy event. The position of the item id in ItemIdList is used as the
    /// counter slot, so ItemIdList must stay index-aligned with RMBList and LimitNumList. The
    /// counter is raised by 1 locally, and only the first match counts.
    /// </summary>
    private void UpdateBtn(int nItemId)
    {
        if (vTab == null)
        {
            return;
        }
        for (int i = 0; i <vTab.ItemIdList.Count; i++ )
        {
            if (nItemId==vTab.ItemIdList[i])
            {
                GameManager.gameManager.MissionManager.Missions.SetMissionDataById((Shark.EMissionDataId)(i + ItemMissionDataStart), GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)(i + ItemMissionDataStart)) + 1);
                break;
            }
        }
    }

    public void UpdateLimitNum()
    {
        //限购次数
        if (vTab == null)
        {
            return;
        }
        // Remaining count is the limit minus the stored purchases. For example, a limit of 3 with
        // 1 bought leaves 2 and shows the buy button. Any value at or below 0 is clamped to 0 and
        // swaps in the closed button.
        int nMax = vTab.LimitNumList[nIndex]; 
        int buyCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((Shark.EMissionDataId)(nIndex + ItemMissionDataStart));
        int nCurCount = nMax - buyCount;
        if (nCurCount <= 0)
        {
            nCurCount = 0;
            UIChecker.SetActive(m_CanOpen.gameObject, false);
            UIChecker.SetActive(m_NoOpen.gameObject, true);

            m_LimitLabel.text = StrDictionary.GetClientDictionaryString("#{2003164}") + nCurCount.ToString();
        }
        else
        {
            UIChecker.SetActive(m_CanOpen.gameObject, true);
            UIChecker.SetActive(m_NoOpen.gameObject, false);

            m_LimitLabel.text = StrDictionary.GetClientDictionaryString("#{2003165}") + nCurCount.ToString();
        }
    }

    public void UpdateTagList()
    {
        // Returns earlier tag objects to the itemRoot01 pool before rebuilding, so repeated calls
        // reuse objects instead of stacking them.
        NGUITools.HideChildren(m_TagGird, itemRoot01);
            vTab = Shark.DataInstance<Shark.Tab_SYHXianShiQiangGou>.Instance.GetDataById((int)GameManager.gameManager.MissionManager.Missions.GetMissionDataById(Shark.EMissionDataId.EMD_XianShiQiangGouRewardId));
        if (vTab == null)
            return;
        // Negative RMB ids are skipped. Each created tag is named with its list index, so tags can
        // have gaps in their numbering, which SwitchTag and OnClickTag depend on.
        for (int i = 0; i < vTab.RMBList.Count; i++)
        {
            if (vTab.RMBList[i]<0)
            {
                continue;
            }
            GameObject vObj = NGUITools.GetChild(m_TagGird.gameObject, itemRoot01, m_TagObj);
            ProductInfoData pData = Utils.GetProductInfoDataByRMBTab(Shark.DataInstance<Shark.Tab_RMB>.Instance.GetDataById(vTab.RMBList[i]));
            vObj.transform.Find("Active/Label").GetComponent<UILabel>().text = (pData == null)?Utils.GetDefaltPricesDesc(Shark.DataInstance<Shark.Tab_RMB>.Instance.GetDataById(vTab.RMBList[i])):pData.GetAllShowInfo();
            vObj.transform.Find("UnActive/Label").GetComponent<UILabel>().text = (pData == null)?Utils.GetDefaltPricesDesc(Shark.DataInstance<Shark.Tab_RMB>.Instance.GetDataById(vTab.RMBList[i])):pData.GetAllShowInfo();
            vObj.name = i.ToString();
            UIEventListener.Get(vObj.transform.Find("UnActive").gameObject).onClick = OnClickTag;
            vObj.SetActive(true);
        }
        m_TagGird.Reposition();
        // Selects the first tier with a non-negative RMB id. For example, RMBList {-1, 12, 15}
        // gives index 1.
        nIndex = vTab.RMBList.FindIndex(x => x >= 0);
        
        SwitchTag();
    }


    /// <summary>
    /// Pairs vItemId[i] with vItemNum[i], so vItemNum needs at least as many entries as vItemId.
    /// Old entries go back to the itemRoot02 pool first.
    /// </summary>
    public void UpdateItem(int index, List<int> vItemId, List<int> vItemNum)
    {
        NGUITools.HideChildren(m_ItemGrid, itemRoot02);
        for (int i = 0; i < vItemId.Count; i++)
        {
            CItem item = new CItem();
            item.ItemId = vItemId[i];
            item.ItemCount = vItemNum[i];
            GameObject vObj = NGUITools.GetChild(m_ItemGrid.gameObject, itemRoot02, m_ItemCtrl);
            UIItemCtrl vScript = CheckAndAddComp<UIItemCtrl>(vObj, true, null);
            vScript.ChangeItem(item, m_BitNum);
            vScript.SetBtnOnClickNoneBtnAndNoneGetPath();
            vObj.SetActive(true);
        }
        m_ItemGrid.Reposition();
    }

    public void UpdatePanel()
    {
        if (vTab == null)
            return;
        // The sprite name is the price divided by 100, using integer division. For example, a
        // price of 600 gives the sprite "6".
        m_MoneyLabel1.spriteName = (Shark.DataInstance<Shark.Tab_RMB>.Instance.GetDataById(vTab.RMBList[nIndex]).Price / 100).ToString();
        ProductInfoData pData = Utils.GetProductInfoDataByRMBTab(Shark.DataInstance<Shark.Tab_RMB>.Instance.GetDataById(vTab.RMBList[nIndex]));
        // Shows the product's realPrice when product info exists, and otherwise shows the same
        // price divided by 100.
        m_MoneyLabel2.text =(pData == null)?(Shark.DataInstance<Shark.Tab_RMB>.Instance.GetDataById(vTab.RMBList[nIndex]).Price / 100).ToString():pData.realPrice 
            ;
    }

    /// <summary>
    /// nIndex is the selected tier's position in RMBList. vTab is the current offer row and is null
    /// until UpdateTagList finds one.
    /// </summary>
    int nIndex;
	Shark.Tab_SYHXianShiQiangGou vTab;
    /// <summary>
    /// Tags are matched by name against nIndex, so exactly the selected tag shows its Active child.
    /// The tier request then goes out with the same index, and the price is refreshed.
    /// </summary>
    public void SwitchTag()
    {
        Transform trList= m_TagGird.transform;
        for (int i = 0; i < trList.childCount; i++)
        {
            Transform vTr = trList.GetChild(i);
            if (vTr.name == nIndex.ToString())
            {
                vTr.Find("Active").gameObject.SetActive(true);
                vTr.Find("UnActive").gameObject.SetActive(false);
            }
            else
            {
                vTr.Find("Active").gameObject.SetActive(false);
                vTr.Find("UnActive").gameObject.SetActive(true);
            }
        }
		
		Shark.CG_XianShiQiangGou_Ask vAsk = new Shark.CG_XianShiQiangGou_Ask();
		vAsk.Index = nIndex;
		Shark.NetworkSystem.Instance.SendMessage(vAsk);
            UpdatePanel();
    }

    public void SwitchTagSound()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)SoundSetting.SOUND_BTN_ON_CLICK);
        SwitchTag();
    }

    /// <summary>
    /// The click listener sits on the UnActive child, so the parent's name holds the tier index.
    /// Only unselected tags can be clicked.
    /// </summary>
    public void OnClickTag(GameObject vObj)
    {
        nIndex = int.Parse(vObj.transform.parent.name);
        SwitchTagSound();
    }
 
    /// <summary>
    /// Sends the RMB id of the selected tier. The remaining count is not checked here, because
    /// UpdateLimitNum hides this button when the limit is used up.
    /// </summary>
    public void OnClickBuy()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        Shark.CG_BuyTianYuGift_Ask vAsk = new Shark.CG_BuyTianYuGift_Ask();
        vAsk.id = vTab.RMBList[nIndex];
        Shark.NetworkSystem.Instance.SendMessage(vAsk);
    }
}
