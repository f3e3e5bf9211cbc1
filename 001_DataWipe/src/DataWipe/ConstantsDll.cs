 /*
  * Holds the application's shared settings as public static fields: display names, a file
  * extension, a config file name, web links, about-box text, key strings, tooltip texts, and
  * mutable run state such as totals, timestamps and a flag. None of them are readonly or const, so
  * any code can reassign them at run time.
  */
 using System;

namespace DataWipe
{
    public class ConstantsDll
    {
        /// <summary>
        /// PRODUCTNAME and STANDARD_PRODUCTNAME hold the same text in separate fields, so changing
        /// one leaves the other as it is.
        /// </summary>
        public static string PRODUCTNAME = "DataWipe by Obrotia";
        public static string PRODUCTNAMEDEMO = "DataWipe by Obrotia (Trial Version)";
        public static string PRODUCTNAMEDIR = "DataWipe";
        public static string PRODUCTNAMEFORIMAGE1 = "DataWipe";
        public static string PRODUCTNAMEFORIMAGE2 = "by Obrotia";
        /// <summary>
        /// The extension includes its leading dot, so it can be appended to a file name directly,
        /// for example as the extension argument of FileHelper.GetUniqueFileName.
        /// </summary>
        public static string FILEEXT = ".Abe";
        public static string CONFIGFILE = "DataWipe.ini";
        public static string WEBSITE = "http://www.vendor.example/products_ah6.php";
        public static string HELPURL = "http://www.vendor.example/updates/DataWipe/DataWipe.pdf";
        public static string SUPPORTURL = "http://www.vendor.example/support_ah6.php";
        public static string BUYURL = "http://www.vendor.example/products_ah6.php";
        public static string ABOUTUS_VERSION = "Version: 5.5";
        public static string ABOUTUS_COPYRIGHT = "Copyright © 2004-2017 by Obrotia";
        public static string ABOUTUS_TEXT3 = "";
        public static string SECURITY_KEY = "<SECURITY_KEY>";
        public static string STRING_DATA = "<STRING_DATA>";
        public static int newKeyChar = 1024;
        public static string PROFILE_TEXT1 = "";
        public static string PROFILE_TEXT2 = "";
        public static string PROFILE_TEXT3 = "";
        public static string EXPORT_TYPE = "";
        /// <summary>
        /// totSize and totSec start at zero and, as static fields, keep whatever value was last
        /// assigned.
        /// </summary>
        public static double totSize = 0;
        public static long totSec = 0;
        /// <summary>
        /// Both DateTime fields stay at DateTime.MinValue until assigned, while strDateTimeStart
        /// starts as an empty string.
        /// </summary>
        public static DateTime CurrentDateTime;
        public static DateTime CurrentDateTime1;
        public static string strDateTimeStart = "";
        public static int HASHCODE1 = 0;
        public static string STANDARD_PRODUCTNAME = "DataWipe by Obrotia";
        public static string PRO_PRODUCTNAME = "DataWipe Professional by Obrotia";
        public static string ENC_DEC_KEY = "<ENC_DEC_KEY>";
        /// <summary>
        /// Built once when the type is initialised; Environment.NewLine makes the line breaks
        /// follow the platform the program runs on.
        /// </summary>
        public static string FILE_MASK_TOOLTIP_TEXT = "Use these patterns for wildcards:" + Environment.NewLine +
                                                  Environment.NewLine +
                                                  "* - (asterisk) can be replaced with any character - even none. E.g. : pic*.png will find pic.png, pics.png, pictures.png etc." + Environment.NewLine +
                                                   "? - ( question mark) can replace exactly one character. E.g. : pic?.png will find pic1.png, picD.png, picE.png but not pic.png" + Environment.NewLine + Environment.NewLine + "Every empty pattern will be used as default value '*.*'.";

        public static string DATA_TEXT_TOOLTIP_TEXT = "This can be any text. It will be copied 2 MB long into every choosen file. You can set this text also in the settings menu." + 
                                                 Environment.NewLine + Environment.NewLine +
                                                 "It is not recommend to wipe with less than 2 MB data.";

        public static bool reportFlagG = true;
    }
}
