/*
 * Reads and writes stock-count detail rows in a CheckDetail table, with some methods also clearing
 * the matching CheckMain rows. Each method builds literal SQL text from the shared public entity
 * `ent`, which callers fill with shop, check, position and barcode keys first. Quotes in every
 * text value are doubled through `EscapeSql`. Writes go to both `DALDir` and `DALIndir`, followed
 * by `Save()` on each when the calls pass `true`. Reads use one of the two stores. Failures are
 * logged and rethrown, so the integer results mean success whenever a caller actually receives
 * one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ZenraNo.DataUtility;
using ZenraNo.DBAccess;
using ZenbeNia.Utility;
using ZenbeNia.PD.Data;

namespace ZenraNo.DataBusiness
{
    public class CheckDetail
    {       
		/// <summary>
		/// property
		/// </summary>
		public CheckDetailEntity ent = new CheckDetailEntity();

        /// <summary>
        /// EscapeSql method:double the quotes of a text value used inside a sql literal
        /// </summary>
        private static string EscapeSql(string strValue)
        {
            return strValue == null ? null : strValue.Replace("'", "''");
        }
        
        /// <summary>
        /// Reset method:Reset entity to null state
        /// </summary>
        public void Reset()
        {
            // Clears only the goods fields and counts. strShopID, strCheckID, strPositionID and
            // strReservedMg keep their values, so the same shop, check and position stay in effect
            // for the next call.
            ent.strGdArtNO = string.Empty;
            ent.strGdStyle = string.Empty;
            ent.strGdBar = string.Empty;
            ent.strGdColorID = string.Empty;
            ent.strGdColorName = string.Empty;
            ent.strGdName = string.Empty;
            ent.strGdSizeID = string.Empty;
            ent.strGdSizeName = string.Empty;
            ent.strProperty1 = string.Empty;
            ent.strProperty2 = string.Empty;
            ent.iStock = 0;
            ent.strSingleGdBar = string.Empty;
            ent.iCheckNum= 0;
            ent.numGdPrice= (decimal)0;
        }
        
		/// <summary>
		/// DeleteDetailData method :delete all the records according the index
		/// </summary>
        public int DeleteDetailData(string strType)
        {
            int iRtn = 1;
            try
            {
                string strSql = string.Empty;
                // A type of "0" removes every detail row of the check. Any other value also
                // filters on strPositionID, so only that position's rows are removed.
                if (strType.Equals("0"))
                {
                     strSql = string.Format("delete from CheckDetail where ShopID='{0}' and CheckID='{1}'", EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID));
                }
                else
                {
                    strSql = string.Format("delete from CheckDetail where ShopID='{0}' and CheckID='{1}' and PositionID='{2}'", EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID), EscapeSql(ent.strPositionID));
                }
                
                 // The same statement runs against both stores with `false`, and no `Save()`
                 // follows here, unlike the methods that pass `true`.
                 DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSql,false);
                 DBAccess.DBAccess.DALIndir.ExecuteNonQuery(strSql,false);
            }
            catch (Exception ex)
            {
                 iRtn = 0;
                 Log.WriteLog("CheckDetail DeleteDetailData Error:", ex.Message);
                 // The exception is rethrown after logging, so the 0 set above never reaches a
                 // caller.
                 throw ex;
            }
            return iRtn;
        }
        
        /// <summary>
		/// GetExportScanOrder method:Use to get export scanOrder records
		/// </summary>
        public DataTable GetExportScanOrder(int iWay)
        {
            DataTable dtEport = new DataTable();
            string sqlQuery = string.Empty;
            // Only iWay 0, 1 and 2 build a query. They select the whole check, one position of the
            // check, or every check of the shop, all in ID order.
            if (iWay == 0)
            {
                sqlQuery = string.Format(@"Select CheckID,PositionID,GdBar,CheckNum,checkTime From CheckDetail where ShopID='{0}' And CheckID='{1}' Order by ID", EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID));
            }
            else if (iWay == 1)
            {
                sqlQuery = string.Format(@"Select CheckID,PositionID,GdBar,CheckNum,checkTime From CheckDetail where ShopID='{0}' And CheckID='{1}' And PositionID='{2}' Order by ID", EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID), EscapeSql(ent.strPositionID));
            }
            else if (iWay == 2)
            {
                sqlQuery = string.Format(@"Select CheckID,PositionID,GdBar,CheckNum,checkTime From CheckDetail where ShopID='{0}' Order by ID", EscapeSql(ent.strShopID));
            }
            try
            {
                // The export reads from `DALIndir`, not `DALDir`.
                dtEport = DBAccess.DBAccess.DALIndir.ExecuteTable(sqlQuery);
                return dtEport; 
            }
            catch (Exception ex)
            {
                Log.WriteLog("CheckDetail GetExportCustom Method Error", ex.Message);
                throw ex;
            }
        }
        
        /// <summary>
        /// DeleteSingleData method :delete all the records according the index
        /// </summary>
        public int DeleteSingleData(string strType)
        {
            int iRtn = 1;
            try
            {
                string strSqlOne = string.Empty;
                string strSqlTwo = string.Empty;
                // The "0" and non-"0" split matches DeleteDetailData. Here, though, the header
                // rows in CheckMain are also removed with the same keys.
                if (strType.Equals("0"))
                {
                     strSqlOne = string.Format("delete from CheckMain where ShopID='{0}' and CheckID='{1}'", EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID));
                     strSqlTwo = string.Format("delete from CheckDetail where ShopID='{0}' and CheckID='{1}'", EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID));
                }
                else
                {
                    strSqlOne = string.Format("delete from CheckMain where ShopID='{0}' and CheckID='{1}' and PositionID='{2}'", EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID), EscapeSql(ent.strPositionID));
                    strSqlTwo = string.Format("delete from CheckDetail where ShopID='{0}' and CheckID='{1}' and PositionID='{2}'", EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID), EscapeSql(ent.strPositionID));
                }
        
                 // Header rows are deleted before detail rows in each store, first `DALDir` and
                 // then `DALIndir`. `Save()` on both runs only after all four statements succeed.
                 DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSqlOne,true); DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSqlTwo,true);
                 DBAccess.DBAccess.DALIndir.ExecuteNonQuery(strSqlOne,true); DBAccess.DBAccess.DALIndir.ExecuteNonQuery(strSqlTwo,true);

                 DBAccess.DBAccess.DALDir.Save(); DBAccess.DBAccess.DALIndir.Save();
            }
            catch (Exception ex)
            {
                 iRtn = 0;
                 Log.WriteLog("CheckDetail DeleteDetailData Error:", ex.Message);
                 throw ex;
            }
            return iRtn;
        }
        
        /// <summary>
        /// DeleteAllDetailData method :delete all the records according the index
        /// </summary>
        public int DeleteAllDetailData()
        {
            int iRtn = 1;
            try
            {
                // Removes every detail row of the shop across all checks and positions. CheckMain
                // is left untouched, and no `Save()` follows the `false` calls.
                string strSql = string.Format("delete from CheckDetail where ShopID='{0}'", EscapeSql(ent.strShopID));
                
                 DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSql,false);
                 DBAccess.DBAccess.DALIndir.ExecuteNonQuery(strSql, false); 
            }
            catch (Exception ex)
            {
                 iRtn = 0;
                 Log.WriteLog("CheckDetail DeleteAllDetailData Error:", ex.Message);
                 throw ex;
            }
            return iRtn;
        }
        
        /// <summary>
        /// DeleteAllData method :delete all the records according the index
        /// </summary>
        public int DeleteAllData()
        {
            int iRtn = 1;
            try
            {
                // Same shop-wide scope as DeleteAllDetailData, but the CheckMain headers go too,
                // and both stores are saved afterwards.
                string strSqlOne = string.Format("delete from CheckMain where ShopID='{0}'", EscapeSql(ent.strShopID));
                string strSqlTwo = string.Format("delete from CheckDetail where ShopID='{0}'", EscapeSql(ent.strShopID));
        
                 DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSqlOne,true); DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSqlTwo,true);
                 DBAccess.DBAccess.DALIndir.ExecuteNonQuery(strSqlOne,true); DBAccess.DBAccess.DALIndir.ExecuteNonQuery(strSqlTwo,true);

                 DBAccess.DBAccess.DALDir.Save(); DBAccess.DBAccess.DALIndir.Save();
            }
            catch (Exception ex)
            {
                 iRtn = 0;
                 Log.WriteLog("CheckDetail DeleteAllDetailData Error:", ex.Message);
                 throw ex;
            }
            return iRtn;
        }

        /// <summary>
        /// DeleteAllShops method :delete all the records of all shops
        /// </summary>
        public int DeleteAllShops()
        {
            int iRtn = 1; 
            try
            {
                // No WHERE clause, so every shop's header and detail rows are removed from both
                // stores, regardless of `ent`.
                string strSqlOne = "delete from CheckMain";
                string strSqlTwo = "delete from CheckDetail";
        
                 DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSqlOne,true); DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSqlTwo,true);
                 DBAccess.DBAccess.DALIndir.ExecuteNonQuery(strSqlOne,true);DBAccess.DBAccess.DALIndir.ExecuteNonQuery(strSqlTwo,true);

                 DBAccess.DBAccess.DALDir.Save(); DBAccess.DBAccess.DALIndir.Save();
            }
            catch (Exception ex)
            {
                 iRtn = 0;
                 Log.WriteLog("CheckDetail DeleteAllDetailData Error:", ex.Message);
                 throw ex;
            }
            return iRtn;
        }
        
        /// <summary>
        /// SqlInsert method:generate an sql string,and execute the insert sql
        /// </summary>
        public int SqlInsert()
        {
            int iRtn = 0;
            try
            {
                // Numeric values (CheckNum `{4}`, GdStock `{14}`, GdPrice `{15}`) are written
                // unquoted. All text values are quoted and escaped. The row stores ent.iCheckNum
                // as it stands.
                string strSqlInsert = string.Format(@"Insert Into CheckDetail(ShopID,checkID,PositionID,GdBar,CheckNum,GdArtNO,GdStyle,GdColorID,GdSizeID,
					GdName,GdColorName,GdSizeName,Property1,Property2,GdStock,GdPrice,
					ReservedMg) 
					Values('{0}','{1}','{2}','{3}',{4},'{5}','{6}','{7}','{8}',
					'{9}','{10}','{11}','{12}','{13}',{14},{15},'{16}')", 
                    EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID), EscapeSql(ent.strPositionID), EscapeSql(ent.strGdBar), ent.iCheckNum,
                    EscapeSql(ent.strGdArtNO), EscapeSql(ent.strGdStyle), EscapeSql(ent.strGdColorID), EscapeSql(ent.strGdSizeID), EscapeSql(ent.strGdName),
                    EscapeSql(ent.strGdColorName), EscapeSql(ent.strGdSizeName), EscapeSql(ent.strProperty1), EscapeSql(ent.strProperty2),
                    ent.iStock, ent.numGdPrice, EscapeSql(ent.strReservedMg));
                iRtn = DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSqlInsert,true);
                // The row counts from both stores are added together, and the method returns half
                // of that sum. When each store inserts 1 row, (1+1)/2 = 1. When only one store
                // reports a row, the integer division gives 1/2 = 0.
                iRtn += DBAccess.DBAccess.DALIndir.ExecuteNonQuery(strSqlInsert,true); 
                DBAccess.DBAccess.DALDir.Save(); DBAccess.DBAccess.DALIndir.Save();
            }
            catch (Exception ex)
            {
                iRtn = 0;
                Log.WriteLog("CheckDetail SqlInsert Method Error", ex.Message);
                throw ex;
            }
            return iRtn/2;
        }

        /// <summary>
        /// GetOriginalNum method:get a gdbar'original qty
        /// </summary>
        public int GetOriginalNum(ref int iAlreadyQty)
        {
            // Returns 1 and puts the total CheckNum already recorded for this barcode in this
            // position into iAlreadyQty.
            int iRtn = 1;
            // Reset first, so when no rows match, the out value is 0 rather than the caller's old
            // value.
            iAlreadyQty = 0;
            string strQueryNum = string.Format("Select sum(CheckNum) From CheckDetail where ShopID='{0}' And CheckID='{1}' and PositionID='{2}' and GdBar='{3}'",
                                    EscapeSql(ent.strShopID),EscapeSql(ent.strCheckID),EscapeSql(ent.strPositionID),EscapeSql(ent.strGdBar));
            try
            {
                object objNum = DBAccess.DBAccess.DALDir.ExecuteScalar(strQueryNum);
                // SUM over no rows yields a database null. Its text form is empty, so the length
                // test skips the conversion and keeps 0.
                if (objNum != null && objNum.ToString().Length > 0)
                {
                    iAlreadyQty = Convert.ToInt32(objNum.ToString());
                }
                return iRtn;
            }
            catch (Exception ex)
            {
                iRtn = 0;
                Log.WriteLog("CheckDetail GetOriginalNum Method Error", ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// GetRecordsScanOrder method:Use to get the records according the ShopId and checkid and positionid
        /// </summary>
        public DataTable GetRecordsScanOrder()
        {
            DataTable dt = new DataTable();
            try
            {
                // The leading constant 0 gives every row the same value in the first column. Rows
                // come from `DALIndir` in insertion ID order for one position.
                string strQuery = string.Format(@"SELECT 0 序号,GdBar 商品条码,CheckNum 数量 FROM CheckDetail where shopID='{0}' and CheckID='{1}' and PositionID='{2}' order by ID asc",EscapeSql(ent.strShopID),EscapeSql(ent.strCheckID),EscapeSql(ent.strPositionID));                             
                DBAccess.DBAccess.DALIndir.ExecuteReader(strQuery,(IDataReader dr)=>{dt.Load(dr);});
            }
            catch(Exception ex)
            {
                Log.WriteLog("CheckDetail GetRecordsScanOrder Method Error",ex.Message);
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// GetStaPositionSummary method:Use to get the records according the ShopId and checkid and positionid
        /// </summary>
        public DataTable GetStaPositionSummary()
        {
            DataTable dt = new DataTable();
            try
            {
                // Totals per position for one check. For example, rows (P1,2), (P1,3) and (P2,4)
                // give P1 = 5 and P2 = 4, ordered by PositionID.
                string strQuery = string.Format(@"Select PositionID,sum(checkNum) Sums from CheckDetail where shopID='{0}' and CheckID='{1}' group by PositionID order by PositionID", EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID));
                DBAccess.DBAccess.DALDir.ExecuteReader(strQuery, (IDataReader dr) => { dt.Load(dr); });
            }
            catch (Exception ex)
            {
                Log.WriteLog("CheckDetail GetRecordsScanOrder Method Error", ex.Message);
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// GetStaCheckNODetail method:Use to get the records for cycle to show details
        /// </summary>
        public DataTable GetStaCheckNODetail()
        {
            DataTable dt = new DataTable();
            try
            {
                // Groups by position and barcode, so repeated scans of the same barcode in one
                // position collapse into one summed row. RowNO is a constant 0 on every row.
                string strQuery = string.Format(@"Select 0 RowNO,PositionID,GdBar,Sum(CheckNum) Sums from CheckDetail where shopID='{0}' and CheckID='{1}' Group by PositionID,GdBar order by PositionID,GdBar", EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID));
                DBAccess.DBAccess.DALDir.ExecuteReader(strQuery, (IDataReader dr) => { dt.Load(dr); });
            }
            catch (Exception ex)
            {
                Log.WriteLog("CheckDetail GetRecordsScanOrder Method Error", ex.Message);
                throw ex;
            }
            return dt;            
        }

        /// <summary>
        /// GetStaCheckPositionDetail method:Use to get the records for cycle to show details
        /// </summary>
        public DataTable GetStaCheckPositionDetail()
        {
            DataTable dt = new DataTable();
            try
            {
                // Unlike GetStaCheckNODetail, rows are not grouped. Each stored row of the
                // position appears with its own CheckNum, sorted by barcode.
                string strQuery = string.Format(@"Select 0 RowNO, GdBar,CheckNum from CheckDetail where shopID='{0}' and CheckID='{1}' and PositionID='{2}' order by GdBar", EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID),EscapeSql(ent.strPositionID));
                DBAccess.DBAccess.DALDir.ExecuteReader(strQuery, (IDataReader dr) => { dt.Load(dr); });
            }
            catch (Exception ex)
            {
                Log.WriteLog("CheckDetail GetRecordsScanOrder Method Error", ex.Message);
                throw ex;
            }
            return dt;            
        }

        /// <summary>
        /// GetStaCheckDetail method:Use to get the records for cycle to show details
        /// </summary>
        public DataTable GetStaCheckDetail()
        {
            DataTable dt = new DataTable();
            try
            {
                // Lists, for one barcode across all positions of the check, each stored row's
                // position and count. PositionID is not part of the filter here.
                string strQuery = string.Format(@"Select 0 RowNO,PositionID,CheckNum from CheckDetail where shopID='{0}' and CheckID='{1}' and GdBar='{2}' order by PositionID", EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID), EscapeSql(ent.strGdBar));
                DBAccess.DBAccess.DALDir.ExecuteReader(strQuery, (IDataReader dr) => { dt.Load(dr); });                
            }
            catch (Exception ex)
            {
                Log.WriteLog("CheckDetail GetRecordsScanOrder Method Error", ex.Message);
                throw ex;
            }
            return dt;            
        }        
  
        /// <summary>
        /// ExistSpecifyBar method:Use to check if the gdBar has exists the records
        /// </summary>
        public int ExistSpecifyBar(ref int iCounter)
        {
            // Returns 1 and puts into iCounter the number of rows in the whole check, across all
            // positions, that hold this barcode with a positive count.
            int iRtn = 1;
            iCounter = 0;
            // `CheckNum > 0` leaves out rows whose count is zero or negative, so a barcode with
            // only such rows yields 0.
            string strQueryCount = string.Format("Select count(*) Nums From CheckDetail where ShopID='{0}' And CheckID='{1}' and GdBar='{2}' And CheckNum > 0",
                                    EscapeSql(ent.strShopID),EscapeSql(ent.strCheckID),EscapeSql(ent.strGdBar));
           
             try
            {
                object objNum = DBAccess.DBAccess.DALDir.ExecuteScalar(strQueryCount);
                if (objNum != null && objNum.ToString().Length > 0)
                {
                    iCounter = Convert.ToInt32(objNum.ToString());
                }
                return iRtn; 
            }
            catch (Exception ex)
            {
                iRtn = 0;
                Log.WriteLog("CheckDetail ExistSpecifyBar Method Error", ex.Message);
                throw ex;
            }
         }

        /// <summary>
        /// SqlCheckAndInsert method:generate the sql strings,and execute the update and insert sql
        /// </summary>
        public int SqlCheckAndInsert(int iOldNum)
        {
            int iRtn = 0;
            try
            {
                string strSqlDel = string.Empty;
                // A new count of 0 deletes the barcode's rows in `DALDir`. Any other value
                // overwrites CheckNum on every matching row with the new total.
                if (ent.iCheckNum == 0)
                {
                    strSqlDel = string.Format(@"delete from CheckDetail where ShopID='{0}' And CheckID='{1}' and PositionID='{2}' And GdBar='{3}'",
                        EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID), EscapeSql(ent.strPositionID), EscapeSql(ent.strGdBar));
                }
                else
                {
                    strSqlDel = string.Format(@"Update CheckDetail Set CheckNum={0} where ShopID='{1}' And CheckID='{2}' and PositionID='{3}' And GdBar='{4}'",
                            ent.iCheckNum, EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID), EscapeSql(ent.strPositionID), EscapeSql(ent.strGdBar));
                }
                iRtn = DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSqlDel,true);

                
                // The change relative to the count the caller passes in. For example, iOldNum 3
                // and a new iCheckNum of 5 give 2.
                int iDelQty = ent.iCheckNum - iOldNum;
                // `DALIndir` is kept differently from `DALDir`. A zero count deletes the rows
                // there too, while any other count appends a new row carrying only the difference
                // (iDelQty), not the total.
                if (ent.iCheckNum == 0)
                {
                    strSqlDel = string.Format(@"delete from CheckDetail where ShopID='{0}' And CheckID='{1}' and PositionID='{2}' And GdBar='{3}'",
                        EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID), EscapeSql(ent.strPositionID), EscapeSql(ent.strGdBar));
                }
                else
                {
                    // Same column list as SqlInsert, but CheckNum `{4}` is iDelQty. The row can
                    // hold a negative amount when the new count is below iOldNum, e.g. 5 to 2
                    // gives -3.
                    strSqlDel = string.Format(@"Insert Into CheckDetail(ShopID,checkID,PositionID,GdBar,CheckNum,GdArtNO,GdStyle,GdColorID,GdSizeID,
						GdName,GdColorName,GdSizeName,Property1,Property2,GdStock,GdPrice, ReservedMg) 
						Values('{0}','{1}','{2}','{3}',{4},'{5}','{6}','{7}','{8}',
						'{9}','{10}','{11}','{12}','{13}',{14},{15},'{16}')",
                        EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID), EscapeSql(ent.strPositionID), EscapeSql(ent.strGdBar), iDelQty,
                        EscapeSql(ent.strGdArtNO), EscapeSql(ent.strGdStyle), EscapeSql(ent.strGdColorID), EscapeSql(ent.strGdSizeID), EscapeSql(ent.strGdName),
                        EscapeSql(ent.strGdColorName), EscapeSql(ent.strGdSizeName), EscapeSql(ent.strProperty1), EscapeSql(ent.strProperty2),
                        ent.iStock, ent.numGdPrice, EscapeSql(ent.strReservedMg));
                }

                // The `DALDir` and `DALIndir` row counts are summed and halved on return, as in
                // SqlInsert. For example, updating 1 row and inserting 1 gives (1+1)/2 = 1.
                iRtn += DBAccess.DBAccess.DALIndir.ExecuteNonQuery(strSqlDel, true);
                DBAccess.DBAccess.DALDir.Save(); DBAccess.DBAccess.DALIndir.Save();
            }
            catch (Exception ex)
            {
                iRtn = 0;
                Log.WriteLog("CheckDetail SqlCheckAndInsert Method Error", ex.Message);
                throw ex;
            }
            return iRtn/2;
        }

        /// <summary>
        /// GetSpecifiedCounterRecords method:Use to get the Specified records according the ShopId and checkid
        /// </summary>
        public int GetSpecifiedCounterRecords(List<CheckDetailEntity> list, int iRows)
        {
            int iRtn = 1;
            string strQuery = string.Empty;
            try
            {
                // iBarOutIn values 1 and 0 build the same query. It returns up to iRows of the
                // newest rows of the position, in descending ID order.
                if (GlobalRunConfig.GetInstance().iBarOutIn == 1)
                {
                 strQuery = string.Format(@"Select top ({0}) a.GdBar,a.CheckNum,a.GdArtNO,a.GdStyle,a.GdName,a.gdColorID,
						a.GdColorName,a.GdSizeID,a.GdSizeName,a.Property1,a.Property2,a.GdStock,a.GdPrice,a.ID 
						From checkDetail a where a.ShopID='{1}' 
						And a.CheckID='{2}' and a.PositionID='{3}' order by ID desc", iRows, EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID), EscapeSql(ent.strPositionID));
                }
                else if (GlobalRunConfig.GetInstance().iBarOutIn == 0)
                {
                    strQuery = string.Format(@"Select top ({0}) a.GdBar,a.CheckNum,a.GdArtNO,a.GdStyle,a.GdName,a.gdColorID,
						a.GdColorName,a.GdSizeID,a.GdSizeName,a.Property1,a.Property2,a.GdStock,a.GdPrice,a.ID 
						From checkDetail a where a.ShopID='{1}' 
						And a.CheckID='{2}' and a.PositionID='{3}' order by ID desc", iRows, EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID), EscapeSql(ent.strPositionID));
                }
                 // Columns are read by position, 0 to 12, matching the SELECT order. The trailing
                 // ID column (13) is selected for ordering but not copied.
                 DBAccess.DBAccess.DALDir.ExecuteReader(strQuery,(IDataReader dr)=>
				{
					while(dr.Read())
					{
						CheckDetailEntity entTemp = new CheckDetailEntity();
						//Basic Information
						entTemp.strGdBar =dr.IsDBNull(0)?string.Empty:dr.GetString(0);
						entTemp.iCheckNum  =dr.IsDBNull(1)?0:dr.GetInt32(1);
						entTemp.strGdArtNO=dr.IsDBNull(2)?string.Empty:dr.GetString(2);	
						entTemp.strGdStyle=dr.IsDBNull(3)?string.Empty:dr.GetString(3);	
						entTemp.strGdName=dr.IsDBNull(4)?string.Empty:dr.GetString(4);
						entTemp.strGdColorID=dr.IsDBNull(5)?string.Empty:dr.GetString(5);
						entTemp.strGdColorName=dr.IsDBNull(6)?string.Empty:dr.GetString(6);
						entTemp.strGdSizeID=dr.IsDBNull(7)?string.Empty:dr.GetString(7);
						entTemp.strGdSizeName=dr.IsDBNull(8)?string.Empty:dr.GetString(8);
						entTemp.strProperty1=dr.IsDBNull(9)?string.Empty:dr.GetString(9);
						entTemp.strProperty2=dr.IsDBNull(10)?string.Empty:dr.GetString(10);
						entTemp.iStock =dr.IsDBNull(11)?0:dr.GetInt32(11);
						// The price goes through its text form before `Convert.ToDecimal`, so
						// whatever numeric type the column returns ends up as a decimal.
						entTemp.numGdPrice =dr.IsDBNull(12)?0:Convert.ToDecimal(dr.GetValue(12).ToString());

                        // Rows are appended to the caller's list, and nothing is cleared first.
                        // Entries from an earlier call stay in front of the new ones.
                        list.Add(entTemp);
					}
				});
            }
            catch (Exception ex)
            {
                iRtn = 0;
                Log.WriteLog("CheckDetail GetSpecifiedQtyRecords Method Error", ex.Message);
                throw ex;
            }
            return iRtn;
        }
                
        /// <summary>
        /// GetSpecifiedSum method: To Get the sum according the ShopId
        /// </summary>
        public int GetSpecifiedSum(ref int iCheckSum, ref int iPositionSum)
        {
            int iRtn = 1;
            iCheckSum = 0;
            iPositionSum = 0;
            // Two separate totals are taken. The first sums the whole check and the second only
            // the current position. Each stays 0 when its SUM has no rows.
            string strSql = string.Format("Select sum(CheckNum) From checkDetail where ShopID='{0}' And CheckID='{1}'",EscapeSql(ent.strShopID),EscapeSql(ent.strCheckID));
            try
            {
                object objSumCheckCounter = DBAccess.DBAccess.DALDir.ExecuteScalar(strSql);
                if (objSumCheckCounter != null && objSumCheckCounter.ToString().Length > 0)
                {
                    iCheckSum = Convert.ToInt32(objSumCheckCounter.ToString());
                }
                strSql = string.Format(@"Select sum(CheckNum) From checkDetail where ShopID='{0}' And CheckID='{1}' and PositionID='{2}'", EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID), EscapeSql(ent.strPositionID));
                object objSumPositionCounter = DBAccess.DBAccess.DALDir.ExecuteScalar(strSql);
                if (objSumPositionCounter != null && objSumPositionCounter.ToString().Length > 0)
                {
                    iPositionSum = Convert.ToInt32(objSumPositionCounter.ToString());
                }
            }
            catch (Exception ex)
            {
                iRtn = 0;
                Log.WriteLog("CheckDetail GetSpecifiedSum Method Error", ex.Message);
                throw ex;
            }
            return iRtn;
        }

        /// <summary>
        /// GetGoodsQty method:get the counted qty of a gdbar in the position
        /// </summary>
        public void GetGoodsQty(ref int iQty)
        {
            // Same sum as GetOriginalNum, but iQty is not reset first. When no rows match, the
            // caller's value stays unchanged.
            string strSql = string.Format("Select sum(CheckNum) from CheckDetail where ShopID='{0}' and CheckID='{1}' and PositionID='{2}' and GdBar = '{3}'",
                                                EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID), EscapeSql(ent.strPositionID), EscapeSql(ent.strGdBar));
            try
            {
                object objQty = DBAccess.DBAccess.DALDir.ExecuteScalar(strSql);
                if (objQty != null && objQty.ToString().Length > 0)
                {
                    iQty = Convert.ToInt32(objQty.ToString());
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("CheckDetail GetGoodsQty Method Error", ex.Message);
                throw ex;
            }
        }
		
		/// <summary>
        /// GetSpeCheckRecord method:Use to get the record according the ShopId and checkid and positionid and gdbar
        /// </summary>
        public int GetSpeCheckRecord(CheckDetailEntity destEnt)
        {
            int iRtn = 1;
            string sqlQuery;
 
            try
            {
                 sqlQuery = string.Format(@"Select a.GdBar,a.CheckNum,a.GdArtNO,a.GdStyle,a.GdName,a.gdColorID,
					a.GdColorName,a.GdSizeID,a.GdSizeName,a.Property1,a.Property2,a.GdStock,a.GdPrice
					From checkDetail a where a.ShopID='{0}' 
					And a.CheckID='{1}' and a.PositionID='{2}' And a.GdBar='{3}'", 
                    EscapeSql(ent.strShopID), EscapeSql(ent.strCheckID), EscapeSql(ent.strPositionID), EscapeSql(ent.strGdBar));

                 // The key fields are copied from `ent` before the query runs. destEnt therefore
                 // carries them even when no row is found. Column 0 (GdBar) is never read back.
                 destEnt.strShopID = ent.strShopID;
                 destEnt.strCheckID = ent.strCheckID;
                 destEnt.strPositionID = ent.strPositionID;
                 destEnt.strGdBar = ent.strGdBar;

                 DBAccess.DBAccess.DALDir.ExecuteReader(sqlQuery,(IDataReader dr)=>
                {
                    // Only the first matching row is read. When none exists, destEnt's count,
                    // goods and price fields keep whatever values they had before the call.
                    if (dr.Read())
                    {                   
                        destEnt.iCheckNum = dr.IsDBNull(1)?0:dr.GetInt32(1);
                        destEnt.strGdArtNO = dr.IsDBNull(2)?string.Empty:dr.GetString(2);
                        destEnt.strGdStyle = dr.IsDBNull(3)?string.Empty:dr.GetString(3);	
                        destEnt.strGdName = dr.IsDBNull(4)?string.Empty:dr.GetString(4);
                        destEnt.strGdColorID = dr.IsDBNull(5)?string.Empty:dr.GetString(5);
                        destEnt.strGdColorName = dr.IsDBNull(6)?string.Empty:dr.GetString(6);
                        destEnt.strGdSizeID =  dr.IsDBNull(7)?string.Empty:dr.GetString(7);
                        destEnt.strGdSizeName =  dr.IsDBNull(8)?string.Empty:dr.GetString(8);
                        destEnt.strProperty1 =  dr.IsDBNull(9)?string.Empty:dr.GetString(9);
                        destEnt.strProperty2 =  dr.IsDBNull(10)?string.Empty:dr.GetString(10);
                        destEnt.iStock =  dr.IsDBNull(11)?0:dr.GetInt32(11);
                        destEnt.numGdPrice = dr.IsDBNull(12)?0:Convert.ToDecimal(dr.GetValue(12).ToString());
                     }
                });                 
            }
            catch (Exception ex)
            {
                iRtn = 0;
                Log.WriteLog("CheckDetail GetSpeCheckRecord Method Error:", ex.Message);
                throw (ex);
            }
            return iRtn ;
        }		
	}
}
