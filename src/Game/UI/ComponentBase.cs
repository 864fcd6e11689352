using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// the game's script on a GameObject: plain class, attached through ComponentFactory, its Update driven by TimerManager
public class ComponentBase
{
    public GameObject gameObject;
    public Transform transform;
    public bool IsInited;
    readonly List<IEnumerator> m_Coroutines = new List<IEnumerator>();

    public virtual void Awake()
    {
    }

    public virtual void OnEnable()
    {
    }

    public virtual void OnDisable()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnDestroy()
    {
    }

    // the screen is taken into use (shown) and put back (closed)
    public virtual void OnReUse()
    {
    }

    public virtual void OnRecle()
    {
    }

    public void SetRootObjActive(bool active)
    {
        gameObject.SetActive(active);
    }

    public AttributeList GetAttrList()
    {
        return gameObject.GetComponent<AttributeList>();
    }

    public T CheckAndAddComp<T>(GameObject go, bool bInit = true, object param = null) where T : ComponentBase, new()
    {
        return ComponentFactory.Inst.CheckAndCreateComponent<T>(go, bInit);
    }

    // a component added without its start (CheckAndAddComp(go, false)) starts here; its Awake goes on to OnEnable
    public void ProcessInit(object param)
    {
        if (!IsInited)
        {
            Awake();
            IsInited = true;
        }
    }

    public void ForceInit()
    {
        ProcessInit(null);
    }

    public void CreateUpdateTimer(UpdateTimerType type)
    {
        TimerManager.Inst.AddUpdateTimer(type, this);
    }

    public void AddAndProcessCoroutine(IEnumerator routine)
    {
        m_Coroutines.Add(routine);
        StartCoroutineManager.inst.StartCoroutine(routine);
    }

    internal void Release()
    {
        foreach (var routine in m_Coroutines)
        {
            StartCoroutineManager.inst.StopCoroutine(routine);
        }
        m_Coroutines.Clear();
        TimerManager.Inst.RemoveUpdateTimer(UpdateTimerType.FRAME, this);
        TimerManager.Inst.RemoveUpdateTimer(UpdateTimerType.OneThousand, this);
    }
}
