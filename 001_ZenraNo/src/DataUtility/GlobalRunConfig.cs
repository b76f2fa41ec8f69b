/*
 * Holds the process-wide barcode scanning settings in one lazily created shared object. Callers
 * get it through GetInstance, then read or overwrite its integer codes and its two settings
 * entities. A value set by one caller is seen by every later caller. The properties store any
 * integer they are given without range checks, so only the callers keep the meanings listed beside
 * each field.
 */
namespace ZenraNo.DataUtility
{
    public class GlobalRunConfig
    {
        /**扫描显示方式  扫描为1 盘点亦为1
         * 1 从第一行开始支持滚动
         * 2 单行显示
         **/
        private int _iScanDisplayWay = 1;

        /**
         * 扫描或盘点一行时刷新的行数
         */
        private int _iDisplayRows = 30;

        /**
         * 扫描条码的验证方式
         */
        private int _iBarVerifyWay = 0;

        /**
         * 扫描单个条码时间限制
         * 做限制时，如果没有扫描到同一条码，则为新的扫描 ；如果是同一条码，必须在限定时间之后触发也按照新的扫描计算；否则按照数量叠加计算
         */
        private int _iSingleBarVerify = 0;
        /**
         * 扫描输入数量
         */
        private int _iScanInputQty = 1;

        /**
         * 当前数量字段截取方式：1表示：左截取 0：不截取 2表示右截取
         * 
         * iTailCount:截取几位
         */
        private int _iCurTailWay = 0;
        /// <summary>
        /// Number of characters to cut when _iCurTailWay selects truncation; its default of 0 pairs
        /// with the no-truncation default of _iCurTailWay.
        /// </summary>
        private int _iCurTailLen = 0;
        /**
         *出入库标记：0表示盘点；1表示出库；2表示入库
         */
        private int _iBarOutIn = 1;

            /**
        *分割条码方式：2表示右分割；1表示左分割
        */
        private int _iBarSplitWay = 1;

        /// <summary>
        /// The single shared instance; it stays null until the first GetInstance call.
        /// </summary>
        private static GlobalRunConfig _instance;
        private int _iIsF17 = 0;
        /// <summary>
        /// This field has no initialiser, so it starts at the int default of 0, as _iIsF17 does
        /// explicitly.
        /// </summary>
        private int _iRightLevel;

        /// <summary>
        /// Private so that GetInstance is the only way to get an object, which keeps one set of
        /// settings for all callers.
        /// </summary>
        private GlobalRunConfig()
        {
            
        }
        public static GlobalRunConfig GetInstance()
        {
            // Creates the instance on the first call only; every later call returns the same
            // object, so its field values last for the life of the process.
            if (_instance == null)
            {
                _instance = new GlobalRunConfig();
            }
            return _instance;
        }

         /**
         * 扫描条码的验证方式
         */
        public int iBarVerifyWay
        {
            get
            { return _iBarVerifyWay; }
            set
            {
                _iBarVerifyWay = value;
            }
        }
        public int iRightLevel
        {
            get { return _iRightLevel; }
            set { _iRightLevel = value; }
        }

        public int iIsF17
        {
            get { return _iIsF17; }
            set { _iIsF17 = value; }
        }

        /**
         * 扫描单个条码时间限制
         * 做限制时，如果没有扫描到同一条码，则为新的扫描 ；如果是同一条码，必须在限定时间之后触发也按照新的扫描计算；否则按照数量叠加计算
         */
        public int iSingleBarVerify
        {
            get
            { return _iSingleBarVerify; }
            set
            {
                _iSingleBarVerify = value;
            }
        }
        //扫描或盘点一行时刷新的行数
        public int iDisplayRows
        {
            get
            {
                return _iDisplayRows;
            }
            set
            {
                _iDisplayRows = value;
            }
        }
        /**
         *出入库标记：0表示盘点；1表示出库；2表示入库
         */
        public int iBarOutIn
        {
            set
            { _iBarOutIn = value; }
            get
            { return _iBarOutIn; }
        }
        public int iScanDisplayWay
        {
            set
            { _iScanDisplayWay = value; }
            get
            { return _iScanDisplayWay; }
        }
        public int iScanInputQty
        {
            set
            {
                _iScanInputQty = value;
            }
            get
            {
                return _iScanInputQty;
            }
        }

        /**
        * 当前数量字段截取方式：1左截取 0不截取 2右截取
        */
        public int iCurTailWay
        {
            set
            {
                _iCurTailWay = value;
            }
            get
            {
                return _iCurTailWay;
            }
        }
        /**
         * 当前数量字段截取的位数
         */
        public int iCurTailLen
        {
            set
            {
                _iCurTailLen = value;
            }
            get
            {
                return _iCurTailLen;
            }
        }
        /**
        *分割条码方式：2右分割 ；1左分割 
        */
        public int iBarSplitWay
        {
            set
            {
                _iBarSplitWay = value;
            }
            get
            {
                return _iBarSplitWay;
            }
        }
        /// <summary>
        /// Created together with the singleton, so it is non-null until a caller assigns another
        /// value to this public field; the same holds for barSplitSet.
        /// </summary>
        public LengthSetEntity lengthSetEngtity = new LengthSetEntity();
        public BarSplitLenSetEntity barSplitSet = new BarSplitLenSetEntity();
    }
}
