/*
 * Draws a statistics table as a custom-painted control, with a fixed two-row header and a
 * scrollable data panel below it. SetTableContents stores the rows and selects one of two header
 * layouts, AUDIENCE or DESTINATION. It rebuilds the header and layout only when the type or any
 * cell text has changed. UpdateHeaders splits the client width into eight equal units. It uses
 * these units both to place header cells and to fill DataColumnWidths, which the row painter uses
 * for cell widths. Resize and Layout events rerun that calculation. The control's Paint draws the
 * header, and the panel's Paint draws the rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace lannera
{
  public class StatsTable2 : UserControl
  {
    /// <summary>
    /// Chooses both the header labels and the per-column alignments set by CreateHeader.
    /// </summary>
    public enum StatsTableTypeEnum {
      AUDIENCE,
      DESTINATION
    }

    /// <summary>
    /// Height in pixels of one data row and of each of the two header rows.
    /// </summary>
    private const int FIXED_TEXT_HEIGHT = 18;
    
    /// <summary>
    /// Created once from ForeColor in the constructor and used by DrawStringWithAlignment for all
    /// text.
    /// </summary>
    private Brush BrushText;

    /// <summary>
    /// Starts as AUDIENCE, the enum's default value. The constructor builds that header before any
    /// contents are given.
    /// </summary>
    private StatsTableTypeEnum StatsTableType;

    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Scrollable area under the header; its Paint handler draws every data row.
    /// </summary>
    private Panel panelTableDataRows;

    
    /// <summary>
    /// Builds the AUDIENCE header, then calls the resize handler directly so header cells and
    /// column widths exist before the first paint.
    /// </summary>
    public StatsTable2()
    {
      InitializeComponent();

      BrushText = new SolidBrush(ForeColor);
      
      CreateHeader();

      StatsTable2_Resize(null, null);
      
      // Update contents
      SetTableContents(StatsTableTypeEnum.AUDIENCE, new List<List<string>>());
      
      // The SetTableContents call above compares an empty list against an empty list of the same
      // type, so it changes nothing. This call sizes the scroll area for zero rows.
      UpdateSize();
    }
    

    /// <summary>
    /// Replaces the displayed rows. Header, column widths, scroll size and both repaints run only
    /// if the type changed, the row count changed, or some row differs in length or text. Identical
    /// contents cause no redraw.
    /// </summary>
    public void SetTableContents(StatsTableTypeEnum statsTableType, List<List<string>> newTableRowValues)
    {
      bool recreateHeader = false;

      // Is the stats type already the same
      if (StatsTableType != statsTableType) {
        // A type change forces new header labels and alignments.
        recreateHeader = true;

        StatsTableType = statsTableType;
      }
      
      // Are the currently displayed values the same
      if (_TableRowValues.Count != newTableRowValues.Count) {
        // A differing row count alone is enough; the cell-by-cell check is skipped.
        recreateHeader = true;
      }
      else {
        // Compare rows to see if there are any changes
        for (int rowIdx = 0; rowIdx < _TableRowValues.Count; rowIdx++) {
          if (_TableRowValues[rowIdx].Count != newTableRowValues[rowIdx].Count) {
            recreateHeader = true;
            break;
          }
          else {
            for (int valIdx = 0; valIdx < _TableRowValues[rowIdx].Count; valIdx++) {
              // Cells are compared with string ==, which is ordinal and case-sensitive.
              if (_TableRowValues[rowIdx][valIdx] != newTableRowValues[rowIdx][valIdx]) {
                recreateHeader = true;
                break;
              }
            }
          }
        }
      }
      
      // If the new values and columns are different, then refresh the column alignments to be nice
      _TableRowValues = newTableRowValues;
        
      // _TableRowValues now refers to the caller's list, not a copy. Later edits the caller makes
      // to that list are painted and are also what the next call compares against.
      if (recreateHeader) {
        CreateHeader();
        UpdateHeaders();
        UpdateSize();

        // Both repaints are needed: the panel draws the rows and the control itself draws the
        // header.
        panelTableDataRows.Invalidate();
        Invalidate();
      }
    }
    
    
    /// <summary>
    /// Header cells in paint order; UpdateHeaders sets their positions and sizes in control client
    /// coordinates.
    /// </summary>
    private List<HeaderCell> HeaderCells = new List<HeaderCell>();
    /// <summary>
    /// Pixel widths of the data columns, indexed by column. The row painter doubles the first one.
    /// </summary>
    private List<int> DataColumnWidths = new List<int>();
    
    private class HeaderCell {
      public Point Location;
      public Size Size;
      public String Text;


      public HeaderCell(String text)
      {
        Location = new Point(0, 0);
        Size = new Size(0, 0);
        Text = text;
      }
      public HeaderCell(Point location, Size size, String text)
      {
        Location = location;
        Size = size;
        Text = text;
      }
      
      bool Equals(HeaderCell other)
      {
        return Location == other.Location && Size == other.Size && Text == other.Text;
      }
    }
    
    /// <summary>
    /// Sets the panel's scroll extent to the width minus 20 and the row count times 18 plus 1. For
    /// example, 10 rows give a height of 181. The extra pixel fits the bottom border line of the
    /// last row.
    /// </summary>
    private void UpdateSize() {
      panelTableDataRows.AutoScrollMinSize = new Size(ClientSize.Width - 20, _TableRowValues.Count * FIXED_TEXT_HEIGHT + 1);
    }
    
    

    public enum ColumnAlignmentEnum {
      LEFT = 0,
      RIGHT = 1
    };
    
    /// <summary>
    /// Alignment for each data column. Columns past the end of this list are drawn left-aligned.
    /// </summary>
    List<ColumnAlignmentEnum> TableRowTypes = new List<ColumnAlignmentEnum>();
    
    // A collection of rows, which each contain a collection of cell contents
    private List<List<string>> _TableRowValues = new List<List<string>>();
    
    
    /// <summary>
    /// Rebuilds the labels and alignment list for StatsTableType. The labels are created with an
    /// empty size until UpdateHeaders places them.
    /// </summary>
    private void CreateHeader() {
      TableRowTypes = new List<ColumnAlignmentEnum>();
      
      switch (StatsTableType) {
        default:
          return;
          
        case StatsTableTypeEnum.AUDIENCE:
          HeaderCells.Clear();
          HeaderCells.Add(new HeaderCell("输出/\n编码设置"));
          HeaderCells.Add(new HeaderCell("比特率"));
          HeaderCells.Add(new HeaderCell("平均."));
          HeaderCells.Add(new HeaderCell("最大."));
          HeaderCells.Add(new HeaderCell("帧率"));
          HeaderCells.Add(new HeaderCell("平均."));
          HeaderCells.Add(new HeaderCell("最大."));
          HeaderCells.Add(new HeaderCell("质量"));
          HeaderCells.Add(new HeaderCell("平均."));
          HeaderCells.Add(new HeaderCell("最小."));
          HeaderCells.Add(new HeaderCell("Pre-roll"));
          
          // Eight right-aligned columns for the audience table.
          TableRowTypes.Add(ColumnAlignmentEnum.RIGHT);
          TableRowTypes.Add(ColumnAlignmentEnum.RIGHT);
          TableRowTypes.Add(ColumnAlignmentEnum.RIGHT);
          TableRowTypes.Add(ColumnAlignmentEnum.RIGHT);
          TableRowTypes.Add(ColumnAlignmentEnum.RIGHT);
          TableRowTypes.Add(ColumnAlignmentEnum.RIGHT);
          TableRowTypes.Add(ColumnAlignmentEnum.RIGHT);
          TableRowTypes.Add(ColumnAlignmentEnum.RIGHT);
          
          break;

        case StatsTableTypeEnum.DESTINATION:
          HeaderCells.Clear();
          HeaderCells.Add(new HeaderCell("输出"));
          HeaderCells.Add(new HeaderCell("比特率"));
          HeaderCells.Add(new HeaderCell("媒体"));
          HeaderCells.Add(new HeaderCell("打包"));
          HeaderCells.Add(new HeaderCell("包"));
          HeaderCells.Add(new HeaderCell("发送"));
          HeaderCells.Add(new HeaderCell("重发"));
          HeaderCells.Add(new HeaderCell("空转"));
          HeaderCells.Add(new HeaderCell("平均."));
          HeaderCells.Add(new HeaderCell("最大."));
         
          // Seven right-aligned columns for the destination table, so any eighth column falls back
          // to left alignment.
          TableRowTypes.Add(ColumnAlignmentEnum.RIGHT);
          TableRowTypes.Add(ColumnAlignmentEnum.RIGHT);
          TableRowTypes.Add(ColumnAlignmentEnum.RIGHT);
          TableRowTypes.Add(ColumnAlignmentEnum.RIGHT);
          TableRowTypes.Add(ColumnAlignmentEnum.RIGHT);
          TableRowTypes.Add(ColumnAlignmentEnum.RIGHT);
          TableRowTypes.Add(ColumnAlignmentEnum.RIGHT);

          break;
      }
    }
    
    /// <summary>
    /// Lays out the header from the current client width. It must run after CreateHeader, because
    /// it indexes HeaderCells by position.
    /// </summary>
    private void UpdateHeaders() {
      if (HeaderCells.Count == 0) {
        return;
      }
      
      int totalWidth;
      int totalHeight = FIXED_TEXT_HEIGHT;
      int x = 0;
      int y = 0;
      
      
      totalWidth = ClientSize.Width;

      int numCols;
      if (StatsTableType == StatsTableTypeEnum.AUDIENCE) {
        numCols = 8;
      } else {
        numCols = 8;
      }

      // One width unit is an eighth of the client width, using integer division; a 638 px control
      // gives 79.
      int colWidth = totalWidth / numCols;
      // So I worked out how wide the table cells shold be based on the current size of the table control 
      // pixels, so now you have to map them to the data table cells
      DataColumnWidths = new List<int>();
      x = 0;
      // Fills seven entries, each of one unit. With column 0 doubled when painted, the data
      // columns span eight units, matching the header.
      for (int colIdx = 0; colIdx < numCols - 1; colIdx++) {
        if (colIdx >= DataColumnWidths.Count) {
          DataColumnWidths.Add(0);
        }
        
        if (colIdx == numCols - 1) {
          DataColumnWidths[colIdx] = ClientSize.Width - x - 1;
        }
        else {
          DataColumnWidths[colIdx] = colWidth;
        }

        x += DataColumnWidths[colIdx];
      }
      
      // Update the x and y according to the header type

      switch (StatsTableType) {
        default:
          return;
          
        case StatsTableTypeEnum.AUDIENCE:
          x = 0;
          y = 0;
          
          // The first cell spans two units and both header rows, for a height of 36. Each of the
          // next three groups has a two-unit cell on the top row, with two one-unit cells under
          // it. With a 79 unit, the groups start at x 158, 316 and 474.
          HeaderCells[0].Location = new Point(x, y);
          HeaderCells[0].Size = new Size(colWidth * 2, totalHeight * 2);
          x += colWidth * 2;
          HeaderCells[1].Location = new Point(x, y);
          HeaderCells[1].Size = new Size(colWidth * 2, totalHeight);
          y += totalHeight;
          HeaderCells[2].Location = new Point(x, y);
          HeaderCells[2].Size = new Size(colWidth, totalHeight);
          x += colWidth;
          HeaderCells[3].Location = new Point(x, y);
          HeaderCells[3].Size = new Size(colWidth, totalHeight);
          x += colWidth;
          
          // Going back to y 0 starts the next group's top cell at the x reached after the two
          // lower cells.
          y = 0;
          HeaderCells[4].Location = new Point(x, y);
          HeaderCells[4].Size = new Size(colWidth * 2, totalHeight);
          y += totalHeight;
          HeaderCells[5].Location = new Point(x, y);
          HeaderCells[5].Size = new Size(colWidth, totalHeight);
          x += colWidth;
          HeaderCells[6].Location = new Point(x, y);
          HeaderCells[6].Size = new Size(colWidth, totalHeight);
          x += colWidth;
          
          y = 0;
          HeaderCells[7].Location = new Point(x, y);
          HeaderCells[7].Size = new Size(colWidth * 2, totalHeight);
          y += totalHeight;
          HeaderCells[8].Location = new Point(x, y);
          HeaderCells[8].Size = new Size(colWidth, totalHeight);
          x += colWidth;
          HeaderCells[9].Location = new Point(x, y);
          HeaderCells[9].Size = new Size(colWidth, totalHeight);
          x += colWidth;
          
          break;
        
        // Uses the same geometry as the audience layout, so both header types line up with the
        // same data columns.
        case StatsTableTypeEnum.DESTINATION:
          x = 0;
          y = 0;
          
          HeaderCells[0].Location = new Point(x, y);
          HeaderCells[0].Size = new Size(colWidth * 2, totalHeight * 2);
          x += colWidth * 2;
          HeaderCells[1].Location = new Point(x, y);
          HeaderCells[1].Size = new Size(colWidth * 2, totalHeight);
          y += totalHeight;
          
          HeaderCells[2].Location = new Point(x, y);
          HeaderCells[2].Size = new Size(colWidth, totalHeight);
          x += colWidth;
          
          HeaderCells[3].Location = new Point(x, y);
          HeaderCells[3].Size = new Size(colWidth, totalHeight);
          x += colWidth;
          
          y = 0;
          HeaderCells[4].Location = new Point(x, y);
          HeaderCells[4].Size = new Size(colWidth * 2, totalHeight);
          y += totalHeight;
          
          HeaderCells[5].Location = new Point(x, y);
          HeaderCells[5].Size = new Size(colWidth, totalHeight);
          x += colWidth;
          
          HeaderCells[6].Location = new Point(x, y);
          HeaderCells[6].Size = new Size(colWidth, totalHeight);
          x += colWidth;
          
          y = 0;
          HeaderCells[7].Location = new Point(x, y);
          HeaderCells[7].Size = new Size(colWidth * 2, totalHeight);
          y += totalHeight;
          
          HeaderCells[8].Location = new Point(x, y);
          HeaderCells[8].Size = new Size(colWidth, totalHeight);
          x += colWidth;
          
          HeaderCells[9].Location = new Point(x, y);
          HeaderCells[9].Size = new Size(colWidth, totalHeight);
          x += colWidth;
          
          break;

      }
    }
    
    /// <summary>
    /// Headers and scroll size both depend on ClientSize, so they are recomputed whenever it
    /// changes.
    /// </summary>
    private void StatsTable2_Resize(object sender, EventArgs e) {
      UpdateHeaders();
      UpdateSize();
    }

    private void StatsTable2_Layout(object sender, LayoutEventArgs e) {
      UpdateHeaders();
      UpdateSize();
    }
    
    /// <summary>
    /// Draws text inside the box x0, y0, w, h with one of the nine ContentAlignment positions. Text
    /// that is too wide is shortened and ends in "..".
    /// </summary>
    private void DrawStringWithAlignment(Graphics g, int x0, int y0, int w, int h, string text, ContentAlignment alignment) {
      int x, width;
      int y, height;
      
      SizeF size = g.MeasureString(text, Font);
      width = (int)size.Width;
      height = (int)Font.GetHeight();
      x = x0;
      y = y0;
      
      // Text containing a line break is treated as two font lines tall when centering vertically.
      if (text.Contains("\n")) {
        height += height;
      }

      // Fit the text to the widget width, without caring about vertical height
      if (width > w) {
        // Drops one character at a time until the remaining text plus ".." fits within w. If
        // nothing fits, the result is just "..". The measured width already includes the "..".
        while (width > w && text.Length > 0) {

          text = text.Substring(0, text.Length - 1);
          width = (int)g.MeasureString(text + "..", Font).Width;
        }
        
        text += "..";
      }
      
      // calculate the vertical alignment
      if (alignment == ContentAlignment.TopLeft ||
          alignment == ContentAlignment.TopCenter ||
          alignment == ContentAlignment.TopRight
      ) {
        y = y0;
      }
      else if (alignment == ContentAlignment.MiddleLeft ||
               alignment == ContentAlignment.MiddleCenter ||
               alignment == ContentAlignment.MiddleRight
      ) {
        // Centering example: a box 18 high with a 13 px font gives y0 + 9 - 6 = y0 + 3.
        y = y0 + h / 2 - height / 2;
      }
      else if (alignment == ContentAlignment.BottomLeft ||
               alignment == ContentAlignment.BottomCenter ||
               alignment == ContentAlignment.BottomRight
      ) {
        y = y0 + h - height;
      }

      // Calculate the horizontal alignment
      if (alignment == ContentAlignment.TopLeft ||
          alignment == ContentAlignment.MiddleLeft ||
          alignment == ContentAlignment.BottomLeft
      ) {
        x = x0;
      }
      else if (alignment == ContentAlignment.TopCenter ||
               alignment == ContentAlignment.MiddleCenter ||
               alignment == ContentAlignment.BottomCenter
      ) {
        x = x0 + w / 2 - width / 2;
      }
      else if (alignment == ContentAlignment.TopRight ||
               alignment == ContentAlignment.MiddleRight ||
               alignment == ContentAlignment.BottomRight
      ) {
        // Right alignment places the text's end at the box's right edge, using the measured width.
        x = x0 + w - width;
      }
      
      g.DrawString(text, Font, BrushText, x, y);
    }

    /// <summary>
    /// Paints each header cell as a ControlLight fill, centered text and a ControlDark border.
    /// </summary>
    private void StatsTable2_Paint(object sender, PaintEventArgs e)
    {
          Graphics g = e.Graphics;
          Pen colorControlDark = new Pen(new SolidBrush(SystemColors.ControlDark));
          Pen colorForeGround = new Pen(new SolidBrush(ForeColor));
          Brush brushForeground = new SolidBrush(ForeColor);
          Brush brushHeader = new SolidBrush(SystemColors.ControlLight);
          
          // Draw headers
              
          foreach (HeaderCell header in HeaderCells) {
            int startX, startY;
            int width, height;

            startX = header.Location.X;
            startY = header.Location.Y;
            width = header.Size.Width;
            height = header.Size.Height;
            
            Region oldClp = g.Clip;
            // The clip is one pixel wider and taller than the cell, because DrawRectangle draws
            // its right and bottom edges at x + width and y + height. The old clip is restored
            // after each cell.
            g.SetClip(new Rectangle(startX, startY, width + 1, height + 1));
            
            g.FillRectangle(brushHeader, startX, startY, width, height);
            
            SizeF textSize = g.MeasureString(header.Text, Font);
            int textWidth = (int)textSize.Width;
            int textHeight = (int)g.MeasureString(header.Text, Font).Height;
            
            DrawStringWithAlignment(g, startX, startY, width, height, header.Text, ContentAlignment.MiddleCenter);
            
            g.DrawRectangle(colorControlDark, startX, startY, width, height);
            
            g.Clip = oldClp;
          }
    }

    /// <summary>
    /// Paints every row of _TableRowValues, offset by the scroll position. Each cell gets its left,
    /// right and bottom border lines and its text in the column's alignment.
    /// </summary>
    private void panelTableDataRows_Paint(object sender, PaintEventArgs e)
    {
          Graphics g = e.Graphics;
          Pen colorControlDark = new Pen(new SolidBrush(SystemColors.ControlDark));
          Pen colorForeGround = new Pen(new SolidBrush(ForeColor));
          Brush brushForeground = new SolidBrush(ForeColor);
          Brush brushHeader = new SolidBrush(SystemColors.ControlLight);
          Brush brushBackground = new SolidBrush(SystemColors.Window);
          
          
          // Clears the area being repainted to the window color before drawing the rows.
          g.FillRectangle(brushBackground, e.ClipRectangle);
    
          // Draw table rows
          int startX, startY;
          int width, height;

          // AutoScrollPosition is negative or zero while scrolled, so adding it to the start moves
          // the rows up and left.
          Point pos = panelTableDataRows.AutoScrollPosition;
          startX = pos.X;
          startY = panelTableDataRows.AutoScrollPosition.Y;
          width = 0;
          height = FIXED_TEXT_HEIGHT;

          foreach (List<string> row in _TableRowValues) {
            int colIdx = 0;
            foreach (string text in row) {
              // A row with more cells than DataColumnWidths gets a width of 10 px for each extra
              // cell.
              if (colIdx >= DataColumnWidths.Count) {
                width = 10;
              }
              else  {
                width = DataColumnWidths[colIdx];
                // Column 0 is twice as wide, matching the first header cell that spans two units.
                if (colIdx == 0) width *= 2;
              }
              
              int extraWidth = 0;
              
              // The last listed column loses another 20 px from its text area, the same 20 px that
              // UpdateSize holds back from the scroll width.
              if (colIdx == DataColumnWidths.Count - 1) {
                extraWidth = 20;
              }
              
              // Left, right and bottom borders only; the top edge comes from the row above or from
              // the header.
              g.DrawLine(colorControlDark, startX, startY, startX, startY + height);
              g.DrawLine(colorControlDark, startX + width, startY, startX + width, startY + height);
              g.DrawLine(colorControlDark, startX, startY + height, startX + width - 1, startY + height);
    
              SizeF textSize = g.MeasureString(text, Font);
              int textWidth = (int)textSize.Width;
              int textHeight = (int)g.MeasureString(text, Font).Height;
              
              // The text box is inset 3 px on each side of the cell.
              if (colIdx >= TableRowTypes.Count || TableRowTypes[colIdx] == StatsTable2.ColumnAlignmentEnum.LEFT) {
                DrawStringWithAlignment(g, startX + 3, startY, width - 6 - extraWidth, height, text, ContentAlignment.MiddleLeft);
              }
              else {
                DrawStringWithAlignment(g, startX + 3, startY, width - 6 - extraWidth, height, text, ContentAlignment.MiddleRight);
              }
              
              startX += width;
              
              colIdx++;
            }
            
            // Rows advance by a fixed 18 px regardless of the text.
            startY += height;
            startX = 0;
          }
    }
    
    private void panelTableDataRows_Scroll(object sender, ScrollEventArgs e)
    {
      // Not being used, as changing scroll position invalidaes, so we can just use the paint event which gets called
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The row panel is placed at y 37, just below the 36 px two-row header plus one border pixel.
    /// The control is double-buffered, and its Paint, Layout and Resize events are wired to the
    /// handlers above.
    /// </summary>
    private void InitializeComponent()
    {
      this.panelTableDataRows = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // panelTableDataRows
      // 
      this.panelTableDataRows.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                  | System.Windows.Forms.AnchorStyles.Left) 
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.panelTableDataRows.AutoScroll = true;
      this.panelTableDataRows.Location = new System.Drawing.Point(0, 37);
      this.panelTableDataRows.Name = "panelTableDataRows";
      this.panelTableDataRows.Size = new System.Drawing.Size(638, 391);
      this.panelTableDataRows.TabIndex = 0;
      this.panelTableDataRows.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTableDataRows_Paint);
      this.panelTableDataRows.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panelTableDataRows_Scroll);
      // 
      // StatsTable2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelTableDataRows);
      this.DoubleBuffered = true;
      this.Name = "StatsTable2";
      this.Size = new System.Drawing.Size(638, 428);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.StatsTable2_Paint);
      this.Layout += new System.Windows.Forms.LayoutEventHandler(this.StatsTable2_Layout);
      this.Resize += new System.EventHandler(this.StatsTable2_Resize);
      this.ResumeLayout(false);
    }
  }
}
