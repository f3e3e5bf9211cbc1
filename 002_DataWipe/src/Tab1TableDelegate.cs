/*
 * Builds cell views for the list table, reading each row's title from the Tab1TableDataSource
 * passed to its constructor.
 */
using System;
using AppKit;
using Foundation;
namespace DataWipe
{
	public class Tab1TableDelegate : NSTableViewDelegate
	{
		private const string CellIdentifier = "ProdCell";

		private Tab1TableDataSource DataSource;

        public Tab1TableDelegate() { }

        public Tab1TableDelegate(Tab1TableDataSource datasource)
        {
            DataSource = datasource;
        }

        public override bool ShouldSelectRow(NSTableView tableView, nint row)
        {
            return true;
        }

        public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {
            // Asks the table for a reusable "ProdCell" cell; when none is recycled, a new
            // read-only, borderless field with tail truncation is made and tagged for reuse.
            NSTextField view = (NSTextField)tableView.MakeView(CellIdentifier, this);
			if (view == null)
			{
				view = new NSTextField();
				view.Identifier = CellIdentifier;
				view.BackgroundColor = NSColor.Clear;
				view.Bordered = false;
				view.Selectable = false;
				view.Editable = false;
				view.Cell.LineBreakMode = NSLineBreakMode.TruncatingTail;
			}
			// Only this column is filled, and the tooltip repeats the title so truncated text can
			// be read in full.
			if (tableColumn.Title == "Files/ Folders")
			{
				view.StringValue = DataSource.Tab1TableList[(int)row].Title;
				view.ToolTip = DataSource.Tab1TableList[(int)row].Title;
			}
			return view;
        }
	}
}
