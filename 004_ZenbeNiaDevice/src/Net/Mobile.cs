/*
 * Manages a GPRS link through the native hardware library and reports its progress through
 * base-class events and ShowMessage. Connect and disconnect requests go through LoadConnect. It
 * can finish at once through a ping check. Otherwise it queues an op code, 0 for connect and 1 for
 * disconnect, and runs ExecConnect on the caller's thread or on a background thread. ExecConnect
 * takes queued operations one at a time under a static lock. It dials up to three times for a
 * connect, and it can start a timer. That timer polls the link and raises a signal-change event
 * only when the mapped level changes. Destory sets a quit flag that ends dialing and the queue
 * loop.
 */
using System;
using System.Threading;
using System.Collections.Generic;


namespace ZenbeNia.Device.Net
{
    /// <summary>
    /// 手机类
    /// </summary>
    public sealed class Mobile : AbsNetwork
    {

        /// <summary>
        /// Last level raised by the timer check. It starts at NoConnect (0), so a first online
        /// reading of NoConnect raises no event.
        /// </summary>
        private SemaphoreType oldSemaph;

        private System.Threading.Timer timer;

        /// <summary>
        /// Only Destory sets this. Once true, the dial loop ends after its current attempt and
        /// ExecConnect's outer loop ends after its current operation.
        /// </summary>
        private bool requestQuit;

        private volatile bool running;

        private bool isConnect;

        /// <summary>
        /// Pending op codes. The head stays in the list while ExecConnect runs it, so LoadConnect
        /// still counts it as queued.
        /// </summary>
        private List<int> _optionQueue = new List<int>();

        /// <summary>
        /// Static, so ExecConnect runs one operation at a time across every Mobile instance.
        /// </summary>
        private static object lockOption = new object();

        public Mobile() {}

        #region 连接相关

        /// <summary>
        /// 链接网络
        /// </summary>
        public override void Connect()
        {
            LoadConnect(0, false);
        }

        public override void ConnectAsync()
        {
            LoadConnect(0, true);
        }

        /// <summary>
        /// 断开网络
        /// </summary>
        public override void DisConnect()
        {
            LoadConnect(1, false);
        }

        public override void DisConnectAsync()
        {
            LoadConnect(1, true);
        }


        /// <summary>
        /// 销毁连接
        /// </summary>
        public override void Destory()
        {
            if (CONNECTION_STATE.DISCONNECTED == CurrentConnection())
            {
                return;
            }

            requestQuit = true;

            StopListening();

            PosModule.SpGPRSDisConnect();//excute method
        }


        #endregion

        #region 信号相关
        /// <summary>
        /// 当前信号
        /// </summary>
        public override int CurrentSemaphore
        {
            // Reads the raw signal from the hardware on each get; GetSemaphore in the base class
            // turns it into a SemaphoreType.
            get { return PosModule.SpReadSignal(); }
        }
        #endregion


        #region 监听操作
        public override void ReStart()
        {
        }

        public override void StartListening(int interval)
        {
            if (timer == null)
            {
                // Due time 0 runs the first check at once, then again every interval milliseconds
                // on a timer thread. A later call reschedules with the same immediate first run.
                timer = new Timer(_OnsemaphoreChanged, null, 0, interval);
            }
            else
            {
                ChangeListeningTime(interval);
            }
        }


        private void ChangeListeningTime(int interval)
        {
            timer.Change(0, interval);
        }


        private void _OnsemaphoreChanged(object obj)
        {
            // While the link is offline, every tick raises OnDisConnected again, not only the
            // first one.
            if (IsOnline(this.IP))
            {
                SemaphoreType currentSema = GetSemaphore(this.CurrentSemaphore);

                //信号变化执行
                if (oldSemaph != currentSema)
                {
                    oldSemaph = currentSema; //记住 一定是先赋值再执行下面的事件处理程序。不容易造成异常问题

                    OnSemaphoreChanged(currentSema);
                }
            }
            else
            {
                base.OnDisConnected("network was disconnected.");
            }

        }


        public override void StopListening()
        {
            if (timer != null)
            {
                // Due time -1 stops further callbacks before the timer is disposed. Clearing the
                // field lets the next StartListening create a new timer.
                timer.Change(-1, 0);
                timer.Dispose();
                timer = null;
            }

        }
        #endregion

        #region 私有操作
        /// <summary>
        /// 连接操作加载
        /// </summary>
        private void LoadConnect(int opt, bool async)
        {
            // Nothing is queued or run when the base class reports DISCONNECTED.
            if (CONNECTION_STATE.DISCONNECTED == CurrentConnection())
            {
                return;
            }

            // Ping shortcut: when the link state already matches the request, only the completion
            // event is raised and nothing is queued.
            if (CanPing)
            {
                if (0 == opt)
                {
                    if (IsOnline(this.IP))
                    {
                        base.OnConnected("Connection is complete.");
                        return;
                    }
                }
                else if (1 == opt)
                {
                    if (!IsOnline(this.IP))
                    {
                        base.OnDisConnected("Disconnected is complete.");
                        return;
                    }
                }
            }

            int count;
            lock (_optionQueue)
            {
                // Each code appears once, and a pending opposite request at the tail is cancelled.
                // Example: a connect is running, so the queue is [0]. A disconnect makes it [0,1].
                // Another connect finds 0 present with the tail 1 not equal to 0, removes the
                // tail, and leaves [0]. A repeated request for the op already at the tail changes
                // nothing.
                if (!_optionQueue.Contains(opt))
                {
                    _optionQueue.Add(opt);
                }

                count = _optionQueue.Count;
                if (count > 0 && opt != _optionQueue[count - 1])
                {
                    _optionQueue.RemoveAt(count - 1);
                }
            }

            // The background thread will not keep the process alive. The synchronous path blocks
            // the caller through all dial attempts and sleeps.
            if (async)
            {
                Thread conn = new Thread(new ThreadStart(ExecConnect));
                conn.IsBackground = true;
                conn.Start();
            }
            else
            {
                ExecConnect();
            }
        }

        /// <summary>
        /// 执行连接操作
        /// </summary>
        private void ExecConnect()
        {
            while (true)
            {

                int opt = -1;

                ShowMessage("正在连接网络...");

                // The lock is held for the whole operation, so an overlapping ExecConnect waits.
                // It then takes the next head, or returns when the queue is empty.
                lock (lockOption)
                {
                    if (0 == _optionQueue.Count)
                    {
                        return;
                    }
                    opt = _optionQueue[0];

                    if (-1 == opt)
                    {
                        return;
                    }

                    isConnect = false;
                    running = true;

                    switch (opt)
                    {
                        case 0:
                            ShowMessage("正在检测网络...");
                            // Already online: success is recorded without raising OnConnecting or
                            // OnConnected, and listening is not started.
                            if (CanPing && IsOnline(this.IP))
                            {
                                running = false;
                                isConnect = true;
                            }
                            else
                            {
                                int signal = 0;
                                OnConnecting("Connection is start.");
                                // Up to three attempts, each dropping the link before it redials.
                                // The loop stops early once IsOnline succeeds or requestQuit is
                                // set. Three failures end with only a failure message and no
                                // event.
                                for (int i = 0; i < 3; ++i)
                                {
                                    ShowMessage(string.Format("正在拨号,请稍后...[{0}]", i + 1));
                                    PosModule.SpGPRSDisConnect();
                                    PosModule.SpGPRSConnect(ref signal);
                                    if (IsOnline(this.IP))
                                    {
                                        isConnect = true;
                                        break;
                                    }

                                    if (requestQuit)
                                    {
                                        break;
                                    }
                                }

                                if (isConnect)
                                {
                                    ShowMessage("拨号完成!");
                                    Thread.Sleep(500);
                                    OnConnected("Connection is complete.");
                                    // Listening starts here only after a dial that succeeded.
                                    if (this.IsListen)
                                    {
                                        StartListening(ListenInterval);
                                    }
                                }
                                else
                                {

                                    ShowMessage("拨号失败!");
                                }
                            }
                            break;

                        case 1:
                            ShowMessage("正在断开网络...");
                            if (this.IsListen)
                            {
                                StopListening();
                            }
                            OnDisConnecting("Disconnection is start.");
                            PosModule.SpGPRSDisConnect();
                            Thread.Sleep(500);
                            OnDisConnected("Disconnected is complete.");
                            isConnect = false;
                            ShowMessage("断开网络完成...");
                            break;
                    }

                    lock (_optionQueue)
                    {
                        // The head is removed only after its work finishes, so it matches the
                        // entry read at the top of the loop.
                        _optionQueue.RemoveAt(0);
                    }

                    running = false;
                }
                if (this.requestQuit)
                {
                    break;
                }
            }
        }

        #endregion

    }
}
