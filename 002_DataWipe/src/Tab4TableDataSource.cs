/*
 * Reports the report table's row count from Tab4TableList, which callers fill and
 * Tab4TableDelegate reads by row index.
 */
using System;
using System.Collections.Generic;
using AppKit;
using Foundation;
namespace DataWipe
{
    public class Tab4TableDataSource : NSTableViewDataSource
    {
        public List<Tab4Table> Tab4TableList = new List<Tab4Table>();

        public Tab4TableDataSource() {}

        public override nint GetRowCount(NSTableView tableView)
        {
            return Tab4TableList.Count;
        }
    }
}
