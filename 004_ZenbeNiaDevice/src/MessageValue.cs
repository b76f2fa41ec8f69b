namespace ZenbeNia.Device
{
    /// <summary>
    /// Message codes for device notifications. Network events use 1105–1109, battery events
    /// 1121–1123 and mail 1137. New codes must not reuse these values.
    /// </summary>
    public class MessageValue
    {


        /// <summary>
        /// 网络连接开始
        /// </summary>
        public const int Connecting = 1105;
        /// <summary>
        /// 网络已连接
        /// </summary>
        public const int Connected = 1106;
        /// <summary>
        /// 断开连接开始
        /// </summary>
        public const int DisConnecting = 1107;
        /// <summary>
        /// 断开连接完成
        /// </summary>
        public const int DisConnected = 1108;

        /// <summary>
        /// 信号量改变
        /// </summary>
        public const int SemaphoreChange = 1109;

        /// <summary>
        /// 电池量改
        /// </summary>
        public const int BatteryChanged = 1121;

        /// <summary>
        /// 电池充完
        /// </summary>
        public const int BatteryCompleted = 1122;

        /// <summary>
        /// 电池电量低
        /// </summary>
        public const int BatteryLowBattery = 1123;

        /// <summary>
        /// 邮件通知
        /// </summary>
        public const int Mail = 1137;
    }
}
