/*
 * Shows a go-now button that opens the URL from the Tab_CommunityBase row with id 2, falling back
 * to a fixed address if that row is missing, plus a close button.
 */
using UnityEngine;
using Games.Item;
using Shark;

public class FBKeFuPanel : ComponentBase
{
    private Tab_CommunityBase m_Data;

    private void InitInspector()
    {
        var attributeList = this.GetAttrList();
        // The prefab's buttons have a fixed order: index 0 opens the URL and index 1 closes the
        // panel.
        attributeList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnGoNowBtnClick));
        attributeList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnCloseBtnClick));
    }

    public override void Awake()
    {
        m_Data = DataInstance<Tab_CommunityBase>.Instance.GetDataById(2);

        InitInspector();
    }

    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        UIManager.CloseUI(EUIID.FBKefuPanel);
    }

    public void OnGoNowBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        OpenURL();
    }

    private void OpenURL()
    {
        if(m_Data == null)
        {
            Application.OpenURL("https://community.example/game");
            return;
        }
        Application.OpenURL(m_Data.Url);
    }
}
