/*
 * Loads the enabled verification entries into a list, lets callers change that list, and writes it
 * back to the database, all through the shared DBAccess.DALDir. GetVerifyWay refills listVeri from
 * the VerifyWay table, and UpdateInUsage writes the list back, so it should run after a load.
 * GetInUsage reads the default Item from BarVerifyWay instead. Each method logs a failure, sets
 * its result to 0 and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZenraNo.DataUtility;
using ZenraNo.DBAccess;

namespace ZenraNo.DataBusiness
{
    class VerifyWay
    {
        public List<VerifyWayEntity> listVeri = new List<VerifyWayEntity>();

        private static VerifyWay _instance;
        private VerifyWay() { }
        /// <summary>
        /// Creates the instance on first call and returns that same object afterwards, so every
        /// caller shares one listVeri.
        /// </summary>
        public static VerifyWay GetInstance()
        {
            if (_instance == null)
            {
                _instance = new VerifyWay();
            }
            return _instance;
        }
        //获取系统默认方式
        public int GetInUsage(ref int iValue)
        {
            int iResult = 1;
            // Stays 4 when the query finds no row; the return value is 1 on success.
            iValue = 4;
            string sCmd = string.Format("Select Item from BarVerifyWay where InUsage=1");
            try
            {
                object otemp = DBAccess.DBAccess.DALDir.ExecuteScalar(sCmd);
                if (otemp != null)
                {
                    iValue = Convert.ToInt32(otemp.ToString());
                }
            }
            catch (Exception ex)
            {
                iResult = 0;
                Log.WriteLog("VerifyWay GetInUsage Method Error", ex.Message);
                throw ex;
            }
            return iResult;
        }

        public int UpdateInUsage(int func)
        {
            int iResult = 1;
            try
            {
                string sCmd = string.Empty;
                // Any other func, or an empty list, skips every update and returns 1.
                if ((func == 0 || func == 1) && listVeri.Count > 0)
                {
                    // Clearing every flag first means items left out of listVeri end up disabled.
                    sCmd = string.Format("Update VerifyWay set InUsage = 0");
                    DBAccess.DBAccess.DALDir.ExecuteNonQuery(sCmd, true);
                    string strItem = string.Empty;
                    foreach (VerifyWayEntity en in listVeri)
                    {
                        // For items 10, 31 and 52 this builds "10,31,52" once the trailing comma
                        // is cut.
                        strItem += en.iItem.ToString();
                        strItem += ",";
                    }
                    if (strItem.Length > 0)
                        strItem = strItem.Substring(0, strItem.Length - 1);
                    sCmd = string.Format("Update VerifyWay set InUsage = 1 where Item in ({0})", strItem);
                    // iResult ends up as the count from the last update that runs.
                    iResult = DBAccess.DBAccess.DALDir.ExecuteNonQuery(sCmd, true);
                    // Integer division matches Items 30 to 59, for example 31 / 30 = 1, and Find
                    // takes the first such entry.
                    VerifyWayEntity enCode = listVeri.Find(en => en.iItem / 30 == 1);
                    if (enCode != null)
                    {
                        sCmd = string.Format("Update VerifyWay set value = '{0}' where Item ={1}", EscapeSql(enCode.strValue), enCode.iItem);
                        iResult = DBAccess.DBAccess.DALDir.ExecuteNonQuery(sCmd, true);
                    }
                    // Matches Items 50 to 99, so an Item from 50 to 59 also matches the check
                    // above.
                    VerifyWayEntity enWeight = listVeri.Find(en => en.iItem / 50 == 1);
                    if (enWeight != null)
                    {
                        sCmd = string.Format("Update VerifyWay set value = '{0}' where Item ={1}", EscapeSql(enWeight.strValue), enWeight.iItem);
                        iResult = DBAccess.DBAccess.DALDir.ExecuteNonQuery(sCmd, true);
                    }
                    // Save runs only after the updates above have all run without an exception.
                    DBAccess.DBAccess.DALDir.Save();
                }
            }
            catch (Exception ex)
            {
                iResult = 0;
                ZenraNo.DataBusiness.Log.WriteLog("VerifyWay UpdateInUsage Method Error", ex.Message);
                throw ex;
            }
            return iResult;
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value fits inside a quoted SQL literal: O'Neil
            // becomes O''Neil, and null becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取启用的校验方式
        /// </summary>
        public int GetVerifyWay()
        {
            int iResult = 1;
            string strCmd = string.Format("Select InUsage,Item,Value from VerifyWay where InUsage = 1 Order by Item");
            listVeri.Clear();
            try
            {
                DBAccess.DBAccess.DALDir.ExecuteReader(strCmd, delegate(System.Data.IDataReader dr)
                {
                    while (dr.Read())
                    {
                        VerifyWayEntity ven = new VerifyWayEntity();
                        // A null Item is stored as 0 and a null Value as an empty string.
                        ven.iItem = dr.IsDBNull(1) ? 0 : dr.GetInt32(1);
                        ven.strValue = dr.IsDBNull(2) ? string.Empty : dr.GetString(2);
                        // The list is refilled on each load; UpdateInUsage writes it back.
                        listVeri.Add(ven);
                    }
                });
            }
            catch (Exception ex)
            {
                iResult = 0;
                ZenraNo.DataBusiness.Log.WriteLog("GetVerifyWay Method Error", ex.Message);
                throw ex;
            }
            return iResult;
        }
    }
}
