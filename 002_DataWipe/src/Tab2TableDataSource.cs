/*
 * Feeds the outline view from a Node tree: the hidden top level holds exactly one item, the root
 * node given to the constructor, and each node's children come from its NodeList. Every callback
 * catches and logs its own errors and returns a fallback. A bad item therefore shows as empty or
 * as the root instead of stopping the outline.
 */
using System;
using AppKit;
using Foundation;
namespace DataWipe
{
    public class Tab2TableDataSource : NSOutlineViewDataSource
    {
        protected Node rootNode;

public Tab2TableDataSource() {}

        public Tab2TableDataSource(Node root)
        {
			rootNode = root;
		}

        public override nint GetChildrenCount(NSOutlineView outlineView, NSObject item)
        {
			nint result;
			try
			{
				if (item == null)
				{
					// A null item means the outline's top level, which has one child: the root
					// itself.
					result = 1;
				}
				else
				{
					Node node = item as Node;
					if (node != null)
					{
						result = node.NodeList.Count;
					}
					else
					{
						result = 0;
					}
				}
			}
			catch (Exception ex)
			{
				string str = string.Format("{0} exception caught", ex);
				LogDll.WriteErrorLog(" " + str + " in T2TDS.GetChildrenCount");
				result = 0;
			}
			return result;
		}

        public override bool ItemExpandable(NSOutlineView outlineView, NSObject item)
        {
			bool result;
			try
			{
				if (item != null)
				{
					Node node = item as Node;
					if (node != null)
					{
						result = node.HasChildren;
					}
					else
					{
						result = false;
					}
				}
				else
				{
					result = rootNode.HasChildren;
				}
			}
			catch (Exception ex)
			{
				string str = string.Format("{0} exception caught", ex);
				LogDll.WriteErrorLog(" " + str + " in T2TDS.ItemExpandable");
				result = false;
			}
			return result;
		}

        public override NSObject GetObjectValue(NSOutlineView outlineView, NSTableColumn tableColumn, NSObject item)
        {
			NSObject value;
			try
			{
				if (item == null)
				{
					value = (NSString)rootNode.Name;
				}
				else
				{
					Node node = item as Node;
					if (node != null)
					{
						value = (NSString)node.Name;
					}
					else
					{
						// An item that is not a Node is shown as an empty string.
						value = new NSString();
					}
				}
			}
			catch (Exception ex)
			{
				string str = string.Format("{0} exception caught", ex);
				LogDll.WriteErrorLog(" " + str + " in T2TDS.GetObjectValue");
				value = (NSString)rootNode.Name;
			}
			return value;
		}

        public override NSObject GetChild(NSOutlineView outlineView, nint childIndex, NSObject item)
        {
			NSObject result;
			try
			{
				if (item == null)
				{
					result = rootNode;
				}
				else
				{
					// For a non-Node item the cast gives null and the access throws; that case,
					// like an index outside NodeList, is caught below and answered with the root.
					result = (item as Node).NodeList[(int)childIndex];
				}
			}
			catch (Exception ex)
			{
				string str = string.Format("{0} exception caught", ex);
				LogDll.WriteErrorLog(" " + str + " in T2TDS.GetChild");
				result = rootNode;
			}
			return result;
		}
    }
}
