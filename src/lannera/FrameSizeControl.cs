/*
 * Lets the user pick a video frame size from a combo box of presets, an entered custom width and
 * height, or a no-resize choice represented as 0x0. SetFrameSizeAndLimits builds the list from the
 * allowed maximum, fixed sizes and CodecTable presets. It then routes the chosen size through
 * SetFrameSize, which clamps it, syncs the numeric boxes and combo box, and raises
 * FrameSizeChanged when the size differs. Two counters suppress the control's own change handlers
 * while it updates its child controls programmatically.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace lannera
{
	/// <summary>
	/// Lets the user pick a video frame size from presets, a custom size or no resizing.
	/// </summary>
	public class FrameSizeControl : System.Windows.Forms.UserControl
	{
		public const String Custom = "自定义";
		public const String NoResize = "不修改";

		/// <summary>
		/// Nesting counter: while above zero, CheckFormValues and both numeric ValueChanged
		/// handlers do nothing, so programmatic edits of the numeric boxes don't re-enter
		/// SetFrameSize.
		/// </summary>
		private int DisableCheckFormValues = 0;

		/// <summary>
		/// Nesting counter: while above zero, combo selection changes made in code are ignored by
		/// comboBoxVideoFrameSize_SelectedIndexChanged.
		/// </summary>
		private int DisableEvents = 0;

		private System.ComponentModel.IContainer components;
		private SaturatingNumericUpDown numericWidth;
		private System.Windows.Forms.CheckBox checkBoxMaintainAspectRatio;
		private SaturatingNumericUpDown numericHeight;
		private System.Windows.Forms.Label xLabel;
		private System.Windows.Forms.Label wXHLabel;
		private System.Windows.Forms.ComboBox comboBoxVideoFrameSize;
		public bool MaintainAspectRatio
		{
			set
			{
				checkBoxMaintainAspectRatio.Checked = false;;
			}
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Current size; 0x0 means no resize.
		/// </summary>
		public System.Drawing.Size FrameSize = new System.Drawing.Size(0, 0);
		public bool AllowCustom = true;
		/// <summary>
		/// A size is accepted if it fits within this or matches a FixedLimits entry exactly;
		/// anything else is replaced by this size.
		/// </summary>
		public System.Drawing.Size MaxSize = new System.Drawing.Size(0, 0);
		public List<System.Drawing.Size> FixedLimits = new List<System.Drawing.Size>();
		/// <summary>
		/// Height divided by width, used to derive one dimension from the other when keeping the
		/// aspect ratio.
		/// </summary>
		public double AspectRatio = 1.0;

		public FrameSizeControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			CheckFormValues();
		}

		/// <summary>
		/// Width and height inputs are enabled only when custom sizes are allowed and the selection
		/// is not the no-resize item.
		/// </summary>
		private void CheckFormValues()
		{
			if (DisableCheckFormValues > 0)
				return;
			String curValue = (String)comboBoxVideoFrameSize.SelectedItem;
			bool b = AllowCustom && curValue != NoResize;
			numericWidth.Enabled = b;
			numericHeight.Enabled = b;
			checkBoxMaintainAspectRatio.Enabled = b;
			return;
		}

		/// <summary>
		/// Accepts newFrameSize if it equals a fixed limit or fits within MaxSize; otherwise it
		/// becomes MaxSize. For example, with MaxSize 640x480 a request for 800x600 becomes
		/// 640x480. Both counters are raised so the Value and SelectedIndex writes below don't call
		/// back into this method.
		/// </summary>
		public void SetFrameSize(System.Drawing.Size newFrameSize)
		{
			DisableCheckFormValues++;
			DisableEvents++;
			System.Drawing.Size oldFrameSize = FrameSize;

			System.Drawing.Size fitting_size = new Size(MaxSize.Width, MaxSize.Height);
			bool bFitted = false;
			foreach (System.Drawing.Size i in FixedLimits)
			{
				if (newFrameSize.Width == i.Width && newFrameSize.Height == i.Height)
				{
					fitting_size = newFrameSize;
					bFitted = true;
				}
			}
			if (newFrameSize.Width <= MaxSize.Width && newFrameSize.Height <= MaxSize.Height)
				bFitted = true;
			if (bFitted == false)
				newFrameSize = fitting_size;

			FrameSize = newFrameSize;

			numericWidth.Value = FrameSize.Width;
			numericHeight.Value = FrameSize.Height;

			String frameSizeText = ResolutionToText(FrameSize);
			// A size without a matching list entry shows the Custom item while the numeric boxes
			// hold the actual size.
			if (comboBoxVideoFrameSize.Items.IndexOf(frameSizeText) == -1)
			{
				comboBoxVideoFrameSize.SelectedIndex = comboBoxVideoFrameSize.Items.IndexOf(Custom);
			}
			else
			{
				comboBoxVideoFrameSize.SelectedIndex = comboBoxVideoFrameSize.Items.IndexOf(frameSizeText);
			}
			DisableCheckFormValues--;
			DisableEvents--;

			CheckFormValues();

			// Raised only after the guards are released, and only when the size really changed.
			if (oldFrameSize != this.FrameSize)
				OnFrameSizeChanged(this.FrameSize);

		}

		private void OnFrameSizeChanged(System.Drawing.Size size)
		{
			FrameSizeChangedEventArgs args = new FrameSizeChangedEventArgs(size);
			if (FrameSizeChanged != null)
				FrameSizeChanged(args);
		}

		public class FrameSizeChangedEventArgs
		{
			public System.Drawing.Size NewSize;
			public FrameSizeChangedEventArgs(System.Drawing.Size newSize)
			{
				NewSize = newSize;
			}
		}

		/// <summary>
		/// Rebuilds the items only when the list differs, then reselects the previous item if it
		/// still exists, or otherwise the first item. Duplicate texts are added once, and the box
		/// is disabled when it has no items.
		/// </summary>
		public void SetComboBoxItems(ComboBox comboBox, List<String> items)
		{
			// If they are the same, don't bother recreating the combobox items.
			// Accomplishes 2 things, to avoid writing flicker, plus to
			// avoid reloading the frame size.
			bool changed = false;
			string oldItem = (string)comboBox.SelectedItem;
			if (items.Count != comboBox.Items.Count)
			{
				changed = true;
			}
			else
			{
				for (int i = 0; i < items.Count; i++)
				{
					if (items[i] != (string)comboBox.Items[i])
					{
						changed = true;
						break;
					}
				}
			}

			if (changed)
			{
				DisableEvents++;
				comboBox.SelectedIndex = -1;
				comboBox.Items.Clear();
				DisableEvents--;
				foreach (String item in items)
				{
					if (comboBox.Items.IndexOf(item) == -1)
						comboBox.Items.Add(item);
				}
			}

			if (oldItem != null)
			{
				if (comboBox.Items.IndexOf(oldItem) != -1)
				{
					comboBox.SelectedIndex = comboBox.Items.IndexOf(oldItem);
				}
			}

			if (comboBox.SelectedIndex == -1 && comboBox.Items.Count > 0)
				comboBox.SelectedIndex = 0;

			comboBox.Enabled = comboBox.Items.Count > 0;
		}

		/// <summary>
		/// List order is no-resize, then (when custom sizes are allowed) Custom and the presets
		/// within the max, then the fixed sizes, then presets within the enlarged bounds. The
		/// numeric maxima use bounds widened to cover every fixed size, while MaxSize keeps the
		/// values that were passed in.
		/// </summary>
		public void SetFrameSizeAndLimits(System.Drawing.Size newFrameSize, bool allowCustom, int maxWidth, int maxHeight, List<System.Drawing.Size> fixedLimits)
		{
			DisableCheckFormValues++;
			FrameSize = newFrameSize;
			MaxSize = new System.Drawing.Size(maxWidth, maxHeight);
			FixedLimits = fixedLimits;
			AllowCustom = allowCustom;

			{
				List<string> items = new List<string>();
				items.Add(NoResize);
				if (AllowCustom)
				{
					items.Add(Custom);
					List<string> sizeTexts = new List<string>();
					foreach (CodecTable.FrameSize size in CodecTable.FrameSizes)
					{
						sizeTexts.Add(size.DisplayedName);
					}
					foreach (String sizeText in sizeTexts)
					{
						System.Drawing.Size size = TextToResolution(sizeText);
						if (size.Width <= maxWidth && size.Height <= maxHeight)
							items.Add(sizeText);
					}
				}
				foreach (System.Drawing.Size size in FixedLimits)
				{
					if (maxWidth < size.Width)
						maxWidth = size.Width;
					if (maxHeight < size.Height)
						maxHeight = size.Height;
					string text = ResolutionToText(size);
					if (!items.Contains(text))
						items.Add(text);
				}
				foreach (CodecTable.FrameSize size in CodecTable.FrameSizes)
				{
					if (size.Width <= maxWidth && size.Height <= maxHeight)
					{
						string text = ResolutionToText(new System.Drawing.Size(size.Width, size.Height));
						if (!items.Contains(text))
							items.Add(text);
					}
				}

				numericWidth.Maximum = (decimal)maxWidth;
				numericHeight.Maximum = (decimal)maxHeight;

				DisableEvents++;
				SetComboBoxItems(comboBoxVideoFrameSize, items);
				DisableEvents--;
			}
			DisableCheckFormValues--;

			// Re-applies the current size against the new limits, which may clamp it and raise
			// FrameSizeChanged.
			SetFrameSize(this.FrameSize);

			RecalculateAspectRatio();
		}

		/// <summary>
		/// The three special texts map to 0x0; any other text is split on 'x' or space, so
		/// "640x480" gives 640 by 480.
		/// </summary>
		private System.Drawing.Size TextToResolution(String s)
		{
			if (s == null)
				return new Size(0, 0);
			if (s == Custom)
				return new Size(0, 0);
			if (s == NoResize)
				return new Size(0, 0);

			String[] splitResult = s.Split(new char[] { 'x', ' ' });
			return new System.Drawing.Size(int.Parse(splitResult[0]), int.Parse(splitResult[1]));
		}

		/// <summary>
		/// 0x0 shows as the no-resize item, a known preset shows its display name, and any other
		/// size is formatted as, for example, "720x400".
		/// </summary>
		private String ResolutionToText(System.Drawing.Size size)
		{
			if (size.Width == 0 && size.Height == 0)
				return NoResize;
			CodecTable.FrameSize frameSize = CodecTable.FindFrameSizeBySize(size.Width, size.Height);

			if (frameSize != null)
			{
				return frameSize.DisplayedName;
			}
			return string.Format("{0}x{1}", size.Width, size.Height);
		}

		/// <summary>
		/// Choosing Custom seeds 32x32 and raises the event directly, without SetFrameSize's
		/// clamping. Any other choice is parsed and applied through SetFrameSize, so the no-resize
		/// item yields 0x0.
		/// </summary>
		private void comboBoxVideoFrameSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string selectedResolutionText = (string)comboBoxVideoFrameSize.SelectedItem;

			if (DisableEvents > 0)
				return;

			if (selectedResolutionText == Custom)
			{
				DisableCheckFormValues++;
				numericWidth.Value = 32;
				numericHeight.Value = 32;
				DisableCheckFormValues--;
				CheckFormValues();
				FrameSize = new System.Drawing.Size((int)numericWidth.Value, (int)numericHeight.Value);
				OnFrameSizeChanged(FrameSize);
			}
			else
			{
				System.Drawing.Size size = TextToResolution(selectedResolutionText);
				SetFrameSize(size);
				RecalculateAspectRatio();
			}

		}

		/// <summary>
		/// For example, 640x480 gives 0.75; a width of zero falls back to 1.0 to avoid dividing by
		/// zero.
		/// </summary>
		private void RecalculateAspectRatio()
		{
			if (numericWidth.Value == 0)
			{
				AspectRatio = 1.0;
				return;
			}

			AspectRatio = (double)numericHeight.Value / (double)numericWidth.Value;
		}

		/// <summary>
		/// Widths below 32 switch the combo box to the no-resize item, whose handler sets 0x0. With
		/// the ratio kept, height is derived as width times AspectRatio, so 320 at 0.75 becomes
		/// 240.
		/// </summary>
		private void numericWidth_ValueChanged(object sender, System.EventArgs e)
		{
			if (DisableCheckFormValues > 0)
				return;
			if (numericWidth.Value < 32)
			{
				comboBoxVideoFrameSize.SelectedItem = NoResize;
				return;
			}
			if (checkBoxMaintainAspectRatio.Checked)
			{
				SetFrameSize(new System.Drawing.Size((int)numericWidth.Value, (int)((int)numericWidth.Value * AspectRatio)));
				return;
			}

			SetFrameSize(new System.Drawing.Size((int)numericWidth.Value, (int)numericHeight.Value));
		}

		private void numericHeight_ValueChanged(object sender, System.EventArgs e)
		{
			if (DisableCheckFormValues > 0)
				return;
			if (numericWidth.Value < 32)
			{
				comboBoxVideoFrameSize.SelectedItem = NoResize;
				return;
			}
			if (checkBoxMaintainAspectRatio.Checked)
			{
				// Width is derived as height divided by AspectRatio, so 240 at 0.75 becomes 320.
				SetFrameSize(new System.Drawing.Size((int)((int)numericHeight.Value / AspectRatio), (int)numericHeight.Value));
				return;
			}

			SetFrameSize(new System.Drawing.Size((int)numericWidth.Value, (int)numericHeight.Value));

		}

		/// <summary>
		/// Captures the current ratio at the moment the box is checked, so later edits keep that
		/// shape.
		/// </summary>
		private void checkBoxMaintainAspectRatio_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBoxMaintainAspectRatio.Checked)
			{
				RecalculateAspectRatio();
			}
		}

		/// <summary>
		/// Empty handler wired to wXHLabel.Click in InitializeComponent; removing it also requires
		/// removing that subscription.
		/// </summary>
		private void wXHLabel_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Subscribers receive only the new size; OnFrameSizeChanged skips the call when there are
		/// no subscribers.
		/// </summary>
		public delegate void FrameSizeChangedEvent(FrameSizeChangedEventArgs ev);

		public event FrameSizeChangedEvent FrameSizeChanged;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkBoxMaintainAspectRatio = new System.Windows.Forms.CheckBox();
			this.xLabel = new System.Windows.Forms.Label();
			this.wXHLabel = new System.Windows.Forms.Label();
			this.comboBoxVideoFrameSize = new System.Windows.Forms.ComboBox();
			this.numericWidth = new lannera.SaturatingNumericUpDown();
			this.numericHeight = new lannera.SaturatingNumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numericWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBoxMaintainAspectRatio
			// 
			this.checkBoxMaintainAspectRatio.AutoCheck = false;
			this.checkBoxMaintainAspectRatio.AutoSize = true;
			this.checkBoxMaintainAspectRatio.Checked = true;
			this.checkBoxMaintainAspectRatio.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxMaintainAspectRatio.Location = new System.Drawing.Point(0, 51);
			this.checkBoxMaintainAspectRatio.Name = "checkBoxMaintainAspectRatio";
			this.checkBoxMaintainAspectRatio.Size = new System.Drawing.Size(87, 21);
			this.checkBoxMaintainAspectRatio.TabIndex = 18;
			this.checkBoxMaintainAspectRatio.Text = "保持长宽比";
			this.checkBoxMaintainAspectRatio.UseVisualStyleBackColor = true;
			this.checkBoxMaintainAspectRatio.Visible = false;
			this.checkBoxMaintainAspectRatio.CheckedChanged += new System.EventHandler(this.checkBoxMaintainAspectRatio_CheckedChanged);
			// 
			// xLabel
			// 
			this.xLabel.AutoSize = true;
			this.xLabel.Location = new System.Drawing.Point(60, 30);
			this.xLabel.Name = "xLabel";
			this.xLabel.Size = new System.Drawing.Size(14, 17);
			this.xLabel.TabIndex = 31;
			this.xLabel.Text = "x";
			this.xLabel.Click += new System.EventHandler(this.xLabel_Click);
			// 
			// wXHLabel
			// 
			this.wXHLabel.AutoSize = true;
			this.wXHLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.wXHLabel.Location = new System.Drawing.Point(136, 30);
			this.wXHLabel.Name = "wXHLabel";
			this.wXHLabel.Size = new System.Drawing.Size(42, 13);
			this.wXHLabel.TabIndex = 29;
			this.wXHLabel.Text = "宽 x 高";
			this.wXHLabel.Click += new System.EventHandler(this.wXHLabel_Click);
			// 
			// comboBoxVideoFrameSize
			// 
			this.comboBoxVideoFrameSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxVideoFrameSize.FormattingEnabled = true;
			this.comboBoxVideoFrameSize.Location = new System.Drawing.Point(0, 0);
			this.comboBoxVideoFrameSize.Name = "comboBoxVideoFrameSize";
			this.comboBoxVideoFrameSize.Size = new System.Drawing.Size(130, 25);
			this.comboBoxVideoFrameSize.TabIndex = 15;
			this.comboBoxVideoFrameSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoFrameSize_SelectedIndexChanged);
			// 
			// numericWidth
			// 
			this.numericWidth.Location = new System.Drawing.Point(0, 28);
			this.numericWidth.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
			this.numericWidth.Name = "numericWidth";
			this.numericWidth.Size = new System.Drawing.Size(55, 23);
			this.numericWidth.TabIndex = 16;
			this.numericWidth.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numericWidth.ValueChanged += new System.EventHandler(this.numericWidth_ValueChanged);
			// 
			// numericHeight
			// 
			this.numericHeight.ForeColor = System.Drawing.Color.Black;
			this.numericHeight.Location = new System.Drawing.Point(75, 28);
			this.numericHeight.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
			this.numericHeight.Name = "numericHeight";
			this.numericHeight.Size = new System.Drawing.Size(55, 23);
			this.numericHeight.TabIndex = 17;
			this.numericHeight.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.numericHeight.ValueChanged += new System.EventHandler(this.numericHeight_ValueChanged);
			// 
			// FrameSizeControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.numericWidth);
			this.Controls.Add(this.checkBoxMaintainAspectRatio);
			this.Controls.Add(this.numericHeight);
			this.Controls.Add(this.xLabel);
			this.Controls.Add(this.wXHLabel);
			this.Controls.Add(this.comboBoxVideoFrameSize);
			this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "FrameSizeControl";
			this.Size = new System.Drawing.Size(187, 71);
			this.Load += new System.EventHandler(this.FrameSizeControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericHeight)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Empty handler wired to Load in InitializeComponent.
		/// </summary>
		private void FrameSizeControl_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Empty handler wired to xLabel.Click in InitializeComponent.
		/// </summary>
		private void xLabel_Click(object sender, EventArgs e)
		{

		}
	}
}
