using System;
using System.Collections.Generic;

namespace Shark
{
    public static class MessageHandlers
    {
        static readonly Dictionary<Type, Action<object>> s_Handlers = new Dictionary<Type, Action<object>>
        {
            { typeof(Msg_Pong), MsgPongHandler.Execute },
            { typeof(GC_KickMe_Ret), GC_KickMe_RetHandler.Execute },
            { typeof(GC_ENTER_SCENE), GCEnterSceneHandler.Execute },
        };

        public static void Execute(object msg)
        {
            Action<object> handler;
            if (s_Handlers.TryGetValue(msg.GetType(), out handler))
                handler(msg);
            else
                LogModule.WarningLog("no handler for " + msg.GetType().Name);
        }
    }
}
