using System;
using System.Windows.Forms;

namespace lannera
{
    // A NumericUpDown that notifies listeners that the value has changed when a key is pressed or
    // the box loses focus, like ManualApplyMaskedTextBox and ManualApplyPersistentComboBox.
    class ManualApplyNumericUpDown : NumericUpDown
    {
        // The value last applied or assigned from code. Assignments from code update it without
        // firing ManualApply, so loading a job into the widget does not write it back.
        private decimal LastKnownValue = 0;

        /// <summary>
        /// This hides Value rather than overriding it. Only assignments through this type update
        /// LastKnownValue.
        /// </summary>
        new public decimal Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                // base.Value throws for a value outside Minimum..Maximum, and then the last known
                // value stays as it was.
                base.Value = value;
                LastKnownValue = base.Value;
            }
        }

        public ManualApplyNumericUpDown()
        {
            LastKnownValue = base.Value;
            this.KeyDown += new KeyEventHandler(ManualApplyNumericUpDown_KeyDown);
            this.Leave += new EventHandler(ManualApplyNumericUpDown_Leave);
        }

        public delegate void ManualApplyEvent();
        public event ManualApplyEvent ManualApply;

        void TriggerManualApply(bool parseText)
        {
            // Typed digits reach Value only when the text is parsed, so on Return and Leave it is
            // parsed first (an unparsable text is put back to the current value). Other keys do
            // not parse, because a half-typed number would be clamped to Minimum or Maximum.
            if (parseText)
            {
                ValidateEditText();
            }

            // ManualApply fires only when the value differs from the last applied or assigned
            // one, so leaving or pressing Enter twice without an edit does not fire it again.
            if (ManualApply != null && base.Value != LastKnownValue)
            {
                LastKnownValue = base.Value;
                ManualApply();
            }
        }

        void ManualApplyNumericUpDown_Leave(object sender, EventArgs e)
        {
            TriggerManualApply(true);
        }

        void ManualApplyNumericUpDown_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                TriggerManualApply(true);
                // Marking Return as handled keeps it from being processed any further.
                e.Handled = true;
            }
            else
            {
                // Any other key applies a change made before it, for example with the arrow
                // keys or the spin buttons; the latest change is applied on Return or Leave.
                TriggerManualApply(false);
            }
        }
    }
}
