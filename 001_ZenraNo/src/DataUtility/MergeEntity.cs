namespace ZenraNo.DataUtility
{
    /// <summary>
    /// 盘点单细类
    /// </summary>
    public class CheckListEntity
    {
        /// <summary>
        /// 单品条码
        /// </summary>
        public string strBar = string.Empty;
        /// <summary>
        /// 确定数量
        /// </summary>
        public int iNum;
    }

    /// <summary>
    /// 盘点单细类
    /// </summary>
    public class CheckListEntity0
    {
        /// <summary>
        /// This class keeps the same two members as CheckListEntity, but as properties rather than
        /// public fields, with iNum starting at zero and strBar at string.Empty.
        /// </summary>
        private string _strBar = string.Empty;
        private int _iNum=0;
        /// <summary>
        /// 单品条码
        /// </summary>
        public string strBar
        {
            // The setter stores whatever it receives, null included, so the string.Empty default
            // only holds until something assigns null.
            get { return _strBar; }
            set { _strBar = value; }
        }
        /// <summary>
        /// 确定数量
        /// </summary>
        public int iNum
        {
            get { return _iNum; }
            set { _iNum = value; }
        }
    }
}
