/*
 * Builds cell views for the four-column report table, choosing the Tab4Table field by column title
 * and reading rows from the data source given to the constructor.
 */
using System;
using AppKit;
using Foundation;
namespace DataWipe
{
	public class Tab4TableDelegate : NSTableViewDelegate
	{
        private const string CellIdentifier = "ProdCell";

        private Tab4TableDataSource DataSource;

        public Tab4TableDelegate() { }

        public Tab4TableDelegate(Tab4TableDataSource datasource)
        {
            DataSource = datasource;
        }

        public override bool ShouldSelectRow(NSTableView tableView, nint row)
        {
            return true;
        }

        public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {
            // Reuses a "ProdCell" field when the table has one; otherwise a new read-only,
            // borderless field with tail truncation is made and tagged for reuse.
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
			// A reused cell drops the tooltip that it may have had in the path column.
			view.ToolTip = null;
			// Column titles must match these strings exactly; a column with any other title gets
			// the cell back without new text.
			switch (tableColumn.Title)
			{
			case "Files / Folders":
				view.StringValue = DataSource.Tab4TableList[(int)row].FirstColumn;
				view.ToolTip = DataSource.Tab4TableList[(int)row].FirstColumn;
				break;
			case "Total Files Count":
				view.StringValue = DataSource.Tab4TableList[(int)row].SecondColumn;
				break;
			case "Wiped Files Count":
				view.StringValue = DataSource.Tab4TableList[(int)row].ThirdColumn;
				break;
			case "Status":
				view.StringValue = DataSource.Tab4TableList[(int)row].ForthColumn;
				break;
			}
			return view;
		}
	}
}
