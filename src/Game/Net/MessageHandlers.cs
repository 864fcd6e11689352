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
            { typeof(GC_ActiveSuit_Ret), GC_ActiveSuit_Ret_RetHandler.Execute },
            { typeof(GC_CollectActivate_Ret), GC_CollectActivate_RetHandler.Execute },
            { typeof(GC_UserCollectData), GC_UserCollectDataHandler.Execute },
            { typeof(GC_MaiDianSuit_Ret), GC_MaiDianSuit_RetHandler.Execute },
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
