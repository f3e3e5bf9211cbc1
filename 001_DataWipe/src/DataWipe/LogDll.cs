using System;
using System.IO;


namespace DataWipe
{
    //clase Log
    public class LogDll
    {
        public LogDll()
        {
        }
        //funcion para escribir un mensaje en el Log. Este, se almacena en la carpeta de datos de aplicaciones, en Log.txt
        public static bool WriteLog(string strMessage)
        {
            // Any failure is swallowed and reported as false, so callers must check the result.
            // FileMode.Append creates Log.txt if absent but not the product folder, so a missing
            // folder also returns false.
            try
            {
                //obtener carpeta de datos de aplicaciones
                string apppath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                // Complete full name of archive/file de LOG
                apppath = apppath + @"\" + ConstantsDll.PRODUCTNAMEDIR + @"\Log.txt";
                //abrimos archivo
                FileStream fileStream = new FileStream(apppath, FileMode.Append, FileAccess.Write);
                StreamWriter streamWriter = new StreamWriter(fileStream);
                //Insertamos el mensaje
                streamWriter.WriteLine(strMessage);
                //Cerramos archivo
                streamWriter.Close();
                fileStream.Close();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same as WriteLog but appends to "&lt;PRODUCTNAMEDIR&gt;_Error.txt" in the same folder.
        /// Each line is prefixed with the local time, formatted by the current culture.
        /// </summary>
        public static bool WriteErrorLog(string strMessage)
        {
            try
            {
                //obtener carpeta de datos de aplicaciones
                string apppath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                // Complete full name of archive/file de LOG
                apppath = apppath + @"\" + ConstantsDll.PRODUCTNAMEDIR + @"\" + ConstantsDll.PRODUCTNAMEDIR + @"_Error.txt";
                //abrimos archivo
                FileStream fileStream = new FileStream(apppath, FileMode.Append, FileAccess.Write);
                StreamWriter streamWriter = new StreamWriter(fileStream);
                //Insertamos el mensaje
                streamWriter.WriteLine(DateTime.Now.ToString() + " - " + strMessage);
                //Cerramos archivo
                streamWriter.Close();
                fileStream.Close();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


    }
}
