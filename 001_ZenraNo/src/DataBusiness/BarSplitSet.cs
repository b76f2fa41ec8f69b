/*
 * Reads and writes rows of the BarSplitLenSet table, which hold lengths, serial positions and
 * separators for splitting a barcode, through BarSplitLenSetEntity objects. GetInUsage fills the
 * shared entLen from the row flagged InUsage=1. GetSpecifiedItem fills a caller's entity from the
 * row with a given Item. UpdateInUsage writes entLen back and makes its Item the flagged row. Both
 * readers use only the first row and copy only the columns of that row's Item layout, 1 to 4,
 * leaving other fields as they were. Errors are logged and rethrown, so callers never receive the
 * 0 return.
 */
using System;
using System.Data;
using System.Text;

using ZenraNo.DataUtility;
using ZenbeNia.PD.Data;
using ZenraNo.DBAccess;

namespace ZenraNo.DataBusiness
{
    class BarSplitSet
    {
        /// <summary>
        /// Shared between GetInUsage, which fills it, and UpdateInUsage, which writes it, so a
        /// caller can load, edit and save one setting.
        /// </summary>
        public BarSplitLenSetEntity entLen = new BarSplitLenSetEntity();

        public int GetInUsage()
        {
            // Stays 1 even when no row matches; entLen is then left unchanged.
            int iFunction = 1;
            // The reader ordinals below follow this select list: 0 Item, 1 ArtNO, 2 Style, 3
            // Color, 4 Size, 5–8 the four Serial columns, 9–10 the separators.
            string strSelect = string.Format("Select Item,ArtNO,Style,Color,Size,ArtNOSerial,StyleSerial,ColorSerial,SizeSerial,Separator1,Separator2 From BarSplitLenSet where InUsage=1");

            try
            {
                DBAccess.DBAccess.DALDir.ExecuteReader(strSelect, new ZenbeNia.PD.Data.DALayer.ReaderDelegateHandler( delegate(IDataReader dr)
                {
                    if (dr.Read())
                    {
                        // A NULL Item becomes 0, which matches no branch, so nothing else is read.
                        // Example: a row with Item=4, ArtNOSerial=1, SizeSerial=2 and Separator1
                        // "-" sets only iItem, iArtNOSerial, iSizeSerial and strSeparator1.
                        entLen.iItem = dr.IsDBNull(0)?0:dr.GetInt32(0);
                        if (entLen.iItem == 1)
                        {
                            entLen.iStyle = dr.IsDBNull(2) ? 0 : dr.GetInt32(2);
                            entLen.iColor = dr.IsDBNull(3) ? 0 : dr.GetInt32(3);
                            entLen.iSize = dr.IsDBNull(4) ? 0 : dr.GetInt32(4);
                            entLen.iStyleSerial = dr.IsDBNull(6) ? 0 : dr.GetInt32(6);
                            entLen.iColorSerial = dr.IsDBNull(7) ? 0 : dr.GetInt32(7);
                            entLen.iSizeSerial = dr.IsDBNull(8) ? 0 : dr.GetInt32(8);
                        }
                        else if (entLen.iItem == 2)
                        {
                            entLen.iArtNO = dr.IsDBNull(1) ? 0 : dr.GetInt32(1);
                            entLen.iSize = dr.IsDBNull(4) ? 0 : dr.GetInt32(4);
                            entLen.iArtNOSerial = dr.IsDBNull(5) ? 0 : dr.GetInt32(5);
                            entLen.iSizeSerial = dr.IsDBNull(8) ? 0 : dr.GetInt32(8);
                        }
                        else if (entLen.iItem == 3)
                        {
                            // Layout 3 carries no lengths, only serial positions and two
                            // separators; layout 4 uses one separator.
                            entLen.iStyleSerial = dr.IsDBNull(6) ? 0 : dr.GetInt32(6);
                            entLen.iColorSerial = dr.IsDBNull(7) ? 0 : dr.GetInt32(7);
                            entLen.iSizeSerial = dr.IsDBNull(8) ? 0 : dr.GetInt32(8);
                            entLen.strSeparator1 = dr.IsDBNull(9) ? string.Empty : dr.GetString(9);
                            entLen.strSeparator2 = dr.IsDBNull(10) ? string.Empty : dr.GetString(10);
                        }
                        else if (entLen.iItem == 4)
                        {
                            entLen.iArtNOSerial = dr.IsDBNull(5)?0:dr.GetInt32(5);
                            entLen.iSizeSerial = dr.IsDBNull(8) ? 0 : dr.GetInt32(8);
                            entLen.strSeparator1 = dr.IsDBNull(9) ? string.Empty : dr.GetString(9);
                        }
                    }
                }));
            }
            catch (Exception e)
            {
                iFunction = 0;
                DataBusiness.Log.WriteLog("BarSplitSet GetInUsage Method Error", e.Message);
                throw e;
            }

            return iFunction;
        }
        /// <summary>
        /// 获取特地条码格式录入
        /// </summary>
        /// <param name="speEnt"></param>
        public int GetSpecifiedItem(BarSplitLenSetEntity speEnt)
        {
            int iFunction = 1;
            // The row is chosen by the caller's iItem, and iItem is then reloaded from that row;
            // if no row exists, speEnt is untouched.
            string strSelect = string.Format("Select Item,ArtNO,Style,Color,Size,ArtNOSerial,StyleSerial,ColorSerial,SizeSerial,Separator1,Separator2 From BarSplitLenSet where Item={0}", speEnt.iItem);

            try
            {
                DBAccess.DBAccess.DALDir.ExecuteReader(strSelect, new ZenbeNia.PD.Data.DALayer.ReaderDelegateHandler(delegate(IDataReader dr)
                {
                    if (dr.Read())
                    {
                        // Same layout branches as GetInUsage, applied to the caller's entity
                        // instead of entLen.
                        speEnt.iItem = dr.IsDBNull(0) ? 0 : dr.GetInt32(0);
                        if (speEnt.iItem == 1)
                        {
                            speEnt.iStyle = dr.IsDBNull(2) ? 0 : dr.GetInt32(2);
                            speEnt.iColor = dr.IsDBNull(3) ? 0 : dr.GetInt32(3);
                            speEnt.iSize = dr.IsDBNull(4) ? 0 : dr.GetInt32(4);
                            speEnt.iStyleSerial = dr.IsDBNull(6) ? 0 : dr.GetInt32(6);
                            speEnt.iColorSerial = dr.IsDBNull(7) ? 0 : dr.GetInt32(7);
                            speEnt.iSizeSerial = dr.IsDBNull(8) ? 0 : dr.GetInt32(8);
                        }
                        else if (speEnt.iItem == 2)
                        {
                            speEnt.iArtNO = dr.IsDBNull(1) ? 0 : dr.GetInt32(1);
                            speEnt.iSize = dr.IsDBNull(4) ? 0 : dr.GetInt32(4);
                            speEnt.iArtNOSerial = dr.IsDBNull(5) ? 0 : dr.GetInt32(5);
                            speEnt.iSizeSerial = dr.IsDBNull(8) ? 0 : dr.GetInt32(8);
                        }
                        else if (speEnt.iItem == 3)
                        {
                            speEnt.iStyleSerial = dr.IsDBNull(6) ? 0 : dr.GetInt32(6);
                            speEnt.iColorSerial = dr.IsDBNull(7) ? 0 : dr.GetInt32(7);
                            speEnt.iSizeSerial = dr.IsDBNull(8) ? 0 : dr.GetInt32(8);
                            speEnt.strSeparator1 = dr.IsDBNull(9) ? string.Empty : dr.GetString(9);
                            speEnt.strSeparator2 = dr.IsDBNull(10) ? string.Empty : dr.GetString(10);
                        }
                        else if (speEnt.iItem == 4)
                        {
                            speEnt.iArtNOSerial = dr.IsDBNull(5) ? 0 : dr.GetInt32(5);
                            speEnt.iSizeSerial = dr.IsDBNull(8) ? 0 : dr.GetInt32(8);
                            speEnt.strSeparator1 = dr.IsDBNull(9) ? string.Empty : dr.GetString(9);
                        }
                    }
                }));
            }
            catch (Exception e)
            {
                iFunction = 0;
                DataBusiness.Log.WriteLog("BarSplitSet GetSpecifiedItem Method Error", e.Message);
                throw e;
            }

            return iFunction;
        }
        public int UpdateInUsage()
        {
            int iFunction = 1;
            try
            {
                // Every row is cleared first, so after the next statement at most the row matching
                // entLen.iItem is flagged, and none is if that Item does not exist.
                string strNoInUsage = string.Format("Update BarSplitLenSet set InUsage = 0");
                DBAccess.DBAccess.DALDir.ExecuteNonQuery(strNoInUsage, true);
                // Null becomes empty and each single quote is doubled so the value stays inside
                // its SQL literal, e.g. ' becomes ''.
                string strSeparator1 = (entLen.strSeparator1 ?? string.Empty).Replace("'", "''");
                string strSeparator2 = (entLen.strSeparator2 ?? string.Empty).Replace("'", "''");
                // All columns are written whatever the layout, so fields a layout does not use
                // store whatever entLen holds for them.
                string strInUsage = string.Format("Update BarSplitLenSet \r\n\t\t\t\t\tset InUsage = 1,ArtNO={0},Style={1},Color={2},Size={3},ArtNOSerial={4},StyleSerial={5},\r\n\t\t\t\t\tColorSerial={6},SizeSerial={7},Separator1='{8}',Separator2='{9}' where Item={10}", entLen.iArtNO, entLen.iStyle, entLen.iColor, entLen.iSize, entLen.iArtNOSerial, entLen.iStyleSerial, entLen.iColorSerial, entLen.iSizeSerial, strSeparator1, strSeparator2, entLen.iItem);
                iFunction = DBAccess.DBAccess.DALDir.ExecuteNonQuery(strInUsage, true);
                // Save runs only after both updates succeed; iFunction holds the second
                // ExecuteNonQuery's result.
                DBAccess.DBAccess.DALDir.Save();
            }
            catch (Exception e)
            {
                iFunction = 0;
                DataBusiness.Log.WriteLog("BarSplitSet UpdateInUsage Method Error", e.Message);
                throw e;
            }

            return iFunction;
        }

    }
}
