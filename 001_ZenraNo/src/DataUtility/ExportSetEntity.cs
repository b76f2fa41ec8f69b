/*
 * Holds export settings as integer values plus a list separator and saves them to the
 * ExportSetInfo table through DALDir. sql_insert replaces the table contents with this instance's
 * values, while Sql_UpdateHead changes only the Head column. Errors are written with
 * DataBusiness.Log.WriteLog. After that, sql_insert returns 0, whereas Sql_UpdateHead rethrows.
 */
using System;

namespace ZenraNo.DataUtility
{
    class ExportSetEntity
    {
        private int _iCompanyID;
        private int _iShopID;
        private int _iCheckID;
        private int _iPositionID;
        private int _iBar;
        private int _iArtNO;
        private int _iStyle;
        private int _iColorID;
        private int _iName;
        private int _iColorName;
        private int _iSizeID;
        private int _iSizeName;
        private int _iBig;
        private int _iSmall;
        private int _iStock;
        private int _iPrice;
        private int _iQty;
        private int _iColumnNum;
        private int _iHead;
        /// <summary>
        /// The separator is the only text setting and starts as an empty string; every integer
        /// setting starts at zero.
        /// </summary>
        private string _strListSeparator = string.Empty;
        private int _iScanDate;
        public ExportSetEntity()
        {

        }
        /// <summary>
        /// The public name iCompany reads and writes the _iCompanyID field.
        /// </summary>
        public int iCompany
        {
            get { return _iCompanyID; }
            set { _iCompanyID = value; }
        }
        public int iShopID
        {
            get { return _iShopID; }
            set { _iShopID = value; }
        }
        public int iCheckID
        {
            get { return _iCheckID; }
            set { _iCheckID = value; }
        }
        public int iPositionID
        {
            get { return _iPositionID; }
            set { _iPositionID = value; }
        }
        public int iBar
        {
            get { return _iBar; }
            set { _iBar = value; }
        }
        public int iArtNO
        {
            get { return _iArtNO; }
            set { _iArtNO = value; }
        }
        public int iStyle
        {
            get { return _iStyle; }
            set { _iStyle = value; }
        }
        public int iName
        {
            get { return _iName; }
            set { _iName = value; }
        }
        public int iColorID
        {
            get { return _iColorID; }
            set { _iColorID = value; }
        }
        public int iColorName
        {
            get { return _iColorName; }
            set { _iColorName = value; }
        }
        public int iSizeID
        {
            get { return _iSizeID; }
            set { _iSizeID = value; }
        }
        public int iSizeName
        {
            get { return _iSizeName; }
            set { _iSizeName = value; }
        }
        public int iBig
        {
            get { return _iBig; }
            set { _iBig = value; }
        }
        public int iSmall
        {
            get { return _iSmall; }
            set { _iSmall = value; }
        }
        public int iStock
        {
            get { return _iStock; }
            set { _iStock = value; }
        }
        public int iPrice
        {
            get { return _iPrice; }
            set { _iPrice = value; }
        }
        public int iQty
        {
            get { return _iQty; }
            set { _iQty = value; }
        }
        public int iColumnNum
        {
            get { return _iColumnNum; }
            set { _iColumnNum = value; }
        }
        public string strListSeparator
        {
            get { return _strListSeparator; }
            set { _strListSeparator = value; }
        }
        public int iHead
        {
            get { return _iHead; }
            set { _iHead = value; }
        }
        public int IScanDate
        {
            get { return _iScanDate; }
            set { _iScanDate = value; }
        }


        public int sql_insert()
        {
            int rtn = 1;
            try
            {
                // Clearing the table first means that after a successful call ExportSetInfo holds
                // just the row inserted below.
                string strSql = "delete from ExportSetInfo";
                DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSql, false);
                // The insert names no columns, so the twenty values must follow the table's column
                // order, running from iShopID to IScanDate. Only the separator has its single
                // quotes doubled and null replaced by empty text.
                strSql = string.Format(@"insert into ExportSetInfo values({0},{1},{2},{3},{4},{5},{6},{7},{8},
                                     {9},{10},{11},{12},{13},'{14}','{15}','{16}','{17}','{18}',{19})",
                                     iShopID, iCheckID, iPositionID, iBar, iArtNO, iStyle, iName, iColorID, iColorName,
                                     iSizeID, iSizeName, iBig, iSmall, iStock, iPrice, iQty, iColumnNum,
                                     (strListSeparator ?? string.Empty).Replace("'", "''"), iHead, IScanDate);
                // If this insert throws, the delete above has already run. The catch logs the
                // message and returns 0 without rethrowing, so callers must check the return value
                // to notice the failure.
                DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSql, false);
            }
            catch (Exception ex)
            {
                rtn = 0;
                DataBusiness.Log.WriteLog("ExportsetEntity sql_insert Error:", ex.Message);
            }
            return rtn;
        }

        public int Sql_UpdateHead()
        {
            int rtn = 1;
            try
            {
                // There is no where clause, so Head is set on every row of ExportSetInfo; after
                // sql_insert that is the single settings row.
                string strSql = string.Format("Update ExportSetInfo Set Head={0}", iHead);
                DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSql, false);
            }
            catch (Exception ex)
            {
                rtn = 0;
                DataBusiness.Log.WriteLog("ExportsetEntity Sql_UpdateHead Error:", ex.Message);
                // Unlike sql_insert, a failure here reaches the caller as an exception after it
                // has been logged.
                throw ex;
            }
            return rtn;
        }
    }

}
