/*
 * Draws a horizontal timeline: a tiled background, then a track built from a left cap, repeated
 * body chunks and a right cap, then a filled span from StartPosition to EndPosition in pixels.
 * Setting either position repaints at once through ForceRepaint, and DrawTiled places every image
 * for all three layers.
 */
namespace lannera
{
  using System.Drawing;
  using System.Windows.Forms;


  public partial class TimelineBarControl : UserControl
  {
    private int _StartPosition = 100;
    public int StartPosition
    {
      get { return this._StartPosition;  }
      // Each assignment triggers a full synchronous paint, so setting both positions paints twice.
      set {
        this._StartPosition = value;
        ForceRepaint();
      }
    }

    private int _EndPosition = 300;
    public int EndPosition
    {
      get { return this._EndPosition; }
      set
      {
        this._EndPosition = value;
        ForceRepaint();
      }
    }

    public Rectangle ThumbRect = new Rectangle();

    private Image BackgroundBody;
    private Image BarHead;
    private Image BarBody;
    private Image BarTail;
    private Image BarBodyFilled;
    
    public TimelineBarControl()
    {
      // Opaque skips background erasing, so DrawBackground must cover the whole client area on
      // every paint.
      SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

      BackgroundBody = lannera.Properties.Resources.playback_bg_tile;
      BarHead = lannera.Properties.Resources.progress_bg_lh_endcap;
      BarBody = lannera.Properties.Resources.progress_bg_chunk;
      BarTail = lannera.Properties.Resources.progress_bg_rh_endcap;
      BarBodyFilled = lannera.Properties.Resources.progress_lime_chunk;

      InitializeComponent();

      ForceRepaint();
    }

    /// <summary>
    /// Draws head at the left, tail flush with the right edge, and fills between with body slices
    /// no wider than body; e.g. width 100, caps 5, body 40 gives slices 40, 40, 10 and the tail at
    /// x 95.
    /// </summary>
    private void DrawTiled(Graphics g, Rectangle rc, Image head, Image body, Image tail, int ySourceOrigin)
    {
      int x, y1, right, chunkWidth;

      x = rc.Left;
      y1 = rc.Top;
      right = rc.Right;

      // Zero or negative width draws nothing, which also covers EndPosition not above
      // StartPosition.
      if (right <= x)
        return;

      if ((head != null))
      {
        g.DrawImage(head, x, y1, head.Width, head.Height);
        x += head.Width;
      }

      if ((tail != null))
        right -= tail.Width;

      while (x < right)
      {
        chunkWidth = right - x;
        if (chunkWidth > body.Width)
          chunkWidth = body.Width;

        // ySourceOrigin picks the source row, so the background reads its tile starting 10 px
        // down.
        g.DrawImage(body, new Rectangle(x, y1, chunkWidth, body.Height), new Rectangle(0, ySourceOrigin, chunkWidth, body.Height), System.Drawing.GraphicsUnit.Pixel);
        x += chunkWidth;
      }

      if ((tail != null))
        g.DrawImage(tail, right, y1, tail.Width, tail.Height);
    }

    private void DrawBackground(Graphics g)
    {
      DrawTiled(g, ClientRectangle, null, BackgroundBody, null, 10);
    }

    private void DrawBar(Graphics g)
    {
      Rectangle BarRect = new Rectangle(2, 2, this.ClientRectangle.Width - 4, this.ClientRectangle.Height - 4);

      // bar start proportional to StartPosition
      Rectangle BarOnRect = new Rectangle(2 + BarHead.Width + StartPosition, 2, EndPosition - StartPosition, this.ClientRectangle.Height - 4);

      DrawTiled(g, BarRect, BarHead, BarBody, BarTail, 0);
      DrawTiled(g, BarOnRect, null, BarBodyFilled, null, 0);
    }

    private void TimelineBarControl_Paint(object sender, PaintEventArgs e)
    {
      DrawBackground(e.Graphics);
      DrawBar(e.Graphics);
    }

    private void ForceRepaint()
    {
      this.Invalidate();
      // Update paints now instead of waiting for the queued paint message.
      this.Update();
    }
  }
}
