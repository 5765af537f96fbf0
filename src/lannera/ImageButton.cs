/*
 * Paints one of three images according to state and responds to the keyboard like a button. Mouse
 * enter sets the highlight flag only while enabled, mouse leave clears it, and each change
 * invalidates so the Paint handler redraws. Space or Return raise Click on key release.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace lannera
{
    public delegate void ImageButtonMouseHandler(Object sender, System.Windows.Forms.MouseEventArgs e);

    public partial class ImageButton : UserControl
    {
        public Image _DisabledImage;
        public Image _NormalImage;
        public Image _HighlitedImage;
        public Image _BackgroundImage;

        /// <summary>
        /// Set on mouse enter, cleared on mouse leave and whenever Enabled is set, and read by the
        /// Paint handler.
        /// </summary>
        private bool HasHilight = false;

        public new bool Enabled
        {
            get {
                // A control with no parent reports disabled even when base.Enabled is true, so it
                // paints the disabled image and ignores hover.
                if (this.Parent == null || base.Enabled == false)
                    return false;
                return true;
            }
            set
            {
                base.Enabled = value;
                // Clearing the highlight and calling Update repaints at once, so the new state
                // shows without waiting for the message loop.
                HasHilight = false;
                this.Invalidate();
                this.Update();
            }
        }
        public Image DisabledImage { get { return _DisabledImage; } set { _DisabledImage = value; } }
        public Image NormalImage { get { return _NormalImage; } set { _NormalImage = value; } }
        public Image HighlitedImage { get { return _HighlitedImage; } set { _HighlitedImage = value; } }
        public new Image BackgroundImage { get { return _BackgroundImage; } set { _BackgroundImage = value; } }

        public ImageButton()
        {
            InitializeComponent();
        }

        private void ImageButton_MouseEnter(object sender, EventArgs e)
        {
            if (Enabled == true)
            {
                HasHilight = true;
                this.Invalidate();
            }
        }

        private void ImageButton_MouseLeave(object sender, EventArgs e)
        {
            HasHilight = false;
            this.Invalidate();
        }

        /// <summary>
        /// The disabled image wins, then the highlighted one, then the normal one, and a null image
        /// falls through to the next; each is drawn at the origin at its own size, not scaled.
        /// </summary>
        private void ImageButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (Enabled == false && DisabledImage != null)
            {
                e.Graphics.DrawImage(this.DisabledImage, 0, 0, this.DisabledImage.Width, this.DisabledImage.Height);
            }
            else if (HasHilight == true && HighlitedImage != null)
            {
                e.Graphics.DrawImage(this.HighlitedImage, 0, 0, this.HighlitedImage.Width, this.HighlitedImage.Height);
            }
            else if (NormalImage != null)
            {
                e.Graphics.DrawImage(this.NormalImage, 0, 0, this.NormalImage.Width, this.NormalImage.Height);
            }
        }

        /// <summary>
        /// Claiming Space and Return lets KeyUp receive them; all other keys return false.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if ( keyData == Keys.Space || keyData == Keys.Return)
                return true;
            return false;
        }
        /// <summary>
        /// The keys here match those claimed in IsInputKey.
        /// </summary>
        void ImageButton_KeyUp(object sender, KeyEventArgs e)
        {
            if ( e.KeyCode == Keys.Space || e.KeyCode == Keys.Return )
                this.OnClick(new EventArgs());
        }
    }
}
