/*
 * Holds the text and numeric details of one goods item as plain get/set properties over private
 * fields. Every string field starts empty, and stock and price start at zero, so a new instance
 * reads back without nulls. No property checks, trims or converts what it is given.
 */
namespace ZenraNo.DataUtility
{
    public class GdInfoEntity
    {
        /// <summary>
        /// Empty rather than null at start, but the setters accept null, after which the getter
        /// returns null.
        /// </summary>
        private string _strGdBarcode = string.Empty;
        private string _strGdCode = string.Empty;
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
        /// The stock count is an int, while the price is a decimal so base-10 amounts are held
        /// exactly.
        /// </summary>
        private int _iGdStock = 0;
        private decimal _numGdPrice = 0;

        public string strGdBarcode
        {
            get { return _strGdBarcode; }
            set { _strGdBarcode = value; }
        }
        public string strGdCode
        {
            get { return _strGdCode; }
            set { _strGdCode = value; }
        }
        public string strGdArtNO
        {
            get { return _strGdArtNO; }
            set { _strGdArtNO = value; }
        }
        public string strGdStyle
        {
            get { return _strGdStyle; }
            set { _strGdStyle = value; }
        }
        public string strGdName
        {
            get { return _strGdName; }
            set { _strGdName = value; }
        }
        public string strGdColorID
        {
            get { return _strGdColorID; }
            set { _strGdColorID = value; }
        }
        public string strGdColorName
        {
            get { return _strGdColorName; }
            set { _strGdColorName = value; }
        }
        public string strGdSizeID
        {
            get { return _strGdSizeID; }
            set { _strGdSizeID = value; }
        }
        public string strGdSizeName
        {
            get { return _strGdSizeName; }
            set { _strGdSizeName = value; }
        }
        public string strProperty1
        {
            get { return _strProperty1; }
            set { _strProperty1 = value; }
        }
        public string strProperty2
        {
            get { return _strProperty2; }
            set { _strProperty2 = value; }
        }
        /// <summary>
        /// Negative stock or price is accepted as given, since the setter stores the value
        /// directly.
        /// </summary>
        public int iGdStock
        {
            get { return _iGdStock; }
            set { _iGdStock = value; }
        }
        public decimal numGdPrice
        {
            get { return _numGdPrice; }
            set { _numGdPrice = value; }
        }
    }
}
