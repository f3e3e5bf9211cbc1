/*
 * Supplies the list table's row count from Tab1TableList, which callers fill and the delegate
 * reads by row index.
 */
using System;
using System.Collections.Generic;
using AppKit;
using Foundation;
namespace DataWipe
{
    public class Tab1TableDataSource : NSTableViewDataSource
    {
        public List<Tab1Table> Tab1TableList = new List<Tab1Table>();

        public Tab1TableDataSource() { }
		
        public override nint GetRowCount(NSTableView tableView)
        {
            return Tab1TableList.Count;
        }
    }
}
