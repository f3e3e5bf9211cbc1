// Stand-in for Xamarin.Mac's AppKit, which needs macOS and Cocoa: only the members that DataWipe
// calls. Controls hold their values; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using CoreGraphics;
using Foundation;

namespace AppKit
{
    public enum NSWindowButton { ZoomButton }

    public enum NSButtonType { Switch }

    public enum NSCellStateValue { Mixed = -1, Off = 0, On = 1 }

    public enum NSLineBreakMode { TruncatingTail }

    public enum NSAlertStyle { Warning, Informational }

    public enum NSImageName { StatusAvailable, StatusWarning }

    public class NSColor : NSObject
    {
        public static NSColor Clear { get; } = new NSColor();
    }

    public class NSImage : NSObject
    {
        public string Name { get; private set; }

        /// <summary>
        /// An image of that name when a file of that name is in the program's folder, else null.
        /// </summary>
        public static NSImage ImageNamed(string name)
        {
            // Only a file of that exact name in the program's folder counts, and the image holds
            // nothing but its name. AppKit instead searches the app bundle's resources and system
            // images and loads real image data.
            return File.Exists(Path.Combine(NSApplication.Folder, name)) ? new NSImage { Name = name } : null;
        }

        public static NSImage ImageNamed(NSImageName name)
        {
            return new NSImage { Name = name.ToString() };
        }
    }

    public class NSWindow : NSObject
    {
        readonly Dictionary<NSWindowButton, NSButton> buttons = new Dictionary<NSWindowButton, NSButton>();

        public NSButton StandardWindowButton(NSWindowButton kind)
        {
            if (!buttons.ContainsKey(kind))
            {
                buttons[kind] = new NSButton();
            }
            return buttons[kind];
        }
    }

    public class NSView : NSObject
    {
        readonly List<NSView> subviews = new List<NSView>();

        public NSView() { }

        public NSView(CGRect frame)
        {
            Frame = frame;
        }

        public CGRect Frame { get; set; }

        public NSWindow Window { get; internal set; }

        public bool Hidden { get; set; }

        public string Identifier { get; set; }

        public string ToolTip { get; set; }

        public NSView[] Subviews
        {
            get { return subviews.ToArray(); }
        }

        public void AddSubview(NSView view)
        {
            subviews.Add(view);
        }
    }

    public class NSControl : NSView
    {
        public NSControl() { }

        public NSControl(CGRect frame) : base(frame) { }

        public string StringValue { get; set; } = "";

        public event EventHandler Activated;

        public void PerformClick(NSObject sender)
        {
            // Only raises Activated and leaves State as it was, whereas a click in AppKit toggles
            // a checkbox's state before its action runs, so any state change here is up to the
            // handler.
            Activated?.Invoke(this, EventArgs.Empty);
        }
    }

    public class NSTextFieldCell : NSObject
    {
        public NSLineBreakMode LineBreakMode { get; set; }
    }

    public class NSTextField : NSControl
    {
        public NSTextField() { }

        public NSTextField(CGRect frame) : base(frame) { }

        public NSTextFieldCell Cell { get; } = new NSTextFieldCell();

        public NSColor BackgroundColor { get; set; }

        public bool Bordered { get; set; }

        public bool Selectable { get; set; }

        public bool Editable { get; set; }
    }

    public class NSButton : NSControl
    {
        public NSButton() { }

        public NSButton(CGRect frame) : base(frame) { }

        public string Title { get; set; } = "";

        public NSButtonType ButtonType { get; private set; }

        public bool AllowsMixedState { get; set; }

        public NSCellStateValue State { get; set; }

        public void SetButtonType(NSButtonType type)
        {
            ButtonType = type;
        }
    }

    public class NSImageView : NSControl
    {
        public NSImageView(CGRect frame) : base(frame) { }

        public NSImage Image { get; set; }
    }

    public class NSTableCellView : NSView
    {
        public NSTextField TextField { get; set; }

        public NSImageView ImageView { get; set; }
    }

    public class NSTableColumn : NSObject
    {
        public string Title { get; set; } = "";
    }

    public class NSTableView : NSControl
    {
        readonly List<NSTableColumn> columns = new List<NSTableColumn>();

        public NSTableViewDataSource DataSource { get; set; }

        public NSTableViewDelegate Delegate { get; set; }

        public NSTableColumn[] TableColumns()
        {
            return columns.ToArray();
        }

        public void AddColumn(NSTableColumn tableColumn)
        {
            columns.Add(tableColumn);
        }

        /// <summary>
        /// No cell is registered with the table, so the delegates build their own.
        /// </summary>
        public NSView MakeView(string identifier, NSObject owner)
        {
            return null;
        }

        /// <summary>
        /// Does nothing here, whereas AppKit re-reads the data source and redraws. The host reads
        /// the data source afresh each time it prints.
        /// </summary>
        public void ReloadData() { }
    }

    public class NSOutlineView : NSTableView
    {
        public new NSOutlineViewDataSource DataSource { get; set; }

        public new NSOutlineViewDelegate Delegate { get; set; }
    }

    public class NSTableViewDataSource : NSObject
    {
        public virtual nint GetRowCount(NSTableView tableView)
        {
            return 0;
        }
    }

    public class NSTableViewDelegate : NSObject
    {
        public virtual bool ShouldSelectRow(NSTableView tableView, nint row)
        {
            return true;
        }

        public virtual NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {
            return null;
        }
    }

    public class NSOutlineViewDataSource : NSObject
    {
        public virtual nint GetChildrenCount(NSOutlineView outlineView, NSObject item)
        {
            return 0;
        }

        public virtual bool ItemExpandable(NSOutlineView outlineView, NSObject item)
        {
            return false;
        }

        public virtual NSObject GetObjectValue(NSOutlineView outlineView, NSTableColumn tableColumn, NSObject item)
        {
            return null;
        }

        public virtual NSObject GetChild(NSOutlineView outlineView, nint childIndex, NSObject item)
        {
            return null;
        }
    }

    public class NSOutlineViewDelegate : NSObject
    {
        public virtual NSView GetView(NSOutlineView outlineView, NSTableColumn tableColumn, NSObject item)
        {
            return null;
        }
    }

    public class NSAlert : NSObject
    {
        public NSAlertStyle AlertStyle { get; set; }

        public NSImage Icon { get; set; }

        public string MessageText { get; set; } = "";

        public string InformativeText { get; set; } = "";

        /// <summary>
        /// Prints the alert and answers as if its first button (OK) was pressed.
        /// </summary>
        public nint RunModal()
        {
            Console.WriteLine("Alert: " + MessageText + ": " + InformativeText);
            return 1000;
        }
    }

    public class NSViewController : NSObject
    {
        /// <summary>
        /// The controllers on screen: the main one first, then each presented sheet.
        /// </summary>
        internal static readonly List<NSViewController> Shown = new List<NSViewController>();

        public NSViewController(IntPtr handle) : base(handle) { }

        public NSView View { get; set; }

        public virtual void ViewDidLoad() { }

        public virtual void ViewWillAppear() { }

        public virtual void ViewWillDisappear() { }

        public virtual void PrepareForSegue(NSStoryboardSegue segue, NSObject sender) { }

        public void PresentViewControllerAsSheet(NSViewController viewController)
        {
            Show(viewController);
        }

        /// <summary>
        /// Puts a controller on screen, in front, with a window.
        /// </summary>
        internal static void Show(NSViewController viewController)
        {
            Shown.Add(viewController);
            viewController.View.Window = new NSWindow();
            // ViewDidLoad runs on every Show here, whereas AppKit calls it once, when the
            // controller's view is first loaded.
            viewController.ViewDidLoad();
            viewController.ViewWillAppear();
        }

        /// <summary>
        /// Closes the given controller, whether called on its presenter or on itself.
        /// </summary>
        public void DismissViewController(NSViewController viewController)
        {
            if (Shown.Remove(viewController))
            {
                viewController.ViewWillDisappear();
            }
        }
    }
}
