/*
 * Runs the card pick that follows the coin scene. When Event_CoinSelectSceneEndPanel fires,
 * InitGridItem lays out one card per Tab_GoldCopyAward row and records each card's starting
 * position. Update then steps a state machine driven by m_DelayTime, which grows by one per call:
 * turn the cards face down, shuffle them by swapping positions, enable clicking, and count down
 * nTime. If the countdown ends with no card chosen, the card standing in the first slot is picked
 * and sent over the network. DelayShowOther and DelayClose then reveal the rest and close the UI.
 */
using Games.Item;
using Games.UI;
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinSceneSelect : ComponentBase
{
    private UIGrid m_Grid;
    private GameObject m_Label;
    private GameObject m_RewardItem_1;
    private UILabel m_Label_1;
    private UILabel m_Label_2;

    private GameObject itemRoot01;
    List<CoinSceneSelectCard> m_RewardList;
    List<Tab_GoldCopyAward> gList;
    List<Vector3> vList;
    private string AWARDEffect = "GoldAwardEffect";        //拿走奖励特效
    public float nTime = 10;//全局倒计时，初始化为10秒
    public bool bTurnBackEnd;//表示牌局均已翻牌完毕
    public bool bHasSelectOne;
    /// <summary>
    /// 0 waits to turn the cards, 1 waits to shuffle, 2 waits to enable clicks, and 3 means the
    /// cards are live.
    /// </summary>
    int nStatue = 0;
    float m_DelayTime = 0;//延时计时器

    public override void Awake()
    {
        Init();
        // OnEnable is called directly so the init event is already registered from Awake.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }
    // 初始化
    private void Init()
    {
        AttributeList mPanel = GetAttrList();
        m_Grid = mPanel.m_lstGameObj[0].GetComponent<UIGrid>();
        m_Label = mPanel.m_lstGameObj[1];
        m_Label_2 = m_Label.transform.Find("Label").GetComponent<UILabel>();
        m_RewardItem_1 = mPanel.m_lstGameObj[2];
        m_Label_1 = mPanel.m_lstGameObj[3].GetComponent<UILabel>();
    }
    private void InitGridItem()
    {
        float nSetTime = 0.2f;//动作播放消除Label残影时间
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        m_RewardList = new List<CoinSceneSelectCard>();
        vList = new List<Vector3>();
        gList = DataInstance<Tab_GoldCopyAward>.Instance.ListData;
        List<GameObject> gObjList = new List<GameObject>();
        m_Label_1.text = StrDictionary.GetClientDictionaryString(30006026);
        for (int i = 0; i < gList.Count; i++)
        {
            GameObject itemObj = Games.UI.NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_RewardItem_1);
            gObjList.Add(itemObj);
        }
        // Layout runs before the tweens are set up, so the positions recorded below are the
        // laid-out grid slots.
        m_Grid.Reposition();
        for (int i = 0; i < gObjList.Count; i++)
        {
            CoinSceneSelectCard mScrOjb = CheckAndAddComp<CoinSceneSelectCard>(gObjList[i]);
            CItem item = new CItem();
            item.ItemId = gList[i].ID;
            gObjList[i].name = i.ToString();
            if (gList[i].ID == 103000941)
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jinbiFuBen_02", mScrOjb.m_SquarItem.gameObject, 0, AWARDEffect);
            }
            mScrOjb.m_ScalePos.enabled = true;
            // Each card starts its move and fade 0.2 s after the previous one: 0.2, 0.4 and 0.6 s
            // for cards 0, 1 and 2.
            mScrOjb.m_ScalePos.delay = nSetTime + 0.2f * i;
            mScrOjb.m_ScaleAlpha.delay = nSetTime + 0.2f * i;
            mScrOjb.m_ScaleAlpha.enabled = true;
            mScrOjb.m_ScaleAlpha.PlayForward();
            mScrOjb.m_ScalePos.PlayForward();
            mScrOjb.InitItem(gList[i], item, this);
            m_RewardList.Add(mScrOjb);
            mScrOjb.bCanClick = false;
        }
        for (int i = 0; i < m_RewardList.Count; i++)
        {
            // vList keeps each card's original slot; vList[0] later marks the slot whose card is
            // picked automatically.
            m_RewardList[i].m_Self.from = m_RewardList[i].gameObject.transform.localPosition;
            vList.Add(m_RewardList[i].m_Self.from);
        }
    }
    public override void Update()
    {
        // This counts Update calls, not seconds. Starting from 0, the third call passes 2. The
        // next call passes 0.8. The fourth call after that passes 3.
        m_DelayTime++;
        if(m_DelayTime > 2f && nStatue == 0)
        {
            CardTurnBack();
            m_DelayTime = 0;
            nStatue = 1;
        }
        if(m_DelayTime > 0.8f && nStatue == 1)
        {
            AddAndProcessCoroutine(DelayShowChange());
            m_DelayTime = 0;
            nStatue = 2;
        }
        if(m_DelayTime > 3f && nStatue == 2)
        {
            for (int i = 0; i < m_RewardList.Count; i++)
            {
                m_RewardList[i].bCanClick = true;
                UIChecker.SetActive(m_RewardList[i].m_Back,true);
            }
            bTurnBackEnd = true;
            m_DelayTime = 0;
            nStatue = 3;
        }
        // bHasSelectOne stays true once any card reports IsSelect; it is not cleared here.
        if(nStatue == 3)
        {
            for (int i = 0; i < m_RewardList.Count; i++)
            {
                if(m_RewardList[i].IsSelect)
                {
                    bHasSelectOne = true;
                }
            }
        }
        if (nTime > 0.0f && bTurnBackEnd)
        {
            // Example: nTime starts at 10 and drops by 1 per call once bTurnBackEnd is set, so the
            // label shows 9 down to 0.
            nTime -= 1;
            m_Label_1.text = StrDictionary.GetClientDictionaryString(30006010);
            UIChecker.SetActive(m_Label, true);
            m_Label_2.text = StrDictionary.GetClientDictionaryString(30006011, (int)nTime);
            if (nTime <= 0 && !bHasSelectOne)
            {
                // On timeout, the card whose current position equals the first recorded slot is
                // selected, and its m_itemId is sent as ChooseType.
                for (int i = 0; i < vList.Count; i++)
                {
                    if (m_RewardList[i].gameObject.transform.localPosition == vList[0])
                    {
                        CG_ChooseGoldMoney msg = new CG_ChooseGoldMoney();
                        msg.ChooseType = m_RewardList[i].m_itemId;
                        m_RewardList[i].OnSelectCard();
                        NetworkSystem.Instance.SendMessage(msg);
                    }
                }
            }
        }
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_CoinSelectSceneEndPanel, InitGridItem);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CoinSelectSceneEndPanel, InitGridItem);
    }
    private void CardTurnBack()
    {
        for (int i = 0; i < m_RewardList.Count; i++)
        {
            UIManager.CloseAllTipUI();
            m_RewardList[i].FrontTurnBack();
        }
    }
    public IEnumerator DelayShowChange()//延迟调换
    {
        float nSetTime = 0.45f;//动作播放消除Label残影时间
        // tmpArry holds five swap codes, which are applied one every 0.5 s.
        Int32[] tmpArry = GetNum();
        for (int i = 0; i < 5; i++)
        {
            // The subtraction grows each step, so swap durations run 0.45, 0.43, 0.39, 0.33 and
            // 0.25 s.
            nSetTime -= i*0.02f;
            DelayChangePos(tmpArry[i], nSetTime);
            yield return new WaitForSeconds(0.5f);
        }
    }
    private Int32[] GetNum()
    {
        Int32[] tmpArry;
        tmpArry = new Int32[5];
        for (int i = 0; i < tmpArry.Length; i++)
        {
            // The integer Range excludes its upper bound, giving 0 to 2. A value equal to its
            // neighbour is redrawn by stepping i back, so no two swaps in a row use the same pair,
            // as in 1,0,2,0,1.
            tmpArry[i] = UnityEngine.Random.Range(0, 3);
            if (i > 0 && tmpArry[i] == tmpArry[i - 1])
            {
                i--;
                continue;
            }
        }
        return tmpArry;
    }
    private void DelayChangePos(int n,float f)
    {
        // Code 0 swaps cards 0 and 1, code 1 swaps 0 and 2, and code 2 swaps 1 and 2; only the
        // first three cards move.
        if(n == 0)
        {
            ExchanggePos(0, 1,f);
            return;
        }
        if(n == 1)
        {
            ExchanggePos(0, 2,f);
            return;
        }
        if(n == 2)
        {
            ExchanggePos(1, 2,f);
            return;
        }
    }
    private void ExchanggePos(int i,int j,float f)
    {
        m_RewardList[i].m_Self.duration = f;
        // Card i's position is saved before its tween is retargeted, so card j can move to where i
        // stood.
        Vector3 tmpPos = m_RewardList[i].gameObject.transform.localPosition;
        m_RewardList[i].m_Self.to = m_RewardList[j].gameObject.transform.localPosition;
        m_RewardList[i].m_Self.ResetToBeginning();
        m_RewardList[i].m_Self.PlayForward();
        m_RewardList[i].m_Self.onFinished.Clear();
        // When a tween ends, its from is set to its to. The next ResetToBeginning then starts from
        // the card's new spot instead of snapping back.
        m_RewardList[i].m_Self.SetOnFinished(() => { m_RewardList[i].m_Self.from = m_RewardList[i].m_Self.to; });
        m_RewardList[j].m_Self.duration = f;
        m_RewardList[j].m_Self.to = tmpPos;
        m_RewardList[j].m_Self.ResetToBeginning();
        m_RewardList[j].m_Self.PlayForward();
        m_RewardList[j].m_Self.onFinished.Clear();
        m_RewardList[j].m_Self.SetOnFinished(() => { m_RewardList[j].m_Self.from = m_RewardList[j].m_Self.to;});
    }
    public IEnumerator DelayShowOther()
    {
        yield return new WaitForSeconds(1.5f);
        for (int i = 0; i < m_RewardList.Count; i++)
        {
            // After 1.5 s, only the unselected cards flip face up.
            if (!m_RewardList[i].IsSelect)
            {
                m_RewardList[i].BackTurnFront();
            }
        }
        AddAndProcessCoroutine(DelayClose());
    }
    public IEnumerator DelayClose()
    {
        // Tips and this UI close 3 s after the reveal.
        yield return new WaitForSeconds(3.0f);
        UIManager.CloseAllTipUI();
        UIManager.CloseUI(UITYPE.UI_TYPE_COINSCENESELECT);
    }
}
