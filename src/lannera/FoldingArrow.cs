/*
 * Shows a down arrow when unfolded and a right arrow when folded. Clicking the picture takes focus
 * and flips the state, and a focus rectangle is painted while the control is focused.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading; // debug

namespace lannera
{
    public partial class FoldingArrow : UserControl
    {
        /// <summary>
        /// Starts true so that the constructor's Unfold call passes its guard and sets the
        /// down-arrow image.
        /// </summary>
        bool Folded = true;

        public FoldingArrow()
        {
            InitializeComponent();
            Unfold();
        }

        public void OnFoldChange()
        {
            if (Folded)
                picture.Image = lannera.Properties.Resources.rightarrow_t;
            else
                picture.Image = lannera.Properties.Resources.downarrow_t;
        }

        public void Fold()
        {
            // The guard makes OnFoldChange run only on a real state change, so repeated Fold calls
            // do nothing.
            if (Folded == false)
            {
                Folded = true;
                OnFoldChange();
            }
        }

        public void Unfold()
        {
            if (Folded == true)
            {
                Folded = false;
                OnFoldChange();
            }
        }

        public void ToggleFold()
        {
            if (Folded)
                Unfold();
            else
                Fold();
        }

        private void picture_Paint(object sender, PaintEventArgs e)
        {
            if (this.Focused)
            {
                // The rectangle is the client area minus 2 pixels in each dimension, e.g. 13 by 16
                // for the 15 by 18 control.
                Rectangle rc = new Rectangle(0, 0, ClientRectangle.Width - 2, ClientRectangle.Height - 2);
                ControlPaint.DrawFocusRectangle(e.Graphics, rc);
            }
        }

        private void FoldingArrow_Enter(object sender, EventArgs e)
        {
            this.Invalidate(); //redraw to get the focus rectangle
        }

        private void FoldingArrow_Leave(object sender, EventArgs e)
        {
            this.Invalidate(); //redraw to remove the focus rectangle
        }

        private void picture_Click(object sender, EventArgs e)
        {
            Focus();
            ToggleFold();
        }
    }
}
