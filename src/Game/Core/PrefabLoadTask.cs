using System;
using UnityEngine;

// loads a prefab and hands a new instance of it to the caller, unless the object that asked is gone
public class PrefabLoadTask : LoadTask
{
    readonly Action<GameObject, object, object, object> m_Callback;
    readonly GameObject m_Owner;

    public PrefabLoadTask(string path, Action<GameObject, object, object, object> callback, GameObject owner)
    {
        m_Path = path;
        m_Callback = callback;
        m_Owner = owner;
    }

    public override void Execute()
    {
        base.Execute();
        GameObject inst = Instantiate("prefab", m_Owner);
        if (inst != null && m_Callback != null)
        {
            m_Callback(inst, null, null, null);
        }
    }
}
