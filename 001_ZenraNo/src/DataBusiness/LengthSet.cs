/*
 * Reads and writes the active row of a LengthSet table through the public ent entity. GetInUsage
 * loads the row with InUsage=1 into ent: item 2 parses six lengths from the comma-separated
 * Content column, and item 3 reads LenMin and LenMax. UpdateInUsage clears InUsage on every row,
 * marks the rows whose Item equals ent.iItem, writes ent's values back, and then calls Save.
 * Callers fill ent before calling UpdateInUsage. Both methods log any failure and rethrow it.
 */
using System;
using System.Text;
using ZenbeNia.PD.Data;
using DataUtility = ZenraNo.DataUtility;
using DBEntity = ZenraNo.DataBusiness;
using DBAccess = ZenraNo.DBAccess;

namespace ZenraNo.DataBusiness
{
    class LengthSet
    {
        /// <summary>
        /// Shared by both methods: GetInUsage fills it and UpdateInUsage reads it. Fields that
        /// belong to the other item type keep whatever values they already had.
        /// </summary>
        public ZenraNo.DataUtility.LengthSetEntity ent = new ZenraNo.DataUtility.LengthSetEntity();

        public int GetInUsage()
        {
            int iRet = 1;
            string strSQL;

            strSQL = string.Format("Select Item,lenMin,LenMax,Content from LengthSet where InUsage=1");        
            
            try
            {

                DBAccess.DBAccess.DALDir.ExecuteReader(strSQL, dr => {

                    // Only the first matching row is read. If no row has InUsage=1, ent stays
                    // unchanged and the method still returns 1.
                    if (dr.Read())
                    {
                        ent.iItem = dr.IsDBNull(0) == true ? 0 : dr.GetInt32(0);

                        if (ent.iItem == 2)   //更换多机连接方式
                        {
                            string strTemp = dr.IsDBNull(3) == true ? String.Empty : dr.GetString(3);
                            string[] strArray = strTemp.Split(new char[] { ',' });
                            // Content must split into exactly six parts. For example,
                            // "8,10,12,13,14,18" gives iLen1=8 through iLen6=18, while "8,10"
                            // throws here. A null Content becomes an empty string, which splits
                            // into one element and also throws. Convert.ToInt32 throws on any
                            // non-numeric part.
                            if (strArray.Length != 6)
                            {
                                throw new Exception("LengthSet Lengths error!");
                            }
                            ent.iLen1 = Convert.ToInt32(strArray[0]);
                            ent.iLen2 = Convert.ToInt32(strArray[1]);
                            ent.iLen3 = Convert.ToInt32(strArray[2]);
                            ent.iLen4 = Convert.ToInt32(strArray[3]);
                            ent.iLen5 = Convert.ToInt32(strArray[4]);
                            ent.iLen6 = Convert.ToInt32(strArray[5]);
                        }
                        else if (ent.iItem == 3)  //指定条码长度
                        {
                            ent.iLenMin = dr.IsDBNull(1) == true ? 0 : dr.GetInt32(1);
                            ent.iLenMax = dr.IsDBNull(2) == true ? 0 : dr.GetInt32(2);
                        }
                    }

                });


            }
            catch (Exception err)
            {
                iRet = 0;
                Log.WriteLog("LengthSet GetInUsage Method Error", err.Message);
                throw err;
            }

            return iRet;
        }

        //更新机器选用
        public int UpdateInUsage()
        {
            int iRet = 1;
            string strSQL;
            try
            {
                // Clearing every row first means that after the next update only rows whose Item
                // equals ent.iItem have InUsage=1. If no row matches, no row is in use.
                strSQL = string.Format("Update LengthSet set InUsage = 0");
                DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSQL, true);

                // Both the min/max pair and all six lengths are written whatever the item is, so
                // Content keeps the six-part form that GetInUsage parses.
                strSQL = string.Format("Update LengthSet set InUsage = 1,LenMin={0},LenMax={1},content='{2}' where Item={3}", ent.iLenMin, ent.iLenMax, string.Format("{0},{1},{2},{3},{4},{5}",
                                                            ent.iLen1, ent.iLen2, ent.iLen3, ent.iLen4, ent.iLen5, ent.iLen6), ent.iItem);

                // The return value now comes from this second statement rather than staying 1.
                iRet = DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSQL, true);
                // Reached only if both updates succeed; an exception in either one skips Save.
                DBAccess.DBAccess.DALDir.Save();
            }
            catch (Exception err)
            {
                iRet = 0;
                Log.WriteLog("LengthSet UpdateInUsage Method Error", err.Message);
                throw err;

            }
            return iRet;
        }
    }
}
