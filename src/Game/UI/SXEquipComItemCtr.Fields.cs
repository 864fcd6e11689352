// the slot's bound objects, in the prefab's m_lstGameObj order
public partial class SXEquipComItemCtr
{
    enum EnumGameObject
    {
        ComItem,
        EmptyObj,
        LockObj,
        CancelObj,
        ParentMerchandisePanel,
    }
}
