namespace ZenraNo
{
    /// <summary>
    /// F17（一键退出）标记：GlobalRunConfig.iIsF17 为 ok 时各级窗体依次关闭
    /// </summary>
    public enum EIsF17
    {
        ok = 1
    }

    /// <summary>
    /// 交给 ValidEncrypt.FunctionTag 的功能标记
    /// </summary>
    public enum EFunctionTag
    {
        MainLoad = 1
    }

    /// <summary>
    /// 与 GlobalRunConfig 中各设置值对应的枚举
    /// </summary>
    public static class CustomEnum
    {
        /// <summary>
        /// 条码验证方式（iBarVerifyWay）：0 不验证，1 验证（基础资料中必须有该条码），2 提示
        /// </summary>
        public enum BarVerify
        {
            doubleBar = 1
        }

        /// <summary>
        /// 内部码或外部码（iBarOutIn）：1 用内部码 GdCode，0 用外部码 GdBarcode
        /// </summary>
        public enum BarOutIn
        {
            OutBar = 0,
            InternalBar = 1
        }

        /// <summary>
        /// FrmPassword 的密码级别：0 为管理员密码
        /// </summary>
        public enum AdminLoginType
        {
            PasswordLogin = 0
        }
    }
}
