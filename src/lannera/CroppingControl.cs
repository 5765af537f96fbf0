/*
 * Lets the user draw, resize and move a cropping rectangle with the left mouse button over a black
 * surface, and draws it with a white dashed outline. While no button is held, each mouse move
 * tests the pointer against the rectangle's edges, corners and interior. Those tests store the
 * part that was hit in _CurrentCursorState and choose the cursor shape. A left press then either
 * starts a new rectangle (state None) or records an anchor point. Later moves either stretch the
 * rectangle to the pointer or shift its edges by the step measured from that anchor. Releasing the
 * button raises CropSelectionFinished, and the next paint clears the button-down flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lannera
{
    /// <summary>
    /// The rectangle is kept in client coordinates. Its width and height can be negative while a
    /// new rectangle is dragged up or left of its start point, and such a drag is normalized when
    /// the button is released.
    /// </summary>
    public class CroppingControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Half-width of the hit band around an edge. A pointer counts as on an edge only when its
        /// distance is strictly less than this, so a value of 4 accepts offsets from -3 to 3
        /// pixels.
        /// </summary>
        private const int HitTestMargin = 4;
        /// <summary>
        /// The part of the rectangle the pointer is over. HandleUserOperation picks which edges to
        /// move from it, and None means the next press starts a new rectangle.
        /// </summary>
        private enum CursorPositionState
        {
            None,
            Top,
            Bottom,
            Left,
            Right,
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight,
            Hover
        }

        /// <summary>
        /// Set on a left press. OnPaint clears it only after _IsOperationFinished is set, so mouse
        /// moves keep reaching HandleUserOperation until the repaint that follows the release.
        /// </summary>
        bool _IsLeftMouseButtonDown = false;
        bool _IsOperationFinished = false;
        System.Drawing.Pen _CroppingPen = null;
        Rectangle _CroppingRectangle = Rectangle.Empty;
        /// <summary>
        /// Pointer position at the last applied drag step. Each step adds the applied delta back,
        /// so the next delta is measured from here rather than from the press point.
        /// </summary>
        Point _CroppingRectangleMoveStart = Point.Empty;
        /// <summary>
        /// The IsCursorOn getters write this as a side effect during UpdateCursor, and OnMouseDown
        /// and HandleUserOperation read it.
        /// </summary>
        CursorPositionState _CurrentCursorState = CursorPositionState.None;

        public CroppingControl()
        {
            this.InitializeComponent();
            this.InitializeControl();
        }

        public Rectangle CroppingRectangle
        {
            get
            {
                return this._CroppingRectangle;
            }

            set
            {
                this._CroppingRectangle = value;
                System.Diagnostics.Trace.WriteLine(
                    string.Format(
                        "New rectangle value: {0}",
                        this._CroppingRectangle)
                    );
                // A rectangle set from outside is stored as given, without normalization, and a
                // repaint is requested.
                this.Invalidate();
            }
        }

        public event EventHandler CropSelectionFinished;

        private void InitializeControl()
        {
            // One-pixel white dashed pen, which shows up against the black background set in
            // InitializeComponent.
            this._CroppingPen = new System.Drawing.Pen(new System.Drawing.SolidBrush(Color.White), 1);
            this._CroppingPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            // Starts in state None with the cross cursor, so the first press begins a new
            // rectangle.
            this.SetDefaultCursorState();
        }

        private void UpdateCroppingRectangle(Size size)
        {
            // Only the size changes and the location stays at the press point, so dragging left or
            // up gives a negative width or height.
            this._CroppingRectangle.Size = size;
        }

        private static Rectangle NormalizedRectangle(Rectangle r)
        {
            // Example: X 50, Y 40, Width -30, Height -10 gives Left 50, Right 20, Top 40, Bottom
            // 30, which becomes X 20, Y 30, Width 30, Height 10.
            return Rectangle.FromLTRB(Math.Min(r.Left, r.Right), Math.Min(r.Top, r.Bottom), Math.Max(r.Left, r.Right), Math.Max(r.Top, r.Bottom));
        }

        private void UpdateCroppingRectangle()
        {
            this.UpdateCroppingRectangle(this.CroppingRectangleSize);
        }

        private Point MouseClientPosition
        {
            get
            {
                // Uses the current screen position of the pointer, not the coordinates carried by
                // a mouse event, converted to this control's client space.
                return this.PointToClient(System.Windows.Forms.Control.MousePosition);
            }
        }

        private Size CroppingRectangleSize
        {
            get
            {
                Point mouseClientPosition = this.MouseClientPosition;

                // Example: a press at (50, 40) with the pointer now at (20, 30) gives a size of
                // (-30, -10).
                return new Size(
                    mouseClientPosition.X - this._CroppingRectangle.X,
                    mouseClientPosition.Y - this._CroppingRectangle.Y);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A rectangle with zero width or height is not drawn. Others are normalized first, so
            // a rectangle dragged up or left still draws.
            if (this._CroppingRectangle.Height != 0 && this._CroppingRectangle.Width != 0)
            {
                e.Graphics.DrawRectangle(this._CroppingPen, NormalizedRectangle(this._CroppingRectangle));
            }

            if (this._IsLeftMouseButtonDown)
            {
                this.SuspendLayout();

                // The button flag is dropped here, on the paint that OnMouseUp requests, and not
                // in OnMouseUp itself.
                if (this._IsOperationFinished)
                {
                    this._IsLeftMouseButtonDown = false;
                }

                this.ResumeLayout();
            }

            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this._IsLeftMouseButtonDown = true;
                this._IsOperationFinished = false;

                // With no edge or interior hit recorded, the press starts a new zero-size
                // rectangle at the press point. Otherwise it only records the anchor for resizing
                // or moving.
                if (this._CurrentCursorState == CursorPositionState.None)
                {
                    this._CroppingRectangle = Rectangle.Empty;
                    this._CroppingRectangle.Location = e.Location;
                }
                else
                {
                    this._CroppingRectangleMoveStart = e.Location;
                }
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (this._IsLeftMouseButtonDown && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this._IsOperationFinished = true;
                // The cross cursor marks a new-rectangle drag: its final size is taken from the
                // pointer, and then it is normalized. Resizes and moves keep the rectangle exactly
                // as edited.
                if (Cursor == Cursors.Cross)
                {
                    this.UpdateCroppingRectangle();
                    this._CroppingRectangle = NormalizedRectangle(this._CroppingRectangle);
                }
                // Raised for each left release while the button flag is set, even if the rectangle
                // has zero size.
                if (CropSelectionFinished != null)
                {
                    this.CropSelectionFinished(this, new EventArgs());
                }

                this.Invalidate();
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this._IsLeftMouseButtonDown)
            {
                // Are we currently selecting cropping?
                this.HandleUserOperation(e);
            }
            else
            {
                this.UpdateCursor();
            }

            base.OnMouseMove(e);
        }

        protected virtual void HandleUserOperation(MouseEventArgs e)
        {
            // State None means a new rectangle is being dragged out, so its size simply follows
            // the pointer.
            if (this._CurrentCursorState == CursorPositionState.None)
            {
                this.UpdateCroppingRectangle();
            }
            else
            {
                // Deltas are measured from the last applied step, not from the press point. Each
                // branch adds its delta back to the anchor.
                int deltaX, deltaY;
                deltaX = e.Location.X - this._CroppingRectangleMoveStart.X;
                deltaY = e.Location.Y - this._CroppingRectangleMoveStart.Y;

                // Moving a top or left edge shifts the origin and shrinks the size by the same
                // amount, so the opposite edge stays put. For example, a TopLeft drag of (3, -2)
                // adds 3 to X, takes 3 from Width, takes 2 from Y and adds 2 to Height.
                if (this._CurrentCursorState == CursorPositionState.TopRight)
                {
                    _CroppingRectangle.Y += deltaY;
                    _CroppingRectangle.Height -= deltaY;
                    _CroppingRectangleMoveStart.Y += deltaY;

                    _CroppingRectangle.Width += deltaX;
                    _CroppingRectangleMoveStart.X += deltaX;
                }
                else if (this._CurrentCursorState == CursorPositionState.BottomLeft)
                {
                    _CroppingRectangle.Height += deltaY;
                    _CroppingRectangleMoveStart.Y += deltaY;

                    _CroppingRectangle.X += deltaX;
                    _CroppingRectangle.Width -= deltaX;
                    _CroppingRectangleMoveStart.X += deltaX;
                }
                else if (this._CurrentCursorState == CursorPositionState.TopLeft)
                {
                    _CroppingRectangle.Y += deltaY;
                    _CroppingRectangle.Height -= deltaY;
                    _CroppingRectangleMoveStart.Y += deltaY;

                    _CroppingRectangle.X += deltaX;
                    _CroppingRectangle.Width -= deltaX;
                    _CroppingRectangleMoveStart.X += deltaX;
                }
                else if (this._CurrentCursorState == CursorPositionState.BottomRight)
                {
                    _CroppingRectangle.Width += deltaX;
                    _CroppingRectangleMoveStart.X += deltaX;

                    _CroppingRectangle.Height += deltaY;
                    _CroppingRectangleMoveStart.Y += deltaY;
                }
                else if (this._CurrentCursorState == CursorPositionState.Top)
                {
                    _CroppingRectangle.Y += deltaY;
                    _CroppingRectangle.Height -= deltaY;
                    _CroppingRectangleMoveStart.Y += deltaY;
                }
                else if (this._CurrentCursorState == CursorPositionState.Bottom)
                {
                    _CroppingRectangle.Height += deltaY;
                    _CroppingRectangleMoveStart.Y += deltaY;
                }
                else if (this._CurrentCursorState == CursorPositionState.Left)
                {
                    _CroppingRectangle.X += deltaX;
                    _CroppingRectangle.Width -= deltaX;
                    _CroppingRectangleMoveStart.X += deltaX;
                }
                else if (this._CurrentCursorState == CursorPositionState.Right)
                {
                    _CroppingRectangle.Width += deltaX;
                    _CroppingRectangleMoveStart.X += deltaX;
                }
                else if (this._CurrentCursorState == CursorPositionState.Hover)
                {
                    // Hover moves the whole rectangle without changing its size.
                    this._CroppingRectangle.Offset(deltaX, deltaY);
                    this._CroppingRectangleMoveStart.Offset(deltaX, deltaY);
                }
            }

            this.Invalidate();
        }

        protected void SetDefaultCursorState()
        {
            _CurrentCursorState = CursorPositionState.None;
            this.Cursor = Cursors.Cross;
        }

        protected void UpdateCursor()
        {
            // A rectangle with zero width or height has no edges to grab, so the cursor becomes
            // the cross and a press starts over.
            if (_CroppingRectangle.Width == 0 || _CroppingRectangle.Height == 0)
            {
                this.SetDefaultCursorState();
                return;
            }

            // Each IsCursorOn getter first resets _CurrentCursorState to None and sets it only on
            // a hit. With short-circuit evaluation, the last getter called decides the stored
            // state. Corners are tested before single edges, because a corner hit also passes two
            // edge tests and must keep the corner state.
            if (this.IsCursorOnTopRightEdge || this.IsCursorOnBottomLeftEdge)
            {
                this.Cursor = Cursors.SizeNESW;
            }
            else if (this.IsCursorOnTopLeftEdge || this.IsCursorOnBottomRightEdge)
            {
                this.Cursor = Cursors.SizeNWSE;
            }
            else if (this.IsCursorOnTopEdge || this.IsCursorOnBottomEdge)
            {
                this.Cursor = Cursors.SizeNS;
            }
            else if (this.IsCursorOnRightEdge || this.IsCursorOnLeftEdge)
            {
                this.Cursor = Cursors.SizeWE;
            }
            else
            {
                // Inside the rectangle but outside every edge band, a press will move the whole
                // rectangle.
                if (this._CroppingRectangle.Contains(this.MouseClientPosition))
                {
                    this._CurrentCursorState = CursorPositionState.Hover;
                    this.Cursor = Cursors.SizeAll;
                }
                else
                {
                    this.SetDefaultCursorState();
                }
            }
        }

        #region Cursor position check

        /// <summary>
        /// Whether a position along an edge lies between the edge's two ends, give or take the hit
        /// margin; the ends may come in either order.
        /// </summary>
        private static bool IsWithinEdgeSpan(int position, int end1, int end2)
        {
            // With ends 10 and 30 and a margin of 4, it accepts positions 7 to 33. For example, 8
            // passes because 8 > 6 and 8 < 34.
            return position > Math.Min(end1, end2) - HitTestMargin && position < Math.Max(end1, end2) + HitTestMargin;
        }

        protected bool IsCursorOnRightEdge
        {
            get
            {
                _CurrentCursorState = CursorPositionState.None;

                // Distance from the right edge to the pointer. With Right at 100, pointer X values
                // from 97 to 103 count, as long as Y is within the edge span.
                int deltaX = _CroppingRectangle.Right - this.MouseClientPosition.X;

                if (deltaX < HitTestMargin && deltaX > -HitTestMargin
                    && IsWithinEdgeSpan(this.MouseClientPosition.Y, _CroppingRectangle.Top, _CroppingRectangle.Bottom))
                {
                    this._CurrentCursorState = CursorPositionState.Right;
                    return true;
                }

                return false;
            }
        }

        protected bool IsCursorOnLeftEdge
        {
            get
            {
                _CurrentCursorState = CursorPositionState.None;

                int deltaX = _CroppingRectangle.Left - this.MouseClientPosition.X;

                if (deltaX < HitTestMargin && deltaX > -HitTestMargin
                    && IsWithinEdgeSpan(this.MouseClientPosition.Y, _CroppingRectangle.Top, _CroppingRectangle.Bottom))
                {
                    this._CurrentCursorState = CursorPositionState.Left;
                    return true;
                }

                return false;
            }
        }

        protected bool IsCursorOnTopEdge
        {
            get
            {
                _CurrentCursorState = CursorPositionState.None;

                // This variable holds the vertical distance to the top edge, even though it is
                // named deltaX.
                int deltaX = _CroppingRectangle.Top - this.MouseClientPosition.Y;

                if (deltaX < HitTestMargin && deltaX > -HitTestMargin
                    && IsWithinEdgeSpan(this.MouseClientPosition.X, _CroppingRectangle.Left, _CroppingRectangle.Right))
                {
                    this._CurrentCursorState = CursorPositionState.Top;
                    return true;
                }

                return false;
            }
        }

        protected bool IsCursorOnBottomEdge
        {
            get
            {
                _CurrentCursorState = CursorPositionState.None;

                int deltaX = _CroppingRectangle.Bottom - this.MouseClientPosition.Y;

                if (deltaX < HitTestMargin && deltaX > -HitTestMargin
                    && IsWithinEdgeSpan(this.MouseClientPosition.X, _CroppingRectangle.Left, _CroppingRectangle.Right))
                {
                    this._CurrentCursorState = CursorPositionState.Bottom;
                    return true;
                }

                return false;
            }
        }

        protected bool IsCursorOnTopRightEdge
        {
            get
            {
                _CurrentCursorState = CursorPositionState.None;

                if (this.IsCursorOnTopEdge && this.IsCursorOnRightEdge)
                {
                    // If both edge getters hit, the edge getter called second has already stored
                    // its own state, which the corner state now replaces.
                    _CurrentCursorState = CursorPositionState.TopRight;
                    return true;
                }

                return false;
            }
        }

        protected bool IsCursorOnTopLeftEdge
        {
            get
            {
                this._CurrentCursorState = CursorPositionState.None;

                if (this.IsCursorOnTopEdge && this.IsCursorOnLeftEdge)
                {
                    this._CurrentCursorState = CursorPositionState.TopLeft;
                    return true;
                }

                return false;
            }
        }

        protected bool IsCursorOnBottomRightEdge
        {
            get
            {
                _CurrentCursorState = CursorPositionState.None;

                if (this.IsCursorOnBottomEdge && this.IsCursorOnRightEdge)
                {
                    this._CurrentCursorState = CursorPositionState.BottomRight;
                    return true;
                }

                return false;
            }
        }

        protected bool IsCursorOnBottomLeftEdge
        {
            get
            {
                _CurrentCursorState = CursorPositionState.None;

                if (this.IsCursorOnBottomEdge && this.IsCursorOnLeftEdge)
                {
                    this._CurrentCursorState = CursorPositionState.BottomLeft;
                    return true;
                }

                return false;
            }
        }

        
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose call, not from the
            // finalizer path.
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
            // CroppingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Black;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CroppingControl";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
