/*
 * Holds one set of separator settings as plain properties with no logic of its own. These are an
 * item number, an in-usage value, four text values (art number, style, color and size) each paired
 * with an integer serial, and a separator string. With no access modifier, the class is internal
 * to its assembly.
 */
namespace ZenraNo.DataUtility
{
    class BarSplitSepSetEntity
    {
        private int _iInUsage;
        private int _iItem;
        /// <summary>
        /// Text fields start as empty strings and integers as zero, so a new instance returns no
        /// nulls; the setters do no checks, so null can still be assigned.
        /// </summary>
        private string _strArtNO = string.Empty;
        private int _iArtNOSerial;
        private string _strStyle = string.Empty;
        private int _iStyleSerial;
        private string _strColor = string.Empty;
        private int _iColorSerial;
        private string _strSize = string.Empty;
        private int _iSizeSerial;

        private string _strSeparator = string.Empty;

        public string strSeparator
        {
            get { return _strSeparator; }
            set { _strSeparator = value; }
        }
        /// <summary>
        /// The constructor sets nothing, so all defaults come from the field initializers above.
        /// </summary>
        public BarSplitSepSetEntity()
        {

        }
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

        public string strArtNO
        {
            get { return _strArtNO; }
            set { _strArtNO = value; }
        }
        public int iArtNOSerial
        {
            get { return _iArtNOSerial; }
            set { _iArtNOSerial = value; }
        }

        public string strStyle
        {
            get { return _strStyle; }
            set { _strStyle = value; }
        }
        public int iStyleSerial
        {
            get { return _iStyleSerial; }
            set { _iStyleSerial = value; }
        }

        public string strColor
        {
            get { return _strColor; }
            set { _strColor = value; }
        }
        public int iColorSerial
        {
            get { return _iColorSerial; }
            set { _iColorSerial = value; }
        }

        public string strSize
        {
            get { return _strSize; }
            set { _strSize = value; }
        }
        public int iSizeSerial
        {
            get { return _iSizeSerial; }
            set { _iSizeSerial = value; }
        }
    }

}
