/*
 * Needs two arguments and stops after a usage line otherwise. It then prints the UtilDll queries,
 * a round trip of the first argument through Encrypt and Decrypt keyed by the second, and the
 * result of one LogDll write.
 */
using System;
using DataWipe;

namespace DllExample
{
    /// <summary>
    /// Calls the DLL part: what UtilDll reads through WMIC, a text encrypted and decrypted with a
    /// password, and a line written with LogDll.WriteLog.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: DllExample TEXT PASSWORD");
                return;
            }
            // All queries share these six strings by ref, so a query that leaves one unassigned
            // prints whatever the previous query put there.
            string a = "", b = "", c = "", d = "", e = "", f = "";
            Console.WriteLine("GetMcInfo: " + UtilDll.GetMcInfo(ref a, ref b) + " [" + a + "] [" + b + "]");
            Console.WriteLine("GetMcInfoHdd: " + UtilDll.GetMcInfoHdd(ref a, ref b) + " [" + a + "] [" + b + "]");
            Console.WriteLine("GetMcInfoSw: " + UtilDll.GetMcInfoSw(ref a, ref b, ref c, ref d) + " [" + a + "] [" + b + "] [" + c + "] [" + d + "]");
            Console.WriteLine("GetMcInfoSt: " + UtilDll.GetMcInfoSt(ref a) + " [" + a + "]");
            Console.WriteLine("GetMcInfoHW: " + UtilDll.GetMcInfoHW(ref a, ref b, ref c, ref d, ref e, ref f) + " [" + a + "] [" + b + "] [" + c + "] [" + d + "] [" + e + "] [" + f + "]");

            string encrypted = args[0].Encrypt(args[1]);
            Console.WriteLine("Encrypted: " + encrypted);
            Console.WriteLine("Decrypted: " + encrypted.Decrypt(args[1]));
            Console.WriteLine("WriteLog: " + LogDll.WriteLog("DllExample ran at " + DateTime.Now));
        }
    }
}
