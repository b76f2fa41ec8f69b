/*
 * Reads and writes the encrypted password and its prompt for one user level in the Users table,
 * using ValidEncrypt to convert between the stored text and the password held in ent. Callers set
 * ent.iUserLevel first. They then call GetSpePassword to fill ent.strPassword and
 * ent.strPwdPrompt, or set those fields and call UpdateSpePassword to save them. Both methods log
 * and rethrow on failure.
 */
using System;
using System.Text;
using System.Data;

namespace ZenraNo.DataBusiness
{
    public class Users
    {
        #region implement

        public DataUtility.UserEntity ent = new DataUtility.UserEntity();
        public int GetSpePassword()
        {
            int rtn = 1;
            try
            {
                string strSql;
                strSql = string.Format("Select Password,PwdPrompt from Users where UserLevel={0}",
                                       ent.iUserLevel);
                DBAccess.DBAccess.DALDir.ExecuteScalar(strSql);
                DBAccess.DBAccess.DALDir.ExecuteReader(strSql, delegate(System.Data.IDataReader dr)
                    {
                        // Only the first matching row is read; when no row matches, ent keeps
                        // whatever password and prompt it already held.
                        if (dr.Read())
                        {
                            byte[] pwdSave = new byte[360];
                            byte[] pwdEncryptedSave = new byte[360];
                            string strPwdbyte = string.Empty;
                            // A null column becomes empty text, so decryption then works on an
                            // empty input and the password comes out empty.
                            strPwdbyte = dr.IsDBNull(0) ? string.Empty : dr.GetString(0);
                            pwdSave = System.Text.Encoding.ASCII.GetBytes(strPwdbyte);
                            // The stored text is turned into ASCII bytes and decrypted into a
                            // fixed 360-byte buffer; Trim('\0') then strips the unused zero
                            // padding from the decoded result.
                            ValidEncrypt.DecryptAll(pwdSave, pwdEncryptedSave, 360);
                            ent.strPassword = (System.Text.Encoding.ASCII.GetString(pwdEncryptedSave, 0, pwdEncryptedSave.Length)).Trim('\0');
                            ent.strPwdPrompt = dr.IsDBNull(1) ? string.Empty : dr.GetString(1);
                        }
                    }
                );
            }
            catch (Exception ex)
            {
                rtn = 0;
                Log.WriteLog("Users GetSpePassword Error", ex.Message);
                throw ex;
            }
            return rtn;
        }
        public int UpdateSpePassword()
        {
            int rtn = 0;
            try
            {
                byte[] pwdSave = new byte[128];
                byte[] pwdEncryptedSave = new byte[224];            

                pwdSave = System.Text.Encoding.ASCII.GetBytes(ent.strPassword);
                // Encryption writes into a 224-byte buffer whose zero padding is trimmed off. From
                // here on ent.strPassword holds the encrypted text rather than the plain password,
                // even if the update below fails.
                ValidEncrypt.EncryptAll(pwdSave, pwdEncryptedSave, 224);
                ent.strPassword = (System.Text.Encoding.Default.GetString(pwdEncryptedSave, 0, pwdEncryptedSave.Length)).Trim('\0');

                string strSql;
                strSql = string.Format("Update Users Set Password='{0}',PwdPrompt='{1}' where UserLevel={2}",
                                       ent.strPassword.Replace("'", "''"),
                                       (ent.strPwdPrompt ?? string.Empty).Replace("'", "''"), ent.iUserLevel);              
                // The value ExecuteNonQuery reports is handed back to the caller unchanged.
                rtn = DBAccess.DBAccess.DALDir.ExecuteNonQuery(strSql, false);
            }
            catch (Exception ex)
            {
                Log.WriteLog("Users UpdateSpePassword Error", ex.Message);
                throw ex;
            }
            return rtn;
        }
        #endregion
    }
}
