/*
 * Lets plain ComponentBase objects live on Unity GameObjects. Create builds the component, binds
 * its gameObject and transform, hangs a ComponentBehaviour holding it on the object and records it
 * in allShowComponents. Init then runs Awake, marks the component inited and calls OnEnable if the
 * object is active. From then on ComponentBehaviour forwards Unity's enable and disable calls and
 * runs the teardown on destroy. Lookups scan an object's behaviours and return the first matching
 * component.
 */
using System.Collections.Generic;
using UnityEngine;

// carries Unity's OnEnable/OnDisable/OnDestroy to the ComponentBase it holds
public class ComponentBehaviour : MonoBehaviour
{
    [System.NonSerialized]
    public ComponentBase Component;

    void OnEnable()
    {
        // Before Awake has run through Init or ProcessInit, enable and disable calls are dropped,
        // so OnEnable never comes before Awake.
        if (Component != null && Component.IsInited)
        {
            Component.OnEnable();
        }
    }

    void OnDisable()
    {
        if (Component != null && Component.IsInited)
        {
            Component.OnDisable();
        }
    }

    void OnDestroy()
    {
        if (Component == null)
        {
            return;
        }
        ComponentFactory.allShowComponents.Remove(Component);
        // Coroutines and update timers are stopped before OnDestroy runs, so none of them fires
        // into a destroyed component.
        Component.Release();
        Component.OnDestroy();
    }
}

public class ComponentFactory
{
    static ComponentFactory s_Inst;
    public static ComponentFactory Inst
    {
        get { return s_Inst ?? (s_Inst = new ComponentFactory()); }
    }

    public static List<ComponentBase> allShowComponents = new List<ComponentBase>();

    // type: the class to find when it is not T itself
    public T GetComponent<T>(GameObject go, System.Type type = null) where T : ComponentBase
    {
        return Find<T>(go.GetComponents<ComponentBehaviour>(), type);
    }

    public T GetComponentInChildren<T>(GameObject go, bool includeInactive, System.Type type = null) where T : ComponentBase
    {
        return Find<T>(go.GetComponentsInChildren<ComponentBehaviour>(includeInactive), type);
    }

    /// <summary>
    /// Returns the first holder whose component is a T and, when type is given, also an instance of
    /// type; returns null when nothing matches or the array is empty.
    /// </summary>
    static T Find<T>(ComponentBehaviour[] holders, System.Type type) where T : ComponentBase
    {
        foreach (var holder in holders)
        {
            var comp = holder.Component as T;
            if (comp != null && (type == null || type.IsInstanceOfType(comp)))
            {
                return comp;
            }
        }
        return null;
    }

    public T CheckAndCreateComponent<T>(GameObject go, bool bInit = true) where T : ComponentBase, new()
    {
        // A T already on the object is reused, so a second call returns the first instance, adds
        // no behaviour and ignores bInit.
        return (T)(GetComponent<T>(go) ?? Create(typeof(T), go, bInit));
    }

    public ComponentBase Create(System.Type type, GameObject go, bool bInit = true)
    {
        var comp = (ComponentBase)System.Activator.CreateInstance(type);
        comp.gameObject = go;
        comp.transform = go.transform;
        // Unity runs the new behaviour's OnEnable inside AddComponent, before Component is
        // assigned, so that call reaches nothing; that is why Init calls OnEnable itself.
        go.AddComponent<ComponentBehaviour>().Component = comp;
        allShowComponents.Add(comp);
        if (bInit)
        {
            Init(comp);
        }
        return comp;
    }

    public void Init(ComponentBase comp)
    {
        comp.Awake();
        comp.IsInited = true;
        // An object that is inactive now gets OnEnable later, through ComponentBehaviour, once it
        // is activated.
        if (comp.gameObject.activeInHierarchy)
        {
            comp.OnEnable();
        }
    }
}
