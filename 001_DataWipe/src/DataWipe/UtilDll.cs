/*
 * Runs the Windows WMIC command-line tool with fixed queries and reads back disk, operating
 * system, file system and computer details as plain strings. Each method starts WMIC with
 * redirected standard output and reads it line by line. For each expected "Key=" it takes the
 * trimmed text after the last '=' on that line, stores it in a ref parameter, and returns 0 on
 * success or -1 if anything throws. The methods share no state, so they can be called in any
 * order.
 */
using System;
using System.Diagnostics;

namespace DataWipe
{
    /// <summary>
    /// Has only static methods; the public constructor sets up nothing, so there is no need to
    /// create an instance.
    /// </summary>
    public class UtilDll
    {
        public UtilDll()
        {}


        /// <summary>
        /// Metodo para obtener datos del equipo mediante WMIC
        /// </summary>
        /// <param name="DiskModel"></param>
        /// <param name="DiskSerial"></param>
        /// <returns></returns>
        public static int GetMcInfo(ref string DiskModel, ref string DiskSerial)
        {
            // Both outputs are cleared before the try, so on a -1 return the caller sees empty
            // strings, or any value already read before the exception.
            DiskModel = "";     // Modelo del disco
            DiskSerial = "";    // Numero serial del disco
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = @"WMIC";
                psi.UseShellExecute = false;
                //Procesos
                psi.Arguments = "path Win32_DiskDrive get Model, SerialNumber /value";

                // Standard output must be redirected, with UseShellExecute false, for
                // proc.StandardOutput to be readable below.
                psi.RedirectStandardOutput = true;

                using Process proc = Process.Start(psi);

                // Each pass reads one line and tests it against every key, so the order of keys in
                // the output does not matter. Blank lines match no key and are skipped. If the
                // output is empty, ReadLine returns null, IndexOf throws, and the catch returns
                // -1.
                while (true)
                {
                    string outputHWmic;
                    //obtenemos resultado del comando wmic
                    outputHWmic = proc.StandardOutput.ReadLine();  
                    //Buscar la informacion que requerimos

                    int index = outputHWmic.IndexOf("Model=");
                    if ( index != -1 )
                    {
                        // Takes the text after the last '=' sign, trimmed: "Model= ABC " gives "ABC".
                        int lastPos = outputHWmic.LastIndexOf('=');
                        string val = outputHWmic.Substring(lastPos + 1).Trim();
                        // There is no first-match flag here, so with several drives each later
                        // Model= line overwrites DiskModel. For two disks listed as "Model=A" then
                        // "Model=B", the result is "B".
                        DiskModel = val;
                    }

                    int index2 = outputHWmic.IndexOf("SerialNumber=");
                    if (index2 != -1)
                    {
                        // Same rule as for Model: the text after the last '=' sign of the line.
                        int lastPos = outputHWmic.LastIndexOf('=');
                        string valor = outputHWmic.Substring(lastPos + 1).Trim();
                        DiskSerial = valor;
                    }

                    // The end-of-stream test comes after the line is handled, so the last line
                    // read is still parsed before the loop exits.
                    if (proc.StandardOutput.EndOfStream) break;
                }
                // The output is read to the end before waiting, so WMIC never blocks on a full
                // output pipe while this thread waits for it to exit.
                proc.WaitForExit();
                proc.Close();

                return 0;
            }
            catch (Exception ex)
            {
                string message = string.Format("Error: {0}", ex);
                // Any failure returns -1: WMIC not found, null output, or a failed read. The
                // exception text is not passed back to the caller.
                return -1;            
            }
        }

        /// <summary>
        /// Metodo para obtener datos del Disco duro del equipo
        /// </summary>
        /// <param name="HddModel"></param>
        /// <param name="HddCap"></param>
        /// <returns></returns>
        public static int GetMcInfoHdd(ref string HddModel, ref string HddCap)
        {
            // Only the first Model= and Size= lines are kept; later matches are ignored
            // through the flags below.
            HddModel = "";        // Modelo
            HddCap = "";        // Capacidad
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = @"WMIC";
                psi.UseShellExecute = false;
                //Procesos
                psi.Arguments = "diskdrive get Model, Size /value";

                psi.RedirectStandardOutput = true;

                using Process proc = Process.Start(psi);
                string outputHWmic;
                // Each flag goes from 0 to 1 on the first match, so for "Model=A", "Model=B"
                // HddModel stays "A". Model and size are tracked separately, so with several
                // drives they come from the first Model= line and the first Size= line.
                int IdentifyStrings = 0;
                int capacityStrings = 0;
                while (true)
                {
                    //obtenemos resultado del comando wmic
                    outputHWmic = proc.StandardOutput.ReadLine();
                    //Buscar la informacion que requerimos

                    int index = outputHWmic.IndexOf("Model=");
                    if (index != -1)
                    {
                        if (IdentifyStrings == 0)
                        {
                            int lastpos = outputHWmic.LastIndexOf("=");
                            // Only the text after the last '=' is kept, so a value that itself
                            // holds '=' loses its first part: "Model=X=Y" gives "Y".
                            string value = outputHWmic.Substring(lastpos + 1);
                            HddModel = value.Trim();
                            IdentifyStrings = 1;

                        }
                    }
                    // Obtenemos la capacidad
                    int index2 = outputHWmic.IndexOf("Size=");
                    if (index2 != -1)
                    {
                        if (capacityStrings == 0)
                        {
                            int lastpos = outputHWmic.LastIndexOf("=");
                            string value = outputHWmic.Substring(lastpos + 1);
                            // Size is kept as the raw digit string from WMIC and is not converted
                            // to a number, so the caller must parse it.
                            HddCap = value.Trim();
                            capacityStrings = 1;

                        }
                    }

                    if (proc.StandardOutput.EndOfStream) break;
                }
                proc.WaitForExit();
                proc.Close();

                return 0;
            }
            catch (Exception ex)
            {
                string message = string.Format("Error: {0}", ex);
                return -1;
            }
        }


        /// <summary>
        /// Metodo para obtener datos del Software del equipo
        /// </summary>
        /// <param name="OS"></param>
        /// <param name="BV"></param>
        /// <param name="CN"></param>
        /// <param name="UN"></param>
        /// <returns></returns>
        public static int GetMcInfoSw(ref string OS, ref string BV, ref string CN, ref string UN)
        {
            // Four outputs are reset to empty before the query; each is filled only when its own
            // key shows up in the output.
            OS = "";        // SO
            BV = "";        // Build version
            CN = "";        // Registred Name
            UN = "";        // SYSTEM USER NAME
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = @"WMIC";
                psi.UseShellExecute = false;
                //Procesos
                psi.Arguments = "os get OSArchitecture, BuildNumber, RegisteredUser, SystemDirectory /value";

                psi.RedirectStandardOutput = true;

                using Process proc = Process.Start(psi);

                while (true)
                {
                    string outputHWmic;
                    //obtenemos resultado del comando wmic
                    outputHWmic = proc.StandardOutput.ReadLine();
                    //Buscar la informacion que requerimos

                    // Version OS
                    int index = outputHWmic.IndexOf("OSArchitecture=");
                    if (index != -1)
                    {
                        int lastpos = outputHWmic.LastIndexOf("=");
                        string value = outputHWmic.Substring(lastpos + 1);
                        // OS gets the architecture text, not a product name:
                        // "OSArchitecture=64-bit" gives "64-bit".
                        OS = value.Trim();
                    }

                    // Version (Build)
                    int index1 = outputHWmic.IndexOf("BuildNumber=");
                    if (index1 != -1)
                    {
                        int lastpos = outputHWmic.LastIndexOf("=");
                        string value = outputHWmic.Substring(lastpos + 1);
                        BV = value.Trim();
                    }

                    // Nombre registrado
                    int index2 = outputHWmic.IndexOf("RegisteredUser=");
                    if (index2 != -1)
                    {
                        int lastpos = outputHWmic.LastIndexOf("=");
                        string value = outputHWmic.Substring(lastpos + 1);
                        CN = value.Trim();
                    }

                    // Nombre de la PC (SYSTEM USER NAME)
                    int index3 = outputHWmic.IndexOf("SystemDirectory=");
                    // UN is filled from the SystemDirectory value, so it holds a folder path:
                    // "SystemDirectory=C:\Windows\system32" gives "C:\Windows\system32".
                    if (index3 != -1)
                    {
                        int lastpos = outputHWmic.LastIndexOf("=");
                        string value = outputHWmic.Substring(lastpos + 1);
                        UN = value.Trim();
                    }

                    if (proc.StandardOutput.EndOfStream) break;
                }
                proc.WaitForExit();
                proc.Close();

                return 0;
            }
            catch (Exception ex)
            {
                string message = string.Format("Error: {0}", ex);
                return -1;
            }
        }

        /// <summary>
        /// Metodo para obtener datos del File System del equipo 
        /// </summary>
        /// <param name="FS"></param>
        /// <returns></returns>
        public static int GetMcInfoSt(ref string FS)
        {
            // FS is cleared first, so on failure, or if no FileSystem= line appears, the caller
            // gets an empty string.
            FS = "";
            try
            {
                // The query is limited to the logical disk whose DeviceID is C:, so only that
                // drive's file system is reported.
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = @"WMIC";
                psi.UseShellExecute = false;
                //Procesos
                psi.Arguments = @" logicaldisk where DeviceID='C:' get FileSystem /value";

                psi.RedirectStandardOutput = true;

                using Process proc = Process.Start(psi);

                // The flag keeps only the first FileSystem= line, even if more than one matching
                // line is printed.
                int IdentifyStrings = 0;
                while (true)
                {
                    string outputHWmic;
                    //obtenemos resultado del comando wmic
                    outputHWmic = proc.StandardOutput.ReadLine();
                    //Buscar la informacion que requerimos

                    int index = outputHWmic.IndexOf("FileSystem=");
                    if (index != -1)
                    {
                        if (IdentifyStrings == 0)
                        {
                            int lastpos = outputHWmic.LastIndexOf("=");
                            string value = outputHWmic.Substring(lastpos + 1);
                            // Only the value is kept, trimmed: "FileSystem=NTFS" gives "NTFS".
                            FS = value.Trim();
                            IdentifyStrings = 1;
                        }
                    }

                    if (proc.StandardOutput.EndOfStream) break;
                }
                proc.WaitForExit();
                proc.Close();

                return 0;
            }
            catch (Exception ex)
            {
                string message = string.Format("Error: {0}", ex);
                return -1;
            }
        }
        

        /// <summary>
        /// Metodo para obtener datos del hardware del equipo
        /// </summary>
        /// <param name="MN"></param>
        /// <param name="MI"></param>
        /// <param name="MNo"></param>
        /// <param name="Mem"></param>
        /// <param name="SN"></param>
        /// <param name="HId"></param>
        /// <returns></returns>
        public static int GetMcInfoHW(ref string MN, ref string MI, ref string MNo, ref string Mem, ref string SN, ref string HId)
        {
            // All six outputs are cleared before the query, so any key not found in the output
            // leaves its parameter empty.
            MN = "";    // MachineName
            MNo = "";   // Model Number
            Mem = "";   // Memoria
            SN = "";    // Numero serial
            HId = "";   // Identificador de hardware
            MI = "";    // Otro identificador unico del equipo
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = @"WMIC";
                psi.UseShellExecute = false;
                //Procesos
                psi.Arguments = "computersystem get Manufacturer, Model, TotalPhysicalMemory /value";
                // The query asks only for Manufacturer, Model and TotalPhysicalMemory; the other
                // keys checked below are matched only if lines with those names appear.
                psi.RedirectStandardOutput = true;

                using Process proc = Process.Start(psi);

                while (true)
                {
                    string outputHWmic;
                    //obtenemos resultado del comando wmic
                    outputHWmic = proc.StandardOutput.ReadLine();  
                    //Buscar la informacion que requerimos

                    int index = outputHWmic.IndexOf("Manufacturer=");
                    if ( index != -1)
                    {
                        int lastpos = outputHWmic.LastIndexOf('=');
                        string value = outputHWmic.Substring(lastpos + 1);
                        // MN gets the manufacturer value, for example "Manufacturer=ABC Inc."
                        // gives "ABC Inc.".
                        MN = value.Trim();
                    }

                    int index2 = outputHWmic.IndexOf("Model=");
                    if (index2 != -1)
                    {
                        int lastpos = outputHWmic.LastIndexOf('=');
                        string value = outputHWmic.Substring(lastpos + 1);
                        // "Model=" is searched anywhere in the line, so any line whose key ends in
                        // Model= also matches here, and the last matching line wins.
                        MNo = value.Trim();
                    }

                    int index3 = outputHWmic.IndexOf("TotalPhysicalMemory=");
                    if (index3 != -1)
                    {
                        int lastpos = outputHWmic.LastIndexOf('=');
                        string value = outputHWmic.Substring(lastpos + 1);
                        // Mem holds the memory size as the raw digit string from WMIC:
                        // "TotalPhysicalMemory=17179869184" gives "17179869184".
                        Mem = value.Trim();
                    }

                    int index4 = outputHWmic.IndexOf("SerialNumber=");
                    if (index4 != -1)
                    {
                        int lastpos = outputHWmic.LastIndexOf('=');
                        string value = outputHWmic.Substring(lastpos + 1);
                        // SN, HId and MI get values only when a line holds SerialNumber=,
                        // IdentifyingNumber= or UUID=. Otherwise they keep the empty strings set
                        // above.
                        SN = value.Trim();
                    }

                    int index5 = outputHWmic.IndexOf("IdentifyingNumber=");
                    if (index5 != -1)
                    {
                        int lastpos = outputHWmic.LastIndexOf('=');
                        string value = outputHWmic.Substring(lastpos + 1);
                        HId = value.Trim();
                    }

                    int index6 = outputHWmic.IndexOf("UUID=");
                    if (index6 != -1)
                    {
                        int lastpos = outputHWmic.LastIndexOf('=');
                        string value = outputHWmic.Substring(lastpos + 1);
                        MI = value.Trim();
                    }



                    // As in the other methods, the line just read is handled before the
                    // end-of-stream check ends the loop.
                    if (proc.StandardOutput.EndOfStream) break;
                }
                proc.WaitForExit();
                proc.Close();

                return 0;
            }
            catch (Exception ex)
            {
                string message = string.Format("Error: {0}", ex);
                // Returns -1 on any exception. Values parsed before the failure stay in their ref
                // parameters.
                return -1;
            }
        }
        
    }
}
