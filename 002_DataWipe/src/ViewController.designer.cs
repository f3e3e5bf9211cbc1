using Foundation;
using System.CodeDom.Compiler;

namespace DataWipe
{
	[Register ("ViewController")]
	partial class ViewController
	{
		[Outlet]
		AppKit.NSTableView Tab1TableView { get; set; }

		[Outlet]
		AppKit.NSOutlineView Tab2OutlineView { get; set; }

		[Outlet]
		AppKit.NSTableView Tab4TableView { get; set; }

		[Outlet]
		AppKit.NSButton ActivateButton { get; set; }

		[Action ("AddButtonClick:")]
		partial void AddButtonClick (Foundation.NSObject sender);
	}
}
