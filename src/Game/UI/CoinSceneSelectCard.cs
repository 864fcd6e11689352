using Games.Item;
using Shark;
using UnityEngine;

// a card of the coin scene's end pick: the award item on its front, its back while the cards are shuffled; a click picks it
public class CoinSceneSelectCard : ComponentBase
{
    public UIItemCtrl m_SquarItem;
    public UITweener m_ScalePos;
    public UITweener m_ScaleAlpha;
    public TweenPosition m_Self;
    public GameObject m_Back;
    public bool IsSelect;
    public bool bCanClick;
    public int m_itemId;
    CoinSceneSelect m_Parent;

    public override void Awake()
    {
        AttributeList attr = GetAttrList();
        m_SquarItem = CheckAndAddComp<UIItemCtrl>(attr.m_lstGameObj[0]);
        m_ScalePos = attr.m_lstGameObj[0].GetComponent<TweenPosition>();
        m_ScaleAlpha = attr.m_lstGameObj[0].GetComponent<TweenAlpha>();
        m_Back = attr.m_lstGameObj[1];
        m_Self = gameObject.GetComponent<TweenPosition>();
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickCard));
    }

    public void InitItem(Tab_GoldCopyAward award, CItem item, CoinSceneSelect parent)
    {
        m_itemId = award.ID;
        m_Parent = parent;
        IsSelect = false;
        m_SquarItem.ChangeItem(item);
        BackTurnFront();
    }

    void OnClickCard()
    {
        if (!bCanClick || m_Parent.bHasSelectOne)
        {
            return;
        }
        CG_ChooseGoldMoney msg = new CG_ChooseGoldMoney();
        msg.ChooseType = m_itemId;
        NetworkSystem.Instance.SendMessage(msg);
        OnSelectCard();
    }

    // the card picked turns its face up; the others follow and the screen closes
    public void OnSelectCard()
    {
        IsSelect = true;
        bCanClick = false;
        m_Parent.bHasSelectOne = true;
        BackTurnFront();
        m_Parent.AddAndProcessCoroutine(m_Parent.DelayShowOther());
    }

    public void FrontTurnBack()
    {
        m_SquarItem.gameObject.SetActive(false);
        m_Back.SetActive(true);
    }

    public void BackTurnFront()
    {
        m_Back.SetActive(false);
        m_SquarItem.gameObject.SetActive(true);
    }
}
