using System;
using Shark;
using UnityEngine;

// the title bar of a pop-up screen: its close button closes the screen, or calls closeCallBack when one is set
public class UICommonTitle : ComponentBase
{
    public Action closeCallBack;
    int m_UIId = -1;

    public override void Awake()
    {
        transform.Find("Close").GetComponent<UIButton>().onClick.Add(new EventDelegate(OnCloseClick));
    }

    public void Init(int uiId, bool bShowBg, bool bShowMoney, MONEYTYPE money1, MONEYTYPE money2, MONEYTYPE money3, MONEYTYPE money4)
    {
        m_UIId = uiId;
    }

    void OnCloseClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        if (closeCallBack != null)
        {
            closeCallBack();
        }
        else
        {
            UIManager.CloseUI(m_UIId);
        }
    }
}
