/*
 * a TCP client for protobuf messages. The static constructor maps each type in the assembly
 * carrying MessageAttribute to its id and back. ConnectServer starts one background receive thread
 * per connection, which reads framed packets into a concurrent queue, and Update drains that queue
 * on its caller's thread through MessageHandlers.Execute. m_Client is the one shared connection:
 * Close and a finished receive thread both clear it, but a thread acts only on the client it was
 * started with.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace Shark
{
    public class NetworkSystem
    {
        static NetworkSystem s_Instance;
        public static NetworkSystem Instance
        {
            get { return s_Instance ?? (s_Instance = new NetworkSystem()); }
        }

        static readonly Dictionary<ushort, Type> s_IdToType = new Dictionary<ushort, Type>();
        static readonly Dictionary<Type, ushort> s_TypeToId = new Dictionary<Type, ushort>();

        /// <summary>
        /// a later type with the same id replaces the earlier one in s_IdToType, while both stay in
        /// s_TypeToId and can still be sent.
        /// </summary>
        static NetworkSystem()
        {
            foreach (var t in typeof(NetworkSystem).Assembly.GetTypes())
            {
                var attr = t.GetCustomAttribute<MessageAttribute>();
                if (attr == null)
                {
                    continue;
                }
                s_IdToType[attr.Id] = t;
                s_TypeToId[t] = attr.Id;
            }
        }

        /// <summary>
        /// a linear search by simple type name over the registered types; with two matches,
        /// whichever the dictionary enumerates first wins, and no match gives null.
        /// </summary>
        public static Type GetMessageType(string name)
        {
            foreach (var t in s_TypeToId.Keys)
            {
                if (t.Name == name)
                {
                    return t;
                }
            }
            return null;
        }

        public bool CanProcessMsg = true;
        public bool canReconnect = true;
        public bool IsSendLogin;

        TcpClient m_Client;
        readonly object m_SendLock = new object();
        readonly ConcurrentQueue<object> m_Received = new ConcurrentQueue<object>();

        public bool IsConnected
        {
            get { var c = m_Client; return c != null && c.Connected; }
        }

        public void ConnectServer(string ip, int port)
        {
            // the previous connection is dropped first, so its receive thread finds m_Client
            // changed and ends without logging or closing anything.
            Close();
            IsSendLogin = false;
            var client = new TcpClient();
            m_Client = client;
            client.BeginConnect(ip, port, ar =>
            {
                try
                {
                    client.EndConnect(ar);
                }
                catch (Exception e)
                {
                    // on failure m_Client keeps the unconnected client, so IsConnected stays false
                    // and SendMessage refuses until the next ConnectServer.
                    LogModule.ErrorLog("ConnectServer " + ip + ":" + port + " failed: " + e.Message);
                    return;
                }
                new Thread(() => Receive(client)) { IsBackground = true }.Start();
            }, null);
        }

        public void Close()
        {
            var client = m_Client;
            m_Client = null;
            if (client != null)
            {
                client.Close();
            }
        }

        void Receive(TcpClient client)
        {
            try
            {
                var stream = client.GetStream();
                object msg;
                while ((msg = ReadPacket(stream)) != null)
                {
                    m_Received.Enqueue(msg);
                }
            }
            catch (Exception e)
            {
                if (m_Client == client)
                {
                    LogModule.WarningLog("connection lost: " + e.Message);
                }
            }
            // only the thread whose client is still current clears m_Client, so after Close or a
            // newer ConnectServer the new connection is untouched.
            if (Interlocked.CompareExchange(ref m_Client, null, client) == client)
            {
                client.Close();
            }
        }

        public void SendMessage(object msg)
        {
            var client = m_Client;
            if (client == null || !client.Connected)
            {
                LogModule.WarningLog("SendMessage " + msg.GetType().Name + ": not connected");
                return;
            }
            // exceptions other than the three caught below, such as a KeyNotFoundException from
            // WritePacket for an unregistered type, reach the caller.
            try
            {
                // the lock keeps packets from concurrent senders from interleaving on the stream.
                lock (m_SendLock)
                {
                    WritePacket(client.GetStream(), msg);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                LogModule.WarningLog("SendMessage " + msg.GetType().Name + ": connection lost: " + e.Message);
            }
        }

        public void Update()
        {
            object msg;
            // CanProcessMsg is checked before each dequeue, so a handler that clears it stops the
            // loop after its own message and the rest wait.
            while (CanProcessMsg && m_Received.TryDequeue(out msg))
            {
                MessageHandlers.Execute(msg);
            }
        }

        public void OnPong(long sendPingTime, long sendPongTime)
        {
            ServerTimeHelper.OnPong(sendPingTime, sendPongTime);
        }

        // packet: body length (4 bytes, big-endian), message id (2 bytes, big-endian), protobuf body
        public static void WritePacket(Stream stream, object msg)
        {
            var body = new MemoryStream();
            ProtoBuf.Serializer.Serialize(body, msg);
            // this lookup comes before anything is written, so an unregistered type throws without
            // sending partial bytes.
            var id = s_TypeToId[msg.GetType()];
            var len = (int)body.Length;
            // header and body go out in one Write; a 300-byte body with id 258 gets the header 00
            // 00 01 2C 01 02.
            var packet = new byte[6 + len];
            packet[0] = (byte)(len >> 24);
            packet[1] = (byte)(len >> 16);
            packet[2] = (byte)(len >> 8);
            packet[3] = (byte)len;
            packet[4] = (byte)(id >> 8);
            packet[5] = (byte)id;
            body.Position = 0;
            body.Read(packet, 6, len);
            stream.Write(packet, 0, packet.Length);
            stream.Flush();
        }

        public static object ReadPacket(Stream stream)
        {
            while (true)
            {
                var head = new byte[6];
                // null means the stream ended, even partway through a header or body, and that
                // ends Receive's loop.
                if (!ReadFully(stream, head))
                {
                    return null;
                }
                var len = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                var id = (ushort)((head[4] << 8) | head[5]);
                var body = new byte[len];
                if (!ReadFully(stream, body))
                {
                    return null;
                }
                Type type;
                if (s_IdToType.TryGetValue(id, out type))
                {
                    return ProtoBuf.Serializer.Deserialize(type, new MemoryStream(body));
                }
                // the unknown message's body was already read, so the stream stays aligned on the
                // next header and the loop goes on.
                LogModule.WarningLog("unknown message id " + id);
            }
        }

        static bool ReadFully(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                // Stream.Read may return fewer bytes than asked, so reading repeats until the
                // buffer is full; zero means end of stream.
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }
    }
}
