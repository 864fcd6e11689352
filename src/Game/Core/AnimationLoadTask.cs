using UnityEngine;

// an animation clip's load for a story model: the clip goes to the callback with its name and the model
public class AnimationLoadTask : LoadTask
{
    public delegate void OnLoadFinish(string animName, Object clip, GameObject target);

    public OnLoadFinish m_Callback;
    public string m_AnimName;
    public GameObject m_Target;

    public AnimationLoadTask(string path, OnLoadFinish callback, string animName, int animIndex, GameObject target)
    {
        m_Path = path;
        m_Callback = callback;
        m_AnimName = animName;
        m_Target = target;
    }

    public override void Execute()
    {
        base.Execute();
        if (m_Callback != null)
        {
            m_Callback(m_AnimName, m_Asset, m_Target);
        }
    }
}
