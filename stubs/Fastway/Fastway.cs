// Working replacement for Fastway (virtual connections over one stream; outside code not here), own code.
// Frame: type(1) conn id(4) length(4) payload. Dial carries the remote id; Close with id 0 ends the endpoint.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Fastway
{
    public class EndPoint
    {
        internal const byte DialT = 1, DataT = 2, CloseT = 3, PingT = 4, PongT = 5;
        readonly Stream stream;
        readonly int pingInterval, pingTimeout;
        readonly Action reconn;
        readonly Action<Conn, byte[]> serve;
        readonly Dictionary<uint, Conn> conns = new Dictionary<uint, Conn>();
        readonly ManualResetEvent stop = new ManualResetEvent(false);
        readonly AutoResetEvent pong = new AutoResetEvent(false);
        uint lastID;
        volatile bool closed;

        // A ping every pingInterval ms; no pong within pingTimeout ms calls reconn (on the heartbeat thread).
        public EndPoint(Stream stream, int pingInterval, int pingTimeout, Action reconn) : this(stream, pingInterval, pingTimeout, reconn, null) { }

        // serve != null: the accepting side (the gateway stand-in); it gets each message of each dialled conn.
        internal EndPoint(Stream stream, int pingInterval, int pingTimeout, Action reconn, Action<Conn, byte[]> serve)
        {
            this.stream = stream;
            this.pingInterval = pingInterval;
            this.pingTimeout = pingTimeout;
            this.reconn = reconn;
            this.serve = serve;
            new Thread(Loop) { IsBackground = true, Name = "Fastway reader" }.Start();
            if (pingInterval > 0) new Thread(Beat) { IsBackground = true, Name = "Fastway heartbeat" }.Start();
        }

        public Conn Dial(uint remoteID)
        {
            if (closed) throw new ObjectDisposedException("EndPoint");
            Conn c;
            lock (conns) conns[++lastID] = c = new Conn(this, lastID);
            Send(DialT, c.id, BitConverter.GetBytes(remoteID));
            return c;
        }

        public void Close()
        {
            if (closed) return;
            try { Send(CloseT, 0, new byte[0]); } catch (Exception) { }
            Shut();
        }

        internal void Send(byte t, uint id, byte[] p)
        {
            var f = new byte[9 + p.Length];
            f[0] = t;
            BitConverter.GetBytes(id).CopyTo(f, 1);
            BitConverter.GetBytes(p.Length).CopyTo(f, 5);
            p.CopyTo(f, 9);
            lock (stream) stream.Write(f, 0, f.Length);
        }

        internal void Forget(uint id) { lock (conns) conns.Remove(id); }

        void Shut()
        {
            closed = true;
            stop.Set();
            lock (conns)
            {
                foreach (Conn c in conns.Values) c.gone = true;
                conns.Clear();
            }
            stream.Close();
        }

        void Loop()
        {
            try
            {
                byte[] h;
                while ((h = Fill(9)) != null)
                {
                    uint id = BitConverter.ToUInt32(h, 1);
                    byte[] p = Fill(BitConverter.ToInt32(h, 5));
                    if (p == null) break;
                    Conn c;
                    lock (conns) conns.TryGetValue(id, out c);
                    switch (h[0])
                    {
                        case DialT:
                            if (serve == null) Send(CloseT, id, p);
                            else lock (conns) conns[id] = new Conn(this, id);
                            break;
                        case DataT:
                            if (c == null) break;
                            if (serve != null) serve(c, p);
                            else lock (c.q) c.q.Enqueue(p);
                            break;
                        case CloseT:
                            if (id == 0) return;
                            if (c != null) { c.gone = true; Forget(id); }
                            break;
                        case PingT:
                            Send(PongT, 0, p);
                            break;
                        case PongT:
                            pong.Set();
                            break;
                    }
                }
            }
            catch (Exception) { }
            finally { Shut(); }
        }

        byte[] Fill(int n)
        {
            var b = new byte[n];
            for (int o = 0, r; o < n; o += r)
                if ((r = stream.Read(b, o, n - o)) <= 0) return null;
            return b;
        }

        void Beat()
        {
            var ev = new WaitHandle[] { stop, pong };
            while (!stop.WaitOne(pingInterval))
            {
                pong.Reset();
                try { Send(PingT, 0, new byte[0]); } catch (Exception) { return; }
                int r = WaitHandle.WaitAny(ev, pingTimeout);
                if (r == 0) return;
                if (r == WaitHandle.WaitTimeout && reconn != null)
                    try { reconn(); } catch (Exception) { }
            }
        }
    }

    public class Conn
    {
        // Receive's answer when no message is waiting.
        public static readonly byte[] NoMsg = new byte[0];
        readonly EndPoint ep;
        internal readonly uint id;
        internal readonly Queue<byte[]> q = new Queue<byte[]>();
        internal volatile bool gone;
        bool closed;

        internal Conn(EndPoint ep, uint id)
        {
            this.ep = ep;
            this.id = id;
        }

        public void Send(byte[] msg)
        {
            if (closed || gone) throw new IOException("fastway: connection closed");
            ep.Send(EndPoint.DataT, id, msg);
        }

        // The next message, NoMsg when none is waiting, null once the connection is closed.
        public byte[] Receive()
        {
            lock (q)
            {
                if (!closed && q.Count > 0) return q.Dequeue();
                return closed || gone ? null : NoMsg;
            }
        }

        public void Close()
        {
            if (closed) return;
            closed = true;
            ep.Forget(id);
            if (!gone) try { ep.Send(EndPoint.CloseT, id, new byte[0]); } catch (Exception) { }
        }
    }
}
