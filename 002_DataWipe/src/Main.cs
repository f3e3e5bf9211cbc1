/*
 * Starts the app: initializes AppKit, then hands the command-line arguments to its main loop.
 */
using AppKit;

namespace DataWipe
{
    static class MainClass
    {
        static void Main(string[] args)
        {
            NSApplication.Init();
            NSApplication.Main(args);
        }
    }
}
