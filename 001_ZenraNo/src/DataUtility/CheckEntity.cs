/*
 * Plain data holders for a stock-check document, with no behaviour beyond storing values.
 * CheckMainEntity holds the header (shop, document number, storage position, remark), and
 * CheckDetailEntity holds one line per item with the same three identifying fields plus item
 * attributes, counted and book quantities, and price. A constants class supplies fixed strings,
 * and VerifyWayEntity holds a numbered item with a value and description. Every string field
 * starts as an empty string and every number as zero, so a freshly constructed object reads as
 * blank, never null, until a caller assigns something.
 */
namespace ZenraNo.DataUtility
{
    /// <summary>
    /// 盘点单主类
    /// </summary>
    public class CheckMainEntity
    {
        /// <summary>
        /// Initialising to string.Empty means code reading a new header can compare or concatenate
        /// without a null check, as long as no caller assigns null explicitly.
        /// </summary>
        private string _strShopID = string.Empty;
        private string _strCheckID = string.Empty;
        private string _strPositionID = string.Empty;
        private string _strRemark = string.Empty;

        /// <summary>
        /// 门店号
        /// </summary>
        public string strShopID
        {
            // Each property passes straight through to its backing field with no trimming or
            // validation, so any value, including null or an empty string, is stored as given.
            get { return _strShopID; }
            set { _strShopID = value; }
        }
        /// <summary>
        /// 单据号
        /// </summary>
        public string strCheckID
        {
            get { return _strCheckID; }
            set { _strCheckID = value; }
        }
        /// <summary>
        /// 盘点仓位
        /// </summary>
        public string strPositionID
        {
            get { return _strPositionID; }
            set { _strPositionID = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string strRemark
        {
            get { return _strRemark; }
            set { _strRemark = value; }
        }

    }

    /// <summary>
    /// 盘点单细类
    /// </summary>
    public class CheckDetailEntity
    {
        /// <summary>
        /// The shop, document and position fields repeat the header's three identifying fields, so
        /// each detail line carries those values itself. Keeping the two classes' values in step is
        /// left to the code that fills them.
        /// </summary>
        private string _strShopID = string.Empty;
        private string _strCheckID = string.Empty;
        private string _strPositionID = string.Empty;
        /// <summary>
        /// Two barcodes are kept per line: this goods barcode and the separate single-item barcode
        /// at the end of the list. Both start empty and are set independently.
        /// </summary>
        private string _strGdBar = string.Empty;
        private string _strGdArtNO = string.Empty;
        private string _strGdStyle = string.Empty;
        private string _strGdName = string.Empty;
        private string _strGdColorID = string.Empty;
        private string _strGdColorName = string.Empty;
        private string _strGdSizeID = string.Empty;
        private string _strGdSizeName = string.Empty;
        private string _strProperty1 = string.Empty;
        private string _strProperty2 = string.Empty;
        /// <summary>
        /// The counted quantity and the book quantity are separate integers, both starting at zero.
        /// Nothing here computes a difference between them or rejects negative values, so a line
        /// with neither set reads as zero counted against zero in stock.
        /// </summary>
        private int _iCheckNum = 0;
        private int _iStock = 0;
        /// <summary>
        /// Price is a decimal rather than a floating-point type, so assigned monetary values keep
        /// their exact decimal digits; it defaults to zero.
        /// </summary>
        private decimal _numGdPrice = 0;
        private string _strReservedMg = string.Empty;
        private string _strSingleGdBar = string.Empty;

        /// <summary>
        /// 门店号
        /// </summary>
        public string strShopID
        {
            get { return _strShopID; }
            set { _strShopID = value; }
        }

        /// <summary>
        /// 单据号
        /// </summary>
        public string strCheckID
        {
            get { return _strCheckID; }
            set { _strCheckID = value; }
        }

        /// <summary>
        /// 盘点仓位
        /// </summary>
        public string strPositionID
        {
            get { return _strPositionID; }
            set { _strPositionID = value; }
        }

        /// <summary>
        /// 商品条码
        /// </summary>
        public string strGdBar
        {
            get { return _strGdBar; }
            set { _strGdBar = value; }
        }

        /// <summary>
        /// 商品货号
        /// </summary>
        public string strGdArtNO
        {
            get { return _strGdArtNO; }
            set { _strGdArtNO = value; }
        }

        /// <summary>
        /// 款式代码 
        /// </summary>
        public string strGdStyle
        {
            get { return _strGdStyle; }
            set { _strGdStyle = value; }
        }

        /// <summary>
        /// 颜色
        /// </summary>
        public string strGdColorID
        {
            get { return _strGdColorID; }
            set { _strGdColorID = value; }
        }

        /// <summary>
        /// 尺寸
        /// </summary>
        public string strGdSizeID
        {
            get { return _strGdSizeID; }
            set { _strGdSizeID = value; }
        }

        /// <summary>
        /// 盘点数量
        /// </summary>
        public int iCheckNum
        {
            // Whole units only, since the type is int; any value is accepted unchanged.
            get { return _iCheckNum; }
            set { _iCheckNum = value; }
        }

        /// <summary>
        /// 商品名称 
        /// </summary>
        public string strGdName
        {
            get { return _strGdName; }
            set { _strGdName = value; }
        }

        /// <summary>
        /// 颜色
        /// </summary>
        public string strGdColorName
        {
            get { return _strGdColorName; }
            set { _strGdColorName = value; }
        }

        /// <summary>
        /// 尺寸
        /// </summary>
        public string strGdSizeName
        {
            get { return _strGdSizeName; }
            set { _strGdSizeName = value; }
        }

        /// <summary>
        /// 季节
        /// </summary>
        public string strProperty1
        {
            get { return _strProperty1; }
            set { _strProperty1 = value; }
        }

        /// <summary>
        /// 年份
        /// </summary>
        public string strProperty2
        {
            get { return _strProperty2; }
            set { _strProperty2 = value; }
        }

        /// <summary>
        /// 账面数量
        /// </summary>
        public int iStock
        {
            // Book quantity stored as given; it is not checked against the counted quantity.
            get { return _iStock; }
            set { _iStock = value; }
        }

        /// <summary>
        /// 价格 
        /// </summary>
        public decimal numGdPrice
        {
            get { return _numGdPrice; }
            set { _numGdPrice = value; }
        }

        /// <summary>
        /// 备用码 
        /// </summary>
        public string strReservedMg
        {
            get { return _strReservedMg; }
            set { _strReservedMg = value; }
        }

        /// <summary>
        /// 单品条码
        /// </summary>
        public string strSingleGdBar
        {
            get { return _strSingleGdBar; }
            set { _strSingleGdBar = value; }
        }
    }

    /// <summary>
    /// ERP
    /// </summary>
    class ERP
    {
        /// <summary>
        /// 默认值
        /// </summary>
        public const string DefaultERP="000000";
        /// <summary>
        /// 循E
        /// </summary>
        public const string XE = "Xuner";
        /// <summary>
        /// 循E
        /// </summary>
        public const string XunerInfo = "5,30,5,8";
        /// <summary>
        /// 管家婆
        /// </summary>
        public const string GJP = "Grasp";
        /// <summary>
        /// 管家婆
        /// </summary>
        public const string GraspInfo = "000000,示例公司";
    }

    /// <summary>
    /// 验证方式
    /// </summary>
    class VerifyWayEntity
    {
        /// <summary>
        /// These four fields have no descriptions of their own; the two integers default to zero
        /// and the two strings to empty, and the matching properties below store whatever is
        /// assigned.
        /// </summary>
        private int _iInUsage = 0;
        private int _iItem = 0;
        private string _strValue = string.Empty;
        private string _strDescription = string.Empty;

        public int iInUsage
        {
            get { return _iInUsage; }
            set { _iInUsage = value; }
        }

        public int iItem
        {
            get { return _iItem; }
            set { _iItem = value; }
        }

        public string strValue
        {
            get { return _strValue; }
            set { _strValue = value; }
        }

        public string strDescription
        {
            get { return _strDescription; }
            set { _strDescription = value; }
        }
    }

}
