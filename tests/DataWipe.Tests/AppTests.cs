/*
 * Runs the whole app in-process. Each test feeds commands to the host's text loop through a
 * replaced Console.In, captures Console.Out and asserts on the printed windows and alerts; for the
 * About links it asserts on a fake opener found through PATH. Console and PATH are process-wide,
 * and xUnit runs one class's tests one at a time, so these swaps do not overlap within this class.
 */
using System;
using System.IO;
using DataWipe;
using Xunit;

namespace DataWipe.Tests
{
    /// <summary>
    /// Drives the program's own entry point with scripted input and reads what the host prints.
    /// </summary>
    public class AppTests
    {
        static string Run(params string[] lines)
        {
            TextReader input = Console.In;
            TextWriter output = Console.Out;
            StringWriter printed = new StringWriter();
            // The trailing newline lets ReadLine return the last command. After that ReadLine
            // gives null, the host loop ends and the entry point returns. A line consumed by an
            // open panel, such as the folder after click Add, is never read as a command.
            Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
            Console.SetOut(printed);
            try
            {
                // The entry point calls NSApplication.Init first, which clears the shown
                // controllers, so each Run starts at the main window.
                typeof(ViewController).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Console.SetIn(input);
                Console.SetOut(output);
            }
            return printed.ToString();
        }

        static string LastWindow(string printed)
        {
            // Every window printout starts with its title between dashes, so this keeps the last
            // one. If nothing was printed, LastIndexOf gives -1 and Substring throws.
            return printed.Substring(printed.LastIndexOf("--- "));
        }

        static string FolderOfTwoFiles()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(folder, "b.txt"), "b");
            // b.txt is written first, so the a-then-b order expected below comes from the tree's
            // sort, not from creation order.
            File.WriteAllText(Path.Combine(folder, "a.txt"), "a");
            return folder;
        }

        [Fact]
        public void AboutShowsTheProductAndOkReturnsToTheMainWindow()
        {
            string printed = Run("click About");
            string about = LastWindow(printed);
            Assert.StartsWith("--- About ---", about);
            Assert.Contains("ProdNameLabelText: DataWipe\n", about);
            Assert.Contains("Text1: Version: 5.5\n", about);
            Assert.Contains("Text2: " + ConstantsDll.ABOUTUS_COPYRIGHT + "\n", about);

            Assert.StartsWith("--- DataWipe ---", LastWindow(Run("click About", "click OK")));
        }

        [Fact]
        public void ActivateRefusesAMissingEmailAMissingKeyAndAWrongKey()
        {
            string printed = Run("click Activate", "click Apply", "type EmailText a@b.example", "click Apply",
                "type LicText 1234", "click Apply");
            Assert.Contains("Alert: Details Missing: Email id is missing. Please enter Email id\n", printed);
            Assert.Contains("Alert: Details Missing: License key is missing. Please enter License key.\n", printed);
            Assert.Contains("Alert: Wrong Details: Wrong Email id or License key. Please enter the correct details.\n", printed);
        }

        [Fact]
        public void ProfileShowsWhatWasTypedWhenOpenedAgain()
        {
            string printed = Run("click Profile", "type Text1 Alice", "type Text3 Street 1", "click OK", "click Profile");
            string profile = LastWindow(printed);
            Assert.StartsWith("--- Profile ---", profile);
            // Opening Profile again builds a new dialog from the storyboard, so the values shown
            // cannot come from the old dialog's fields. Text2 was never typed and stays empty.
            Assert.Contains("Text1: Alice\nText2: \nText3: Street 1\n", profile);
        }

        [Fact]
        public void AddListsTheFolderAndShowsItsFilesChecked()
        {
            string folder = FolderOfTwoFiles();
            string main = LastWindow(Run("click Add", folder));
            Assert.Contains("Files/ Folders\n" + folder + "\n", main);
            // Folder.png and File.png are the image names each cell prints, which
            // NSImage.ImageNamed here gives only when those files sit in the program folder. Each
            // tree level indents two more spaces.
            Assert.Contains("Files\n[x] Folder.png Selected Items\n  [x] Folder.png " + folder +
                "\n    [x] File.png a.txt\n    [x] File.png b.txt\n", main);
            Assert.EndsWith("Files / Folders | Total Files Count | Wiped Files Count | Status\n", main);
        }

        [Fact]
        public void ACheckboxClickUpdatesItsFilesAndFolders()
        {
            string folder = FolderOfTwoFiles();
            string printed = Run("click Add", folder, "click a.txt", "click " + folder, "click " + folder);
            // Splitting on the main title gives [0] as the empty text before the first window, [1]
            // as the start and [2] as after the add. [3] follows the a.txt click, where a.txt
            // clears and its folder and the root turn mixed. [4] follows the first folder click,
            // with all checked, and [5] the second, with all cleared.
            string[] windows = printed.Split("--- DataWipe ---");
            string tree = "[{0}] Folder.png Selected Items\n  [{0}] Folder.png " + folder + "\n    [{1}] File.png a.txt\n    [{2}] File.png b.txt\n";
            Assert.Contains(string.Format(tree, "-", " ", "x"), windows[3]);
            Assert.Contains(string.Format(tree, "x", "x", "x"), windows[4]);
            Assert.Contains(string.Format(tree, " ", " ", " "), windows[5]);
        }

        [Fact]
        public void AboutLinksHandTheirAddressesToTheUrlOpener()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            string opened = Path.Combine(folder, "opened.txt");
            string opener = Path.Combine(folder, "xdg-open");
            // Puts an executable script named xdg-open first on PATH, and the script appends its
            // first argument to opened.txt. The ':' separator and the file mode assume a Unix-like
            // system.
            File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" >> '" + opened + "'\n");
            File.SetUnixFileMode(opener, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                Run("click About", "click Website", "click Support", "click Buy Now");
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            string[] expected = { ConstantsDll.WEBSITE, ConstantsDll.SUPPORTURL, ConstantsDll.BUYURL };
            Array.Sort(expected);
            // Waits up to 100 tries of 100 ms, ten seconds in all, for three lines. If the file
            // never appears, ReadAllLines throws and the test fails. Sorting both sides makes the
            // check independent of the order the links arrive in.
            for (int i = 0; i < 100 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < 3); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            string[] lines = File.ReadAllLines(opened);
            Array.Sort(lines);
            Assert.Equal(expected, lines);
        }
    }
}
