using UnityEngine;

// the tab buttons down a pop-up screen's right side: its AttributeList's objects, each with a "Select" mark and a "RedPoint";
// a click fires Event_OnDiamondTabSelect with the tab's index
public class UICommonRightDiamondTabs : ComponentBase
{
    public void InitTabs(UICommonTitle title, bool bShowSingle = true)
    {
        var tabs = GetAttrList().m_lstGameObj;
        for (int i = 0; i < tabs.Count; i++)
        {
            int index = i;
            UIEventListener.Get(tabs[i]).onClick = go => CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, index);
        }
    }

    public void SwitchTab(int index)
    {
        var tabs = GetAttrList().m_lstGameObj;
        for (int i = 0; i < tabs.Count; i++)
        {
            tabs[i].transform.Find("Select").gameObject.SetActive(i == index);
        }
    }

    public void SetRedPointState(int index, bool bShow)
    {
        GetAttrList().m_lstGameObj[index].transform.Find("RedPoint").gameObject.SetActive(bShow);
    }
}
