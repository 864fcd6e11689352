/*
 * Loads an effect prefab through the shared load path, then makes an instance and sets it up
 * before telling the caller. No instance is made when the prefab is missing or the owner was
 * destroyed while the load waited. The completion callback runs either way and then sees InstGO as
 * null.
 */
using UnityEngine;

// loads an effect prefab and makes an instance of it for its caller, unless the owner went away meanwhile
public class EffectLoadTask : LoadTask
{
    public delegate void OnEffectLoad(EffectLoadTask task);
    public delegate void PlayEffectDelegate(GameObject effect);

    public GameObject InstGO;
    public GameObject m_OwnerObj;
    public GameObject m_ParentObj;
    public int m_Layer;
    public PlayEffectDelegate m_PlayEffect;
    public object m_Data_param;
    public float m_DelayTime;
    public float m_DeleteTime;
    public OnEffectLoad m_OnLoad;
    public object m_Param;

    public EffectLoadTask(string path, GameObject owner, int layer, PlayEffectDelegate playEffect, object dataParam, float delayTime, float deleteTime, OnEffectLoad onLoad, GameObject parent, object param = null)
    {
        m_Path = path;
        m_OwnerObj = owner;
        m_Layer = layer;
        m_PlayEffect = playEffect;
        m_Data_param = dataParam;
        m_DelayTime = delayTime;
        m_DeleteTime = deleteTime;
        m_OnLoad = onLoad;
        m_ParentObj = parent;
        m_Param = param;
    }

    public override void Execute()
    {
        base.Execute();
        InstGO = Instantiate("effect", m_OwnerObj);
        if (InstGO != null)
        {
            // A negative layer keeps the prefab's own layer.
            if (m_Layer >= 0)
            {
                InstGO.layer = m_Layer;
            }
            if (m_PlayEffect != null)
            {
                m_PlayEffect(InstGO);
            }
        }
        // This runs even when no instance was made, so the callback must check InstGO.
        if (m_OnLoad != null)
        {
            m_OnLoad(this);
        }
    }
}
