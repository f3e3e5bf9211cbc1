/*
 * Collects files and folders in the main window: each path picked in an open panel joins the Tab1
 * list, and the Tab2 tree is then rebuilt from the whole list by walking folders on disk.
 * ViewDidLoad binds Tab1 and Tab4 to the data sources kept in fields, while the outline gets its
 * data source only on the first add. PrepareForSegue gives each dialog a reference back to this
 * controller before it shows.
 */
using System;
using System.IO;
using System.Linq;
using AppKit;
using Foundation;
namespace DataWipe
{
    /// <summary>
    /// The main window: presents the dialogs and holds the chosen-items list (Tab1), the file tree
    /// (Tab2) and the results table (Tab4).
    /// </summary>
    public partial class ViewController : NSViewController
    {
        /// <summary>
        /// Shared with Tab1TableDelegate in ViewDidLoad, so the delegate renders the same list that
        /// AddButtonClick appends to.
        /// </summary>
        Tab1TableDataSource tab1DataSource = new Tab1TableDataSource();

        Tab4TableDataSource tab4DataSource = new Tab4TableDataSource();

        /// <summary>
        /// Last id handed out. It is reset to 1 for the root on each rebuild and pre-incremented
        /// per node, so ids run depth-first: root 1, a chosen folder 2, its files a.txt 3 and b.txt
        /// 4.
        /// </summary>
        long lastFid;

        public ViewController(IntPtr handle) : base(handle)
        {
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            Tab1TableView.DataSource = tab1DataSource;
            Tab1TableView.Delegate = new Tab1TableDelegate(tab1DataSource);
            Tab4TableView.DataSource = tab4DataSource;
            Tab4TableView.Delegate = new Tab4TableDelegate(tab4DataSource);
            Tab2OutlineView.Delegate = new Tab2TableDelegate();
        }

        public override void PrepareForSegue(NSStoryboardSegue segue, NSObject sender)
        {
            base.PrepareForSegue(segue, sender);

            switch (segue.DestinationController)
            {
                case AboutUsDlg aboutUsDlg:
                    aboutUsDlg.Presentor = this;
                    break;
                case ActivateLicDlg activateLicDlg:
                    activateLicDlg.Presentor = this;
                    activateLicDlg.HideActButton += (s, e) => ActivateButton.Hidden = true;
                    break;
                case ProfileDlg profileDlg:
                    profileDlg.Presentor = this;
                    break;
            }
        }

        /// <summary>
        /// Adds the chosen file or folder to the list and rebuilds the tree from all chosen items.
        /// </summary>
        partial void AddButtonClick(NSObject sender)
        {
            NSOpenPanel openPanel = NSOpenPanel.OpenPanel;
            openPanel.CanChooseFiles = true;
            openPanel.CanChooseDirectories = true;
            if (openPanel.RunModal() == 1)
            {
                // The same path chosen twice is listed twice and appears twice in the tree.
                tab1DataSource.Tab1TableList.Add(new Tab1Table(openPanel.Url.Path));

                lastFid = 1;
                // The root has parent id 0 and file index -1, which matches no chosen item. Every
                // add recreates all nodes with State 2, so state changes made in the previous tree
                // are not kept.
                Node root = new Node("Selected Items", "", "", lastFid, 0, 1, -1, 0) { State = 2 };
                for (int i = 0; i < tab1DataSource.Tab1TableList.Count; i++)
                {
                    string path = tab1DataSource.Tab1TableList[i].Title;
                    AddNode(root, path, path, path, i);
                }
                Tab2OutlineView.DataSource = new Tab2TableDataSource(root);

                Tab1TableView.ReloadData();
                Tab2OutlineView.ReloadData();
            }
        }

        /// <summary>
        /// Hangs the item under parent, checked, and walks a folder's entries in name order.
        /// </summary>
        void AddNode(Node parent, string name, string path, string rootName, int fileIndex)
        {
            // Anything that is not an existing folder, including a path that no longer exists,
            // takes the 2 branch as a file and is not walked.
            bool isFolder = Directory.Exists(path);
            Node node = new Node(name, path, rootName, ++lastFid, parent.Fid, isFolder ? 1 : 2, fileIndex, 0)
            {
                State = 2,
                Parent = parent
            };
            parent.NodeList.Add(node);
            if (isFolder)
            {
                // Ordinal order gives the same tree on every platform and culture, with upper case
                // first, so B.txt sorts before a.txt. An entry list that cannot be read throws out
                // of AddButtonClick.
                foreach (string entry in Directory.GetFileSystemEntries(path).OrderBy(e => e, StringComparer.Ordinal))
                {
                    AddNode(node, Path.GetFileName(entry), entry, rootName, fileIndex);
                }
            }
        }
    }
}
