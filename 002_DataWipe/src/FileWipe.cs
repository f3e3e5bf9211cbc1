using System;
using System.IO;

namespace DataWipe
{
    /// <summary>
    /// The licence part that ActivateLicDlg creates and calls.
    /// </summary>
    public class FileWipe
    {
        /// <summary>
        /// The key for an e-mail: upper-case hex of a key derived from the lower-cased e-mail, the
        /// key type and SECURITY_KEY.
        /// </summary>
        public string GetEncryptedEmail(string email, int keyType)
        {
            return Convert.ToHexString(Security.CreateKey(email.ToLower() + keyType + ConstantsDll.SECURITY_KEY, 8));
        }

        /// <summary>
        /// Stores the status, encrypted, in CONFIGFILE in the product folder; false when it cannot
        /// be written.
        /// </summary>
        public bool ActivateLic(int status)
        {
            try
            {
                string apppath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                apppath = apppath + @"\" + ConstantsDll.PRODUCTNAMEDIR + @"\" + ConstantsDll.CONFIGFILE;
                File.WriteAllText(apppath, status.ToString().Encrypt(ConstantsDll.ENC_DEC_KEY));
                return true;
            }
            catch (Exception ex)
            {
                string str = string.Format("{0} exception caught", ex);
                LogDll.WriteErrorLog(" " + str + " in FW.ActivateLic");
                return false;
            }
        }
    }
}
