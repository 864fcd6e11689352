using System.Collections.Generic;
using UnityEngine;

// a character's effects: paused while the character is in a chat close-up
public class EffectLogic : ComponentBase
{
    public bool IsChating;
    readonly List<GameObject> m_Effects = new List<GameObject>();

    // plays the Tab_Effect row's prefab on vAttach (this object when null)
    public void PlayEffect(int nEffectId, GameObject vAttach, EffectLoadTask.OnEffectLoad onLoaded, object vParam)
    {
        Tab_Effect tab = DataInstance<Tab_Effect>.Instance.GetDataById(nEffectId);
        if (tab == null)
        {
            // An unknown effect id loads nothing, and onLoaded never runs.
            return;
        }
        GameObject parent = vAttach ?? gameObject;
        GameManager.gameManager.ABManager.AddLoadTask(new EffectLoadTask(tab.Path, parent, -1, null, null, 0, 0, task =>
        {
            if (task.InstGO != null)
            {
                // The instance is put at the parent's origin, unrotated, at unit scale; the prefab
                // root's own transform is not kept.
                task.InstGO.transform.parent = task.m_ParentObj.transform;
                task.InstGO.transform.localPosition = Vector3.zero;
                task.InstGO.transform.localRotation = Quaternion.identity;
                task.InstGO.transform.localScale = Vector3.one;
                // Only loaded instances are tracked for ClearEffect. onLoaded runs even when
                // nothing was instantiated.
                m_Effects.Add(task.InstGO);
            }
            if (onLoaded != null)
            {
                onLoaded(task);
            }
        }, parent, vParam));
    }

    public void ClearEffect()
    {
        foreach (GameObject effect in m_Effects)
        {
            if (effect != null)
            {
                // Effects already destroyed elsewhere compare equal to null and are skipped.
                Object.Destroy(effect);
            }
        }
        m_Effects.Clear();
    }
}

// the click effect where the player tapped the ground
public class GuestureHandler
{
    static GuestureHandler s_Instance;
    public static GuestureHandler instance
    {
        // Created on first access and kept for the rest of the run.
        get { return s_Instance ?? (s_Instance = new GuestureHandler()); }
    }

    public void SetEffect(Vector3 pos)
    {
    }
}

// the fitting room: whether the player is trying clothes on
public class FittingManager
{
    public bool IsFitting;
    public bool IsNeedReset;

    // the fitting room opens on the player's look
    public void ShowFittingUI()
    {
        IsFitting = true;
    }

    public void ResetAllState()
    {
        IsFitting = false;
        IsNeedReset = false;
    }
}

// a skinned mesh's shape sliders: each group moves its bones between a down and an up range
public class ModifyData
{
    public string name;
    public int type;
    public Vector3 initialPos;
    public Vector3 upRange;
    public Vector3 downRange;
    public float[] curve;
}

public class ModifyDataGroup
{
    public string name;
    public float value;
    public ModifyData[] modifys;
}

public class Gfx_ModifyData
{
    public string name;
    public int type;
    public Vector3 initialPos;
    public Vector3 upRange;
    public Vector3 downRange;
    public float[] curve;
}

public class Gfx_ModifyDataGroup
{
    public string name;
    public float value;
    public Gfx_ModifyData[] modifys;
}

public class MeshControlHelper : ComponentBase
{
    public void Init(Gfx_ModifyDataGroup[] groups, GameObject skinMeshTarget)
    {
    }

    public void Remove()
    {
    }
}
