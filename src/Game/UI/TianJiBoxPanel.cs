// the TianJi box shop: one goods cell chosen at a time
public class TianJiBoxPanel : ComponentBase
{
    TianJiItem m_Selected;

    public void SelectItem(TianJiItem item)
    {
        if (m_Selected != null)
        {
            m_Selected.SetSelect(false);
        }
        m_Selected = item;
        item.SetSelect(true);
    }
}
