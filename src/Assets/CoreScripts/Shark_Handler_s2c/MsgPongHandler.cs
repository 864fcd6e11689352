/*
 * Handles a pong reply: both timestamps go to NetworkSystem.OnPong, and the ping time derived from
 * the original send time is broadcast.
 */
using Shark;
using GameFramework;
using Games.GlobeDefine;
using ProtoBuf;

public class MsgPongHandler
{
    public static void Execute(object msg)
    {
        Msg_Pong msgPong = msg as Msg_Pong;
        if (null == msgPong)
            return;

        NetworkSystem.Instance.OnPong(msgPong.send_ping_time, msgPong.send_pong_time);
        var pingtime = ServerTimeHelper.GetPingTime(msgPong.send_ping_time);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdatePing, pingtime);
    }
}
