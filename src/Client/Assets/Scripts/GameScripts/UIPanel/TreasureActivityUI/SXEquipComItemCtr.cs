/*
 * A single material slot of the Si Xiang equipment compound panel, which shows an empty frame, a
 * lock or an item. SetSate switches the slot's widgets for a state. When it is given an item, it
 * draws the item, shows the minus button and asks the parent panel to recompute its rate. The
 * minus button calls SetItemCtrlNull, which empties the slot and asks the parent to restart the
 * breathing animation on every empty slot.
 */
using UnityEngine;
using Shark;
using Games.Item;

/// <summary>
/// 四象装备合成材料本身
/// </summary>
public partial class SXEquipComItemCtr : ComponentBase
{
    /// <summary>
    /// 此空间三种状态枚举
    /// </summary>
    public enum EState
    {
        Empty = 0,
        Lock,
        Item,
    }
    private UIItemCtrl m_ItemCtr;
    private GameObject m_EmptyObj;
    private GameObject m_LockObj;
    private GameObject m_MinusObj;   //取消道具按钮
    private int m_menPiaoTargetItemBitNum;  // 物品的显示规范列表中的下标

    public SXEquipCompoundPanel m_parentPanel;  // 父节点
    public CItem m_Citem;      // 记录当前显示的道具的类对象
    /// <summary>
    /// The value last passed to SetSate. GetState returns it, and SyncBreathing decides with it.
    /// </summary>
    EState m_state;

    public override void Awake()
    {
        m_menPiaoTargetItemBitNum = Utils.GetBitNumOfItemShowTypeList((int)Utils.EItemShowType.MarketBase);
        InitAttributes();
    }
    /// <summary>
    /// 初始化成员属性
    /// </summary>
    void InitAttributes()
    {
        AttributeList attr = GetAttrList();
        m_ItemCtr = this.CheckAndAddComp<UIItemCtrl>(attr.m_lstGameObj[(int)EnumGameObject.ComItem], true);
        m_EmptyObj = attr.m_lstGameObj[(int)EnumGameObject.EmptyObj];
        m_LockObj = attr.m_lstGameObj[(int)EnumGameObject.LockObj];
        m_MinusObj = attr.m_lstGameObj[(int)EnumGameObject.CancelObj]; ;
        m_parentPanel = this.CheckAndAddComp<SXEquipCompoundPanel>(attr.m_lstGameObj[(int)EnumGameObject.ParentMerchandisePanel], true);
        m_MinusObj.GetComponent<UIButton>().onClick.Add(new EventDelegate(SetItemCtrlNull));
    }
    /// <summary>
    /// 设置空背景框是否显示
    /// </summary>
    /// <param name="isEmpty"></param>
    public void SetEmptyState(bool isEmpty)
    {
        // The empty frame and the minus button are always shown opposite to each other.
        m_EmptyObj.gameObject.SetActive(isEmpty);
        m_MinusObj.gameObject.SetActive(!isEmpty);
    }
    /// <summary>
    /// 设置基本状态
    /// </summary>
    /// <param name="eState"></param>
    /// <param name="vCItem"></param>
    public void SetSate(EState eState, CItem vCItem = null)
    {
        m_state = eState;
        switch (eState)
        {
            case EState.Empty:
                {
                    m_EmptyObj.SetActive(true);
                    m_LockObj.SetActive(false);
                    m_ItemCtr.gameObject.SetActive(false);
                    m_MinusObj.SetActive(false);
                    // Emptying drops the stored item. The Lock state keeps m_Citem as it is.
                    if (m_Citem != null)        // 存放回合成池时
                    {
                        m_Citem = null;
                    }
                    break;
                }
            case EState.Lock:
                {
                    m_EmptyObj.SetActive(false);
                    m_LockObj.SetActive(true);
                    m_ItemCtr.gameObject.SetActive(false);
                    m_MinusObj.SetActive(false);
                    break;
                }
            case EState.Item:
                {
                    // The minus button is left alone here. It is turned on only in the branch
                    // below when an item is given.
                    m_EmptyObj.SetActive(false);
                    m_LockObj.SetActive(false);
                    m_ItemCtr.gameObject.SetActive(true);
                    break;
                }
        }

        // The item is applied after the state switch, whatever state was chosen.
        if (vCItem != null)         // 放入合成池时
        {
            m_Citem = vCItem;
            // 防止一些已经改变过的onclick事件
            UIEventListener.Get(m_ItemCtr.gameObject).onClick = null;   // 当前 m_ItemCtr 并不在此组件下，所以不用再自身的生命周期函数中移除
            //计算道具的星星
            vCItem.StartCount = GameManager.gameManager.PlayerDataPool.SiXiangData.GetSXItemStarCount(vCItem.ItemId);
            m_ItemCtr.ChangeItem(vCItem, m_menPiaoTargetItemBitNum);
            m_ItemCtr.SetNoneBtnOnClick();
            m_ItemCtr.SetShowGetWay(false); // 不显示物品来源panel
            m_MinusObj.SetActive(true);
            // The parent's rate is recomputed only when an item is placed. Emptying calls
            // UpdateRate on its own in SetItemCtrlNull.
            m_parentPanel.UpdateRate();
        }
    }
    /// <summary>
    /// 获取道具槽当前状态
    /// </summary>
    /// <returns></returns>
    public EState GetState()
    {
        return m_state;
    }

    /// <summary>
    /// Set as the minus button's click handler in InitAttributes.
    /// </summary>
    private void SetItemCtrlNull()
    {
        SetEmptyState(true);
        SetSate(EState.Empty);
        m_parentPanel.UpdateRate();
        m_parentPanel.SyncAllBreathing();     // 因为点击之后，会启动个tween动画，该动画会循环执行，所以置空之后要通知其他的兄弟槽同步呼吸动画
    }

    public void SyncBreathing()
    {
        // Only empty slots restart their animation, so all empty frames pulse together.
        if (GetState() == EState.Empty)
        {
            var tweenAlpha = m_EmptyObj.transform.Find("Sprite").GetComponent<TweenAlpha>();    // 使用的动画组件为NGUI中的 "TweenAlpha"
            tweenAlpha.ResetToBeginning();      // 将该动画初始到起始状态
            tweenAlpha.PlayForward();   // 再重新开始
        }
    }
}
