using System;
using System.Windows.Forms;

namespace lannera
{
    public delegate void MsgDelegate(string msg);
    public delegate void InvokeDelegate();
    public delegate void showNewVersionInfoDlgDelegate(string newVersion, string installerURL, string infoArg);
    public delegate void finishDownloadDelegate(bool downloadResult);

    public partial class NewMainForm : Form
    {
        /// <summary>
        /// Suffix of the presets that the user saves. It is part of the audience name and so of the
        /// .rpad file name.
        /// </summary>
        public const string User_Defined_Audience = "_User_Defined";

        /// <summary>
        /// The built-in presets, in the order the preset box lists them. Each names an audience
        /// template in the audiences folder.
        /// </summary>
        static readonly string[] defaultAudienceArray = { "HD 720p", "SD 480p", "Mobile 360p" };

        static readonly string[] realMediaExts = { ".rm", ".rmvb", ".rv", ".ra", ".rmhd" };

        static TextBox textboxMessage;

        /// <summary>
        /// A double-buffered list view whose mouse and keyboard input can be switched off while
        /// encoding.
        /// </summary>
        public class ListViewNF : ListView
        {
            public bool disableInput;

            public ListViewNF()
            {
                SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            }

            protected override void WndProc(ref Message m)
            {
                if (disableInput && ListViewEx.IsInputMessage(m.Msg))
                    return;
                base.WndProc(ref m);
            }
        }
    }
}
