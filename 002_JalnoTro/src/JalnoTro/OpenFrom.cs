/*
 * Browses the repository as a tree: cabinets at the top, a folder's subfolders and documents
 * loaded when it is clicked, documents filtered by the type combo box. Open returns the chosen
 * document's repository path in m_selectedDoc.
 */
using System;
using System.Windows.Forms;

namespace JalnoTro
{
    public partial class OpenFrom : Form
    {
        /// <summary>
        /// Image-list indices that NewNode gives a node for both its normal and its selected image,
        /// so a node keeps the same icon while it is selected.
        /// </summary>
        private const int ImgIdxDocument = 0;
        private const int ImgIdxFolder = 1;

        /// <summary>
        /// The API whose session the caller has already opened; every cabinet, folder and document
        /// the tree shows is listed through it.
        /// </summary>
        private DocumentumAPI.DocumentumAPIFull m_API;
        /// <summary>
        /// Set only when btnOpen_Click matches a document, just before the form closes with OK; it
        /// stays null when the form is cancelled.
        /// </summary>
        public string m_selectedDoc;

        public OpenFrom(DocumentumAPI.DocumentumAPIFull docAPI)
        {
            m_API = docAPI;
            InitializeComponent();
            Text = String.Format(JalnoTro.Resources.StringResources.strOpenFrom, m_API.m_ConnectorName);
            cbFileType.DisplayMember = "Name";
            cbFileType.ValueMember = "Extension";
            // The empty extension of the second entry makes GetFileNames list every document.
            // DisplayMember and ValueMember are set before the data so each entry shows its name
            // and SelectedValue yields its extension text.
            cbFileType.DataSource = new[] { new FileSelectForm.FileType("PDF Files (*.pdf)", "pdf"), new FileSelectForm.FileType("All Files (*.*)", string.Empty) };
            // Stays disabled until tb_filename_TextChanged sees a non-empty name in the box.
            btnOpen.Enabled = false;
            LoadCabinets();
        }

        private void LoadCabinets()
        {
            treeView1.Nodes.Clear();
            // An empty filter and a count of 0 make GetCabinets return every cabinet, with no name
            // filter and no limit.
            foreach (var cabinet in m_API.GetCabinets(DocumentumAPI.CabType.CabTypeAll, "", 0))
                treeView1.Nodes.Add(NewNode(DocItemMetaInfo.ItemTypes.Folder, string.Empty, cabinet));
        }

        private TreeNode NewNode(DocItemMetaInfo.ItemTypes itemType, string parentFolder, string name)
        {
            var node = new TreeNode(name, itemType == DocItemMetaInfo.ItemTypes.Folder ? ImgIdxFolder : ImgIdxDocument, itemType == DocItemMetaInfo.ItemTypes.Folder ? ImgIdxFolder : ImgIdxDocument);
            // A folder's path joins parent and name with a slash, so a cabinet "Finance" (empty
            // parent) gets "/Finance" and its subfolder "Reports" gets "/Finance/Reports". A
            // document is given its folder and its own name as separate arguments.
            node.Tag = itemType == DocItemMetaInfo.ItemTypes.Folder
                ? new DocItemMetaInfo(itemType, parentFolder + "/" + name, string.Empty)
                : new DocItemMetaInfo(itemType, parentFolder, name);
            return node;
        }

        /// <summary>
        /// Loads the folder's contents afresh each time, so a changed filter shows at the next click.
        /// </summary>
        private void LoadFolder(TreeNode node)
        {
            var folder = ((DocItemMetaInfo)node.Tag).fullPath;
            // Clearing first keeps repeated clicks on the same folder from adding its children
            // twice.
            node.Nodes.Clear();
            foreach (var name in m_API.GetFolderNames(folder, "", 0))
                node.Nodes.Add(NewNode(DocItemMetaInfo.ItemTypes.Folder, folder, name));
            foreach (var name in m_API.GetFileNames(folder, "", (string)cbFileType.SelectedValue, 0))
                node.Nodes.Add(NewNode(DocItemMetaInfo.ItemTypes.File, folder, name));
            node.Expand();
        }

        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            treeView1.SelectedNode = e.Node;
            var item = (DocItemMetaInfo)e.Node.Tag;
            if (item.itemType == DocItemMetaInfo.ItemTypes.Folder)
                LoadFolder(e.Node);
            else
                tb_filename.Text = item.fileName;
        }

        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            treeView1.SelectedNode = e.Node;
            if (((DocItemMetaInfo)e.Node.Tag).itemType == DocItemMetaInfo.ItemTypes.File)
            {
                tb_filename.Text = e.Node.Text;
                // The double-clicked document's name goes into the box first, so btnOpen_Click
                // finds it among its folder's children.
                btnOpen_Click(sender, e);
            }
        }

        /// <summary>
        /// Opens the document named in the file name box: the selected document, or a document of
        /// that name in the selected folder (or in the folder of the selected document).
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            var node = treeView1.SelectedNode;
            if (node == null)
                return;
            // With a document selected, the search runs in that document's folder, so a name typed
            // in the box can still pick a sibling document.
            if (((DocItemMetaInfo)node.Tag).itemType == DocItemMetaInfo.ItemTypes.File)
                node = node.Parent;
            // Only children that a click has already loaded are searched. When no name matches,
            // nothing happens and the form stays open.
            foreach (TreeNode child in node.Nodes)
            {
                var item = (DocItemMetaInfo)child.Tag;
                if (item.itemType == DocItemMetaInfo.ItemTypes.File && String.Compare(item.fileName, tb_filename.Text, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    m_selectedDoc = item.fullPath;
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void cbFileType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads only when a folder is selected. With no selection, or with a document
            // selected, the new type takes effect at the folder's next click.
            var node = treeView1.SelectedNode;
            if (node != null && ((DocItemMetaInfo)node.Tag).itemType == DocItemMetaInfo.ItemTypes.Folder)
                LoadFolder(node);
        }

        private void tb_filename_TextChanged(object sender, EventArgs e)
        {
            btnOpen.Enabled = tb_filename.Text.Length > 0;
        }
    }
}
