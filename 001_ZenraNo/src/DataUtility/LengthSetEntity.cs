/*
 * Plain holder for one length setting, with an item number, a minimum and maximum length, six
 * graded lengths and a text content. Every property reads and writes its backing field directly.
 */
namespace ZenraNo.DataUtility
{
    public class LengthSetEntity
    {
        /// <summary>
        /// 长度使用
        /// </summary>
        private int _iInUsage;

        /// <summary>
        /// 分段项
        /// </summary>
        private int _iItem;

        /// <summary>
        /// These are stored exactly as given: no check keeps iLenMin at or below iLenMax, or any
        /// value non-negative. A min of 10 with a max of 5 is accepted.
        /// </summary>
        private int _iLenMin;
        private int _iLenMax;
        /// <summary>
        /// The six tier lengths are independent fields with no ordering enforced. Unset tiers stay
        /// 0, the int default.
        /// </summary>
        private int _iLen1;
        private int _iLen2;
        private int _iLen3;
        private int _iLen4;
        private int _iLen5;
        private int _iLen6;
     
        /// <summary>
        /// 内容
        /// </summary>
        private string _strContent = string.Empty;

        /// <summary>
        /// 归类后内容
        /// </summary>
        private string _strDescription = string.Empty;

        /// <summary>
        /// 长度使用
        /// </summary>
        public int iInUsage
        {
            get { return _iInUsage; }
            set { _iInUsage = value; }
        }

        /// <summary>
        /// 分段项
        /// </summary>
        public int iItem
        {
            get { return _iItem; }
            set { _iItem = value; }
        }

        /// <summary>
        /// 最小长度
        /// </summary>
        public int iLenMin
        {
            get { return _iLenMin; }
            set { _iLenMin = value; }
        }

        /// <summary>
        /// 最大长度
        /// </summary>
        public int iLenMax
        {
            get { return _iLenMax; }
            set { _iLenMax = value; }
        }

        /// <summary>
        /// 第一档次长度
        /// </summary>
        public int iLen1
        {
            get { return _iLen1; }
            set { _iLen1 = value; }
        }

        /// <summary>
        /// 第二档次长度
        /// </summary>
        public int iLen2
        {
            get { return _iLen2; }
            set { _iLen2 = value; }
        }

        /// <summary>
        /// 第三档次长度
        /// </summary>
        public int iLen3
        {
            get { return _iLen3; }
            set { _iLen3 = value; }
        }

        /// <summary>
        /// 第四档次长度
        /// </summary>
        public int iLen4
        {
            get { return _iLen4; }
            set { _iLen4 = value; }
        }

        /// <summary>
        /// 第五档次长度
        /// </summary>
        public int iLen5
        {
            get { return _iLen5; }
            set { _iLen5 = value; }
        }

        /// <summary>
        /// 第六档次长度
        /// </summary>
        public int iLen6
        {
            get { return _iLen6; }
            set { _iLen6 = value; }
        }

        /// <summary>
        /// 内容
        /// </summary>
        public string strContent
        {
            get { return _strContent; }
            set { _strContent = value; }
        }
    }
}
