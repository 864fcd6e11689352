/*
 * Lazily created singleton that passes sends and connection state through to
 * NetworkSystem.Instance. Its constructor points the public disconnect callback at OnDisConnect,
 * which logs the reason and closes NetworkSystem.
 */
using System;

namespace Shark
{
    public class NetWorkHelper
    {
        static NetWorkHelper s_Instance;
        public static NetWorkHelper Instance
        {
            get { return s_Instance ?? (s_Instance = new NetWorkHelper()); }
        }

        /// <summary>
        /// The field is public, so other code can invoke it or replace the handler with its own.
        /// </summary>
        public Action<int> m_ActOnDisConnect;

        NetWorkHelper()
        {
            m_ActOnDisConnect = OnDisConnect;
        }

        public bool IsConnected
        {
            get { return NetworkSystem.Instance.IsConnected; }
        }

        public void SendMessage(object msg)
        {
            NetworkSystem.Instance.SendMessage(msg);
        }

        void OnDisConnect(int reason)
        {
            LogModule.WarningLog("DisConnect reason:" + reason);
            NetworkSystem.Instance.Close();
        }
    }
}
