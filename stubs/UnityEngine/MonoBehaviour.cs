// Stand-in for UnityEngine: MonoBehaviour (Awake/OnEnable/OnDisable state and coroutines).
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;
        internal bool m_OnEnabled;

        internal void RefreshState()
        {
            if (m_Destroyed || m_GameObject == null)
            {
                return;
            }
            bool active = m_GameObject.IsLive && m_GameObject.activeInHierarchy;
            if (active && !m_Awoken)
            {
                m_Awoken = true;
                Player.Call(this, "Awake");
                active = m_GameObject.IsLive && m_GameObject.activeInHierarchy;
            }
            bool on = active && enabled && !m_Destroyed;
            if (on && !m_OnEnabled)
            {
                m_OnEnabled = true;
                Player.Call(this, "OnEnable");
            }
            else if (!on && m_OnEnabled)
            {
                m_OnEnabled = false;
                Player.Call(this, "OnDisable");
            }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Player.StartCoroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Player.StopCoroutines(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            Player.StopCoroutines(this, routine);
        }
    }
}
