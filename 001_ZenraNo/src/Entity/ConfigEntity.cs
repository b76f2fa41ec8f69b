namespace ZenraNo.Entity
{
    ///<summary>
    ///实体类   表名 CONFIGURE
    ///</summary>    
    public class ConfigEntity
    {
        /// <summary>
        /// Defaults come only from the field initializers; fields without one start as null.
        /// </summary>
        public ConfigEntity()
        {

        }

        public string AgentURL; //第三方服务URL
        public string UserId; //操作员ID
        public string ShopID; //店铺代码
        public string ShopName; //店铺名称
        public bool IsInit; //是否初始化
        public string ZipFile; //压缩文件路径
        public string PwInit; //用户密码
        public string POSID; //设备名
        public string ImportStr; //导入字符编码
        public string ExportStr; //导出字符编码
        public string InterfaceRGB; //界面的RGB值
        public string SeparatorStr; //分隔符
        /// <summary>
        /// Flags are kept as strings such as "0" and "1", so readers must parse or compare them as
        /// text.
        /// </summary>
        public string ExportType = "0"; //导出类型
        public string UnionType = "1"; //Union状态
        public string DeleteType = "1"; //删除方式
        public string ReplaceIndirDB = "0"; //替换不存在的条码
        public string ModifyNumPW = "0"; //修改数量密码
        public string DeletePW = "1"; //删除密码
        public string DisplayItems; //业务菜单中显示项目
        public string ImportDecaration; //导入声明
        public string ImportDecaIndex; //声明菜单项
        public string ExportDecaration; //导出声明
        public string ExportDecaIndex; //声明菜单项
        public string ConfigureItem; //设置菜单项
        public string ERP; //ERP选择
        public string IsForTest = "0"; //是否用于测试的标识
        public string XunerInfo; //XUNER信息
        public string GraspInfo; //GRASP信息
        /// <summary>
        /// Defaults to "F"; other card values are not defined here.
        /// </summary>
        public string FlashOrST = "F"; //是闪迪卡还是ST卡种
        public string IsCloseWifi = "1"; //是否关闭Wifi

        public string AddImportIncreWay; //记录上次增量导入的方式
        /// <summary>
        /// FrmImportWay parses this with int.Parse, so it must hold integer text. "1" means
        /// incremental add and other integers mean overwrite. It has no initializer, so a fresh
        /// instance makes that parse throw.
        /// </summary>
        public string LastImportWay; //增量导入基础资料的勾选处理方式
        public string ExitPwd; //退出程序操作的密码

        public string IsImportBasedata = "0"; //是否导入基础资料
        public string IsExportSO = "0"; //是否导出销售单

        public string SplitQty; //是否自动拆分

        public string ScanSound;//是否扫描出错时发声
        public string ScanEmptySound;//是否转运单扫描时为空发出提示声音
        public string ImportTopTitle = "0"; //是否自定义导入标题

        //设置时间
        public string SetTime;
        
        //PDA版本号
        public string PDAVersion;

        public string ScanSoundType;  //设置扫描出错钥匙声音
    }
}
