// a shown model (avatar, fake object) with its effects
public class ObjAnimModel : ComponentBase
{
    public EffectLogic m_EffectLogic;
    public Games.Animation_Modle.AnimationLogic AnimLogic;

    public override void Awake()
    {
        m_EffectLogic = CheckAndAddComp<EffectLogic>(gameObject);
    }
}
