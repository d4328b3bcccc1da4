// Plain stand-in for the game's gateway and game server (not a game server), for tests and tries:
// listens on 127.0.0.1 only, accepts Snet sessions (and their resumes) and Fastway dials, and answers
// each message on a virtual connection with the same bytes.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Snet;

namespace Gateway
{
    public class GatewayServer : IDisposable
    {
        readonly TcpListener listener;
        readonly Dictionary<ulong, SnetStream> sessions = new Dictionary<ulong, SnetStream>();

        public GatewayServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            Port = port;
        }

        // The port listened on (the one picked, once started with 0).
        public int Port { get; private set; }

        public void Start()
        {
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true, Name = "Gateway accept" }.Start();
        }

        void Accept()
        {
            for (;;)
            {
                Socket s;
                try { s = listener.AcceptSocket(); } catch (Exception) { return; }
                new Thread(() =>
                {
                    try
                    {
                        SnetStream st = SnetStream.Accept(s, 1 << 16, Find);
                        if (st == null) return;
                        lock (sessions) sessions[st.Id] = st;
                        new Fastway.EndPoint(st, 0, 0, null, (c, m) => c.Send(m));
                    }
                    catch (Exception) { s.Close(); }
                }) { IsBackground = true }.Start();
            }
        }

        SnetStream Find(ulong id)
        {
            SnetStream st;
            lock (sessions) sessions.TryGetValue(id, out st);
            return st;
        }

        // Drops every TCP connection but keeps the sessions, so clients can resume.
        public void DropConnections()
        {
            lock (sessions) foreach (SnetStream st in sessions.Values) st.Drop();
        }

        public void Stop()
        {
            listener.Stop();
            lock (sessions)
            {
                foreach (SnetStream st in sessions.Values) st.Close();
                sessions.Clear();
            }
        }

        public void Dispose() { Stop(); }
    }
}
