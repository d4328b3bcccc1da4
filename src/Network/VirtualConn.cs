/*
 * Connects Lua code to a Fastway.Conn through the Proto codec. The constructor loads both layout
 * tables. Send encodes a Lua table under a message key and passes the bytes to the connection.
 * Process polls for one incoming message per call, decodes it using its two header bytes and calls
 * the Lua callback with the key and the table. Any exception in either path is logged and closes
 * the connection, after which Closed reports true.
 */
using System;
using System.IO;
using UnityEngine;

namespace Network
{
    [SLua.CustomLuaClass]
    public class VirtualConn
    {
        private Fastway.Conn conn;
        private Proto proto;
        public VirtualConn(SLua.LuaTable protoIn, SLua.LuaTable protoOut, Fastway.Conn c, SLua.LuaFunction process)
        {
            proto = new Proto();
            proto.Init(protoIn, protoOut);
            conn = c;
            onProcess = process;
        }

        public void Send(string key, SLua.LuaTable data)
        {
            try
            {
                byte[] buf = proto.Encode(key, data);
                conn.Send(buf);
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
                Close();
            }
        }

        private SLua.LuaFunction onProcess;

        /// <summary>
        /// Must be called repeatedly, because each call receives at most one message.
        /// </summary>
        public void Process()
        {
            try
            {
                byte[] buf = conn.Receive();
                //还没有数据到
                if (buf == Fastway.Conn.NoMsg)
                {
                    return;
                }

                //数据返回
                if (null != buf)
                {
                    using (MemoryStream stream = new MemoryStream(buf))
                    {
                        using (BinaryReader reader = new BinaryReader(stream))
                        {
                            byte major = reader.ReadByte();
                            byte minor = reader.ReadByte();

                            // The key is rebuilt in decimal, so bytes 3 and 12 give "3.12", which
                            // must match a layout key.
                            string key = major + "." + minor;
                            SLua.LuaTable t = proto.Decode(key, reader);
                            // Leftover bytes mean the layout did not cover the whole message, so
                            // the message is rejected and the connection closed.
                            if (stream.Position != stream.Length)
                            {
                                throw new Exception("decode buffer lenth error");
                            }
                            onProcess.call(key, t);
                        }
                    }
                }
                else
                {
                    closed = true;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
                Close();
            }
        }

        private bool closed;
        public bool Closed { get { return closed; } }

        public void Close()
        {
            closed = true;
            conn.Close();
        }
    }
}
