using System;
using System.Windows.Forms;

namespace lannera
{
    class ManualApplyPersistentComboBox : PersistentComboBox
    {
        // If autocomplete is turned on for a text box, then the
        // text property should always converge to the last
        // entered entry. Therefore the text we want to use
        // will be the last time the text property was set by us.
        private string LastKnownText = "";
        /// <summary>
        /// This hides Text rather than overriding it. Only assignments through this type update
        /// LastKnownText.
        /// </summary>
        new public string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                LastKnownText = value;
                base.Text = value;
            }
        }

        public ManualApplyPersistentComboBox()
        {
            this.KeyDown += new KeyEventHandler(ManualApplyPersistentCombobox_KeyDown);
            this.Leave += new EventHandler(ManualApplyPersistentCombobox_Leave);
        }

        public delegate void ManualApplyEvent();
        public event ManualApplyEvent ManualApply;

        void TriggerManualApply()
        {
            // ManualApply fires only when the text differs from the last applied or assigned
            // value, so leaving or pressing Enter twice without an edit does not fire it again.
            if (ManualApply != null && Text != LastKnownText)
            {
                LastKnownText = Text;
                ManualApply();
            }
        }

        void ManualApplyPersistentCombobox_Leave(object sender, EventArgs e)
        {
            TriggerManualApply();
        }

        void ManualApplyPersistentCombobox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                TriggerManualApply();
                // Marking Return as handled keeps it from being processed any further.
                e.Handled = true;
            }
        }
    }
}
