/*
 * A marker that the user drags along a timeline. Its position is the x of its hotspot in parent
 * coordinates (Location.X + HotspotX), clamped to MinX..MaxX. Mouse drags and arrow keys both go
 * through SetPosAndSendEvent, which clamps the position and raises MovableDraggedEvent only when
 * the clamped position changes. Painting copies a slice of the background tile and then draws the
 * disabled, normal or highlighted image depending on Enabled and hover. Background erasing is
 * skipped, so only Paint draws the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lannera
{
    public partial class TimelineMovableControl : UserControl
    {
        /// <summary>
        /// Value of the Win32 WM_ERASEBKGND message.
        /// </summary>
        public const int WM_ERASEBKGND = 20;

        public delegate void MovableDraggedEventHandler(int newPosition);
        public event MovableDraggedEventHandler MovableDraggedEvent;

        private Image _NormalImage;
        private Image _HilightedImage;
        private Image _DisabledImage;
        private int _MinX;
        private int _MaxX;
        private int _HotspotX;

        private bool MouseOnImage;
        private bool DragOnImage;
        private int MousePosFixup;
        private int LastKnownPositionX;

        private Image TriangleBackground = lannera.Properties.Resources.playback_bg_tile;

        /// <summary>
        /// Hides the base property so the control repaints at once when this property is set.
        /// Setting Enabled through a base-class reference skips that repaint.
        /// </summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                ForceRepaint();
            }
        }

        public Image DisabledImage
        {
            get { return _DisabledImage; }
            set { _DisabledImage = value; }
        }

        public Image NormalImage
        {
            get { return _NormalImage; }
            set { _NormalImage = value; }
        }

        public Image HilightedImage
        {
            get { return _HilightedImage; }
            set { _HilightedImage = value; }
        }

        /// <summary>
        /// The setter checks MinX first, then MaxX. For example, with MinX 10, MaxX 200 and
        /// HotspotX 5, setting 250 gives 200, so Location.X becomes 195 and the getter returns 200.
        /// </summary>
        public int PositionX
        {
            get { return this.Location.X + HotspotX; }
            set
            {
                if (value < MinX)
                {
                    value = MinX;
                }
                else if (value > MaxX)
                {
                    value = MaxX;
                }
                this.Location = new Point(value - HotspotX, this.Location.Y);
            }
        }

        public int MinX
        {
            get { return _MinX; }
            set
            {
                _MinX = value;
                // Assigning the position to itself re-clamps the current position into the new
                // range.
                PositionX = PositionX;
            }
        }

        public int MaxX
        {
            get { return _MaxX; }
            set
            {
                _MaxX = value;
                PositionX = PositionX;
            }
        }

        public int HotspotX
        {
            get { return _HotspotX; }
            set { _HotspotX = value; }
        }

        public TimelineMovableControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Left and Right, with or without Shift, count as input keys, so they reach KeyDown
        /// instead of moving focus to another control.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            return (keyData & ~Keys.Shift) == Keys.Left || (keyData & ~Keys.Shift) == Keys.Right;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_ERASEBKGND)
            {
                // Returning 1 reports the background as already erased. Paint alone then fills the
                // control.
                m.Result = (IntPtr)1;
                return;
            }
            base.WndProc(ref m);
        }

        private void SetPosAndSendEvent(int pos)
        {
            PositionX = pos;
            // Reads the position back after the clamp, so the event receives the value actually
            // applied.
            pos = PositionX;
            // The event only fires when the clamped position differs from the last one sent.
            if (pos != LastKnownPositionX)
            {
                // LastKnownPositionX starts at 0 and is updated only here, so a first move that
                // lands on 0 raises no event.
                LastKnownPositionX = pos;
                if (MovableDraggedEvent != null)
                {
                    MovableDraggedEvent(pos);
                }
            }
        }

        private void TimelineTriangleControl_Paint(object sender, PaintEventArgs e)
        {
            // Copies a tile-sized slice of the background tile starting at row Location.Y into the
            // control's top-left corner.
            Rectangle sourceRect = new Rectangle(0, this.Location.Y, TriangleBackground.Width, TriangleBackground.Height);
            Rectangle targetRect = new Rectangle(0, 0, TriangleBackground.Width, TriangleBackground.Height);
            e.Graphics.DrawImage(lannera.Properties.Resources.playback_bg_tile, targetRect, sourceRect, GraphicsUnit.Pixel);

            // The disabled image is used only when one is set. Otherwise a disabled control falls
            // through to the last branch.
            if (!Enabled && DisabledImage != null)
            {
                e.Graphics.DrawImage(DisabledImage, 0, 0, DisabledImage.Width, DisabledImage.Height);
            }
            else if (MouseOnImage && Enabled)
            {
                e.Graphics.DrawImage(NormalImage, 0, 0, NormalImage.Width, NormalImage.Height);
            }
            else
            {
                e.Graphics.DrawImage(HilightedImage, 0, 0, HilightedImage.Width, HilightedImage.Height);
            }
        }

        private void ForceRepaint()
        {
            this.Invalidate();
            // Invalidate marks the control dirty, and Update paints it right away instead of
            // waiting for the message queue.
            this.Update();
        }

        private void TimelineTriangleControl_MouseEnter(object sender, EventArgs e)
        {
            // Hover is recorded only while the control is enabled. MouseLeave clears it in every
            // case.
            if (Enabled)
            {
                MouseOnImage = true;
                ForceRepaint();
            }
        }

        private void TimelineTriangleControl_MouseLeave(object sender, EventArgs e)
        {
            MouseOnImage = false;
            ForceRepaint();
        }

        private void TimelineTriangleControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (Enabled)
            {
                // Mouse capture keeps MouseMove events arriving when the pointer leaves the
                // control mid-drag. MousePosFixup records where on the control it was grabbed.
                this.Capture = true;
                DragOnImage = true;
                MousePosFixup = e.X;
            }
        }

        private void TimelineTriangleControl_MouseUp(object sender, MouseEventArgs e)
        {
            DragOnImage = false;
            this.Capture = false;
        }

        private void TimelineTriangleControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (DragOnImage)
            {
                // Keeps the grab point under the pointer. For example, with Location.X 100 and a
                // grab at x 4, moving to e.X 10 asks for a Location.X of 106, given here as a
                // hotspot position so it can be clamped.
                SetPosAndSendEvent(this.Location.X + e.X - MousePosFixup + HotspotX);
            }
        }

        private void TimelineMovableControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift makes each key press move 10 pixels instead of 1. Left and Down move toward
            // MinX, Right and Up toward MaxX.
            int step = e.Shift ? 10 : 1;

            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Down)
            {
                SetPosAndSendEvent(PositionX - step);
            }
            else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Up)
            {
                SetPosAndSendEvent(PositionX + step);
            }
            ForceRepaint();
        }
    }
}
