// the item cell's ways of showing an item: a Tab_CommonItemParamTypeList id
public enum UIShowType
{
    ItemNormalView = 1,
}

public enum AnimationType
{
    PopUp,
}

namespace Shark
{
    public enum EPanelRenderOrder
    {
        UI_OtherPanel = 30000,
    }
}
