/// <summary>
/// Names four character property kinds, numbered 0 to 3 in declaration order.
/// </summary>
public enum EPropertyType
{
    EProperty_HpMax,
    EProperty_PMAttack,
    EProperty_PMDefence,
    EProperty_StarSoulAttack,
}
