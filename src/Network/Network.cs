/*
 * Holds one Snet stream connection for Lua, opens it asynchronously, and, once it is connected,
 * wraps it in a Fastway.EndPoint whose reconnect callback is TryReconn. Progress is reported only
 * through Status, which holds one of the NetworkStatus codes. Dail opens channels on the endpoint,
 * so it needs a finished connection. Close shuts down the endpoint, then the stream, then calls
 * the optional Lua callback; Dispose is Close without a callback.
 */
using System;
using System.Threading;
using SLua;
using UnityEngine;

namespace Network
{
    [CustomLuaClass]
    public class NetworkStatus
    {
        /// <summary>
        /// These codes are plain ints so Lua can compare them with Network.Status.
        /// </summary>
        public static int Disconnected = 0; //没连接
        public static int Connected = 1; //连接
        public static int ConnectFailed = 2; //无法连接
        public static int TryReconn = 3; //重连中
        public static int TryReconnFailed = 4; // 重连失败
    }

    [CustomLuaClass]
    public class Network : IDisposable
    {
        Snet.SnetStream stream;           //网络字节流
        Fastway.EndPoint endPoint;  //连接终端点
        int status;

        public Network()
        {
            stream = new Snet.SnetStream(1024, true); // 最初的初始化时，开启网络状态监测
        }

        /*建立连接*/
        public void Connect(string host, int port)
        {
            // Status stays Disconnected until ConnectCallback sets Connected or ConnectFailed; an
            // exception thrown at once sets ConnectFailed here.
            status = NetworkStatus.Disconnected;
            try {
                stream.BeginConnect(host, port, new AsyncCallback(ConnectCallback), null);
            } catch (Exception e) {
                status = NetworkStatus.ConnectFailed;
                Debug.Log(e.Message);
            }
        }

        /*建立连接后回调*/
        void ConnectCallback(IAsyncResult ar)
        {
            // EndConnect rethrows any connection error, so the endpoint is only created, and
            // status only set to Connected, after a successful connect.
            try {
                //结束连接
                stream.EndConnect(ar);


                //发送连通性测试信号
                endPoint = new Fastway.EndPoint(stream, 5000, 3000, () => TryReconn());
                //设置状态为已经连接
                status = NetworkStatus.Connected;
            } catch(Exception e) {
                status = NetworkStatus.ConnectFailed;
                Debug.Log(e.Message);
            }
        }

        /// <summary>
        /// Runs stream.TryReconn on another thread and waits at most 10 seconds. On time it returns
        /// true with status Connected; otherwise it aborts that thread and sets TryReconnFailed.
        /// </summary>
        bool TryReconn()
        {
            bool result = false;
            status = NetworkStatus.TryReconn;
            Thread threadToKill = null;
            Action reconnAction = new Action(() =>
            {
                // The worker thread is captured so the timeout branch can abort it.
                threadToKill = Thread.CurrentThread; // 先获得当前线程句柄

                //异步重连接
                stream.TryReconn();
            });

            IAsyncResult asyncResult = reconnAction.BeginInvoke(null, null); // 另开线程执行Action
            // 另开线程执行Action超时判定
            if (asyncResult.AsyncWaitHandle.WaitOne(new TimeSpan(0, 0, 10)))
            {
                // 结束异步调用并获取返回值
                reconnAction.EndInvoke(asyncResult);
                //设置状态为已经连接
                status = NetworkStatus.Connected;
                result = true; // 成功
            }
            else // 超时没连接上则放弃连接
            {
                threadToKill.Abort();
                status = NetworkStatus.TryReconnFailed;
            }

            return result;
        }

        /*创建一个通道对象*/
        public VirtualConn Dail(SLua.LuaTable protoIn, SLua.LuaTable protoOut, uint remoteID, LuaFunction onProcess)
        {
            // endPoint is set only in ConnectCallback, so call this only after Status reads
            // Connected.
            Fastway.Conn conn = endPoint.Dial(remoteID);
            return new VirtualConn(protoIn, protoOut, conn, onProcess);
        }

        /*关闭连接*/
        public void Close(LuaFunction callback)
        {
            Debug.Log("Network Close");
            status = NetworkStatus.Disconnected;

            // endPoint is null when a connection never succeeded, so only the stream is closed.
            if (endPoint != null)
            {
                endPoint.Close();
            }

            stream.Close();

            if (callback != null)
            {
                callback.call();
            }
        }



        public void Dispose()    
        {
            Close(null);
        }

        public int Status
        {
            get { return status; }
            set { status = value; }
        }
    }
}
