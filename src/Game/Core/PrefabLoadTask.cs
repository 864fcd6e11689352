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
        GameObject prefab = m_Asset as GameObject;
        if (prefab == null)
        {
            LogModule.WarningLog("prefab not found: " + m_Path);
            return;
        }
        if (m_Owner == null)
        {
            return;
        }
        GameObject inst = UnityEngine.Object.Instantiate(prefab);
        inst.name = prefab.name;
        if (m_Callback != null)
        {
            m_Callback(inst, null, null, null);
        }
    }
}
