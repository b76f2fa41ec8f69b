/*
 * Stores the settings for splitting a scanned barcode into article number, style, colour and size.
 * Each part has a length and a position after the split, and up to two separators can be set. The
 * class only holds values. Every property reads and writes its field directly, with no checks.
 */
namespace ZenraNo.DataUtility
{
    /// <summary>
    /// 条码分割设置
    /// </summary>
    public class BarSplitLenSetEntity
    {

        int _iInUsage;//对应的分割方式的序号
        int _iItem;//是否仅货号
        int _iArtNO;//货号的长度，-1：以分隔为准,6,7
        /// <summary>
        /// The article number and style positions start at 1. The colour and size positions have no
        /// initializer, so they start at 0.
        /// </summary>
        int _iArtNOSerial = 1;//货号在分割后的序号

        int _iStyle = 0;//款号长度，
        int _iStyleSerial = 1;//款号的序号

        int _iColor;//颜色长度，
        int _iColorSerial;
        int _iSize;
        int _iSizeSerial;

        /// <summary>
        /// Both separators start as empty strings, not null. They stay non-null until a caller
        /// assigns null through a setter.
        /// </summary>
        string _strSeparator1 = string.Empty;// 第一分割，如果是2分割，则用该分隔符。否则是分割1
        string _strSeparator2 = string.Empty;// 2分割


        /// <summary>
        /// All properties are plain pass-throughs. A negative or out-of-range length or position is
        /// stored exactly as given.
        /// </summary>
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
        public int iArtNO
        {
            get { return _iArtNO; }
            set { _iArtNO = value; }
        }
        public int iArtNOSerial
        {
            get { return _iArtNOSerial; }
            set { _iArtNOSerial = value; }
        }
        public int iStyle
        {
            get { return _iStyle; }
            set { _iStyle = value; }
        }
        public int iStyleSerial
        {
            get { return _iStyleSerial; }
            set { _iStyleSerial = value; }
        }
        public int iColor
        {
            get { return _iColor; }
            set { _iColor = value; }
        }
        public int iColorSerial
        {
            get { return _iColorSerial; }
            set { _iColorSerial = value; }
        }
        public int iSize
        {
            get { return _iSize; }
            set { _iSize = value; }
        }
        public int iSizeSerial
        {
            get { return _iSizeSerial; }
            set { _iSizeSerial = value; }
        }
        public string strSeparator1
        {
            get { return _strSeparator1; }
            set { _strSeparator1 = value; }
        }
        public string strSeparator2
        {
            get { return _strSeparator2; }
            set { _strSeparator2 = value; }
        }
    }
}
