using Shark;
using UnityEngine;

// a card in a card list: its icon and name
public class CardItem : ComponentBase
{
    public void Init(int cardId)
    {
        Tab_ChapterCardBase card = DataInstance<Tab_ChapterCardBase>.Instance.GetDataById(cardId);
        if (card == null)
        {
            return;
        }
        UIManager.SetCardIcon(transform.Find("Icon").GetComponent<UISprite>(), card.CardIconName);
        UIManager.SetLabel(transform.Find("Name").GetComponent<UILabel>(), card.CardName);
    }
}
