/*
 * Drives one slot of a compound panel. The slot can be empty, locked, or holding either an old-god
 * item (through m_itemCtrl) or a diamond (through m_DiaCtrl). Awake binds the child objects by
 * fixed attribute index and hooks up the take-off button. SetSate and SetDiaSate each hide the
 * other controller, switch the placeholder, lock and controller objects for the chosen state, and
 * load a given unit into their controller. Taking an item off returns the slot to Empty and asks
 * the parent panel to recompute its rate and restart breathing animations. SetDiamItemCtrl shows a
 * diamond by table id and falls back to Lock when the id is not in the table.
 */
using UnityEngine;
using Shark;

public class GuShenEquipItemInfo : ComponentBase
{
    public enum EState : int
    {
        Empty = 0,
        Lock = 1,
        Item = 2
    }

    public GuShenItemCtrl m_itemCtrl;
    public GameObject m_emptyItem;
    public GameObject m_lockObj;
    public GameObject m_takeOffBtn;
    private GuShenDiamondItemCtrl m_DiaCtrl;
    /// <summary>
    /// Both SetSate and SetDiaSate write this field, so GetState reports whichever of the two ran
    /// last.
    /// </summary>
    private EState m_state = EState.Empty;
    /// <summary>
    /// Overwritten on every SetSate call, so a call without a unit resets it to null; m_DiaItem
    /// works the same way with SetDiaSate.
    /// </summary>
    public WELTATROOldGodItemUnit m_CItem = null;
    public WELTATROOldGodDiamondUnit m_DiaItem = null;
    public GuShenEquipCompoundPanel m_parentPanel;

    /// <summary>
    /// Prefab attribute slots 0 to 5 must hold, in order: item controller, parent panel, empty
    /// placeholder, lock object, take-off button and diamond controller.
    /// </summary>
    public override void Awake()
    {
        AttributeList _attr = GetAttrList();
        m_itemCtrl = CheckAndAddComp<GuShenItemCtrl>(_attr.m_lstGameObj[0]);
        m_parentPanel = CheckAndAddComp<GuShenEquipCompoundPanel>(_attr.m_lstGameObj[1]);
        m_emptyItem = _attr.m_lstGameObj[2];
        m_lockObj = _attr.m_lstGameObj[3];
        m_takeOffBtn = _attr.m_lstGameObj[4];
        m_DiaCtrl = CheckAndAddComp<GuShenDiamondItemCtrl>(_attr.m_lstGameObj[5]);
        UIEventListener.Get(m_takeOffBtn).onClick = TakeOffBtnOnClick;
    }

    /// <summary>
    /// Hides both controllers, then SetSate(Empty) resets m_CItem to null before the parent
    /// recalculates. Rate is updated before breathing is resynced.
    /// </summary>
    public void TakeOffBtnOnClick(GameObject go)
    {
        m_itemCtrl.gameObject.SetActive(false);
        m_DiaCtrl.gameObject.SetActive(false);
        m_emptyItem.SetActive(true);
        SetSate(EState.Empty);
        m_parentPanel.UpdateRate();
        m_parentPanel.SyncAllBreathing();
    }

    /// <summary>
    /// In the Item case the take-off button is left as it was. It is switched on only further down,
    /// when a unit is passed, so SetSate(Item) with no unit shows the controller without a take-off
    /// button.
    /// </summary>
    public void SetSate(EState eState, WELTATROOldGodItemUnit vCItem = null)
    {
        m_DiaCtrl.gameObject.SetActive(false);
        m_state = eState;
        switch (eState)
        {
            case EState.Empty:
                {
                    m_emptyItem.SetActive(true);
                    m_lockObj.SetActive(false);
                    m_itemCtrl.gameObject.SetActive(false);
                    m_takeOffBtn.SetActive(false);
                    break;
                }
            case EState.Lock:
                {
                    m_emptyItem.SetActive(false);
                    m_lockObj.SetActive(true);
                    m_itemCtrl.gameObject.SetActive(false);
                    m_takeOffBtn.SetActive(false);
                    break;
                }
            case EState.Item:
                {
                    m_emptyItem.SetActive(false);
                    m_lockObj.SetActive(false);
                    m_itemCtrl.gameObject.SetActive(true);
                    break;
                }
        }

        m_CItem = vCItem;
        if (vCItem != null)
        {
            // The UIEventListener click is cleared so that only the UIButton delegate calls
            // OnBtnOnClick. Clearing the button's list before adding keeps repeated calls from
            // stacking delegates.
            UIEventListener.Get(m_itemCtrl.gameObject).onClick = null;
            m_itemCtrl.ChangeItem(vCItem);
            m_takeOffBtn.SetActive(true);
            UIButton btn = m_itemCtrl.gameObject.GetComponent<UIButton>();
            if (btn != null)
            {
                btn.onClick.Clear();
                btn.onClick.Add(new EventDelegate(m_itemCtrl.OnBtnOnClick));
            }
        }
    }

    
    /// <summary>
    /// Mirrors SetSate for diamonds, except that the Item case hides the take-off button
    /// explicitly; it reappears only when a diamond unit is supplied.
    /// </summary>
    public void SetDiaSate(EState eState, WELTATROOldGodDiamondUnit vCItem = null)
    {
        m_itemCtrl.gameObject.SetActive(false);
        m_state = eState;
        switch (eState)
        {
            case EState.Empty:
                {
                    m_emptyItem.SetActive(true);
                    m_lockObj.SetActive(false);
                    m_DiaCtrl.gameObject.SetActive(false);
                    m_takeOffBtn.SetActive(false);
                    break;
                }
            case EState.Lock:
                {
                    m_emptyItem.SetActive(false);
                    m_lockObj.SetActive(true);
                    m_DiaCtrl.gameObject.SetActive(false);
                    m_takeOffBtn.SetActive(false);
                    break;
                }
            case EState.Item:
                {
                    m_emptyItem.SetActive(false);
                    m_lockObj.SetActive(false);
                    m_takeOffBtn.SetActive(false);
                    m_DiaCtrl.gameObject.SetActive(true);
                    break;
                }
        }

        m_DiaItem = vCItem;
        if (vCItem != null)
        {
            UIEventListener.Get(m_DiaCtrl.gameObject).onClick = null;
            m_DiaCtrl.ChangeItem(vCItem);
            m_takeOffBtn.SetActive(true);
            UIButton btn = m_DiaCtrl.gameObject.GetComponent<UIButton>();
            if (btn != null)
            {
                btn.onClick.Clear();
                btn.onClick.Add(new EventDelegate(m_DiaCtrl.OnBtnOnClick));
            }
        }
    }
    /// <summary>
    /// Shows a diamond from its table id alone. A found id loads the controller with a default
    /// click handler and ends in SetDiaSate(Item) with no unit, which clears m_DiaItem and keeps
    /// take-off hidden. An unknown id leaves the slot locked.
    /// </summary>
    public void SetDiamItemCtrl(int id)
    {
        SetItemState(false);
        
        GameManager.gameManager.PlayerDataPool.GuShenData.GetDiamondBindCountById(id, true);
        var itemData = DataInstance<Tab_OldGodDiamondBase>.Instance.GetDataById(id);

        if (itemData != null)
        {
            UIEventListener.Get(m_DiaCtrl.gameObject).onClick = null;
            m_DiaCtrl.ChangeItem(id, false);
            UIButton btn = m_DiaCtrl.gameObject.GetComponent<UIButton>();
            if (btn != null)
            {
                btn.onClick.Clear();
                btn.onClick.Add(new EventDelegate(m_DiaCtrl.SetDefaultButtonClick));
            }
        }
        else
        {
            SetDiaSate(EState.Lock);
            return;
        }
        SetDiaSate(EState.Item);
    }

    /// <summary>
    /// Keeps exactly one of the two controllers active: true shows the item controller, false shows
    /// the diamond controller.
    /// </summary>
    void SetItemState(bool bState)
    {
        m_itemCtrl.gameObject.SetActive(bState);
        m_DiaCtrl.gameObject.SetActive(!bState);
    }

    public EState GetState() { return m_state; }

    /// <summary>
    /// Only empty slots animate. Restarting the placeholder's TweenAlpha from the start means slots
    /// restarted together pulse in step. It requires a child named "Sprite" that carries a
    /// TweenAlpha.
    /// </summary>
    public void SyncBreathing()
    {
        if (GetState() == EState.Empty)
        {
            TweenAlpha tAlpha = m_emptyItem.transform.Find("Sprite").GetComponent<TweenAlpha>();
            tAlpha.ResetToBeginning();
            tAlpha.PlayForward();
        }
    }
}
