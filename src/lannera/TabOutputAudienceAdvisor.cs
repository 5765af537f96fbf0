using System;
using System.Drawing;
using System.Windows.Forms;

namespace lannera
{
    /// <summary>
    /// The settings advisor strip at the top of the audience dialog. Each problem is one
    /// SettingsAdvisorItem (GUI_AUDIENCE style, 475x35), stacked from the top, and the strip
    /// scrolls when there are more than fit. The items are direct children, so the owner's
    /// ControlRemoved handler sees every removal.
    /// </summary>
    public class TabOutputAudienceAdvisor : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public TabOutputAudienceAdvisor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Removes every item. Each removal raises ControlRemoved.
        /// </summary>
        public void ClearErrors()
        {
            this.SuspendLayout();
            // Removing from the end keeps the remaining indexes valid.
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                Control item = this.Controls[i];
                this.Controls.RemoveAt(i);
                item.Dispose();
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Adds one problem below the existing ones. The title is the shown text; the message is
        /// kept as the item's details.
        /// </summary>
        public void AddError(int code, string title, string message)
        {
            SettingsAdvisorItem item = new SettingsAdvisorItem(SettingsAdvisorItem.StickyEnum.GUI_AUDIENCE,
                                                               SettingsAdvisorItem.SeverityEnum.ERROR,
                                                               code,
                                                               title,
                                                               message);
            int count = 0;
            foreach (Control control in this.Controls)
            {
                if (control is SettingsAdvisorItem)
                {
                    count++;
                }
            }
            // GUI_AUDIENCE items come anchored Left|Right only, which would let them drift
            // vertically when the scroll area grows; here they stay where they are stacked.
            item.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // The position is relative to the scrolled origin, so it is offset by the current
            // scroll position.
            item.Location = new Point(0, count * item.Height + this.AutoScrollPosition.Y);
            this.Controls.Add(item);
        }

        public bool HasErrors()
        {
            foreach (Control control in this.Controls)
            {
                if (control is SettingsAdvisorItem)
                {
                    return true;
                }
            }
            return false;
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
            this.SuspendLayout();
            // 
            // TabOutputAudienceAdvisor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TabOutputAudienceAdvisor";
            this.Size = new System.Drawing.Size(498, 37);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
