/*
 * A foldable panel that has a fold arrow, a checkbox carrying the prefilter name, a name label and
 * a summary label. Subclasses supply the folded text by overriding GetFoldedSummary and refresh
 * their own state through CheckFormValues. Folding shrinks the height to just the header row.
 * Unfolding restores DesiredSize, which is captured from the panel's size the first time it is
 * toggled. Checking the checkbox unfolds the panel. The summary appears only while the panel is
 * both folded and checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lannera
{
    public partial class PanelInputBase : UserControl
    {
        private string PrefilterName = "Unknown";

        public bool Folded;
        public bool EditEnabled;

        public Size DesiredSize = new Size(0, 0);

        public PanelInputBase()
        {
            InitializeComponent();
            // The prefilter name is shown as the checkbox's text; labelName is not given it here.
            checkboxPrefilterEnabled.Text = PrefilterName;
        }

        public PanelInputBase(string prefilterName)
        {
            PrefilterName = prefilterName;
            InitializeComponent();
            checkboxPrefilterEnabled.Text = prefilterName;
        }

        /// <summary>
        /// The base version refreshes the summary and enables or disables the checkbox to match
        /// EditEnabled.
        /// </summary>
        public virtual void CheckFormValues()
        {
            UpdateFoldedSummary();
            checkboxPrefilterEnabled.Enabled = EditEnabled;
        }

        public void SetEditEnabled(bool enabled)
        {
            EditEnabled = enabled;
            CheckFormValues();
        }

        public virtual string GetFoldedSummary()
        {
            return "GetFoldedSummary not implemented";
        }

        public void Fold()
        {
            if (Folded == false)
            {
                ToggleFold();
            }
        }

        public void Unfold()
        {
            if (Folded == true)
            {
                ToggleFold();
            }
        }

        /// <summary>
        /// GetFoldedSummary is always called, but its result is blanked unless the panel is folded
        /// and the checkbox is checked. A non-empty result is wrapped in parentheses, so "x"
        /// becomes "(x)". An empty one leaves the label blank rather than showing "()".
        /// </summary>
        public void UpdateFoldedSummary()
        {
            string summary = GetFoldedSummary();
            if (!Folded || !checkboxPrefilterEnabled.Checked)
            {
                summary = "";
            }
            if (summary != "")
            {
                summary = String.Format("({0})", summary);
            }
            labelFoldedSummary.Text = summary;
        }

        public void ToggleFold()
        {
            // Folded is flipped before UpdateFoldedSummary runs, so the summary reflects the new
            // state.
            Folded = !Folded;

            // A zero DesiredSize means it has not been captured yet. The panel's size at the first
            // toggle becomes the unfolded size, and later resizes are not recorded.
            if (DesiredSize.Height == 0 && DesiredSize.Width == 0)
            {
                DesiredSize = this.Size;
            }

            UpdateFoldedSummary();

            if (Folded)
            {
                FoldBox.Image = lannera.Properties.Resources.rightarrow_t;
                // The folded height is the label's height plus its top offset on both sides. For
                // example, a label 13 high at Y=4 gives a height of 13+8=21.
                this.Size = new Size(this.Size.Width, labelName.Height + labelName.Location.Y * 2);
                Console.WriteLine("SIZE: {0} + {1}x2", labelName.Height, labelName.Location.Y * 2);
            }
            else
            {
                FoldBox.Image = lannera.Properties.Resources.downarrow_t;
                this.Size = DesiredSize;
            }
        }

        private void FoldBox_Click(object sender, EventArgs e)
        {
            ToggleFold();
        }

        private void PanelInputBase_Load(object sender, EventArgs e)
        {

        }

        private void PrefilterName_Click(object sender, EventArgs e)
        {
            ToggleFold();
        }

        /// <summary>
        /// Checking the box opens the panel. CheckFormValues then refreshes the summary, which is
        /// blank in both the checked and the unchecked case.
        /// </summary>
        private void PrefilterEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (checkboxPrefilterEnabled.Checked == true)
            {
                Unfold();
            }
            CheckFormValues();
        }

        private void PanelInputBase_MouseEnter(object sender, EventArgs e)
        {
            checkboxPrefilterEnabled.Focus();
        }
    }
}
