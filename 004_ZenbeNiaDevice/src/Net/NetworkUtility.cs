/*
 * Manages a GPRS data connection: connect and disconnect requests are queued and run one at a time
 * by ExecConnect, either on the caller's thread or on a new thread, and each step raises the
 * matching connecting, connected, disconnecting or disconnected event. Reachability is judged by
 * pinging the address given at construction, unless CanPing is off, in which case a finished dial
 * counts as online. After a successful connect, a Timer can poll the signal strength and report
 * changes in SemaphoreType. The queue, the volatile running flag and requestQuit are shared
 * between callers, the worker and Destory, which waits for the worker to finish.
 */
using ZenbeNia.Device.Core;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading;

namespace ZenbeNia.Device.Net
{
    public class NetworkUtility : DeviceMessager
    {
        #region 字段..
        /// <summary>
        /// Cached by CreateInstance; the constructors are public, so separate instances can still
        /// be created.
        /// </summary>
        private static NetworkUtility _instance;
        private readonly string _ip; 
        
        private readonly bool _listen;

        /// <summary>
        /// Pending operations, 0 for connect and 1 for disconnect, with the head being the one in
        /// progress; LoadConnect keeps at most one of each and lets a newer opposite request cancel
        /// a pending one.
        /// </summary>
        private List<int> _optionQueue=new List<int>();
        private Ping  ping=new Ping();
        /// <summary>
        /// Milliseconds to wait after each failed dial attempt in ExecConnect.
        /// </summary>
        private int _Timeout = 8000;//默认超时时间

        #region 事件..
        private NetworkMessageHandler _connecting;
        private NetworkMessageHandler _connected;
        private NetworkMessageHandler _disconnecting;
        private NetworkMessageHandler _disconnected;
        private NetworkSemaphoreHandler _semaphorechanged;
        #endregion

        #region 内部数据..
        private int cursemap;
        private bool isConnect;
        /// <summary>
        /// Last reported signal class; it starts at the enum's default value, so the first timer
        /// tick raises an event only if the reading maps to something else.
        /// </summary>
        private SemaphoreType oldSemaph;
        Timer timer;
        #endregion
        #endregion

        #region 静态方法
        public static NetworkUtility CreateInstance()
        {
            return CreateInstance(true);
        }
        /// <summary>
        /// Only the first call creates the instance, so the Listen value from any later call is
        /// ignored.
        /// </summary>
        public static NetworkUtility CreateInstance(bool Listen)
        {
            if (_instance == null)
            {
                _instance = new NetworkUtility(Listen);
            }
            return _instance;
        }
        /// <summary>
        /// 设置是否进行Ping的检测
        /// </summary>
        public bool CanPing { get; set; }
        #endregion

        #region 构造函数..
        public NetworkUtility(bool Listen) : this(Listen, "www.netcheck.example") { }
        public NetworkUtility(bool Listen, string IPorName)
        {
            _listen = Listen;
            _ip = IPorName;
            this.CanPing = true;
        }
        #endregion

        #region 事件
        public event NetworkSemaphoreHandler OnSemaphoreChanged
        {
            add { _semaphorechanged += value; }
            remove { _semaphorechanged -= value; }
        }

        public event NetworkMessageHandler OnConnecting
        {
            add { _connecting += value; }
            remove { _connecting -= value; }
        }
        public event NetworkMessageHandler OnConnected
        {
            add { _connected += value; }
            remove { _connected -= value; }
        }

        public event NetworkMessageHandler OnDisconnecting
        {
            add { _disconnecting += value; }
            remove { _disconnecting -= value; }
        }

        public event NetworkMessageHandler OnDisonnected
        {
            add { _disconnected += value; }
            remove { _disconnected -= value; }
        }
        #endregion

        #region 属性...
        /// <summary>
        /// 获取当前信号量
        /// </summary>
        public int CurrentSemaphore
        {
            get { return cursemap; }
        }
        /// <summary>
        /// 检测是否连接上..
        /// </summary>
        public bool IsConnected
        {
            get { return isConnect; }
        }
        /// <summary>
        /// 当前是否执行..
        /// </summary>
        public bool IsRunning
        {
            get { return running; }
        }

        /// <summary>
        /// 获取当前接收的信号集合
        /// </summary>
        public int Semaphore
        {
            // Every read goes to the device and also refreshes the value CurrentSemaphore returns;
            // a failing read counts as 0, which GetSemaphore maps to NoConnect.
            get
            {
                try
                {
                    cursemap = PosModule.SpReadSignal();
                }
                catch
                {
                    cursemap = 0;
                }
                return cursemap;
            }
        }
        #endregion

        #region 网络监听..
        void StartListening()
        {
            StartListening(3000);
        }
        void StartListening(int interval)
        {
            if(timer == null)
            {
                // Due time 0 runs the first check at once on a thread-pool thread, then every
                // interval milliseconds.
                timer = new Timer(_OnsemaphoreChanged, null, 0, interval);
                return;
            }
            ChangeListeningTime(interval);
        }
        public void ChangeListeningTime(int interval)
        {
            // Expects the timer created by StartListening; restarts it immediately with the new
            // period.
            timer.Change(0, interval);
        }
        void StopListening()
        {
            if(timer != null)
            {
                // A due time of -1 (Timeout.Infinite) pauses the timer without disposing it, so a
                // later StartListening reuses it through Change.
                timer.Change(-1, 0);
            }
        }

        void _OnsemaphoreChanged(object obj)
        {
            SemaphoreType current = GetSemaphore(this.Semaphore);

            if (oldSemaph != current)
            {
                oldSemaph =current;

                if (_semaphorechanged != null)
                {
                    // Only the most recently added handler in the invocation list is called;
                    // earlier subscribers are not notified.
                    Delegate[] handls = _semaphorechanged.GetInvocationList();
                    ((NetworkSemaphoreHandler)handls[handls.Length - 1]).Invoke(current);
                }
            }
        }

        /// <summary>
        /// 根据信号量获取信号的类型..
        /// </summary>
        public static SemaphoreType GetSemaphore(int signal)
        {
            // Trace: 99 and anything above 32 give NoConnect, 20 to 32 give xHigh, 15 to 19
            // Normal, 8 to 14 Low, 1 to 7 xLow, and 0 or below NoConnect; for example 17 gives
            // Normal.
            if (signal == 99)
            {
                return SemaphoreType.NoConnect;
            }
            if (signal > 32)
            {
                return SemaphoreType.NoConnect;
            }
            if (signal >= 28)
            {
                return SemaphoreType.xHigh;
            }
            if (signal >= 20)
            {
                return SemaphoreType.xHigh;
            }
            if (signal >= 15)
            {
                return SemaphoreType.Normal;
            }
            if (signal >= 8)
            {
                return SemaphoreType.Low;
            }
            if (signal >= 1)
            {
                return SemaphoreType.xLow;
            }
            return SemaphoreType.NoConnect;
        }
        /// <summary>
        /// 检测是否Ping 的通...,使用构造时指定的地址.
        /// </summary>
        public int IsOnline()
        {
            return IsOnline(_ip);
        }
        /// <summary>
        /// 检测是否Ping 的通...
        /// </summary>
        /// <param name="IPorName">IP 或 Name</param>
        public int IsOnline(string IPorName)
        {
            try
            {
                // An empty target skips the ping and echoes the cached isConnect flag: 0 if set,
                // otherwise -1.
                if (string.IsNullOrEmpty(IPorName))
                {
                    return isConnect ? 0 : -1;
                }
                PingReply repl = ping.Send(IPorName);
                // IPStatus.Success casts to 0, so 0 means a reply arrived; any other status, or -1
                // from an exception, means unreachable.
                return (int)repl.Status;
            }
            catch
            {
                return -1;
            }
        }
        #endregion

        #region 连接断开封装
        /// <summary>
        /// 获取当前的连接数..
        /// </summary>
        public int CurrentConnection()
        {
            // Callers treat a result of 2 as a connection already present and then skip both
            // connecting and disconnecting.
            return PosModule.SpQueryConnections();
        }
        #endregion

        #region 释放..
        bool requestQuit;
        volatile bool running;

        public void Destory()
        {
            // Set before the disconnect so ExecConnect drops any queued connect after its current
            // step; it is never reset afterwards.
            requestQuit = true;
            Disconnect();
            // Disconnect can return without queueing anything, for example when the ping already
            // fails; in that case this loop only waits for a worker that was already running.
            while (running)
            {
                Thread.Sleep(100);
            }
        }
        #endregion
        #region 连接管理..
        /// <summary>
        /// 同步连接操作..
        /// </summary>
        public void Connect()
        {
            LoadConnect(0, false);
        } 
        /// <summary>
        /// 异步连接操作..
        /// </summary>
        public void ConnectAsync()
        {
            LoadConnect(0, true);
        }
        /// <summary>
        /// 连接操作.等待GPRS网络连接完成!..
        /// </summary>
        public void ConnectWait()
        {
            if (CurrentConnection() == 2)
            {
                return;
            }
            ShowMessage("正在检测网络,请稍后...");
            // With ping disabled the check is skipped, and a dial always starts unless a worker is
            // already running.
            if (!this.CanPing || IsOnline() != 0)
            {
                ShowMessage("正在拨号,请稍后...");
                if (!running)
                {
                    ConnectAsync();
                    // Gives the new worker a moment to start; running is already true by then
                    // because LoadConnect sets it under the lock.
                    Thread.Sleep(1000);
                }
                // Polls until the queue drains; the final message below is shown whether or not
                // the dial succeeded.
                while (running)
                {
                    Thread.Sleep(500);
                }
            }
            ShowMessage("网络完成.");

        }
        /// <summary>
        /// 同步断开操作...
        /// </summary>
        public void Disconnect()
        {
            LoadConnect(1, false);
        }
        /// <summary>
        /// 异步断开操作..
        /// </summary>
        public void DisconnectAsync()
        {
            LoadConnect(1, true);
        }
        /// <summary>
        /// 连接或断开..
        /// </summary>
        private void LoadConnect(int opt, bool async)
        {

            //当前有连接存在..
            if (CurrentConnection() == 2)
            {
                // This early exit applies to disconnect requests as well, so nothing is queued
                // while the count is 2.
                return;
            }
            //允许ping时先检测当前网络状态
            if (this.CanPing)
            {
                // Shortcuts: a connect when the ping already succeeds fires only the connected
                // event with value 4, and a disconnect when the ping already fails fires only the
                // disconnected event; neither touches the queue.
                if (opt == 0)
                {
                    if (IsOnline() == 0)
                    {
                        if (_connected != null)
                        {
                            _connected.Invoke("Connection is complete.", 4);
                        }
                        return;
                    }
                }
                else if (opt == 1)
                {
                    if (IsOnline() !=0)
                    {
                        if (_disconnected != null)
                        {
                            _disconnected.Invoke("Disconnected is complete.", -1);
                        }
                        return;
                    }
                }
            }
            bool start;
            lock (_optionQueue)
            {
                if (!_optionQueue.Contains(opt))
                {
                    _optionQueue.Add(opt); 
                }
                int cou = _optionQueue.Count;
                // Trace: with [0] running, a disconnect gives [0,1]; a connect arriving next is
                // already present, and since the tail 1 differs from 0 it is removed, leaving [0].
                // A repeated request of the same kind changes nothing.
                if (cou > 0 && opt != _optionQueue[cou - 1])
                {
                    _optionQueue.RemoveAt(cou - 1);
                }
                // Only a caller that finds a single entry and no worker starts one; setting
                // running inside the lock stops two callers from both starting ExecConnect.
                start = _optionQueue.Count == 1 && !running;
                if (start)
                {
                    running = true;
                }
            }
            
            if (start)
            {
                if (async)
                {
                    new Thread(ExecConnect).Start();
                }
                else
                {
                    // The synchronous path works through the whole queue, including requests other
                    // threads add meanwhile, on the caller's thread.
                    ExecConnect();
                }
            }
        }

        /// <summary>
        /// 执行连接变化...
        /// </summary>
        private void ExecConnect()
        {
            while (true)
            {
                int opt = -1;
                // Count and head are read outside the lock; entries leave the front only here,
                // while LoadConnect adds or trims at the tail.
                if (_optionQueue.Count == 0)
                {
                    break;
                }
                opt = _optionQueue[0];

                if (-1 != opt)
                {
                    isConnect = false;
                    running = true;

                    switch (opt)
                    {
                        case 0:
                            int semap;
                            ShowMessage("正在检测网络...");

                            //如果当前已经连上了网络了，则不需要重新继续..
                            if (this.CanPing && IsOnline() == 0)
                            {
                                // This assignment is overwritten by the queue check after the
                                // switch, which recomputes running from the remaining entries.
                                running = false;
                                isConnect = true;
                                break;
                            }

                            semap = 0;
                            if (_connecting != null)
                            {
                                _connecting("Connection is start.", -1);
                            }
                            int cot = 0;
                            ShowMessage(string.Format("正在拨号,请稍后...[{0}]", cot + 1));

                            int onlin = -1;
                            while (true)
                            {
                                PosModule.SpGPRSDisConnect();
                                int result = PosModule.SpGPRSConnect(ref semap);
                                // _ip comes from the constructor, so this branch runs only when an
                                // empty address was passed there.
                                if (string.IsNullOrEmpty(_ip))
                                {
                                    if (result == 1)
                                    {
                                        isConnect = true;
                                    }
                                }

                                //不允许ping的结果，直接得到
                                if (!this.CanPing)
                                {
                                    onlin = 0;
                                }
                                else
                                {
                                    onlin = IsOnline();
                                }

                                if (onlin == 0)
                                {
                                    break;
                                }
                                Thread.Sleep(_Timeout);
                                // Trace: each failed attempt is followed by an 8000 ms wait, and
                                // after the third failure cot reaches 3 and the loop ends, so a
                                // failed dial makes three attempts and waits about 24 s.
                                if (++cot == 3)
                                {
                                    break;
                                }
                            }
                            if(onlin == 0)
                            {
                                ShowMessage("拨号完成!");
                                isConnect = true;
                                Thread.Sleep(500);
                                // Publishes the signal value filled in by SpGPRSConnect, both for
                                // CurrentSemaphore and for the connected event.
                                cursemap = semap;
                                if (_connected != null)
                                {
                                    _connected("Connection is complete.", semap);  
                                }
                                if (_listen)
                                {
                                    // Listening starts only if a handler is already subscribed to
                                    // OnSemaphoreChanged at this point.
                                    if( _semaphorechanged != null)
                                    {
                                        StartListening();
                                    }
                                }
                            }
                            else
                            {
                                // A failed dial raises no event; isConnect stays false unless the
                                // empty-address branch set it.
                                ShowMessage("拨号失败!");
                            }
                            break;
                        case 1:
                            ShowMessage("正在断开网络...");
                            if (_listen)
                            {
                                StopListening();
                            }
                            if (_disconnecting != null)
                            {
                                // Handlers receive the last known signal value; it is reset to 0
                                // after the disconnected event.
                                _disconnecting("Disconnection is start.", cursemap);
                            }
                            PosModule.SpGPRSDisConnect();
                            Thread.Sleep(500);
                            if (_disconnected != null)
                            {
                                _disconnected("Disconnected is complete.", -1);
                            }
                            isConnect = false;
                            cursemap = 0;
                            ShowMessage("断开网络完成...");
                            break;
                    }

                    lock (_optionQueue)
                    {
                        _optionQueue.RemoveAt(0);
                        // Checked only between operations; after a quit request only a pending
                        // disconnect is still run and other entries are dropped.
                        if (requestQuit && !_optionQueue.Contains(1))
                        {
                            _optionQueue.Clear();
                        }
                        // running stays true while entries remain, so LoadConnect callers only
                        // queue work instead of starting a second worker.
                        running = _optionQueue.Count > 0;
                    }
                    if (!running)
                    {
                        break;
                    }
                }

            }
        }
        #endregion
    }
}
