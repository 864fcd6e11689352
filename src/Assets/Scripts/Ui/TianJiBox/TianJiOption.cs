/*
 * One cell of the treasure box: it shows either a closed cover with a price or the item it holds,
 * and clicking the cover asks the server to open it. Init stores the index, price and currency,
 * then returns the cell to its closed look through SetLock. OnClickUnlock checks the player's
 * currency and sends a TianJiBaoGe_OpenCell request carrying the cell index, without changing the
 * cell itself. PlayUnlockAnim plays the door tweens, and two timers then switch on a white or red
 * effect and show the item; OnDisable removes those timers.
 */
using System;
using UnityEngine;
using Games.Item;
using Shark;
using Games.GlobeDefine;
using Games.UI;
using Games;

public class TianJiOption : ComponentBase
{
    //选项小格子（封皮）
    private GameObject m_LockPart = null;
    private UIItemCtrl m_Item = null;
    private GameObject m_LeftDoor = null;
    private GameObject m_RightDoor = null;
    private GameObject m_Lock = null;
    private GameObject m_LockCore = null;
    private GameObject m_EffectWhite = null;
    private GameObject m_EffectRed = null;
    private UILabel m_MoneyLabel = null;
    private UISprite m_MoneySprite = null;
    private GameObject m_Effect = null;
    private int m_Index = 0;            //组件自己的索引
    private int m_Money = 0;
    private MONEYTYPE m_MoneyType = 0;

    /// <summary>
    /// Becomes true once the cell is revealed by SetUnlock or PlayUnlockAnim; clicks are ignored
    /// while it is set.
    /// </summary>
    private bool m_Unlock = false;

    /// <summary>
    /// Handles from TimerManager for the two reveal steps of PlayUnlockAnim.
    /// </summary>
    private int m_Timer = 0;
    private int m_Timer2 = 0;

    private void InitInspector()
    {
        AttributeList attr = GetAttrList();

        m_LockPart = attr.m_lstGameObj[0];
        m_Item = CheckAndAddComp<UIItemCtrl>(attr.m_lstGameObj[1]);
        m_LeftDoor = attr.m_lstGameObj[2];
        m_RightDoor = attr.m_lstGameObj[3];
        m_Lock = attr.m_lstGameObj[4];
        m_LockCore = attr.m_lstGameObj[5];
        m_EffectWhite = attr.m_lstGameObj[6];
        m_EffectRed = attr.m_lstGameObj[7];

        m_MoneyLabel = attr.m_lstLabel[0];
        m_MoneySprite = attr.m_lstSprite[0];

        // Only the cover takes clicks, so once SetUnlock hides it the cell can no longer be
        // clicked open.
        UIEventListener.Get(m_LockPart).onClick = OnClickUnlock;
    }

    public override void Awake()
    {
        InitInspector();
        OnEnable();
        Start();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    private void Start()
    {

    }

    public override void OnEnable()
    {

    }

    public override void OnDisable()
    {
        // Each handle is removed separately, because either timer may still be pending when the
        // cell is disabled.
        if(m_Timer >= 0)
        {
            TimerManager.Inst.RemoveTimer(m_Timer);
        }
        if(m_Timer2 >= 0)
        {
            TimerManager.Inst.RemoveTimer(m_Timer2);
        }
    }

    private void SetAllActive(Transform trans, bool show)
    {
        // Sets the active state of this object and every descendant, depth first.
        trans.gameObject.SetActive(show);

        for (int i = 0; i < trans.childCount; i++)
        {
            SetAllActive(trans.GetChild(i), show);
        }
    }

    private void SetParticleRenderSortingLayer(Transform trans, string layerName)
    {
        // Objects without a particle renderer are skipped, but their children are still visited.
        ParticleSystemRenderer renderer = trans.gameObject.GetComponent<ParticleSystemRenderer>();

        if(renderer != null)
        {
            renderer.sortingLayerName = layerName;
        }

        for (int i = 0; i < trans.childCount; i++)
        {
            SetParticleRenderSortingLayer(trans.GetChild(i), layerName);
        }
    }


    public void Init(int index, int money, int moneyType)
    {
        m_Index = index;

        m_MoneySprite.spriteName = Utils.GetMoneyIcon((MONEYTYPE)moneyType);
        m_MoneyLabel.text = money.ToString();
        m_MoneyType = (MONEYTYPE)moneyType;
        m_Money = money;

        m_Unlock = false;

        SetLock();  //先简单的设置为上锁状态，默认的物品有
    }

    public void SetLock()
    {
        m_LockPart.SetActive(true);
        m_Item.gameObject.SetActive(false);
        m_EffectRed.SetActive(false);
        m_EffectWhite.SetActive(false);

        // Every position tween under the cell is stopped and snapped to its start, so the doors
        // look closed and a later PlayUnlockAnim starts from there.
        TweenPosition[] tweenPositions = gameObject.GetComponentsInChildren<TweenPosition>();

        foreach(TweenPosition tweenPosition in tweenPositions)
        {
            tweenPosition.enabled = false;
            tweenPosition.value = tweenPosition.from;
        }
        TweenAlpha[] tweenAlphas = gameObject.GetComponentsInChildren<TweenAlpha>();

        foreach (TweenAlpha tweenAlpha in tweenAlphas)
        {
            tweenAlpha.enabled = false;
            tweenAlpha.value = tweenAlpha.from;
        }

        m_Unlock = false;
        // The cover panel goes on the "TYPE_TIP" sorting layer, the same layer the reveal effects
        // are moved to.
        m_LockPart.GetComponent<UIPanel>().sortingLayerName = "TYPE_TIP";
    }

    public void SetUnlock(int itemId, int itemNumber)
    {
        // Shows the cell as already open without any animation; the panel uses this for cells
        // opened earlier.
        m_LockPart.SetActive(false);
        m_Item.gameObject.SetActive(true);
        m_EffectRed.SetActive(false);
        m_EffectWhite.SetActive(false);

        CItem item = new CItem();
        item.ItemId = itemId;
        item.ItemCount = itemNumber;

        m_Item.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList((int)UIShowType.ItemNormalView));
        m_Item.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_Item.SetItemQuality();

        m_Unlock = true;
    }

    //打开宝箱
    public void OnClickUnlock(GameObject go)
    {
        if (m_Unlock) return;

        // For the diamond currency, any shortfall opens the purchase UI and no request is sent.
        if (m_MoneyType == MONEYTYPE.MONEYTYPE_YUANBAO && GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < m_Money)
        {
            UIManager.ShowUI(EUIID.UI_TipBuyZuanShi, null);

            return;
        }
        else if (m_MoneyType == MONEYTYPE.MONEYTYPE_BindYuanBao && GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao() < m_Money)
        {
            // For the bound currency, the shortfall can be covered by the other currency: a cost
            // of 100 with 60 bound leaves 40, and if the player holds at least 40, a confirm box
            // showing that shortfall must be accepted before the same open request is sent.
            int lackBindYuanBao = m_Money - GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao();
            if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() >= lackBindYuanBao)
            {
                MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(740125, lackBindYuanBao), null,
                    (param1) =>
                    {
                        CG_TianJiBaoGe_Ask sendInfo = new CG_TianJiBaoGe_Ask();
                        sendInfo.Type = (int)TianJiBaoGeAskType.TianJiBaoGe_OpenCell;
                        sendInfo.Param = m_Index;

                        NetworkSystem.Instance.SendMessage(sendInfo);
                    }
                , null, null, null, NGUIText.Alignment.Left, -1, -1,
                StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002));
            }
            else
            {
                // If the two currencies together are not enough, the purchase UI opens instead.
                UIManager.ShowUI(EUIID.UI_TipBuyZuanShi, null);
            }

            return;
        }

        // With enough currency the request goes out at once; the cell's look changes only when
        // PlayUnlockAnim or SetUnlock is called.
        CG_TianJiBaoGe_Ask sendMessage = new CG_TianJiBaoGe_Ask();
        sendMessage.Type = (int)TianJiBaoGeAskType.TianJiBaoGe_OpenCell;
        sendMessage.Param = m_Index;

        NetworkSystem.Instance.SendMessage(sendMessage);
    }

    public void PlayUnlockAnim(int itemId, int itemNumber, bool trueItem)
    {
        TweenPosition[] tweenPositions = gameObject.GetComponentsInChildren<TweenPosition>();

        foreach (TweenPosition tweenPosition in tweenPositions)
        {
            tweenPosition.enabled = true;
            // ResetToBeginning before PlayForward restarts each tween from its start, even if it
            // has run before.
            tweenPosition.ResetToBeginning();
            tweenPosition.PlayForward();
        }
        TweenAlpha[] tweenAlphas = gameObject.GetComponentsInChildren<TweenAlpha>();

        foreach (TweenAlpha tweenAlpha in tweenAlphas)
        {
            tweenAlpha.enabled = true;
            tweenAlpha.ResetToBeginning();
            tweenAlpha.PlayForward();
        }

        CItem item = new CItem();
        item.ItemId = itemId;
        item.ItemCount = itemNumber;

        m_Item.ChangeItem(item, Utils.GetBitNumOfItemShowTypeList((int)UIShowType.ItemNormalView));
        m_Item.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_Item.SetItemQuality();

        // The item is prepared now but stays hidden until the second timer shows it.
        m_Item.gameObject.SetActive(false);

        m_Timer = TimerManager.Inst.CreateTimer(1f, 0, 1, false, 
            delegate
            {
                // The effects are moved to the cover's sorting layer before they are activated, so
                // they draw on that layer.
                SetParticleRenderSortingLayer(m_EffectWhite.transform, "TYPE_TIP");
                SetParticleRenderSortingLayer(m_EffectRed.transform, "TYPE_TIP");
                // trueItem activates the red effect tree and otherwise the white one, so exactly
                // one of the two is shown.
                SetAllActive(m_EffectWhite.transform, !trueItem);
                SetAllActive(m_EffectRed.transform, trueItem);
            }, null, null, null);
        // Its 1.3f value, compared with 1f above, makes the item appear after the effect has been
        // switched on.
        m_Timer2 = TimerManager.Inst.CreateTimer(1.3f, 0, 1, false,
                delegate
                {
                    m_Item.gameObject.SetActive(true);
                }, null, null, null);

        // The cell is marked open at once, before the timers fire, so further clicks during the
        // animation are ignored.
        m_Unlock = true;
    }
}
