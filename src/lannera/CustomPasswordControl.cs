using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lannera
{
    /// <summary>
    /// A password box. Text is the password. A password assigned from code is the stored one
    /// (OriginalPassword); one typed by the user has to be typed a second time in
    /// ConfirmPassword before it is accepted.
    /// </summary>
    public class CustomPasswordControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textPassword;

        // The password last assigned from code or reported through PasswordChanged, so the
        // event fires only for a real edit, like ManualApplyPersistentComboBox.
        private string LastKnownText = "";

        private bool _HandleEnter = false;
        private string _OriginalPassword = null;

        public delegate void PasswordChangedEvent(string newPassword);
        /// <summary>
        /// Raised when the user has changed the password: on Leave, and on Enter when
        /// HandleEnter is set. Assignments to Text from code do not raise it.
        /// </summary>
        public event PasswordChangedEvent PasswordChanged;

        public CustomPasswordControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The password. Assigning it from code also makes it the OriginalPassword, so only
        /// what the user types afterwards needs confirming.
        /// </summary>
        public override string Text
        {
            get
            {
                // Base constructors may ask for the text before the box exists.
                if (textPassword == null)
                {
                    return "";
                }
                return textPassword.Text;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                _OriginalPassword = value;
                LastKnownText = value;
                if (textPassword != null)
                {
                    textPassword.Text = value;
                }
            }
        }

        /// <summary>
        /// When true, Enter is taken by this control and applies the password (PasswordChanged).
        /// When false, Enter is passed on to the form, for example to its AcceptButton.
        /// </summary>
        public bool HandleEnter
        {
            get { return _HandleEnter; }
            set { _HandleEnter = value; }
        }

        /// <summary>
        /// The stored password that the current text is compared with in ConfirmPassword. Null
        /// counts as the empty password.
        /// </summary>
        public string OriginalPassword
        {
            get { return _OriginalPassword; }
            set { _OriginalPassword = value; }
        }

        public char PasswordChar
        {
            get { return textPassword.PasswordChar; }
            set { textPassword.PasswordChar = value; }
        }

        /// <summary>
        /// Returns true when the password is unchanged, or when the user types the changed
        /// password again identically. Returns false when the second entry is cancelled or does
        /// not match; a mismatch is also shown to the user.
        /// </summary>
        public bool ConfirmPassword()
        {
            string original = _OriginalPassword == null ? "" : _OriginalPassword;
            if (this.Text == original)
            {
                return true;
            }

            string again;
            if (!AskPasswordAgain(out again))
            {
                return false;
            }

            if (again != this.Text)
            {
                MessageBox.Show("两次输入的密码不一致，请重新输入。", "密码确认",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Once confirmed, the same password is not asked for again.
            _OriginalPassword = this.Text;
            return true;
        }

        /// <summary>
        /// Shows a small modal dialog in which the password is typed again.
        /// </summary>
        private bool AskPasswordAgain(out string password)
        {
            password = "";

            Form dialog = new Form();
            Label labelAgain = new Label();
            TextBox textAgain = new TextBox();
            Button buttonOK = new Button();
            Button buttonCancel = new Button();

            labelAgain.AutoSize = true;
            labelAgain.Location = new Point(12, 12);
            labelAgain.Text = "请再次输入密码:";

            textAgain.Location = new Point(12, 32);
            textAgain.Size = new Size(226, 20);
            textAgain.PasswordChar = this.PasswordChar == '\0' ? '*' : this.PasswordChar;
            textAgain.TabIndex = 0;

            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(107, 62);
            buttonOK.Size = new Size(60, 23);
            buttonOK.TabIndex = 1;
            buttonOK.Text = "确认(&O)";
            buttonOK.UseVisualStyleBackColor = true;

            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(178, 62);
            buttonCancel.Size = new Size(60, 23);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "取消(&C)";
            buttonCancel.UseVisualStyleBackColor = true;

            dialog.AcceptButton = buttonOK;
            dialog.CancelButton = buttonCancel;
            dialog.AutoScaleMode = AutoScaleMode.None;
            dialog.ClientSize = new Size(250, 95);
            dialog.Controls.Add(labelAgain);
            dialog.Controls.Add(textAgain);
            dialog.Controls.Add(buttonOK);
            dialog.Controls.Add(buttonCancel);
            dialog.Font = this.Font;
            dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            dialog.MaximizeBox = false;
            dialog.MinimizeBox = false;
            dialog.ShowInTaskbar = false;
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.Text = "确认密码";

            bool ok;
            using (dialog)
            {
                ok = dialog.ShowDialog(this.FindForm()) == DialogResult.OK;
                password = textAgain.Text;
            }
            return ok;
        }

        private void TriggerPasswordChanged()
        {
            if (PasswordChanged != null && this.Text != LastKnownText)
            {
                LastKnownText = this.Text;
                PasswordChanged(this.Text);
            }
        }

        private void textPassword_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // A single-line TextBox does not take Enter itself; the form would use it for its
            // AcceptButton. With HandleEnter set, Enter is kept here instead.
            if (_HandleEnter && e.KeyCode == Keys.Return)
            {
                e.IsInputKey = true;
            }
        }

        private void textPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (_HandleEnter && e.KeyCode == Keys.Return)
            {
                TriggerPasswordChanged();
                // Suppressing the key press keeps the TextBox from beeping.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void textPassword_Leave(object sender, EventArgs e)
        {
            TriggerPasswordChanged();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textPassword = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textPassword
            // 
            this.textPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textPassword.Location = new System.Drawing.Point(0, 0);
            this.textPassword.MaxLength = 255;
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(99, 20);
            this.textPassword.TabIndex = 0;
            this.textPassword.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textPassword_PreviewKeyDown);
            this.textPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textPassword_KeyDown);
            this.textPassword.Leave += new System.EventHandler(this.textPassword_Leave);
            // 
            // CustomPasswordControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.textPassword);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CustomPasswordControl";
            this.Size = new System.Drawing.Size(99, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
