/*
 * Reads and writes CheckMain rows for one shop through the DBAccess connections, building each SQL
 * statement by formatting values into quoted literals after Esc has escaped them. Most methods
 * take their filter values from the shared ent field, so callers fill ent before calling;
 * GetSummaryQty is the exception and reads the shop from the configuration. Every method logs a
 * failure and rethrows it, so the caller sees the exception rather than a 0 result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using ZenraNo.DataUtility;
using ZenbeNia.PD.Data;

namespace ZenraNo.DataBusiness
{
    public class CheckMain
    {
        /// <summary>
        /// Callers set the key values here before a call: strShopID for every method that reads
        /// ent, plus strCheckID and strPositionID for those that filter or insert on them.
        /// </summary>
        public CheckMainEntity ent = new CheckMainEntity();

        /// <summary>
        /// Doubles each single quote, so O'Neil becomes O''Neil and stays inside its quoted SQL
        /// literal. Null passes through, and string.Format then renders it as an empty string.
        /// </summary>
        private static string Esc(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the count that ExecuteNonQuery reports, and calls Save only after the insert has
        /// succeeded.
        /// </summary>
        public int SqlInsert()
        {
            int iResult = 0;
            try
            {
                string sql = string.Format("insert into CheckMain(ShopID,CheckID,PositionID) values('{0}', '{1}','{2}')",
                Esc(ent.strShopID), Esc(ent.strCheckID), Esc(ent.strPositionID));
                iResult = DBAccess.DBAccess.DALDir.ExecuteNonQuery(sql, true);
                DBAccess.DBAccess.DALDir.Save();
            }
            catch (Exception ex)
            {
                iResult = 0;
                Log.WriteLog("CheckMain SqlInsert Error", ex.Message);
                throw ex;
            }
            return iResult;
        }

        /// <summary>
        /// The left join keeps every CheckID/PositionID pair, including those with no detail rows,
        /// and Coalesce turns their missing sum into 0. For example, details of 3 and -1 give Qty
        /// 2, and a position with no details gives 0.
        /// </summary>
        public int GetSummaryQty(ref DataTable dt)
        {
            int iResult = 1;
            try
            {
                string sql = string.Format("select a.CheckID,a.PositionID,Coalesce(sum(b.CheckNum),0) Qty \r\n\t\t\t\tfrom checkMain a Left Join checkDetail b on a.ShopID=b.ShopID and a.checkID=b.checkID and a.PositionID=b.PositionID \r\n\t\t\t\twhere a.ShopID='{0}' Group by a.CheckID,a.PositionID Order by a.CheckID,a.PositionID", Esc(Config.ConfigLogic.Instance.Param.ShopID));
                dt = DBAccess.DBAccess.DALDir.ExecuteTable(sql);
                // The two-column key lets callers look up a row with Rows.Find(new object[] {
                // checkId, positionId }), and it requires that each pair appear only once, which
                // the Group by guarantees.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["CheckID"], dt.Columns["PositionID"] };
                dt.TableName = "InvenSummary";
            }
            catch (Exception ex)
            {
                iResult = 0;
                Log.WriteLog("CheckMain GetSummaryQty Error", ex.Message);
                throw ex;
            }
            return iResult;
        }

        /// <summary>
        /// A strType of "0" returns only the distinct CheckIDs. Any other value returns distinct
        /// CheckID/PositionID pairs, and a null value throws, which is logged and rethrown.
        /// </summary>
        public int GetMainData(string strType, ref DataTable dt)
        {
            int iResult = 1;
            try
            {
                string sql = string.Empty;
                if (strType.Equals("0"))
                {
                    sql = string.Format("select distinct CheckID from CheckMain where ShopID='{0}'", Esc(ent.strShopID));
                }
                else
                {
                    sql = string.Format("select distinct CheckID,PositionID from CheckMain where ShopID='{0}'", Esc(ent.strShopID));
                }

                dt = DBAccess.DBAccess.DALDir.ExecuteTable(sql);
            }
            catch (Exception ex)
            {
                iResult = 0;
                Log.WriteLog("CheckMain GetMainData Error", ex.Message);
                throw ex;
            }
            return iResult;
        }
        /// <summary>
        /// Runs the same two queries as GetMainData, but loads the result into a new table through
        /// a data reader. Failures are logged under the GetMainData label.
        /// </summary>
        public DataTable GetMainDataReader(string strType)
        {
            string sql = string.Empty;
            DataTable dt = new DataTable();
            try
            {             
                if (strType.Equals("0"))
                {
                    sql = string.Format("select distinct CheckID from CheckMain where ShopID='{0}'", Esc(ent.strShopID));
                }
                else
                {
                    sql = string.Format("select distinct CheckID,PositionID from CheckMain where ShopID='{0}'", Esc(ent.strShopID));
                }
                DBAccess.DBAccess.DALDir.ExecuteReader(sql, delegate(System.Data.IDataReader dr)
                {
                    dt.Load(dr);
                }
                );
            }
            catch (Exception ex)
            {
                Log.WriteLog("CheckMain GetMainData Error", ex.Message);
                throw ex;
            }
            return dt;
        }
        /// <summary>
        /// Appends to the caller's list without clearing it first. CheckIDs that are null or empty
        /// are left out.
        /// </summary>
        public int GetDistinctCheckID(List<string> listCheckID)
        {
            int iResult = 1;
            try
            {
                string strSql = string.Empty; 
                strSql = string.Format("select distinct CheckID from CheckMain where ShopID='{0}'", Esc(ent.strShopID));
                DBAccess.DBAccess.DALDir.ExecuteReader(strSql, delegate(IDataReader dr)
                {
                    while(dr.Read()){
                        // strSql is reused here to hold each value read. A database null becomes
                        // "" so that the length test below skips it.
                        strSql = dr.IsDBNull(0)? "" : dr.GetString(0);
                        if (strSql.Length >= 1) {
                            listCheckID.Add(strSql);
                        }
                    }       
                }
                );
            }
            catch (Exception ex)
            {
                iResult = 0;
                Log.WriteLog("CheckMain GetDistinctCheckID Error", ex.Message);
                throw ex;
            }
            return iResult;
        }
        /// <summary>
        /// Unlike GetDistinctCheckID, this keeps null positions, adding them as "" entries.
        /// </summary>
        public int GetSpeCheckIDPositionID(List<string> listPositionID)
        {
            int iResult = 1;
            try
            {
                string strSql = string.Empty;
                strSql = string.Format("select distinct PositionID from CheckMain where ShopID='{0}' and CheckID='{1}'", Esc(ent.strShopID), Esc(ent.strCheckID));
                DBAccess.DBAccess.DALDir.ExecuteReader(strSql, delegate(IDataReader dr)
                {
                    while (dr.Read())
                    {
                        strSql = dr.IsDBNull(0) ? "" : dr.GetString(0);
                        listPositionID.Add(strSql);
                    }
                }
                );
            }
            catch (Exception ex)
            {
                iResult = 0;
                Log.WriteLog("CheckMain GetSpeCheckIDPositionID Error", ex.Message);
                throw ex;
            }
            return iResult;
        }
        /// <summary>
        /// A strType of "0" deletes every position under the CheckID. Any other value deletes only
        /// the one position in ent.
        /// </summary>
        public int DeleteMainData(string strType)
        {
            int iResult = 1;
            try
            {
                string sql = string.Empty;
                if (strType.Equals("0"))
                {
                    sql = string.Format("delete from CheckMain where ShopID='{0}' and CheckID='{1}'",
                    Esc(ent.strShopID), Esc(ent.strCheckID));
                }
                else
                {
                    sql = string.Format("delete from CheckMain where ShopID='{0}' and CheckID='{1}' and PositionID='{2}'",
                    Esc(ent.strShopID), Esc(ent.strCheckID), Esc(ent.strPositionID));
                }
                // The same statement runs on both connections, DALDir first. If that first call
                // throws, the DALIndir delete does not run.
                DBAccess.DBAccess.DALDir.ExecuteNonQuery(sql, false);
                DBAccess.DBAccess.DALIndir.ExecuteNonQuery(sql, false);
            }
            catch (Exception ex)
            {
                iResult = 0;
                Log.WriteLog("CheckMain DeleteMainData Error", ex.Message);
                throw ex;
            }
            return iResult;
        }

        /// <summary>
        /// Removes every CheckMain row for ent.strShopID, on both connections in the same order as
        /// DeleteMainData.
        /// </summary>
        public int DeleteAllMainData()
        {
            int iResult = 1;
            try
            {
                string sql = string.Format("delete from CheckMain where ShopID='{0}'",
                Esc(ent.strShopID));
                DBAccess.DBAccess.DALDir.ExecuteNonQuery(sql, false);
                DBAccess.DBAccess.DALIndir.ExecuteNonQuery(sql, false);
            }
            catch (Exception ex)
            {
                iResult = 0;
                Log.WriteLog("CheckMain DeleteAllMainData Error", ex.Message);
                throw ex;
            }
            return iResult;
        }
    }
}
