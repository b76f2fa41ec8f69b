/*
 * Records and clears entries in the CreateAndDelLog table, sending each statement to both DALDir
 * and DALIndir so the two data sources get the same change. Callers fill ent before InsertLog,
 * while DeleteAllLog needs no input. Failures are logged through Log.WriteLog and then rethrown.
 */
using System;

namespace ZenraNo.DataBusiness
{
    public class CreateAndDelLog
    {
        #region implement
        public DataUtility.CreateAndDelLogEntity ent = new DataUtility.CreateAndDelLogEntity();
        public int InsertLog()
        {
            int rtn = 1;
            try 
            {
                string strSql = string.Empty;
                // Single quotes are doubled so the values stay inside their SQL string literals,
                // and null becomes empty text; for example, it's is written as 'it''s'.
                strSql = string.Format(@"insert into CreateAndDelLog(Login,Content) values('{0}','{1}')",
                                       (ent.strLogin ?? string.Empty).Replace("'", "''"),
                                       (ent.strContent ?? string.Empty).Replace("'", "''"));

                DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSql, false);
                // DALIndir runs only after DALDir has succeeded, so if this call throws, the row
                // already written through DALDir stays.
                DBAccess.DBAccess.DALIndir.ExecuteNonQuery(strSql, false);
            }
            catch (Exception ex)
            {
                rtn = 0;
                Log.WriteLog("CreateAndDelLog InsertLog Error:", ex.Message);
                throw ex;
            }
            return rtn;
        }

        public int DeleteAllLog()
        {
            int rtn = 1;
            try
            {
                string strSql = string.Empty;
                strSql = @"delete from CreateAndDelLog";
                DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSql, false);
                DBAccess.DBAccess.DALIndir.ExecuteNonQuery(strSql, false);
            }
            catch (Exception ex)
            {
                rtn = 0;
                Log.WriteLog("CreateAndDelLog DeleteAllLog Error:", ex.Message);
                throw ex;
            }
            return rtn;
        }
        #endregion
    }
}
