/*
 * Shows the choices for saving a repository document (next minor version, next major version, new
 * document, or undo check-out) plus a version label and description. The constructor fills in the
 * name, current version and folder from the DocItemMetaInfo. It preselects new document when a new
 * file name is given, and minor version otherwise. Callers then narrow the choices with
 * SetNextVersions, EnableUndoCheckOut, DisableSaveAs or EnableOnlySaveAs, and read the choice back
 * through GetSaveInfo.
 */
using System;
using System.Windows.Forms;

namespace JalnoTro
{
    public partial class PreSaveForm : Form
    {
        private DocumentumAPI.DocumentumAPIFull m_API;
        public DocItemMetaInfo m_DocItem;
        public string m_FileName;
        private bool m_bSaveNewMode;
        private string m_nextMinor;
        private string m_nextMajor;

        public PreSaveForm(DocumentumAPI.DocumentumAPIFull docAPI, DocItemMetaInfo docItem4Save, string sNewFileName)
        {
            m_API = docAPI;
            InitializeComponent();
            // Assigned before any Checked change below, because setting a radio button raises
            // rb_CheckedChanged, which reads m_DocItem.fileName.
            m_DocItem = docItem4Save;
            m_bSaveNewMode = false;
            if (!string.IsNullOrEmpty(sNewFileName))
            {
                m_bSaveNewMode = true;
                m_DocItem.fileName = sNewFileName;
                rbNewDoc.Checked = true;
                txtBoxFileName.ReadOnly = false;
            }
            else
            {
                rbMinorVer.Checked = true;
                txtBoxFileName.ReadOnly = true;
            }
            txtBoxFileName.Text = m_DocItem.fileName;
            lCurrentVersion.Text = m_DocItem.version;
            lPath.Text = m_DocItem.parentFolder;
            // Undo check-out stays hidden unless EnableUndoCheckOut is called.
            rbUndo.Visible = false;
            rbUndo.Enabled = false;
        }

        /// <summary>
        /// Shared by the minor, major and new-document buttons. Only new document lets the name be
        /// edited, and leaving it puts back the stored name, dropping anything typed.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            txtBoxFileName.ReadOnly = !rbNewDoc.Checked;
            if (!rbNewDoc.Checked)
            {
                txtBoxFileName.Text = m_DocItem.fileName;
            }
        }

        public void SetNextVersions(string nextMajorVer, string nextMinorVer)
        {
            // Prepends the version to the existing button text; for example, next minor 1.2 turns
            // a button reading Minor into 1.2 Minor.
            rbMinorVer.Text = nextMinorVer + " " + rbMinorVer.Text;
            m_nextMinor = nextMinorVer;
            rbMajorVer.Text = nextMajorVer + " " + rbMajorVer.Text;
            m_nextMajor = nextMajorVer;
        }

        public void EnableUndoCheckOut()
        {
            rbUndo.Visible = true;
            rbUndo.Enabled = true;
        }

        public void DisableSaveAs()
        {
            m_bSaveNewMode = false;
            rbNewDoc.Enabled = false;
            rbNewDoc.Visible = false;
        }

        public void EnableOnlySaveAs()
        {
            m_bSaveNewMode = true;
            rbNewDoc.Enabled = true;
            rbNewDoc.Visible = true;
            rbNewDoc.Checked = true;
            rbUndo.Enabled = false;
            rbMajorVer.Enabled = false;
            rbMinorVer.Enabled = false;
        }

        public DocItemSaveInfo GetSaveInfo()
        {
            DocItemSaveInfo saveInfo = new DocItemSaveInfo();
            saveInfo.saveAsServerPath = lPath.Text;
            saveInfo.saveAsServerFileName = txtBoxFileName.Text;
            // The radio buttons share one container, so at most one branch sets saveMethod.
            // nextVersion is filled only for major or minor saves.
            if (rbUndo.Checked)
            {
                saveInfo.saveMethod = DocItemSaveInfo.SaveMethod.UndoCheckout;
            }
            if (rbMajorVer.Checked)
            {
                saveInfo.saveMethod = DocItemSaveInfo.SaveMethod.SaveAsNextMajor;
                saveInfo.nextVersion = m_nextMajor;
            }
            if (rbMinorVer.Checked)
            {
                saveInfo.saveMethod = DocItemSaveInfo.SaveMethod.SaveAsNextMinor;
                saveInfo.nextVersion = m_nextMinor;
            }
            if (rbNewDoc.Checked)
            {
                saveInfo.saveMethod = DocItemSaveInfo.SaveMethod.SaveAsNewDoc;
                saveInfo.saveAsServerFileName = txtBoxFileName.Text;
            }
            saveInfo.versionLabel = txtBoxVersionLabel.Text;
            saveInfo.description = txtBoxDescription.Text;
            return saveInfo;
        }
    }
}
