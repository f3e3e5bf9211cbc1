/*
 * Draws each outline row as a tri-state checkbox, an icon and a name, and keeps check states
 * consistent across the Node tree. A checkbox click flips the node's State and pushes it to every
 * descendant with ShowAllNodes. It then recomputes each ancestor with ShowAllParent and reloads
 * the outline, whose GetView calls map each State back to a checkbox value. State codes are 1 off,
 * 2 on and 3 mixed.
 */
using System;
using CoreGraphics;
using AppKit;
using Foundation;
namespace DataWipe
{
	public class Tab2TableDelegate : NSOutlineViewDelegate
	{
        public Tab2TableDelegate() { }

        public Tab2TableDelegate(Tab2TableDataSource datasource) {}
		
        public void ShowAllParent(Node node, int state)
        {
			try
			{
				if (node == null)
				{
					return;
				}
				if (node != null)
				{
					// An ancestor takes the clicked state only when every child already has it;
					// otherwise it becomes 3. Example: with children at 2 and 1, clicking the
					// second to 2 makes the parent 2, but if a child were still 1 the parent would
					// be 3.
					if (CheckChildCheckBoxState(node, state) == 0)
					{
						node.State = state;
					}
					else
					{
						node.State = 3;
					}
					// Recursion climbs Parent links until a null parent stops it, always comparing
					// against the clicked state. One mixed level therefore makes every level above
					// it mixed.
					ShowAllParent(node.Parent, state);
				}
			}
			catch (Exception ex)
			{
				string str = string.Format("{0} exception caught", ex);
				LogDll.WriteErrorLog(" " + str + " in T2TD.ShowAllParent");
			}
		}

        public int CheckChildCheckBoxState(Node node, int state)
        {
			int result;
			try
			{
				// Gives 1 when any child's State differs from the given one and 0 otherwise; a
				// node with no children gives 0.
				int differs = 0;
				if (node.HasChildren)
				{
					foreach (Node child in node.leaf)
					{
						if (state != child.State)
						{
							differs = 1;
							break;
						}
					}
				}
				result = differs;
			}
			catch (Exception ex)
			{
				string str = string.Format("{0} exception caught", ex);
				LogDll.WriteErrorLog(" " + str + " in T2TD.CheckChildCheckBoxState");
				result = 0;
			}
			return result;
		}

        public void ShowAllNodes(Node node, int state)
        {
			try
			{
				// Depth-first, so every descendant gets the new state, not just the direct
				// children.
				if (node.HasChildren)
				{
					foreach (Node child in node.leaf)
					{
						child.State = state;
						ShowAllNodes(child, state);
					}
				}
			}
			catch (Exception ex)
			{
				string str = string.Format("{0} exception caught", ex);
				LogDll.WriteErrorLog(" " + str + " in T2TD.ShowAllNodes");
			}
		}

        public override NSView GetView(NSOutlineView outlineView, NSTableColumn tableColumn, NSObject item)
        {
			Node node;
			NSView result;
			try
			{
				node = (Node)item;
				// A fresh cell is built on every call rather than reused: checkbox at x 5, icon at
				// 22 and name at 42, each 16 points high.
				NSTableCellView cellView = new NSTableCellView();
				cellView.TextField = new NSTextField(new CGRect(42f, 0f, 800f, 16f));
				cellView.AddSubview(cellView.TextField);
				cellView.TextField.BackgroundColor = NSColor.Clear;
				cellView.TextField.Bordered = false;
				cellView.TextField.Editable = false;
				cellView.TextField.Selectable = false;
				cellView.TextField.StringValue = node.Name;
				cellView.TextField.ToolTip = node.Name;
				NSButton checkbox = new NSButton(new CGRect(5f, 0f, 16f, 16f));
				cellView.AddSubview(checkbox);
				checkbox.SetButtonType(NSButtonType.Switch);
				checkbox.AllowsMixedState = true;
				checkbox.State = GetNodeObjState(node);
				try
				{
					// Cycle: off (1) becomes on (2), on becomes off, and mixed (3) or any other
					// value becomes on.
					checkbox.Activated += delegate (object sender, EventArgs e)
					{
						if (node.State == 1)
						{
							node.State = 2;
						}
						else if (node.State == 2)
						{
							node.State = 1;
						}
						else
						{
							node.State = 2;
						}
						ShowAllNodes(node, node.State);
						ShowAllParent(node.Parent, node.State);
						outlineView.ReloadData();
					};
				}
				catch (Exception ex)
				{
					string str = string.Format("{0} exception caught", ex);
					LogDll.WriteErrorLog(" " + str + " in T2TD.GetView1");
				}
				cellView.ImageView = new NSImageView(new CGRect(22f, 0f, 16f, 16f));
				cellView.AddSubview(cellView.ImageView);
				string imageName = "Folder.png";
				// Only the column titled "Files" gets an icon: itemFlag 2 shows File.png, and
				// anything else shows Folder.png.
				if (tableColumn.Title == "Files")
				{
					if (node.itemFlag == 2)
					{
						imageName = "File.png";
					}
					cellView.ImageView.Image = NSImage.ImageNamed(imageName);
					cellView.TextField.StringValue = node.Name;
				}
				result = cellView;
			}
			catch (Exception ex)
			{
				string str = string.Format("{0} exception caught", ex);
				LogDll.WriteErrorLog(" " + str + " in T2TD.GetView2");
				result = new NSOutlineView();
			}
			return result;
		}

        private int GetCheckboxState(NSButton checkbox)
        {
			int result;
			try
			{
				// Inverse of GetNodeObjState: On gives 2, Mixed gives 3, and anything else gives
				// 1.
				switch (checkbox.State)
				{
				case NSCellStateValue.On:
					result = 2;
					break;
				case NSCellStateValue.Mixed:
					result = 3;
					break;
				default:
					result = 1;
					break;
				}
			}
			catch (Exception ex)
			{
				string str = string.Format("{0} exception caught", ex);
				LogDll.WriteErrorLog(" " + str + " in T2TD.GetCheckboxState");
				result = 1;
			}
			return result;
		}

        private NSCellStateValue GetNodeObjState(Node node)
        {
			NSCellStateValue result;
			try
			{
				switch (node.State)
				{
				case 2:
					result = NSCellStateValue.On;
					break;
				case 1:
					result = NSCellStateValue.Off;
					break;
				case 3:
					result = NSCellStateValue.Mixed;
					break;
				default:
					result = NSCellStateValue.Off;
					break;
				}
			}
			catch (Exception ex)
			{
				string str = string.Format("{0} exception caught", ex);
				LogDll.WriteErrorLog(" " + str + " in T2TD.GetNodeObjState");
				result = NSCellStateValue.Off;
			}
			return result;
		}

        public bool WriteLog(string strMessage)
        {
			bool result;
			try
			{
				// Appends one line to DirInfo.txt on the user's Desktop, creating the file if it
				// is absent; any I/O failure makes the method return false.
				System.IO.FileStream fileStream = new System.IO.FileStream(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/DirInfo.txt", System.IO.FileMode.Append, System.IO.FileAccess.Write);
				System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(fileStream);
				streamWriter.WriteLine(strMessage);
				streamWriter.Close();
				fileStream.Close();
				result = true;
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}
	}
}
