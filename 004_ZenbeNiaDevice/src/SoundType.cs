namespace ZenbeNia.Device
{
    /// <summary>
    /// 声音类型
    /// </summary>
    public enum SoundType
    {
        /// <summary>
        /// 扫描为空
        /// </summary>
        ScanEmpty,
        /// <summary>
        /// 扫描条码错误
        /// </summary>
        ScanError,
        /// <summary>
        /// 关闭扫描条码声音
        /// </summary>
        ScanSound,
        /// <summary>
        /// 收到新邮件
        /// </summary>
        NewMail,
        ScanResultVoice,
        ScanSucceed,
        SystemDefault,
        SystemAsterisk,
        RECEIVED,
        Exclamation,
        SystemBeep,
    }
}
