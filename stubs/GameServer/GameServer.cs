// Stand-in for the game server: relays messages between the client and an operator typing on standard input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using Shark;

namespace GameServer
{
    public class Server
    {
        readonly TextWriter m_Out;
        readonly TcpListener m_Listener;
        readonly List<string> m_Received = new List<string>();
        TcpClient m_Client;

        public Server(int port, TextWriter output)
        {
            m_Out = output;
            m_Listener = new TcpListener(IPAddress.Loopback, port);
            m_Listener.Start();
            Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get; }

        void Accept()
        {
            try
            {
                while (true)
                {
                    var client = m_Listener.AcceptTcpClient();
                    lock (this)
                    {
                        m_Client = client;
                    }
                    Print("connected");
                    new Thread(() => Receive(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception e) when (e is SocketException || e is InvalidOperationException)
            {
            }
        }

        void Receive(TcpClient client)
        {
            try
            {
                object msg;
                while ((msg = NetworkSystem.ReadPacket(client.GetStream())) != null)
                {
                    Print("recv " + msg.GetType().Name + " " + ToJson(msg).ToJsonString());
                    lock (m_Received)
                    {
                        m_Received.Add(msg.GetType().Name);
                        Monitor.PulseAll(m_Received);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
            }
            Print("disconnected");
        }

        void Print(string line)
        {
            lock (m_Out)
            {
                m_Out.WriteLine(line);
                m_Out.Flush();
            }
        }

        // runs one operator line; false on quit
        public bool Execute(string line)
        {
            var parts = line.Trim().Split(' ', 3);
            switch (parts[0])
            {
                case "":
                    return true;
                case "quit":
                    m_Listener.Stop();
                    lock (this)
                    {
                        m_Client?.Close();
                    }
                    return false;
                case "sleep":
                    Thread.Sleep(int.Parse(parts[1]));
                    return true;
                case "wait":
                    lock (m_Received)
                    {
                        while (!m_Received.Remove(parts[1]))
                        {
                            Monitor.Wait(m_Received);
                        }
                    }
                    return true;
                case "send":
                    Send(parts[1], parts.Length > 2 ? parts[2] : "{}");
                    return true;
                default:
                    Print("unknown command: " + parts[0]);
                    return true;
            }
        }

        void Send(string name, string json)
        {
            var type = NetworkSystem.GetMessageType(name);
            if (type == null)
            {
                Print("unknown message: " + name);
                return;
            }
            TcpClient client;
            lock (this)
            {
                client = m_Client;
            }
            if (client == null)
            {
                Print("no client connected");
                return;
            }
            var msg = JsonSerializer.Deserialize(json, type, new JsonSerializerOptions { IncludeFields = true });
            NetworkSystem.WritePacket(client.GetStream(), msg);
            Print("sent " + name);
        }

        // the message's proto members that are set, in tag order
        public static JsonNode ToJson(object value)
        {
            var type = value.GetType();
            if (type.GetCustomAttribute<ProtoBuf.ProtoContractAttribute>() == null)
            {
                return JsonValue.Create(JsonSerializer.SerializeToElement(value, type));
            }
            var obj = new JsonObject();
            foreach (var (m, attr) in ProtoBuf.Serializer.Members(type).OrderBy(x => x.attr.Tag))
            {
                var v = m is FieldInfo f ? f.GetValue(value) : ((PropertyInfo)m).GetValue(value);
                var specified = type.GetProperty(m.Name + "Specified");
                if (v == null || (specified != null && !(bool)specified.GetValue(value)))
                {
                    continue;
                }
                if (v is IList list)
                {
                    if (list.Count == 0)
                    {
                        continue;
                    }
                    var arr = new JsonArray();
                    foreach (var item in list)
                    {
                        arr.Add(ToJson(item));
                    }
                    obj[m.Name] = arr;
                }
                else
                {
                    obj[m.Name] = ToJson(v);
                }
            }
            return obj;
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            var server = new Server(args.Length > 0 ? int.Parse(args[0]) : 0, Console.Out);
            Console.WriteLine("listening on 127.0.0.1:" + server.Port);
            string line;
            while ((line = Console.ReadLine()) != null && server.Execute(line))
            {
            }
        }
    }
}
