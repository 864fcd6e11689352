/*
 * Builds the TianYu recharge list and starts a payment when an entry is tapped. Init walks every
 * Tab_RMB row and keeps those with no ShopId and a positive TianYu amount that have a product id
 * for the current channel. It fills one grid child per kept row and switches off the leftover
 * children. Tapping a child plays a sound and hands its item to BuyProduct, which picks the
 * channel's product id and calls Utils.Pay. Init runs in Awake and again on each
 * Event_FirstRechargeData event.
 */
using UnityEngine;
using Shark;
using System.Collections.Generic;
using System;


public class TianYuRechargePanel : ComponentBase
{
    #region 成员变量

    private UIScrollView m_ScrollView;

    //CardConfirm子物体
    private UIGrid m_Grid;
    private GameObject m_PrefabInfo;
    private GameObject m_SpriteInfo;
    private GameObject m_EffectRoot;

    //顶部天御
    private UILabel m_TianyuLabel;

    /// <summary>
    /// Items added by Init in display order; StartTween fades each of them in.
    /// </summary>
    private List<TianYuProductItem> m_LineItemList;



    #endregion

    /// <summary>
    /// The item last tapped, set just before its purchase starts.
    /// </summary>
    private TianYuProductItem m_CurSelectItem;

    #region 特效组名称

    private static string EFFECT_GROUP_NAME = "RechargePanelEffect";

    #endregion

    #region 属性

    private static PlayerData PlayerData
    {
        get { return GameManager.gameManager.PlayerDataPool; }
    }

    #endregion

    #region 生命周期

    /// <summary>
    /// The order matters: fields must be bound before Init builds the grid.
    /// </summary>
    public override void Awake()
    {
        SetAttributes();
        Init();
        HandelOnEnable();
    }

    #endregion

    #region 事件

    //处理OnEnable中事件注册
    private void HandelOnEnable()
    {
        // Init runs again on Event_FirstRechargeData so the list is rebuilt from the table; both
        // registrations are removed in OnDestroy.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTianYu, SetTianYuNum);
        CEventManager.Instance.RegisterEvent(EEventType.Event_FirstRechargeData, Init);
        SetTianYuNum();
    }

    //处理OnDestroy中事件注销
    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTianYu, SetTianYuNum);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_FirstRechargeData, Init);
    }

    #endregion

    #region 属性设置

    private void SetAttributes()
    {
        m_LineItemList = new List<TianYuProductItem>();
        AttributeList attrlist = GetAttrList();

        // Game objects are read by fixed position: 0 is the scroll view, 1 the grid, 2 the item
        // template, 3 the effect root and 4 the background sprite template.
        m_ScrollView = attrlist.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_Grid = attrlist.m_lstGameObj[1].GetComponent<UIGrid>();
        m_PrefabInfo = attrlist.m_lstGameObj[2];
        m_EffectRoot = attrlist.m_lstGameObj[3];
        m_SpriteInfo = attrlist.m_lstGameObj[4];
        m_TianyuLabel = attrlist.m_lstLabel[0];
    }

    #endregion

    #region 初始化数据

    private void Init()
    {

        // tempc counts kept rows; it serves as both the grid child position and the item's display
        // index.
        int tempc = 0;
        List<Tab_RMB> rmbs = DataInstance<Tab_RMB>.Instance.ListData;

        for (int i = 0; i < rmbs.Count; i++)
        {
            // Only rows with ShopId 0 and a positive TianYu amount are listed here.
            if (rmbs[i].ShopId == 0 && rmbs[i].TianYu > 0)
            {
                // In the editor the platform product id decides; on a device the column checked
                // depends on the channel id, and a channel id matching none of the cases keeps
                // every row.
                if (EnvUtils.IsUnity_Editor())
                {
                    // An empty or "Nil" product id makes the row skipped for this store.
                    if (string.IsNullOrEmpty(rmbs[i].PlatformProductId) || rmbs[i].PlatformProductId.Equals("Nil"))
                        continue;
                }
                else
                {
                    string channelID = ChanConnector.GetChannelId();
                    switch (channelID)
                    {
                        case "7712":
                            if (string.IsNullOrEmpty(rmbs[i].PlatformProductId) || rmbs[i].PlatformProductId.Equals("Nil"))
                                continue;
                            break;
                        case "7711":
                            if (string.IsNullOrEmpty(rmbs[i].AOSProductId) || rmbs[i].AOSProductId.Equals("Nil"))
                                continue;
                            break;
                        case "7713":
                            if (string.IsNullOrEmpty(rmbs[i].AOS9SProductId) || rmbs[i].AOS9SProductId.Equals("Nil"))
                                continue;

                            break;
                    }

                }
                
                // The child at position tempc is obtained under the grid with m_PrefabInfo as the
                // template, then gets its item component, data and click handler.
                GameObject child = UITool.GetOrCreateGo(tempc, m_Grid.transform, m_PrefabInfo);
                TianYuProductItem fundItem = this.CheckAndAddComp<TianYuProductItem>(child, true, null);
                fundItem.OnInitData(rmbs[i], tempc);
                UIEventListener.Get(child).onClick = TianYuProductItemOnClickSound;
                m_LineItemList.Add(fundItem);
                tempc++;
            }
        }
        // Children from position tempc on are switched off before the grid is laid out again.
        UITool.SetChildActiveFalse(tempc, m_Grid.transform);
        m_Grid.Reposition();

        // The number of background rows depends on the final count of kept products.
        CreateSpriteList(tempc);
    }

    /// <summary>
    /// 创建goodbottom 的列表
    /// </summary>
    /// <param name="childCount"></param>
    private void CreateSpriteList(int childCount)
    {
        // The first eight products need no extra background, and each further group of four,
        // rounded up, gets one more. E.g. 13 products give 5 over, 5 / 4 = 1 plus 1 for the
        // remainder, so two sprites are placed at y = -410 and -663.
        int overCount = childCount - 8;
        if (overCount > 0)
        {
            int needTotalCol = overCount / 4;
            if (overCount % 4 > 0)
            {
                needTotalCol++;
            }

            if (needTotalCol <= 0) return;
            for (int i = 0; i < needTotalCol; i++)
            {
                // Each sprite is added as a new child of the scroll view, 253 units below the one
                // before.
                GameObject child = NGUITools.AddChild(m_ScrollView.gameObject, m_SpriteInfo, false);
                child.SetActive(true);
                child.transform.localPosition = new Vector3(5, -253 * (i + 1) - 157, 0);
            }

        }



    }

    #endregion

    #region 播放动画效果

    private void StartTween()
    {
        for (int i = 0; i < m_LineItemList.Count; i++)
        {
            m_LineItemList[i].PlayTweenAlpha();
        }
    }

    /// <summary>
    /// 设置天御数量
    /// </summary>
    private void SetTianYuNum()
    {
    }

    #region 事件响应

    /// <summary>
    /// Plays the click sound, then runs the purchase path for the tapped child.
    /// </summary>
    private void TianYuProductItemOnClickSound(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        TianYuProductItemOnClick(go);
    }

    private void TianYuProductItemOnClick(GameObject vGo)
    {
        // Fetches the item component on the tapped object; a null result ends the tap without a
        // purchase.
        TianYuProductItem comp = this.CheckAndAddComp<TianYuProductItem>(vGo, true, null);
        if (comp == null)
        {
            return;
        }
        //当前item赋值
        m_CurSelectItem = comp;

        BuyProduct(m_CurSelectItem);
    }

    /// <summary>
    /// 买商品
    /// </summary>
    /// <param name="vTianYuProductItem"></param>
    private void BuyProduct(TianYuProductItem vTianYuProductItem)
    {
        PlayerData playerData = GameManager.gameManager.PlayerDataPool;
        LoginData loginData = GameManager.gameManager.LoginInfo;
        Tab_RMB rmbData = vTianYuProductItem.m_rmbData;
        // Items built by Init have ShopId 0, so for them this is Price / 10 by integer division,
        // e.g. 300 gives 30.
        int priceStroe = rmbData.ShopId > 0 ? 1 : rmbData.Price / 10;
        string productId = "";
        // The product id column follows the channel, as in Init's filter; any other channel id
        // leaves productId empty.
        string channelID = ChanConnector.GetChannelId();
        switch (channelID)
        {
            case "7712":
                productId = rmbData.PlatformProductId;
                break;
            case "7711":
                productId = rmbData.AOSProductId;
                break;
            case "7713":
                productId = rmbData.AOS9SProductId;
                break;
        }
        // Unlike the gift packs, this call passes the player's TianYu balance rather than YuanBao.
        Utils.Pay(rmbData.Name, rmbData.ID, 1, rmbData.Price, rmbData.Name,  playerData.Money.GetMoney_TianYu(), ObjManager.Instance.MainPlayer.GUID.ToString(), playerData.MainPlayerBaseAttr.Level, playerData.MainPlayerBaseAttr.RoleName, loginData.AccData.m_nServerId.ToString(), loginData.AccData.m_strServerName, "Vip" + playerData.VipLvl.ToString(), productId, rmbData.ShopId, priceStroe.ToString(), false);
    }
    #endregion

    #endregion
}
