/*
 * Runs a modal open-or-save picker over a repository reached through a DocumentumAPIFull object.
 * The constructor sets up the controls for the chosen Mode, and the Shown handler opens either the
 * remembered start path or the home folder. OpenFolder, the cabinet buttons and the navigation
 * handlers refill ItemCache, which the virtual ListView reads through RetrieveVirtualItem and
 * FillCache. Two paths are kept in step: m_curFolder is the slash-separated label shown to the
 * user and parsed by Move Up, while m_curFullPath is the repository path last opened. Picking a
 * document or a new name ends in HandleOpen or HandleSave, which set the public m_selected fields,
 * store the current folder in the static ms_startPath and close with DialogResult.OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace JalnoTro
{
    /// <summary>
    /// Callers read the public m_selected fields after the dialog returns OK. OpenMode sets
    /// m_selectedDoc and m_selectedDocItem, while SaveMode sets m_selectedDoc and m_selectedPath.
    /// </summary>
    public class FileSelectForm : Form
    {
        /// <summary>
        /// Filter entry bound to the type combo box. Extension is the combo's value and is passed
        /// to GetFileNames; the constructor pairs an empty Extension with the all-files entry.
        /// </summary>
        public class FileType
        {
            private string m_Name;
            private string m_Extension;
            public FileType(string strName, string strExtension)
            {
                this.m_Name = strName;
                this.m_Extension = strExtension;
            }
            public string Name
            {
                get { return this.m_Name; }
            }
            public string Extension
            {
                get { return this.m_Extension; }
            }
            public override string ToString()
            {
                return this.m_Name;
            }
        }
        /// <summary>
        /// OpenMode picks an existing document and offers the lock checkbox. SaveMode takes a new
        /// name, shows New Folder and refuses names already in the list.
        /// </summary>
        public enum Mode
        {
            OpenMode,
            SaveMode
        }

        #region Controls
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCabinets;
        private System.Windows.Forms.Button btnHome;
        private System.Windows.Forms.Button btnSubscriptions;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderVersion;
        private System.Windows.Forms.ColumnHeader columnHeaderSize;
        private System.Windows.Forms.ColumnHeader columnHeaderModified;
        private System.Windows.Forms.TextBox tboxPath;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.CheckBox cbLock;
        private System.Windows.Forms.ToolTip ttFolder;
        private System.Windows.Forms.TextBox txtBoxCurrentFolder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnNewFolder;
        private System.Windows.Forms.ColumnHeader columnHeaderCheckoutBy;
        #endregion

        private Mode m_mode;
        private DocumentumAPI.DocumentumAPIFull m_API;
        /// <summary>
        /// Display path shown in txtBoxCurrentFolder: a localized root label (Home, Cabinets,
        /// Subscriptions) or the start path, followed by '/name' for each folder entered.
        /// btnMoveUp_Click parses it to go back up.
        /// </summary>
        private string m_curFolder;
        /// <summary>
        /// Repository path last listed by OpenFolder. The cabinet and subscription lists leave it
        /// unchanged. HandleOpen and HandleSave return it as the chosen folder.
        /// </summary>
        private string m_curFullPath;
        /// <summary>
        /// Result of the last write-permission check, cleared while the cabinet or subscription list
        /// is shown. It drives the Save button, the lock checkbox, the New Folder button, the red
        /// folder text and the warning tooltip.
        /// </summary>
        private bool m_isCurrFolderWritable;
        /// <summary>
        /// Static, so it outlives the dialog. Each successful choice stores the current folder
        /// here, and the next dialog opens there unless it is given its own start path.
        /// </summary>
        private static string ms_startPath;
        public string m_selectedDoc;
        public string m_selectedPath;
        public DocItemMetaInfo m_selectedDocItem;
        /// <summary>
        /// Checkbox state saved when a selected document cannot be locked, and restored when a
        /// lockable document is selected again.
        /// </summary>
        private bool m_cbLockLastState = true;
        private bool m_bNoFileLock;

        /// <summary>
        /// Image list indices looked up by key in the constructor. They are static, so all
        /// instances share the values set by the last constructor.
        /// </summary>
        private static int ImgIdxFolder;
        private static int ImgIdxCabinet;
        private static int ImgIdxLock;
        private static int ImgIdxReadOnly;

        /// <summary>
        /// Backing store for the virtual list: row i of listView1 is ItemCache[i]. VirtualListSize
        /// must be set to its Count whenever items are added or removed.
        /// </summary>
        List<ListViewItem> ItemCache;
        /// <summary>
        /// Every listed name is added here; ResetView detaches and clears it, and SetupView
        /// reattaches it to the path box.
        /// </summary>
        AutoCompleteStringCollection AutoCompleteStringData = new AutoCompleteStringCollection();

        /// <summary>
        /// Lower bound for the Name column width, enforced in listView1_SizeChanged.
        /// </summary>
        private int m_column0DefaultWidth;

        /// <summary>
        /// Index of the filter last applied, so that only a real change of filter reloads the
        /// folder.
        /// </summary>
        int m_cbExtensionSelInd = -1;
        bool Resizing; // Flag to lock out recursive calls to listView1_SizeChanged

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The image list keys set here ('cabinet', 'folder', 'lock2', 'forbidden') are the ones
        /// the constructor resolves into the ImgIdx fields. VirtualMode makes the list ask
        /// RetrieveVirtualItem and SearchForVirtualItem for rows instead of holding them itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSelectForm));
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSubscriptions = new System.Windows.Forms.Button();
            this.btnHome = new System.Windows.Forms.Button();
            this.btnCabinets = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderVersion = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderModified = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCheckoutBy = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tboxPath = new System.Windows.Forms.TextBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.cbLock = new System.Windows.Forms.CheckBox();
            this.ttFolder = new System.Windows.Forms.ToolTip(this.components);
            this.txtBoxCurrentFolder = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnNewFolder = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSubscriptions);
            this.panel1.Controls.Add(this.btnHome);
            this.panel1.Controls.Add(this.btnCabinets);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnSubscriptions
            // 
            resources.ApplyResources(this.btnSubscriptions, "btnSubscriptions");
            this.btnSubscriptions.Name = "btnSubscriptions";
            this.btnSubscriptions.UseVisualStyleBackColor = true;
            this.btnSubscriptions.Click += new System.EventHandler(this.btnSubscriptions_Click);
            // 
            // btnHome
            // 
            resources.ApplyResources(this.btnHome, "btnHome");
            this.btnHome.Name = "btnHome";
            this.btnHome.UseVisualStyleBackColor = true;
            this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
            // 
            // btnCabinets
            // 
            resources.ApplyResources(this.btnCabinets, "btnCabinets");
            this.btnCabinets.Name = "btnCabinets";
            this.btnCabinets.UseVisualStyleBackColor = true;
            this.btnCabinets.Click += new System.EventHandler(this.btnCabinets_Click);
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderVersion,
            this.columnHeaderSize,
            this.columnHeaderModified,
            this.columnHeaderCheckoutBy});
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.ShowItemToolTips = true;
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.StateImageList = this.imageList1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.VirtualMode = true;
            this.listView1.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView1_AfterLabelEdit);
            this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
            this.listView1.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listView1_RetrieveVirtualItem);
            this.listView1.SearchForVirtualItem += new System.Windows.Forms.SearchForVirtualItemEventHandler(this.listView1_SearchForVirtualItem);
            this.listView1.SizeChanged += new System.EventHandler(this.listView1_SizeChanged);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            // 
            // columnHeaderName
            // 
            resources.ApplyResources(this.columnHeaderName, "columnHeaderName");
            // 
            // columnHeaderVersion
            // 
            resources.ApplyResources(this.columnHeaderVersion, "columnHeaderVersion");
            // 
            // columnHeaderSize
            // 
            resources.ApplyResources(this.columnHeaderSize, "columnHeaderSize");
            // 
            // columnHeaderModified
            // 
            resources.ApplyResources(this.columnHeaderModified, "columnHeaderModified");
            // 
            // columnHeaderCheckoutBy
            // 
            resources.ApplyResources(this.columnHeaderCheckoutBy, "columnHeaderCheckoutBy");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "cabinet");
            this.imageList1.Images.SetKeyName(1, "folder");
            this.imageList1.Images.SetKeyName(2, "lock");
            this.imageList1.Images.SetKeyName(3, "forbidden");
            this.imageList1.Images.SetKeyName(4, "lock2");
            // 
            // tboxPath
            // 
            resources.ApplyResources(this.tboxPath, "tboxPath");
            this.tboxPath.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tboxPath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tboxPath.Name = "tboxPath";
            this.tboxPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tboxPath_KeyDown);
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.DisplayMember = "SelectFilesOfType";
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1")});
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnMoveUp
            // 
            resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
            this.btnMoveUp.Image = JalnoTro.Properties.Resources.MoveUp;
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // cbLock
            // 
            resources.ApplyResources(this.cbLock, "cbLock");
            this.cbLock.Checked = true;
            this.cbLock.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLock.Name = "cbLock";
            this.cbLock.UseVisualStyleBackColor = true;
            // 
            // ttFolder
            // 
            this.ttFolder.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Warning;
            this.ttFolder.ToolTipTitle = "Restircted persmission on folder";
            // 
            // txtBoxCurrentFolder
            // 
            resources.ApplyResources(this.txtBoxCurrentFolder, "txtBoxCurrentFolder");
            this.txtBoxCurrentFolder.BackColor = System.Drawing.SystemColors.Window;
            this.txtBoxCurrentFolder.Name = "txtBoxCurrentFolder";
            this.txtBoxCurrentFolder.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnNewFolder
            // 
            resources.ApplyResources(this.btnNewFolder, "btnNewFolder");
            this.btnNewFolder.Image = JalnoTro.Properties.Resources.NewFolder16;
            this.btnNewFolder.Name = "btnNewFolder";
            this.btnNewFolder.UseVisualStyleBackColor = true;
            this.btnNewFolder.Click += new System.EventHandler(this.btnNewFolder_Click);
            // 
            // FileSelectForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnNewFolder);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtBoxCurrentFolder);
            this.Controls.Add(this.cbLock);
            this.Controls.Add(this.btnMoveUp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.tboxPath);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Name = "FileSelectForm";
            this.Shown += new System.EventHandler(this.FileSelectForm_Shown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// The API and mode are stored before InitializeComponent. Then the combo box is rebound,
        /// image indices are resolved and controls are switched for the mode. No listing is fetched
        /// here; the first one waits for the Shown event.
        /// </summary>
        public FileSelectForm(DocumentumAPI.DocumentumAPIFull docAPI, Mode mode, bool bNoFileLock, string startPath, string startFileName)
        {
            m_API = docAPI;
            m_mode = mode;
            m_bNoFileLock = bNoFileLock;
            InitializeComponent();

            // Replaces the designer's string items with FileType objects, so that SelectedValue
            // yields the extension for GetFileNames.
            this.comboBox1.Items.Clear();
            ArrayList textList = new ArrayList();
            textList.Add(new FileType("PDF Files (*.pdf)", "pdf"));
            textList.Add(new FileType("All Files (*.*)", string.Empty));
            this.comboBox1.DisplayMember = "Name";
            this.comboBox1.ValueMember = "Extension";
            this.comboBox1.DataSource = textList;
            // Binding raises SelectedIndexChanged while m_curFullPath is still null, so the
            // handler does nothing. Storing 0 here means a later reload happens only when the user
            // picks a different filter.
            m_cbExtensionSelInd = comboBox1.SelectedIndex = 0;

            // Set to empty rather than null, so string calls on these fields, such as LastIndexOf
            // in btnMoveUp_Click, work before any folder is opened.
            m_curFolder = string.Empty;
            m_curFullPath = string.Empty;

            // Save the column's default width so we can enforce it in listView1_SizeChanged
            m_column0DefaultWidth = this.listView1.Columns[0].Width;

            // ResetView clears ItemCache, so the list has to exist first.
            ItemCache = new List<ListViewItem>();
            ResetView();

            // IndexOfKey gives -1 for a missing key, and AppendToItemCache treats -1 as no image.
            ImgIdxFolder = listView1.SmallImageList.Images.IndexOfKey("folder");
            ImgIdxCabinet = listView1.SmallImageList.Images.IndexOfKey("cabinet");
            ImgIdxLock = listView1.SmallImageList.Images.IndexOfKey("lock2");
            ImgIdxReadOnly = listView1.SmallImageList.Images.IndexOfKey("forbidden");

            // The lock checkbox is hidden when the caller disables file locking; SaveMode hides it
            // again below.
            cbLock.Visible = (m_bNoFileLock) ? false : true;

            if (m_mode == Mode.OpenMode)
            {
                this.Text = String.Format(JalnoTro.Resources.StringResources.strOpenFrom, m_API.m_ConnectorName);
                btnOpen.Text = JalnoTro.Resources.StringResources.strOpen;
                btnNewFolder.Visible = false;
                tboxPath.Text = string.Empty;
            }
            else
            {
                this.Text = String.Format(JalnoTro.Resources.StringResources.strSaveTo, m_API.m_ConnectorName);
                btnOpen.Text = JalnoTro.Resources.StringResources.strSave;
                cbLock.Visible = false;
                tboxPath.Text = startFileName;
                btnNewFolder.Visible = true;
            }

            // The same warning text is set on three controls. OpenFolder activates the tooltip
            // only when the current folder is not writable.
            string strTooltipNoPermission = JalnoTro.Resources.StringResources.strToolTipNoPermissionForFolder;
            ttFolder.SetToolTip(btnOpen, strTooltipNoPermission);
            ttFolder.SetToolTip(cbLock, strTooltipNoPermission);
            ttFolder.SetToolTip(txtBoxCurrentFolder, strTooltipNoPermission);

            // An empty argument keeps the static path remembered from an earlier dialog.
            if (!string.IsNullOrEmpty(startPath))
            {
                ms_startPath = startPath;
            }
        }

        // Cabinets
        private void btnCabinets_Click(object sender, EventArgs e)
        {
            // Every cabinet becomes a folder row. Because the parent is empty, its path is '/'
            // plus the name. m_curFullPath keeps the last opened folder, which is hidden now, so
            // nothing is saved or created in it until a folder is opened again.
            string[] objects = m_API.GetCabinets(DocumentumAPI.CabType.CabTypeAll, "", 0);
            m_isCurrFolderWritable = false;
            ResetView();
            AppendToItemCache(objects, ImgIdxCabinet, DocItemMetaInfo.ItemTypes.Folder, string.Empty);
            SetupView();
            m_curFolder = JalnoTro.Resources.StringResources.strCabinets;
            txtBoxCurrentFolder.Text = m_curFolder;
            listView1.Invalidate();
        }

        /// <summary>
        /// Builds one row per non-empty name. A file keeps the parent folder and its own name in
        /// its tag. A folder gets parent + '/' + name as its path and no file name: parent '/Cab'
        /// and name 'Docs' give '/Cab/Docs', and a cabinet with an empty parent gives '/Docs'.
        /// </summary>
        private void AppendToItemCache(string[] items, int imgIdx, DocItemMetaInfo.ItemTypes itemType, string strParentFolder) 
        {
            foreach (string item in items)
            {
                if (item.Length > 0)
                {
                    ListViewItem lvItem = new ListViewItem(item);

                    AutoCompleteStringData.Add(item);

                    if (itemType == DocItemMetaInfo.ItemTypes.File)
                    {
                        lvItem.Tag = new DocItemMetaInfo(itemType, strParentFolder, item);
                    }
                    else
                    {
                        lvItem.Tag = new DocItemMetaInfo(itemType, strParentFolder+"/"+item, string.Empty);
                    }
                    if (imgIdx > -1)
                    {
                        lvItem.ImageIndex = imgIdx;
                    }
                    ItemCache.Add(lvItem);
                }
            }
        }

        // Home
        private void btnHome_Click(object sender, EventArgs e)
        {
            // OpenFolder does the listing. The display path is reset to the Home label afterwards
            // so that Move Up can recognise the root.
            if (!OpenFolder(m_API.GetHomeDir()))
                return;
            m_curFolder = JalnoTro.Resources.StringResources.strHome;
            txtBoxCurrentFolder.Text = m_curFolder;
        }

        // Subscriptions
        private void btnSubscriptions_Click(object sender, EventArgs e)
        {
            // Same as the cabinet list, but asks for CabTypePubAndUser instead of all cabinets.
            string[] objects = m_API.GetCabinets(DocumentumAPI.CabType.CabTypePubAndUser, "", 0);
            m_isCurrFolderWritable = false;
            ResetView();
            AppendToItemCache(objects, ImgIdxCabinet, DocItemMetaInfo.ItemTypes.Folder, string.Empty);
            SetupView();
            m_curFolder = JalnoTro.Resources.StringResources.strSubscriptions;
            txtBoxCurrentFolder.Text = m_curFolder;
            listView1.Invalidate();
        }

        /// <summary>
        /// Hit-tests the cursor position, so a double-click on empty space does nothing. A folder
        /// is entered and its name appended to the display path; any other row goes through
        /// btnOpen_Click as if Open were pressed.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            Point pt = Cursor.Position;
            Point ptOnForm = listView1.PointToClient(pt);
            ListViewItem item = listView1.GetItemAt(ptOnForm.X, ptOnForm.Y);
            if (item != null)
            {
                DocItemMetaInfo docInfo = (DocItemMetaInfo)item.Tag;
                if (docInfo.itemType == DocItemMetaInfo.ItemTypes.Folder)
                {
                    if (!OpenFolder(docInfo.fullPath))
                        return;
                    //Update Current Folder Text
                    int idx = docInfo.fullPath.LastIndexOf('/');
                    // LastIndexOf gives -1 for a path without '/', and Substring(0) then takes the
                    // whole path as the name.
                    string name = docInfo.fullPath.Substring(idx + 1);
                    m_curFolder = m_curFolder + "/" + name;
                    txtBoxCurrentFolder.Text = m_curFolder;
                }
                else
                {
                    btnOpen_Click(sender, e);
                }                
            }
        }

        // Folder
        private bool OpenFolder(string strParentFolder)
        {
            // Disabling the form blocks input while the repository calls run. The finally block
            // re-enables it and restores the cursor even when a call throws; in that case the list,
            // the permission state, m_curFullPath and the display path keep their previous contents
            // and false tells the caller not to extend the display path.
            this.Cursor = Cursors.WaitCursor;
            this.Enabled = false; // Lock the Form from user input
            try
            {
                // Populate the List View 
                string[] folders = m_API.GetFolderNames(strParentFolder, "", 50);
                // SelectedValue is the FileType extension: 'pdf', or empty for the all-files
                // entry.
                string[] files = m_API.GetFileNames(strParentFolder, "", (string)comboBox1.SelectedValue, 0);

                // Write permission decides the Save button in SaveMode and the lock checkbox in
                // OpenMode. New Folder and the folder text colour follow it in both modes.
                m_isCurrFolderWritable = m_API.DoesUserHaveWritePermission(strParentFolder);

                //Disable Open button
                if (m_mode == Mode.SaveMode)
                {
                    btnOpen.Enabled = m_isCurrFolderWritable;//cannot save
                }
                else if (m_mode == Mode.OpenMode)
                {
                    // The path box is cleared here; SetupView refills it with the first entry when
                    // the folder has any.
                    tboxPath.Text = string.Empty;
                    cbLock.Enabled = m_isCurrFolderWritable;
                }
                ttFolder.Active = !m_isCurrFolderWritable;
                if (m_isCurrFolderWritable)
                {
                    txtBoxCurrentFolder.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
                    btnNewFolder.Enabled = true;
                }
                else
                {
                    txtBoxCurrentFolder.ForeColor = Color.Red;
                    btnNewFolder.Enabled = false;
                }

                // Recorded only after both listings have returned, so the filter combo and
                // HandleOpen/HandleSave use the folder whose contents are shown.
                m_curFullPath = strParentFolder;
                ResetView();
                AppendToItemCache(folders, ImgIdxFolder, DocItemMetaInfo.ItemTypes.Folder, strParentFolder);
                AppendToItemCache(files, -1, DocItemMetaInfo.ItemTypes.File, strParentFolder);
                SetupView();
                return true;
            }
            catch (System.Exception)
            {
                // Move Up has already trimmed m_curFolder; the display path is what is shown.
                m_curFolder = txtBoxCurrentFolder.Text;
                return false;
            }
            finally
            {
                // Unlock the Form and reset the cursor
                this.Enabled = true;
                // Makes the virtual list request its rows again from the refreshed cache.
                this.listView1.Invalidate();
                this.ResetCursor();
            }
        }

        /// <summary>
        /// Completes a row lazily when the virtual list first asks for it. A folder row gets four
        /// empty sub items so every column has a cell, and the Count &lt; 3 check keeps them from
        /// being added again. A file row fetches its repository properties, adds version, size,
        /// date and checkout user, picks an icon by extension and marks locked or read-only
        /// documents.
        /// </summary>
        void FillCache(int index)
        {
            if (index >= 0 && index < ItemCache.Count)
            {
                DocItemMetaInfo docInfo = (DocItemMetaInfo)ItemCache[index].Tag;
                if (docInfo.itemType == DocItemMetaInfo.ItemTypes.Folder)
                {
                    if (ItemCache[index].SubItems.Count < 3)
                    {
                        ItemCache[index].SubItems.Add("");  // Version
                        ItemCache[index].SubItems.Add("");  // Size
                        ItemCache[index].SubItems.Add("");  // Modified
                        ItemCache[index].SubItems.Add("");  // CheckedOutBy
                    }
                    return;
                }

                // The tag holds a copy of a value type, and only the copy written back below
                // carries the fetched properties. This check on the stored copy is what keeps the
                // sub items from being added a second time.
                if (docInfo.dd.IsRetrieved)
                {
                    return;
                }

                // If the property call fails, the row keeps only its name and its tag is
                // unchanged, so the next request tries again.
                if (m_API.GetDocumentProperties(docInfo.fullPath, ref docInfo.dd))
                {
                    if (docInfo.IsCheckedOut())
                    {
                        ItemCache[index].StateImageIndex = ImgIdxLock;
                    }

                    ItemCache[index].SubItems.Add(docInfo.version);
                    ItemCache[index].SubItems.Add(docInfo.FormattedSize);
                    ItemCache[index].SubItems.Add(docInfo.modifiedDate);
                    ItemCache[index].SubItems.Add(docInfo.checkedOutBy);

                    if (docInfo.extension.Length != 0)
                    {
                        // Icons are cached in the shared image list, keyed by extension. An icon
                        // fetched through GetAssociatedIcon is added once and reused for later
                        // files with that extension; a null icon leaves the row's image unset.
                        if (!listView1.SmallImageList.Images.ContainsKey(docInfo.extension))
                        {
                            Icon ic = m_API.GetAssociatedIcon(docInfo.extension);
                            if (ic != null)
                            {
                                listView1.SmallImageList.Images.Add(docInfo.extension, ic);
                                ItemCache[index].ImageIndex = listView1.SmallImageList.Images.IndexOfKey(docInfo.extension);
                            }
                        }
                        else
                        {
                            ItemCache[index].ImageIndex = listView1.SmallImageList.Images.IndexOfKey(docInfo.extension);
                        }
                    }
                    // DocItemMetaInfo is a struct, so docInfo is a copy unboxed from the tag.
                    // Storing it back is what keeps the fetched properties.
                    ItemCache[index].Tag = docInfo;

                    // When the current user cannot check the document out, the read-only state
                    // image replaces any lock image set above. The tooltip then says whether this
                    // comes from missing write permission or from a lock.
                    if (!docInfo.CanCheckOut(m_API.CurrentRepositoryUser()))
                    {
                        ItemCache[index].StateImageIndex = ImgIdxReadOnly;
                        ItemCache[index].ToolTipText = JalnoTro.Resources.StringResources.strDocIsReadOnly;
                        if (docInfo.IsReadOnly())
                        {
                            ItemCache[index].ToolTipText += " " + JalnoTro.Resources.StringResources.strNoWritePermission;
                        }
                        else
                        {
                            ItemCache[index].ToolTipText += " " + JalnoTro.Resources.StringResources.strDocLocked;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Call this after the cache is filled. It sizes the virtual list to the cache and, in
        /// OpenMode, selects the first row and copies its name to the path box. Auto-complete is
        /// reattached only when there is at least one entry.
        /// </summary>
        void SetupView()
        {
            listView1.VirtualListSize = ItemCache.Count;
            if (ItemCache.Count > 0)
            {
                if (m_mode == Mode.OpenMode)
                {
                    listView1.SelectedIndices.Clear();
                    listView1.SelectedIndices.Add(0);
                    tboxPath.Text = ItemCache[0].Text;
                }
                tboxPath.AutoCompleteCustomSource = AutoCompleteStringData;
            }
        }

        /// <summary>
        /// Detaches the auto-complete source before clearing it, and drops VirtualListSize to zero
        /// before the cached rows are removed.
        /// </summary>
        void ResetView()
        {
            tboxPath.AutoCompleteCustomSource = null;
            AutoCompleteStringData.Clear();
            listView1.VirtualListSize = 0;
            ItemCache.Clear();
        }

        // Move Up
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            // Works only on the display path. For example, 'Home/A/B' becomes 'Home/A'; its first
            // '/' is at index 4, so '/A' is appended to GetHomeDir() and opened. If the trimmed
            // path has no '/', as with 'Home', the matching root view is reloaded. A display path
            // with no '/' at all does nothing.
            int idx = m_curFolder.LastIndexOf('/');
            if (idx > -1)
            {                
                // update current folder text
                m_curFolder = m_curFolder.Substring(0, idx);
                idx = m_curFolder.IndexOf('/');
                if (idx == -1)
                {
                    // top subfolder
                    if (String.Compare(m_curFolder, JalnoTro.Resources.StringResources.strHome) == 0)
                    {
                        btnHome_Click(null, null);
                        return;
                    }
                    else if (String.Compare(m_curFolder, JalnoTro.Resources.StringResources.strCabinets) == 0)
                    {
                        btnCabinets_Click(null, null);
                        return;
                    }
                    else if (String.Compare(m_curFolder, JalnoTro.Resources.StringResources.strSubscriptions) == 0)
                    {
                        btnSubscriptions_Click(null, null);
                        return;
                    }
                }
                else
                {
                    //real folder
                    string strFolderPath = m_curFolder.Substring(idx);
                    // Paths under Cabinets or Subscriptions use the remainder as it is, so
                    // 'Cabinets/X/Y' opens '/X'. A start path such as '/Cab/Sub' trims to '/Cab',
                    // whose first '/' is at index 0, so '/Cab' is opened.
                    if (m_curFolder.StartsWith(JalnoTro.Resources.StringResources.strHome))
                    {
                        strFolderPath = m_API.GetHomeDir() + strFolderPath;
                    }
                    if (!OpenFolder(strFolderPath))
                        return;
                    txtBoxCurrentFolder.Text = m_curFolder;
                }
            }
        }

        // Open
        private void btnOpen_Click(object sender, EventArgs e)
        {
            // OpenMode acts on the selected row. SaveMode instead matches the typed name against
            // the list, as a whole name ignoring case through SearchForVirtualItem, so that an
            // existing folder is entered and an existing file is refused by HandleSave.
            if (m_mode == Mode.OpenMode)
            {
                if (listView1.SelectedIndices.Count > 0)
                {
                    DocItemMetaInfo docInfo = (DocItemMetaInfo)(ItemCache[listView1.SelectedIndices[0]].Tag);
                    // OPEN_READWRITE (locked) when the box is checked, OPEN_NONE otherwise; HandleOpen may
                    // still turn this into OPEN_READONLY.
                    this.HandleOpen(docInfo, (cbLock.Checked == true) ? DMSConnector.OpenMode.OPEN_READWRITE : DMSConnector.OpenMode.OPEN_NONE);
                }
            }
            else
            {
                ListViewItem lvi = null;
                if (ItemCache.Count > 0)
                {
                    lvi = listView1.FindItemWithText(tboxPath.Text, false, 0, false);
                }
                // Nullable because no match means a new name; the Tag is unboxed into a
                // DocItemMetaInfo? copy.
                DocItemMetaInfo? docInfo = (lvi == null) ? null : (DocItemMetaInfo?)lvi.Tag;
                this.HandleSave(tboxPath.Text, docInfo);
            }
        }

        //Combo box selection
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the current folder only after one has been opened and only when the filter
            // has really changed. The stored index is updated after the reload.
            if (!string.IsNullOrEmpty(m_curFullPath) && m_cbExtensionSelInd != comboBox1.SelectedIndex)
            {
                OpenFolder(m_curFullPath);
                m_cbExtensionSelInd = comboBox1.SelectedIndex;
            }
        }

        /// <summary>
        /// The first listing runs when the dialog is shown, not in the constructor. With a
        /// remembered start path, the display path is the repository path itself, which
        /// btnMoveUp_Click then trims.
        /// </summary>
        private void FileSelectForm_Shown(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ms_startPath))
            {
                btnHome_Click(null, null);
            }
            else
            {
                if (!OpenFolder(ms_startPath))
                    return;
                m_curFolder = ms_startPath;
                txtBoxCurrentFolder.Text = m_curFolder;
            }
        }

        /// <summary>
        /// A folder is entered and the display path extended. A document ends the dialog with OK,
        /// recording the current folder as the next start path and the document's path and tag in
        /// the public fields. It returns true in both cases, and false when the folder cannot be opened.
        /// </summary>
        bool HandleOpen(DocItemMetaInfo docItem, DMSConnector.OpenMode openMode)
        {
            if (docItem.itemType == DocItemMetaInfo.ItemTypes.Folder)
            {
                if (!OpenFolder(docItem.fullPath))
                    return false;
                //Update Current Folder Text
                int idx = docItem.fullPath.LastIndexOf('/');
                string name = docItem.fullPath.Substring(idx + 1);
                m_curFolder = m_curFolder + "/" + name;
                txtBoxCurrentFolder.Text = m_curFolder;
            }
            else
            {
                // User has selected one document
                ms_startPath = m_curFullPath;
                m_selectedDoc = docItem.fullPath;
                m_selectedDocItem = docItem;
                // The lock mode is kept only when locking is allowed, the folder is writable and
                // the box is checked; otherwise it is OPEN_READONLY. With the callers shown, a
                // checked box also means openMode is OPEN_READWRITE.
                m_selectedDocItem.openMode = (m_bNoFileLock == false && m_isCurrFolderWritable && cbLock.Checked == true) ? openMode : DMSConnector.OpenMode.OPEN_READONLY;
                DialogResult = DialogResult.OK;
                Close();
            }
            return true;
        }

        /// <summary>
        /// Returns false and keeps the dialog open when the name matches an existing file or is
        /// empty, when the shown folder is not writable, or when a matching folder cannot be
        /// opened. A name matching a folder enters that folder. Otherwise the new name and
        /// m_curFullPath become the result and the dialog closes with OK.
        /// </summary>
        bool HandleSave(string newFileName, DocItemMetaInfo? docItem)
        {
            if (docItem != null && docItem.Value.itemType == DocItemMetaInfo.ItemTypes.Folder)
            {
                if (!OpenFolder(docItem.Value.fullPath))
                    return false;
                //Update Current Folder Text
                int idx = docItem.Value.fullPath.LastIndexOf('/');
                string name = docItem.Value.fullPath.Substring(idx + 1);
                m_curFolder = m_curFolder + "/" + name;
                txtBoxCurrentFolder.Text = m_curFolder;
            }
            else
            {
                // User has provided the document path for saving, but it exists already.
                if (docItem != null)
                {
                    MessageBox.Show(JalnoTro.Resources.StringResources.strCannotOverwrite, m_API.m_ConnectorName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (string.IsNullOrEmpty(newFileName))
                {
                    MessageBox.Show(JalnoTro.Resources.StringResources.strMsgFileNameEmpty, m_API.m_ConnectorName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else if (!m_isCurrFolderWritable)
                {
                    MessageBox.Show(JalnoTro.Resources.StringResources.strToolTipNoPermissionForFolder, m_API.m_ConnectorName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // User has provided the document path for saving
                ms_startPath = m_curFullPath;
                m_selectedDoc = newFileName;
                m_selectedPath = m_curFullPath;
                DialogResult = DialogResult.OK;
                Close();
            }
            return true;
        }

        /// <summary>
        /// Also fires on deselection; with no selected index there is nothing to do. Selecting a
        /// row enables the Open button, and the Save button only in a writable folder.
        /// </summary>
        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (listView1.SelectedIndices.Count == 0)
            {
                return;
            }
            ListViewItem lvItem = ItemCache[listView1.SelectedIndices[0]];
            if (lvItem != null)
            {
                btnOpen.Enabled = (m_mode == Mode.OpenMode) || m_isCurrFolderWritable;
 
                DocItemMetaInfo docInfo = (DocItemMetaInfo)lvItem.Tag;
                if (docInfo.itemType == DocItemMetaInfo.ItemTypes.File)
                {
                    // Document. Move the name to the path box.
                    if (docInfo.CanCheckOut(m_API.CurrentRepositoryUser()) && docInfo.IsValidWorkFile())
                    {
                        if (!cbLock.Enabled)
                        {
                            cbLock.Enabled = true; // checkbox is enabled only when we have work file.
                            cbLock.Checked = m_cbLockLastState;
                        }
                    }
                    else
                    {
                        if (cbLock.Enabled)
                        {
                            cbLock.Enabled = false;
                            m_cbLockLastState = cbLock.Checked;
                            cbLock.Checked = false;
                        }
                    }
                    // In both modes, the document's file name goes to the path box.
                    tboxPath.Text = docInfo.fileName;
                }
                else
                {
                    // Folder or cabinet.  
                    if (m_mode == Mode.OpenMode)
                    {
                        // Open.  Move the name to the path box.
                        tboxPath.Text = lvItem.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the struct by ref, so the change made by its CheckLocalFile method reaches the
        /// caller's variable.
        /// </summary>
        void CheckLocalFile(ref DocItemMetaInfo docItem)
        { 
            docItem.CheckLocalFile();
        }

        // Enter File Name
        private void tboxPath_KeyDown(object sender, KeyEventArgs e)
        {
            // We'll look in current folder for what the user has typed in the text.
            if (string.IsNullOrEmpty(tboxPath.Text))
            {
                // With an empty box, every key is ignored, Return included.
                return;
            }
            // In OpenMode, a name not found in the list does nothing. In SaveMode, an unmatched
            // name is taken as the new document name.
            if (e.KeyCode == Keys.Return)
            {
                if (m_mode == Mode.OpenMode)
                {
                    // Find matched elemnet in list view item
                    ListViewItem lvItem = null;
                    if (ItemCache.Count > 0)
                    {
                        lvItem = listView1.FindItemWithText(tboxPath.Text, false, 0, false);
                    }
                    if (lvItem != null)
                    {
                        DocItemMetaInfo docInfo = (DocItemMetaInfo)lvItem.Tag;
                        this.HandleOpen(docInfo, (cbLock.Checked == true) ? DMSConnector.OpenMode.OPEN_READWRITE : DMSConnector.OpenMode.OPEN_NONE);
                    }
                }
                else
                {
                    // Save Dialog, match whole name *
                    ListViewItem lvItem = null;
                    if (ItemCache.Count > 0)
                    {
                        lvItem = listView1.FindItemWithText(tboxPath.Text, false, 0, false);
                    }
                    DocItemMetaInfo? docInfo = (lvItem == null) ? null : (DocItemMetaInfo?)lvItem.Tag;
                    this.HandleSave(tboxPath.Text, docInfo);
                }
            }
        }

        // New Folder
        private void btnNewFolder_Click(object sender, EventArgs e)
        {
            // Adds a placeholder row named from the resource string, with the current folder as
            // its parent. It then selects the row, scrolls to it and starts label editing. The
            // repository folder is created only in listView1_AfterLabelEdit, once the user commits
            // a name.
            if (m_isCurrFolderWritable)
            {
                ListViewItem lvItem = new ListViewItem(JalnoTro.Resources.StringResources.strNewFolder);
                lvItem.Tag = new DocItemMetaInfo(DocItemMetaInfo.ItemTypes.Folder, m_curFullPath, "");
                lvItem.ImageIndex = ImgIdxFolder;

                ItemCache.Add(lvItem);
                listView1.VirtualListSize = ItemCache.Count;
                listView1.Invalidate();

                listView1.LabelEdit = true; // enable editable mode for this item
                listView1.SelectedIndices.Clear();
                listView1.SelectedIndices.Add(ItemCache.Count - 1);
                listView1.EnsureVisible(ItemCache.Count - 1);

                lvItem.BeginEdit();
            }
        }

        /// <summary>
        /// Lets RemoveItem run through BeginInvoke after the label-edit event has returned, rather
        /// than shrinking the cache while the list is still handling that event.
        /// </summary>
        private delegate void RemoveItemDelegate(ListViewItem item);

        /// <summary>
        /// Removes the item by reference and resizes the virtual list to match.
        /// </summary>
        private void RemoveItem(ListViewItem item)
        {
            ItemCache.Remove(item);
            listView1.VirtualListSize = ItemCache.Count;
            listView1.Invalidate();
        }
        /// <summary>
        /// An empty or null label, or an index outside the cache, leaves the row as it is.
        /// </summary>
        private void listView1_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Label) || e.Item < 0 || e.Item >= ItemCache.Count)
            {
                return;
            }
            // Exact, case-insensitive name search over the cache. On a clash, OK restarts editing
            // and Cancel removes the placeholder; in both cases the edit itself is cancelled.
            ListViewItem lviExisting = listView1.FindItemWithText(e.Label, false, 0, false);
            if (lviExisting != null)
            {
                if ( MessageBox.Show(JalnoTro.Resources.StringResources.strSameNameExists, 
                                     m_API.m_ConnectorName, 
                                     MessageBoxButtons.OKCancel, 
                                     MessageBoxIcon.Error) == DialogResult.OK)
                {
                    ItemCache[e.Item].BeginEdit();
                }
                else
                {
                    listView1.BeginInvoke(new RemoveItemDelegate(RemoveItem), ItemCache[e.Item]);
                }

                e.CancelEdit = true;
                return;
            }
            DocItemMetaInfo docInfo = (DocItemMetaInfo)(ItemCache[e.Item].Tag);
            // CreateFolder gets the new name and the parent recorded when the placeholder was
            // made. On success, the new name is appended to parentFolder in the tag copy, which is
            // stored back. On failure, the row is removed after the error message.
            if (m_API.CreateFolder(e.Label, docInfo.parentFolder))
            {
                docInfo.parentFolder = docInfo.parentFolder + "/" + e.Label;
                ItemCache[e.Item].Tag = docInfo;
            }
            else
            {
                MessageBox.Show(JalnoTro.Resources.StringResources.strFailedToCreateFolder, m_API.m_ConnectorName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                listView1.BeginInvoke(new RemoveItemDelegate(RemoveItem), ItemCache[e.Item]);
            }
            // Label editing is switched off again, so only rows added by New Folder can be
            // renamed.
            listView1.LabelEdit = false;
        }

        /// <summary>
        /// Fills the row on demand, so repository properties are fetched only for rows the list
        /// asks for.
        /// </summary>
        private void listView1_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            if (e.ItemIndex < ItemCache.Count)
            {
                FillCache(e.ItemIndex);
                e.Item = ItemCache[e.ItemIndex];
            }
        }

        /// <summary>
        /// Serves FindItemWithText. It scans from StartIndex, compares with the current culture
        /// ignoring case, either by prefix or by whole text, and stops at the first match.
        /// </summary>
        private void listView1_SearchForVirtualItem(object sender, SearchForVirtualItemEventArgs e)
        {
            for (int i = e.StartIndex; i < ItemCache.Count; ++i)
            {
                if (e.IsPrefixSearch)
                {
                    if (ItemCache[i].Text.StartsWith(e.Text, StringComparison.CurrentCultureIgnoreCase))
                    {
                        e.Index = i;
                        break;
                    }
                }
                else
                {
                    if (String.Compare(ItemCache[i].Text, e.Text, StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        e.Index = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Return on a selected row acts like a double-click: folders are entered, and other rows
        /// go through btnOpen_Click.
        /// </summary>
        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && listView1.SelectedIndices.Count > 0)
            {
                ListViewItem lvi = ItemCache[listView1.SelectedIndices[0]];
                if (lvi != null)
                {
                    DocItemMetaInfo docInfo = (DocItemMetaInfo)lvi.Tag;
                    if (docInfo.itemType == DocItemMetaInfo.ItemTypes.Folder)
                    {
                        if (!OpenFolder(docInfo.fullPath))
                            return;
                        //Update Current Folder Text
                        int idx = docInfo.fullPath.LastIndexOf('/');
                        string name = docInfo.fullPath.Substring(idx + 1);
                        m_curFolder = m_curFolder + "/" + name;
                        txtBoxCurrentFolder.Text = m_curFolder;
                    }
                    else
                    {
                        btnOpen_Click(sender, e);
                    }
                }
            }
        }

        // dynamically set the width of the first column to match the listview
        private void listView1_SizeChanged(object sender, EventArgs e)
        {
            // Gives the Name column the width the other columns leave in the client area, but no
            // less than its designer width. Example: with a client width of 600 and columns
            // 200+60+80+120+100 = 560, Name becomes 200 + 40 = 240. At a client width of 500 it
            // would be 140, so it is held at the default 200.
            ListView lv;

            if (!Resizing)
            {
                // Changing a column width can raise SizeChanged again; this flag makes that nested
                // call do nothing.
                Resizing = true;
                lv = sender as ListView;

                if (lv != null)
                {
                    //sum up all the columns 
                    //and use the remaining space for our Name column width
                    int w = 0;
                    for (int i = 0; i < lv.Columns.Count; i++)
                    {
                        w += this.listView1.Columns[i].Width;
                    }
                    int newW = this.listView1.Columns[0].Width + (lv.ClientRectangle.Width - w);

                    //Only set if different, SetColumnWidth
                    //will attempt to call Resize again (to no avail)
                    if (newW != this.listView1.Columns[0].Width)
                    {
                        // maintain the minimum width
                        if (newW < m_column0DefaultWidth)
                        {
                            this.listView1.Columns[0].Width = m_column0DefaultWidth;
                        }
                        else
                        {
                            this.listView1.Columns[0].Width = newW;
                        }
                    }
                }
            }
            Resizing = false;
        }
    }
}
