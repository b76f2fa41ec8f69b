/*
 * Copies, backs up, fills and repairs SQL Server Compact database files for the two data layers
 * DALDir and DALIndir, through one lazily created instance. TransferFromDirToIndir overwrites the
 * DALIndir database file with PD.sdf from the assembly folder. ReplaceSDFBySavedConfigSDF copies
 * PD.sdf into a BackDB subfolder and then persists a config flag. TransferFromIndirToDir reads
 * checkDetail rows from DALIndir and writes header rows and summed detail rows into DALDir. The
 * public methods return 1 on success and 0 otherwise, and they log the exception message instead
 * of throwing.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data;
using ZenbeNia.PD.Data;
using ZenraNo.DBAccess;
using ZenraNo.Config;

namespace ZenraNo.DataBusiness
{
    public class SDFDataProcess
    {
        /// <summary>
        /// Created on the first GetInstance call; the private constructor leaves GetInstance as the
        /// only way to get an instance.
        /// </summary>
        private static SDFDataProcess _instance;
        private SDFDataProcess()
        {

        }
        public static SDFDataProcess GetInstance()
        {
            if (_instance == null)
            {
                _instance = new SDFDataProcess();
            }
            return _instance;
        }

        /// <summary>
        /// 替换指定sdf文件
        /// </summary>
        /// <returns></returns>
        public int ReplaceSDFBySavedConfigSDF()
        {
            int re = 1;
            try
            {
                
                string curpath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);

                // Exact, case-sensitive string comparison: a differing trailing backslash or
                // letter case also returns 0 without copying anything.
                if (!curpath.Equals(DBAccess.DBAccess.DALDir.AbsolutePath))
                {
                    return 0;
                }

                string srcsdf = string.Format("{0}\\{1}", DBAccess.DBAccess.DALIndir.AbsolutePath, DBAccess.DBAccess.DALIndir.SqlceDatabaseName);
                string bakpofileLogic = string.Format("{0}\\BackDB\\PD.sdf", curpath);

                // File.Copy without overwrite throws when the target exists, hence the delete
                // first; a missing BackDB folder also throws and ends in a return of 0.
                if (!File.Exists(bakpofileLogic))
                {
                    File.Copy(string.Format("{0}\\PD.sdf", curpath), bakpofileLogic);
                }
                else
                {
                    File.Delete(bakpofileLogic);
                    File.Copy(string.Format("{0}\\PD.sdf", curpath), bakpofileLogic);
                }

                // Reached only after the copy succeeded, so the flag is never saved for a failed
                // backup.
                ConfigLogic.Instance.Param.ReplaceIndirDB = "1";
                ConfigLogic.Instance.SaveConfig();
            }
            catch (Exception ex)
            {
                Log.WriteLog("TransferFromDirToIndir Error:", ex.Message);
                re = 0;
            }
            return re;
        }

        public int TransferFromIndirToDir()
        {
            string sql = string.Empty;
            int re = 1;
            try
            {
                // One row per distinct shop, check and position triple, each becoming one
                // CheckMain row.
                sql = "Select distinct shopID,CheckID,PositionID from checkDetail";
                string strTableDetail = "checkDetail";
                string strTmp = string.Empty;
                DBAccess.DBAccess.DALIndir.ExecuteReader(sql, delegate(IDataReader dr)
                    {
                        while (dr.Read())
                        {
                 // NULL columns become empty strings and single quotes are doubled so values such
                 // as O'Neil stay inside the SQL literals.
                 strTmp=string.Format("insert into CheckMain(shopID,CheckID,PositionID) values('{0}','{1}','{2}')",dr.IsDBNull(0)?"":dr.GetString(0).Replace("'", "''"),
                     dr.IsDBNull(1)?"":dr.GetString(1).Replace("'", "''"),dr.IsDBNull(2)?"":dr.GetString(2).Replace("'", "''"));
                            DBAccess.DBAccess.DALDir.ExecuteNonQuery(strTmp, true);
                        }
                        // Called once, after every header row has been inserted.
                        DBAccess.DBAccess.DALDir.Save();
                    });

                
                // Groups on all descriptive columns, summing CheckNum and keeping the earliest
                // check time, so rows for one barcode at one position with counts 2 and 3 become
                // one row with Num 5.
                sql = "Select ShopID,CheckID,PositionID,GdBar,Sum(CheckNum) Num,GdArtNO,GdStyle,GdColorID,GdSizeID,\r\n\t\t\t\t\t\tMin(checkTime) CheckTime,\r\n\t\t\t\t\t\t  GdName,GdColorName,GdSizeName,Property1,Property2,GdStock,GdPrice,ReservedMg \r\n\t\t\t\t\t\tfrom CheckDetail Group by ShopID,CheckID,PositionID,GdBar,GdArtNO,GdStyle,GdColorID,GdSizeID,\r\n\t\t\t\t\t\t  GdName,GdColorName,GdSizeName,Property1,Property2,GdStock,GdPrice,ReservedMg";
                // Reused as the select that BulkCopy opens on DALDir; its column order must match
                // the ordinals 0 to 17 set below and the column order of the grouped query.
                strTableDetail = "Select ShopID,CheckID,PositionID,GdBar,CheckNum,GdArtNO,GdStyle,GdColorID,GdSizeID,\r\n\t\t\t\t\t\t\t\t\tCheckTime,\r\n\t\t\t\t\t\t\t\t  GdName,GdColorName,GdSizeName,Property1,Property2,GdStock,GdPrice,ReservedMg from CheckDetail";
                DBAccess.DBAccess.DALIndir.ExecuteReader(sql, delegate(IDataReader dr)
                    {
                        // The DALIndir reader stays open while the DALDir result set is filled
                        // from it row by row.
                        DBAccess.DBAccess.DALDir.BulkCopy(strTableDetail, false, delegate(SqlCeResultSet rsSet,SqlCeUpdatableRecord rd)
                        {
                            while (dr.Read())
                            {


                                rd.SetValue(0, dr.IsDBNull(0) ? "" : dr.GetString(0));
                                rd.SetValue(1, dr.IsDBNull(1) ? "" : dr.GetString(1));
                                rd.SetValue(2, dr.IsDBNull(2) ? "" : dr.GetString(2));
                                rd.SetValue(3, dr.IsDBNull(3) ? "" : dr.GetString(3));
                                // The summed Num column is read as Int32.
                                rd.SetValue(4, dr.IsDBNull(4) ? 0 : dr.GetInt32(4));
                                rd.SetValue(5, dr.IsDBNull(5) ? "" : dr.GetString(5));
                                rd.SetValue(6, dr.IsDBNull(6) ? "" : dr.GetString(6));
                                rd.SetValue(7, dr.IsDBNull(7) ? "" : dr.GetString(7));
                                rd.SetValue(8, dr.IsDBNull(8) ? "" : dr.GetString(8));
                                // A NULL check time is replaced with the current time.
                                rd.SetValue(9, dr.IsDBNull(9) ? DateTime.Now : dr.GetDateTime(9));
                                rd.SetValue(10, dr.IsDBNull(10) ? "" : dr.GetString(10));
                                rd.SetValue(11, dr.IsDBNull(11) ? "" : dr.GetString(11));
                                rd.SetValue(12, dr.IsDBNull(12) ? "" : dr.GetString(12));
                                rd.SetValue(13, dr.IsDBNull(13) ? "" : dr.GetString(13));
                                rd.SetValue(14, dr.IsDBNull(14) ? "" : dr.GetString(14));
                                rd.SetValue(15, dr.IsDBNull(15) ? 0 : dr.GetInt32(15));
                                // Goes through the value's string form, so any numeric source type
                                // is converted to decimal.
                                rd.SetValue(16, dr.IsDBNull(16) ? 0 : Convert.ToDecimal(dr.GetValue(16).ToString()));
                                rd.SetValue(17, dr.IsDBNull(17) ? "" : dr.GetString(17));
                                // The same record object is filled again for every source row and
                                // inserted each time.
                                rsSet.Insert(rd);
                            }
                        });
                    });
            }
            catch (Exception ex)
            {
                re = 0;
                Log.WriteLog("TransferFromIndirToDir Error:", ex.Message);
            }
            return re;
        }
        public int RepairDB(IDALayer dal)
        {
            try
            {
                SqlCeEngine sqlEngine = new SqlCeEngine();
                // Repairs the database named by this layer's connection string, asking the engine
                // to keep corrupted rows it can recover.
                sqlEngine.Repair(dal.ConnectionString, RepairOption.RecoverCorruptedRows);
            }
            catch (Exception ex)
            {
                Log.WriteLog("RepairDB Error:", ex.Message);
                return 0;
            }
            return 1;
        }

        public int TransferFromDirToIndir()
        {
            int re = 1;
            try
            {

                string curpath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);

                string strsdfcurpath = string.Format("{0}\\{1}", DBAccess.DBAccess.DALDir.AbsolutePath, DBAccess.DBAccess.DALDir.SqlceDatabaseName);
                string strsdfindir = string.Format("{0}\\{1}", DBAccess.DBAccess.DALIndir.AbsolutePath, DBAccess.DBAccess.DALIndir.SqlceDatabaseName);

                // Same delete-then-copy step as the backup; the source is PD.sdf in the assembly
                // folder, and any existing DALIndir file is replaced.
                if (!File.Exists(strsdfindir))
                {
                    File.Copy(string.Format("{0}\\PD.sdf", curpath), strsdfindir);
                }
                else
                {
                    File.Delete(strsdfindir);
                    File.Copy(string.Format("{0}\\PD.sdf", curpath), strsdfindir);
                }
            }
            catch (Exception ex)
            {
                re = 0;
                Log.WriteLog("TransferFromDirToIndir Error:", ex.Message);
            }
            return re;
        }
    }
}
