/*
 * Tree node for the outline view, holding display and id data, children in leaf, and a Parent link
 * that the outline delegate walks upward.
 */
using System.Collections.Generic;
using Foundation;
namespace DataWipe
{
	public class Node : NSObject
	{
		public string Name { get; set; }

		public string FullName { get; set; }

		public int itemFlag { get; set; }

		public long Fid { get; set; }

		public long Pid { get; set; }

		/// <summary>
		/// Check state read by the outline delegate: 1 off, 2 on, 3 mixed; any other value shows as
		/// off.
		/// </summary>
		public int State { get; set; }

		public int FileIndex { get; set; }

		public string RootName { get; set; }

		public int Count { get; set; }

		/// <summary>
		/// Neither constructor sets this; tree builders must set it, and null marks the top.
		/// </summary>
		public Node Parent;

		public IList<Node> leaf = new List<Node>();

		public Node() { }
		public IList<Node> NodeList
		{
			get { return leaf; }
			set { leaf = value; }
		}

		public bool HasChildren
		{
			get { return leaf.Count > 0; }
		}

		public Node(string fldname, string FullAddr, string root, long fldid, long fldpid, int flag, int index, int iCount)
		{
			Name = fldname;
			Fid = fldid;
			Pid = fldpid;
			FullName = FullAddr;
			itemFlag = flag;
			FileIndex = index;
			RootName = root;
			Count = iCount;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
