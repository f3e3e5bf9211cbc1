// Stand-in for the macOS Cocoa host that runs a Xamarin.Mac app. NSApplication.Main loads
// Main.storyboard from the program's folder, creates the controllers it names, and runs a text
// event loop: it prints the front window, then reads one command a line from standard input
// ("click TITLE", "type NAME TEXT") and prints the front window again, until the input ends.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Foundation;

namespace AppKit
{
    public class NSApplication : NSObject
    {
        /// <summary>
        /// One view of a controller's scene, in storyboard order, with what the storyboard ties to it.
        /// </summary>
        class Item
        {
            public NSView View;
            public string Id;
            public string Outlet;
            public string Action;
            public string Segue;
        }

        static readonly Dictionary<NSViewController, List<Item>> items = new Dictionary<NSViewController, List<Item>>();
        static readonly Dictionary<NSViewController, string> titles = new Dictionary<NSViewController, string>();
        static Assembly program;
        static XDocument storyboard;

        internal static string Folder { get; private set; } = AppContext.BaseDirectory;

        public static void Init()
        {
            // Only clears the static state, so Main can run again in the same process.
            // Xamarin.Mac's NSApplication.Init sets up the Objective-C runtime bridge instead.
            NSViewController.Shown.Clear();
            items.Clear();
            titles.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Main(string[] args)
        {
            program = Assembly.GetCallingAssembly();
            Folder = Path.GetDirectoryName(program.Location);
            storyboard = XDocument.Load(Path.Combine(Folder, "Main.storyboard"));
            NSViewController.Show(Instantiate((string)storyboard.Root.Attribute("initialViewController")));
            Print();
            string line;
            // The loop ends and Main returns once standard input runs out, whereas Cocoa's
            // NSApplication.Main does not return.
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(' ', 2);
                string rest = words.Length > 1 ? words[1] : "";
                if (words[0] == "click")
                {
                    Click(rest);
                }
                else if (words[0] == "type")
                {
                    string[] field = rest.Split(' ', 2);
                    foreach (Item item in items[Front].Where(i => i.Outlet == field[0] && i.View is NSTextField))
                    {
                        ((NSTextField)item.View).StringValue = field.Length > 1 ? field[1] : "";
                    }
                }
                else
                {
                    Console.WriteLine("Unknown command: " + line);
                }
                Print();
            }
        }

        static NSViewController Front
        {
            get { return NSViewController.Shown[NSViewController.Shown.Count - 1]; }
        }

        /// <summary>
        /// Creates the controller of the scene with that id, through its [Register] name and
        /// (IntPtr) constructor, with its views and outlets.
        /// </summary>
        static NSViewController Instantiate(string id)
        {
            XElement scene = storyboard.Descendants("viewController").First(e => (string)e.Attribute("id") == id);
            string name = (string)scene.Attribute("customClass");
            Type type = program.GetTypes().First(t => t.GetCustomAttribute<RegisterAttribute>()?.Name == name);
            NSViewController controller = (NSViewController)Activator.CreateInstance(type, IntPtr.Zero);
            controller.View = new NSView();
            List<Item> list = new List<Item>();
            foreach (XElement element in scene.Descendants())
            {
                NSView view = CreateView(element);
                if (view == null)
                {
                    continue;
                }
                XElement connections = element.Element("connections");
                Item item = new Item
                {
                    View = view,
                    Id = (string)element.Attribute("id"),
                    Action = (string)connections?.Element("action")?.Attribute("selector"),
                    Segue = (string)connections?.Element("segue")?.Attribute("destination")
                };
                controller.View.AddSubview(view);
                list.Add(item);
            }
            foreach (XElement outlet in scene.Elements("connections").Elements("outlet"))
            {
                Item item = list.First(i => i.Id == (string)outlet.Attribute("destination"));
                item.Outlet = (string)outlet.Attribute("property");
                type.GetProperty(item.Outlet, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(controller, item.View);
            }
            items[controller] = list;
            titles[controller] = (string)scene.Attribute("title");
            return controller;
        }

        static NSView CreateView(XElement element)
        {
            string title = (string)element.Elements().FirstOrDefault(e => (string)e.Attribute("key") == "cell")?.Attribute("title") ?? "";
            switch (element.Name.LocalName)
            {
                case "textField":
                    return new NSTextField { StringValue = title };
                case "button":
                    return new NSButton { Title = title, Hidden = (string)element.Attribute("hidden") == "YES" };
                case "tableView":
                case "outlineView":
                    NSTableView table = element.Name.LocalName == "tableView" ? new NSTableView() : new NSOutlineView();
                    foreach (XElement column in element.Descendants("tableColumn"))
                    {
                        table.AddColumn(new NSTableColumn { Title = (string)column.Element("tableHeaderCell")?.Attribute("title") ?? "" });
                    }
                    return table;
                default:
                    return null;
            }
        }

        static void Click(string title)
        {
            NSViewController front = Front;
            Item item = items[front].FirstOrDefault(i => i.View is NSButton button && !button.Hidden && button.Title == title);
            if (item?.Segue != null)
            {
                NSViewController destination = Instantiate(item.Segue);
                front.PrepareForSegue(new NSStoryboardSegue(null, front, destination), item.View);
                // Every segue is shown as a sheet whatever kind the storyboard gives it, and its
                // identifier is always null. AppKit performs the segue kind the storyboard names.
                front.PresentViewControllerAsSheet(destination);
                return;
            }
            if (item?.Action != null)
            {
                MethodInfo method = front.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .First(m => m.GetCustomAttribute<ActionAttribute>()?.Selector == item.Action);
                method.Invoke(front, BindingFlags.DoNotWrapExceptions, null, new object[] { item.View }, null);
                return;
            }
            foreach (NSOutlineView outline in items[front].Select(i => i.View).OfType<NSOutlineView>())
            {
                foreach ((int depth, NSObject row) in OutlineRows(outline, null, 0))
                {
                    foreach (NSTableColumn column in outline.TableColumns())
                    {
                        if (outline.Delegate.GetView(outline, column, row) is NSTableCellView cell && cell.TextField?.StringValue == title)
                        {
                            cell.Subviews.OfType<NSButton>().First().PerformClick(cell);
                            return;
                        }
                    }
                }
            }
            Console.WriteLine("Not found: " + title);
        }

        /// <summary>
        /// Every row of the outline with its depth, all rows expanded.
        /// </summary>
        static IEnumerable<(int, NSObject)> OutlineRows(NSOutlineView outline, NSObject item, int depth)
        {
            if (outline.DataSource == null)
            {
                yield break;
            }
            nint count = outline.DataSource.GetChildrenCount(outline, item);
            for (nint i = 0; i < count; i++)
            {
                NSObject child = outline.DataSource.GetChild(outline, i, item);
                yield return (depth, child);
                if (outline.DataSource.ItemExpandable(outline, child))
                {
                    foreach ((int, NSObject) row in OutlineRows(outline, child, depth + 1))
                    {
                        yield return row;
                    }
                }
            }
        }

        /// <summary>
        /// What a cell view shows: its checkbox, image name and text.
        /// </summary>
        static string CellText(NSView view)
        {
            if (view is NSTableCellView cell)
            {
                string text = "";
                foreach (NSButton box in cell.Subviews.OfType<NSButton>())
                {
                    text += box.State == NSCellStateValue.On ? "[x] " : box.State == NSCellStateValue.Mixed ? "[-] " : "[ ] ";
                }
                if (cell.ImageView?.Image != null)
                {
                    text += cell.ImageView.Image.Name + " ";
                }
                return text + cell.TextField?.StringValue;
            }
            return (view as NSTextField)?.StringValue ?? "";
        }

        /// <summary>
        /// Prints the front window's views in storyboard order.
        /// </summary>
        static void Print()
        {
            NSViewController front = Front;
            Console.WriteLine("--- " + titles[front] + " ---");
            foreach (Item item in items[front])
            {
                if (item.View is NSOutlineView outline)
                {
                    NSTableColumn[] columns = outline.TableColumns();
                    Console.WriteLine(string.Join(" | ", columns.Select(c => c.Title)));
                    foreach ((int depth, NSObject row) in OutlineRows(outline, null, 0))
                    {
                        Console.WriteLine(new string(' ', 2 * depth) + string.Join(" | ", columns.Select(c => CellText(outline.Delegate.GetView(outline, c, row)))));
                    }
                }
                else if (item.View is NSTableView table)
                {
                    NSTableColumn[] columns = table.TableColumns();
                    Console.WriteLine(string.Join(" | ", columns.Select(c => c.Title)));
                    nint count = table.DataSource?.GetRowCount(table) ?? 0;
                    for (nint row = 0; row < count; row++)
                    {
                        Console.WriteLine(string.Join(" | ", columns.Select(c => CellText(table.Delegate.GetViewForItem(table, c, row)))));
                    }
                }
                else if (item.View is NSButton button)
                {
                    if (!button.Hidden)
                    {
                        Console.WriteLine("[" + button.Title + "]");
                    }
                }
                else if (item.View is NSTextField field && item.Outlet != null)
                {
                    Console.WriteLine(item.Outlet + ": " + field.StringValue);
                }
            }
        }
    }

    public class NSStoryboardSegue : NSObject
    {
        public NSStoryboardSegue(string identifier, NSObject sourceController, NSObject destinationController)
        {
            Identifier = identifier;
            SourceController = sourceController;
            DestinationController = destinationController;
        }

        public string Identifier { get; }

        public NSObject SourceController { get; }

        public NSObject DestinationController { get; }
    }

    public class NSOpenPanel : NSObject
    {
        public static NSOpenPanel OpenPanel
        {
            get { return new NSOpenPanel(); }
        }

        public bool CanChooseFiles { get; set; }

        public bool CanChooseDirectories { get; set; }

        public NSUrl Url { get; private set; }

        /// <summary>
        /// Prints "Open:" and takes the next input line as the chosen path; 1 (OK) when one was
        /// given, 0 (Cancel) when the input has ended.
        /// </summary>
        public nint RunModal()
        {
            // Any line is accepted, an empty one too, with no check that the path exists or suits
            // CanChooseFiles and CanChooseDirectories. NSOpenPanel only lets the user pick items
            // that the flags allow.
            Console.WriteLine("Open:");
            string path = Console.ReadLine();
            if (path == null)
            {
                return 0;
            }
            Url = NSUrl.FromFilename(path);
            return 1;
        }
    }
}
