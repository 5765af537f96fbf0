/*
 * Shows details of an available new version in a dialog and passes the user's choice to the main
 * form's newVersionInfoDlgHandler, together with the version and installer URL stored by InitStrs.
 * Each button click records its ID before calling the handler. FormClosing uses that record to
 * tell a button-driven close from a close with no click, and reports the cancel ID only in the
 * second case.
 */
using System;
using System.Windows.Forms;

namespace lannera
{
    public partial class NewVersionInfo : Form
    {
        /// <summary>
        /// These IDs tell the handler which action was chosen; buttonCancelID has no button and is
        /// sent only from FormClosing.
        /// </summary>
        public static String buttonUpdateID = "buttonUpdate";
        public static String buttonLaterRemindID = "buttonLaterRemind";
        public static String buttonSkipVersionID = "buttonSkipVersion";
        public static String buttonCancelID = "buttonCancel";

        private String m_strNewVersion = "";
        private String m_strInstallerURL = "";
        private String m_strLastClickedButtonID; // used to flag which event is invoked, button or dialog closing
        public NewVersionInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call this before showing the dialog so the handler gets these values. infoArg must be
        /// non-null because its Length is read, and an empty string shows a fixed fallback message
        /// instead.
        /// </summary>
        public void InitStrs(String newVersion, String installerURL, String infoArg)
        {
            m_strNewVersion = newVersion;
            m_strInstallerURL = installerURL;
            if (infoArg.Length > 0)
            {
                this.textBoxNewVerInfo.Text = infoArg;
            }
            else
            {
                this.textBoxNewVerInfo.Text = "不能得到新版本的详细信息。";
            }
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            m_strLastClickedButtonID = buttonUpdateID;
            NewMainForm.newMainFormInstance.newVersionInfoDlgHandler(buttonUpdateID, m_strNewVersion, m_strInstallerURL);
        }

        private void buttonLaterRemind_Click(object sender, EventArgs e)
        {
            m_strLastClickedButtonID = buttonLaterRemindID;
            NewMainForm.newMainFormInstance.newVersionInfoDlgHandler(buttonLaterRemindID, m_strNewVersion, m_strInstallerURL);
        }

        private void buttonSkipVersion_Click(object sender, EventArgs e)
        {
            m_strLastClickedButtonID = buttonSkipVersionID;
            NewMainForm.newMainFormInstance.newVersionInfoDlgHandler(buttonSkipVersionID, m_strNewVersion, m_strInstallerURL);
        }

        private void NewVersionInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_strLastClickedButtonID == null) // dialog closed via X button from system menu
            {
                NewMainForm.newMainFormInstance.newVersionInfoDlgHandler(buttonCancelID, m_strNewVersion, m_strInstallerURL);
            }
            else
            {
                // The flag is reset so that a later close of the same dialog without a click is
                // reported as cancel.
                m_strLastClickedButtonID = null;
            }
        }
    }
}
