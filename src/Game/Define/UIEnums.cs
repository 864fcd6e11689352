// the item cell's ways of showing an item: a Tab_CommonItemParamTypeList id
public enum UIShowType
{
    ItemNormalView = 1,
    EquipmentInfo = 2104,
    BagItemView = 2102,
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
