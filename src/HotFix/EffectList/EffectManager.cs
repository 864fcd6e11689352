/*
 * Keeps one list of live UI effects and handles loading, placing, timing and destroying them.
 * CreateEffect takes the instance from the preload pack when it is there, or else queues an
 * asset-bundle load task. Both OnEffectLoad overloads raise sprite depths and wrap the instance in
 * a UIEffectUnit, attached at once or hidden until its delay passes. Update clears the list when
 * the scene index changes and then lets each unit check its timers; units leave through
 * RemoveEffect, which also destroys the object. Times come in as milliseconds and become seconds
 * measured against Time.time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// 所有效果播放统一管理
/// </summary>
class EffectManager
{
    /// <summary>
    /// Live effect units; loops over it run backwards because a unit can remove itself while it is
    /// being visited.
    /// </summary>
    private List<UIEffectUnit> m_lstEffects = new List<UIEffectUnit>();
    static private EffectManager m_sInstance = new EffectManager();
    public static long MissionCompleteTime = -1;
    /// <summary>
    /// Maps a short effect path to its full "Prefab/Effect/" path; entries are added only when
    /// usePathCache is true.
    /// </summary>
    private Dictionary<string, string> mStrDict = new Dictionary<string, string>();
    public static EffectManager Instance
    {
        get { return m_sInstance;}
    }

    /// <summary>
    /// 所有UI特效使用统一接口调用，方便管理和性能测试
    /// </summary>
    /// <param name="nEffectId">特效ID</param>
    /// <param name="vObjToAttach">需要附加的目标</param>
    public void CreateEffect(int nEffectId, GameObject vObjToAttach)
    {
        // The table row gives DelayTime and Duration in seconds; they are scaled to milliseconds
        // here, e.g. Duration 2.5 becomes 2500, and OnEffectLoad divides them back to 2.5.
        var tab_effect = DataInstance<Tab_Effect>.Instance.GetDataById(nEffectId);
        if (tab_effect == null)
            return;

        GameManager.gameManager.ABManager.AddLoadTask(new EffectLoadTask(tab_effect.Path, vObjToAttach, -1, null, null, (int)(tab_effect.DelayTime * 1000), (int)(tab_effect.Duration * 1000), OnEffectLoad, vObjToAttach));
    }

    /// <summary>
    /// nDelayTime and nDeleteTime are milliseconds; a negative nDeleteTime such as -1 gives an
    /// effect with no end time, and the default 5000 removes it after 5 seconds.
    /// </summary>
    public void CreateEffect(string strEffectPath, GameObject vObjToAttach, int nDelayTime, string strGroupName, int nDeleteTime = 5000, EffectLoadTask.PlayEffectDelegate delPlayEffect = null, bool usePathCache = false)
    {
        //-1表示永久播放
        var packmgr = GameManager.gameManager.PreLoadMgr;
        var abmgr = GameManager.gameManager.ABManager;
        // A hit in the preload pack calls OnEffectLoad at once with no load task, so delPlayEffect
        // is not passed on in that case.
        var go = packmgr.GetPrefabInstGoFromMaindepPack(strEffectPath);
        if (null != go)
        {
            OnEffectLoad(go, vObjToAttach, nDelayTime, nDeleteTime, strGroupName);
            return;
        }

        string v = string.Empty;
        // On a miss TryGetValue leaves v null, and IsNullOrEmpty treats that the same as empty.
        mStrDict.TryGetValue(strEffectPath, out v);
        if (string.IsNullOrEmpty(v))
        {
            var tempBuilder = MyStrBuilder.Get();
            tempBuilder.Append("Prefab/Effect/");
            tempBuilder.Append(strEffectPath);
            v = tempBuilder.ToString();
            MyStrBuilder.Recycle(tempBuilder);
            // Add cannot meet a duplicate key here, since this branch runs only after the lookup
            // missed.
            if (usePathCache)
            {
                mStrDict.Add(strEffectPath, v);
            }
        }

        abmgr.AddLoadTask(new EffectLoadTask(v,
                                             vObjToAttach,
                                             -1,
                                             delPlayEffect,
                                             null,
                                             nDelayTime,
                                             nDeleteTime,
                                             OnEffectLoad,
                                             vObjToAttach,
                                             strGroupName));
    }

    /// <summary>
    /// Same placement logic as the task overload below, but the values arrive as parameters;
    /// m_Param becomes the group name.
    /// </summary>
    void OnEffectLoad(GameObject instGo, GameObject m_ParentObj, float m_DelayTime, float m_DeleteTime, string m_Param)
    {
        if (instGo == null)
            return;


        //修正特效深度,有些控件的深度正常的可能只有2,所以用90刚好能压住其他。如果需要用不同特效深度,可以扩展这个接口
        UISprite[] widgets = instGo.GetComponentsInChildren<UISprite>();
        foreach (UISprite sprite in widgets)
        {
            sprite.depth += 90;
        }
        {
            UIEffectUnit guiEffect = new UIEffectUnit();
            // With a delay of zero or less the effect is parented now, with its transform reset so
            // it sits at the parent's origin with unit scale.
            if (m_DelayTime <= 0)
            {

                instGo.transform.parent = m_ParentObj.transform;
                instGo.transform.localScale = Vector3.one;
                instGo.transform.localPosition = Vector3.zero;
                instGo.transform.localRotation = Quaternion.identity;
                // Milliseconds become seconds; -1 gives -0.001, which is still negative, so the
                // unit has no end time.
                guiEffect.Init(instGo, m_DeleteTime / 1000);
            }
            else
            {
                if (instGo.gameObject.activeSelf)
                {
                    // The delayed instance stays hidden and unparented until EffectUpdate sees the
                    // delay end.
                    instGo.SetActive(false);
                }
                guiEffect.Init(instGo, m_ParentObj, m_DelayTime / 1000, m_DeleteTime / 1000);
            }

            guiEffect.GroupName = m_Param;

            m_lstEffects.Add(guiEffect);
        }

    }


    /// <summary>
    /// 统一的Effect挂载添加接口。这样在GUI打开的时候立马挂新的Effect,避免出现丑陋的一格
    /// 
    /// </summary> 
    void OnEffectLoad(EffectLoadTask vTask)
    {
        GameObject instGo = vTask.InstGO;
        if (instGo == null)
            return;


        //修正特效深度,有些控件的深度正常的可能只有2,所以用90刚好能压住其他。如果需要用不同特效深度,可以扩展这个接口
        UISprite[] widgets = instGo.GetComponentsInChildren<UISprite>();
        foreach (UISprite sprite in widgets)
        {
            sprite.depth += 90;
        }

        {
            UIEffectUnit guiEffect = new UIEffectUnit();
            // Same branching as the parameter overload, with the values read from the finished
            // task.
            if (vTask.m_DelayTime <= 0)
            {

                instGo.transform.parent = vTask.m_ParentObj.transform;
                instGo.transform.localScale = Vector3.one;
                instGo.transform.localPosition = Vector3.zero;
                instGo.transform.localRotation = Quaternion.identity;
                guiEffect.Init(instGo, vTask.m_DeleteTime / 1000);
            }
            else
            {
                if (instGo.gameObject.activeSelf)
                {
                    instGo.SetActive(false);
                }
                guiEffect.Init(instGo, vTask.m_ParentObj, vTask.m_DelayTime / 1000, vTask.m_DeleteTime / 1000);
            }

            // The "as" cast gives null when m_Param is not a string, and such a unit never matches
            // RemoveByGroupName.
            guiEffect.GroupName = vTask.m_Param as string;

            m_lstEffects.Add(guiEffect);
        }

    }
    /// <summary>
    /// Starts at -1, so the first Update sees a change, records the scene index and clears the
    /// list.
    /// </summary>
    int m_nLastLoadedLevel = -1;
    public void Update()
    {
        //场景切换理应释放所有特效
        if (m_nLastLoadedLevel != GameManager.gameManager.SceneHelper.GetCurActiveSceneIndex())
        {
            m_nLastLoadedLevel = GameManager.gameManager.SceneHelper.GetCurActiveSceneIndex();
            // Units are only dropped from the list here; OnDestroy is not called for them.
            m_lstEffects.Clear();
        }

        float fTimeNow = Time.time;
        // Backwards order keeps indices valid when EffectUpdate calls RemoveEffect on the current
        // unit.
        for (int i = m_lstEffects.Count - 1; i >= 0; i--)
        {
            m_lstEffects[i].EffectUpdate(this, fTimeNow);
        }
    }
    public void RemoveByGroupName(string strGroupName)
    {

        for (int i = m_lstEffects.Count - 1; i >= 0; i--)
        {
            // Units with a null GroupName never match.
            if (strGroupName.Equals(m_lstEffects[i].GroupName))
            {
                RemoveEffect(m_lstEffects[i]);
            }
        }


    }
    /// <summary>
    /// Destroys the GameObject first, then drops the unit from the list by reference.
    /// </summary>
    public void RemoveEffect(UIEffectUnit vEffect)
    {

        vEffect.OnDestroy();
        m_lstEffects.Remove(vEffect);
    }
}

/// <summary>
/// Timers for one effect; m_bStart false means it is still waiting out its delay before being
/// attached.
/// </summary>
class UIEffectUnit
{
    private GameObject m_objEffect;
    private GameObject m_objToAttach;
    private float m_fDelayTime;
    /// <summary>
    /// Both times are absolute Time.time values, not durations.
    /// </summary>
    private float m_fDeleteTime;

    private bool m_bStart;

    private bool m_bInfinityPlayTime;
    public string GroupName;

    /// <summary>
    /// Immediate start: the end time is now plus fDeleteTime, and any negative value means the
    /// effect never ends.
    /// </summary>
    public void Init(GameObject vEffect, float fDeleteTime = 5.0f)
    {
        m_objEffect = vEffect;
        if (!m_objEffect.activeSelf)
            m_objEffect.SetActive(true);
        m_bStart = true;
        if (fDeleteTime < 0)
        {
            m_bInfinityPlayTime = true;
        }
        else
        {
            m_bInfinityPlayTime = false;
            m_fDeleteTime = Time.time + fDeleteTime;
        }
    }

    /// <summary>
    /// Delayed start: the end time counts from the end of the delay. Now 10, delay 0.5 and delete 2
    /// give an attach after 10.5 and removal after 12.5. m_bStart stays false.
    /// </summary>
    public void Init(GameObject vEffect, GameObject vToAttach, float fDelayTime, float fDeleteTime = 5.0f)
    {
        m_objEffect = vEffect;
        m_objToAttach = vToAttach;
        m_fDelayTime = Time.time + fDelayTime;
        m_bInfinityPlayTime = fDeleteTime < 0;
        m_fDeleteTime = m_fDelayTime + fDeleteTime;
    }
    public void EffectUpdate(EffectManager vManager, float fTimeNow)
    {

        if (m_bStart)
        {
            //检测是否已起效，并达到时间了
            if (m_bInfinityPlayTime == false && fTimeNow > m_fDeleteTime)
            {
                vManager.RemoveEffect(this);
                return;
            }
        }
        else
        {
            // After the delay the effect is parented, reset, shown, and any clip rect stored
            // earlier is applied.
            if (fTimeNow > m_fDelayTime && m_objToAttach != null)
            {

                m_objEffect.transform.parent = m_objToAttach.transform;
                m_objEffect.transform.localScale = Vector3.one;
                m_objEffect.transform.localPosition = Vector3.zero;
                m_objEffect.transform.localRotation = Quaternion.identity;
                if (!m_objEffect.activeSelf)
                    m_objEffect.SetActive(true);
                RefixClipRect();
                m_bStart = true;


            }
            else if (m_objToAttach == null)
            {
                vManager.RemoveEffect(this);
            }

        }
    }

    //一般用于clip控件的情况，，先设置节点，，播动画
    bool m_bRefixClipRect;
    private float m_fStartX;
    private float m_fStartY;
    private float m_fEndX;
    private float m_fEndY;
    MaterialPropertyBlock m_prop = new MaterialPropertyBlock();
    /// <summary>
    /// Stores the clip bounds; an effect that has not started gets them when it is attached in
    /// EffectUpdate.
    /// </summary>
    public void SetClipRect(float fStartX, float fStartY, float fEndX, float fEndY)
    {
        m_fStartX = fStartX;
        m_fStartY = fStartY;
        m_fEndX = fEndX;
        m_fEndY = fEndY;
        m_bRefixClipRect = true;
        if (m_bStart)
        {
            RefixClipRect();
        }
    }

    private void RefixClipRect()
    {
        if (m_bRefixClipRect)
        {
            // GetPropertyBlock is read first so other values in the renderer's block are kept, and
            // only the four clip bounds are overwritten.
            var particles = m_objEffect.GetComponentsInChildren<ParticleSystem>();
            foreach (var particle in particles)
            {
                var pr = particle.GetComponent<Renderer>();
                if (pr != null)
                {
                    pr.GetPropertyBlock(m_prop);
                    m_prop.SetFloat(ShaderProp.MinX, m_fStartX);
                    m_prop.SetFloat(ShaderProp.MinY, m_fStartY);
                    m_prop.SetFloat(ShaderProp.MaxX, m_fEndX);
                    m_prop.SetFloat(ShaderProp.MaxY, m_fEndY);
                    pr.SetPropertyBlock(m_prop);
                }

            }


        }
    }

    /// <summary>
    /// Destroys the effect at once; the null check covers a unit whose object is already gone.
    /// </summary>
    public void OnDestroy()
    {
        if (m_objEffect != null)
            GameObject.DestroyImmediate(m_objEffect);
    }

}
