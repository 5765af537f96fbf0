/*
 * Edits the logo overlay prefilter of the selected job through a foldable input panel.
 * SetPrefilter loads a prefilter into the controls and turns each signed X or Y string into an
 * alignment choice plus a magnitude. While it does so, the DisableEvents counter stops the control
 * change events from writing back. After that, each control handler calls ApplyValue, which reads
 * the controls and updates only the prefilter fields that differ. When something changed, it marks
 * the selected job's status as UNDO, passes the result to EncoderControl and, when apply-to-all is
 * on, copies it into the other jobs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace lannera
{
	public class PanelInputVideoLogoOverlayPrefilter : PanelInputBase
	{
		/// <summary>
		/// Indices into the alignment combo boxes, matching the order of their items; the same
		/// index values serve for the vertical box.
		/// </summary>
		private const int ALIGN_H_LEFT = 0;
		private const int ALIGN_H_CENTER = 1;
		private const int ALIGN_H_RIGHT = 2;
		
		private const int ALIGN_V_TOP = 0;
		private const int ALIGN_V_CENTER = 1;
		private const int ALIGN_V_BOTTOM = 2;
		
		/// <summary>
		/// Indices into the unit combo boxes, where item 0 is percent and item 1 is pixels.
		/// </summary>
		private const int TYPE_PERCENT = 0;
		private const int TYPE_PIXELS = 1;
		
		/// <summary>
		/// Stays null until SetPrefilter runs; ApplyValue returns at once while it is null, and
		/// CheckFormValues then only sets enablement.
		/// </summary>
		private JobFile.VideoLogoOverlayPrefilter Prefilter = null;
		/// <summary>
		/// A counter rather than a flag, so SetPrefilter and ApplyValue can each raise and lower
		/// it; any value above zero makes ApplyValue return without touching the prefilter.
		/// </summary>
		private int DisableEvents = 0;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labelHorizontal;
		private System.Windows.Forms.ComboBox comboHorizontalAlignment;
		private System.Windows.Forms.NumericUpDown numericHorizontalAmount;
		private System.Windows.Forms.ComboBox comboHorizontalType;
		private System.Windows.Forms.ComboBox comboVerticalType;
		private System.Windows.Forms.NumericUpDown numericVerticalAmount;
		private System.Windows.Forms.ComboBox comboVerticalAlignment;
		private System.Windows.Forms.Label labelVertical;
		private System.Windows.Forms.Label labelPercentage;
		private System.Windows.Forms.NumericUpDown numericResizeToPercentage;
		private System.Windows.Forms.CheckBox checkResize;
		private System.Windows.Forms.Label labelFilename;
		private PersistentComboBox comboFilename;
		private System.Windows.Forms.Label labelAdjustImageVisibility;
		private System.Windows.Forms.NumericUpDown numericAdjustVisibilityPercentage;
		private System.Windows.Forms.Label labelPercentage2;
		private FileChooserButton fileChooserButton1;

		/// <summary>
		/// Serve as the Maximum of the amount boxes in pixel mode, and stay 2000 by 2000 until
		/// SetInputResolution supplies the real frame size.
		/// </summary>
		private int knownInputWidth = 2000, knownInputHeight = 2000;
		
		/// <summary>
		/// At this point Prefilter is still null, so CheckFormValues only applies control
		/// enablement.
		/// </summary>
		public PanelInputVideoLogoOverlayPrefilter()
		: base("添加视频水印")
		{
			InitializeComponent();
			CheckFormValues();
		}

		/// <summary>
		/// Stores the frame size and recomputes the amount limits at once, so a pixel offset cannot
		/// go past the new width or height.
		/// </summary>
		public void SetInputResolution(int width, int height)
		{
			knownInputWidth = width;
			knownInputHeight = height;
			OnInputResolutionChange();
		}
		
		/// <summary>
		/// Percent mode caps an amount at 100, and pixel mode caps it at the frame size; for a
		/// 1920x1080 input in pixel mode, X may reach 1920 and Y may reach 1080.
		/// </summary>
		private void OnInputResolutionChange()
		{
			if (Prefilter.XCoordinateType == JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.PERCENT)
			{
				numericHorizontalAmount.Maximum = 100;
			}
			else
			{
				numericHorizontalAmount.Maximum = knownInputWidth;
			}
			
			if (Prefilter.YCoordinateType == JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.PERCENT)
			{
				numericVerticalAmount.Maximum = 100;
			}
			else
			{
				numericVerticalAmount.Maximum = knownInputHeight;
			}			
		}
		
		/// <summary>
		/// Besides enabling controls, this keeps the prefilter's Enabled flag equal to the checkbox
		/// and applies the change when the two differ.
		/// </summary>
		public override void CheckFormValues()
		{
			base.CheckFormValues();
			
			// Every editing control follows both the prefilter checkbox and the panel's edit
			// permission.
			bool enable = checkboxPrefilterEnabled.Checked && EditEnabled;
			
			groupBox1.Enabled = enable;
			labelHorizontal.Enabled = enable;
			comboHorizontalAlignment.Enabled = enable;
			numericHorizontalAmount.Enabled = enable;
			labelVertical.Enabled = enable;
			comboVerticalAlignment.Enabled = enable;
			numericVerticalAmount.Enabled = enable;
			comboVerticalType.Enabled = enable;
			checkResize.Enabled = enable;
			numericResizeToPercentage.Enabled = enable;
			labelPercentage.Enabled = enable;
			labelFilename.Enabled = enable;
			comboFilename.Enabled = enable;
			fileChooserButton1.Enabled = enable;
			labelAdjustImageVisibility.Enabled = enable;
			numericAdjustVisibilityPercentage.Enabled = enable;
			labelPercentage2.Enabled = enable;
			
			checkboxPrefilterEnabled.Enabled = EditEnabled;
			// The resize amount and its label are also tied to the resize checkbox, so they
			// override the general setting above.
			numericResizeToPercentage.Enabled = (enable && checkResize.Checked);
			labelPercentage.Enabled = (enable && checkResize.Checked);

			if (Prefilter != null)
			{
				// A centered coordinate has no amount or unit, so those controls are disabled for
				// that axis.
				numericHorizontalAmount.Enabled = (enable && (! (Prefilter.XCoordinateType == JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.CENTERED)));
				comboHorizontalType.Enabled = (enable && (! (Prefilter.XCoordinateType == JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.CENTERED)));
				
				numericVerticalAmount.Enabled = (enable && (! (Prefilter.YCoordinateType == JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.CENTERED)));
				comboVerticalType.Enabled = (enable && (! (Prefilter.YCoordinateType == JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.CENTERED)));
				
				// The unit may have just changed through a combo box, so the maximums are
				// recomputed here.
				OnInputResolutionChange();
				
				bool changed = ! (checkboxPrefilterEnabled.Checked == Prefilter.Enabled);
				Prefilter.Enabled = checkboxPrefilterEnabled.Checked;
				
				if (changed)
				{
					// apply this setting
					ApplyValue(true);
					JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
				}
			}
		}
		
		/// <summary>
		/// This panel shows no text when folded.
		/// </summary>
		public override string GetFoldedSummary()
		{
			return "";
		}
		
		public void SetPrefilter(JobFile.VideoLogoOverlayPrefilter prefilter)
		{
			Prefilter = prefilter;
			// The prefilter becomes current before the checkbox is set, so the CheckFormValues
			// call this triggers sees matching Enabled values and does not apply anything.
			checkboxPrefilterEnabled.Checked = prefilter.Enabled;
			
			// While the counter is raised, the change events from the assignments below reach
			// ApplyValue and return without writing back.
			DisableEvents++;

			// Maximums must be set before the amounts, because NumericUpDown.Value throws
			// ArgumentOutOfRangeException for a value above Maximum.
			OnInputResolutionChange();
			
			string xString = prefilter.X;
			string yString = prefilter.Y;

			// check if the crop is already centered
			if (prefilter.XCoordinateType == JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.CENTERED)
			{
				comboHorizontalAlignment.SelectedIndex = ALIGN_H_CENTER;
				// Centered carries no amount, so the unit box just shows percent and the amount
				// box keeps its current value.
				comboHorizontalType.SelectedIndex = TYPE_PERCENT;
			}
			else
			{
				// we know the type as either pixel or percentage
				if (prefilter.XCoordinateType == JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.PERCENT)
				{
					comboHorizontalType.SelectedIndex = TYPE_PERCENT;
				}
				else
				{
					comboHorizontalType.SelectedIndex = TYPE_PIXELS;
				}

				int xAmount;
				// The sign is kept on parsing, so "-20" gives -20, which the right-aligned branch
				// turns back into 20; if parsing fails, xAmount is 0.
				int.TryParse(xString, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out xAmount);

				// check if it negative or positive
				if (xString.StartsWith("-"))
				{
					comboHorizontalAlignment.SelectedIndex = ALIGN_H_RIGHT;
					numericHorizontalAmount.Value = -xAmount;
				}
				else
				{
					comboHorizontalAlignment.SelectedIndex = ALIGN_H_LEFT;
					numericHorizontalAmount.Value = xAmount;
				}
			}
			
			// check if the crop is already centered
			if (prefilter.YCoordinateType == JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.CENTERED)
			{
				comboVerticalAlignment.SelectedIndex = ALIGN_V_CENTER;
				comboVerticalType.SelectedIndex = TYPE_PERCENT;
			}
			else
			{
				// we know the type as either pixel or percentage
				if (prefilter.YCoordinateType == JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.PERCENT)
				{
					comboVerticalType.SelectedIndex = TYPE_PERCENT;
				}
				else
				{
					comboVerticalType.SelectedIndex = TYPE_PIXELS;
				}

				int yAmount;
				int.TryParse(yString, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out yAmount);
				
				// check if it negative or positive
				if (yString.StartsWith("-"))
				{
					comboVerticalAlignment.SelectedIndex = ALIGN_V_BOTTOM;
					numericVerticalAmount.Value = -yAmount;
				}
				else
				{
					comboVerticalAlignment.SelectedIndex = ALIGN_V_TOP;
					numericVerticalAmount.Value = yAmount;
				}
			}

			checkResize.Checked = prefilter.ScaleEnabled;
			numericResizeToPercentage.Value = (decimal)prefilter.Scale;
			// Scale and Visibility are doubles; the boxes need decimal.
			numericAdjustVisibilityPercentage.Value = (decimal)prefilter.Visibility;
			
			comboFilename.Text = Prefilter.Filename;
			fileChooserButton1.Filename = prefilter.Filename;
			
			// Lowered before CheckFormValues, so the enablement pass runs normally; Enabled
			// already matches, so no apply follows.
			DisableEvents--;
			
			CheckFormValues();

			// Only enabled prefilters are shown unfolded.
			if (prefilter.Enabled)
                Unfold();
		}
		
		/// <summary>
		/// The changed argument seeds the flag that decides whether other jobs get marked UNDO;
		/// every field that differs from its control also sets it.
		/// </summary>
		private void ApplyValue(bool changed)
		{
			if (DisableEvents > 0)
			{
				return;
			}
			
			if (Prefilter == null)
			{
				return;
			}
			
			// Raised so that setting an amount box to zero below fires ValueChanged without
			// starting this method again.
			DisableEvents++;

			string xString;
			string yString;
			if (comboHorizontalAlignment.SelectedIndex == ALIGN_H_CENTER)
			{
				if ( !(Prefilter.XCoordinateType == JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.CENTERED) )
				{
					Prefilter.XCoordinateType = JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.CENTERED;
					JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
					changed = true;
				}

				// we don't care how the user positioned the numeric values
				numericHorizontalAmount.Value = 0;
			}
			else
			{
				// check the amount
				if (comboHorizontalType.SelectedIndex == TYPE_PERCENT)
				{
					if ( !(Prefilter.XCoordinateType == JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.PERCENT) )
					{
						Prefilter.XCoordinateType = JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.PERCENT;
						JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
						changed = true;
					}
				}
				else
				{
					if ( !(Prefilter.XCoordinateType == JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.PIXELS) )
					{
						Prefilter.XCoordinateType = JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.PIXELS;
						JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
						changed = true;
					}
				}

				// check the amount and sign
				xString = ((int)numericHorizontalAmount.Value).ToString(CultureInfo.InvariantCulture);
				// Right alignment is stored as a leading minus, so 15 pixels from the right
				// becomes "-15".
				if (comboHorizontalAlignment.SelectedIndex == ALIGN_H_LEFT)
				{
					if ( !(Prefilter.X.Equals(xString)) )
					{
						Prefilter.X = xString;
						JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
						changed = true;
					}
				}
				else if (comboHorizontalAlignment.SelectedIndex == ALIGN_H_RIGHT)
				{
					if ( !(Prefilter.X.Equals("-" + xString)) )
					{
						Prefilter.X = "-" + xString;
						JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
						changed = true;	
					}
				}
			}

			if (comboVerticalAlignment.SelectedIndex == ALIGN_V_CENTER)
			{
				if ( !(Prefilter.YCoordinateType == JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.CENTERED) )
				{
					Prefilter.YCoordinateType = JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.CENTERED;
					JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
					changed = true;
				}

				// we don't care how the user positioned the numeric values
				numericVerticalAmount.Value = 0;
			}
			else
			{
				// check the amount
				if (comboVerticalType.SelectedIndex == TYPE_PERCENT)
				{
					if ( !(Prefilter.YCoordinateType == JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.PERCENT) )
					{
						JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
						changed = true;
						Prefilter.YCoordinateType = JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.PERCENT;
					}
				}
				else
				{
					if ( !(Prefilter.YCoordinateType == JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.PIXELS) )
					{
						JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
						changed = true;
						Prefilter.YCoordinateType = JobFile.VideoLogoOverlayPrefilter.CoordinateTypeEnum.PIXELS;
					}
				}

				// check the amount and sign
				yString = (((int)numericVerticalAmount.Value).ToString(CultureInfo.InvariantCulture));
				if (comboVerticalAlignment.SelectedIndex == ALIGN_V_TOP)
				{
					if ( !(Prefilter.Y.Equals(yString)) )
					{
						Prefilter.Y = yString;
						JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
						changed = true;
					}
				}
				else if (comboVerticalAlignment.SelectedIndex == ALIGN_V_BOTTOM)
				{
					if ( !(Prefilter.Y.Equals("-" + yString)) )
					{
						Prefilter.Y = "-" + yString;
						JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
						changed = true;	
					}
				}
			}

			if (checkResize.Checked)
			{
				if ( !(Prefilter.ScaleEnabled) )
				{
					JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
					changed = true;
					Prefilter.ScaleEnabled = true;
				}

				// The box holds one decimal place, so for example 75.5 compares and stores as
				// 75.5.
				if ( Prefilter.Scale != ((double)numericResizeToPercentage.Value) )
				{
					JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
					changed = true;
					Prefilter.Scale = (double)numericResizeToPercentage.Value;
				}
			}
			else
			{
				if ( Prefilter.ScaleEnabled )
				{
					JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
					changed = true;
					Prefilter.ScaleEnabled = false;
				}

				// With resizing off, the scale is put back to 100 so the stored value matches an
				// unscaled logo.
				if ( Prefilter.Scale != 100 )
				{
					JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
					changed = true;
					Prefilter.Scale = 100;
				}
			}

			// we are done with the common operations, let's apply the change
			if ( ! (Prefilter.Filename == comboFilename.Text))
			{
					JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
					changed = true;
					Prefilter.Filename = comboFilename.Text;
			}
			if ( !(Prefilter.Visibility == ((double)numericAdjustVisibilityPercentage.Value)) )
			{
					JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
					changed = true;
					Prefilter.Visibility = (double)numericAdjustVisibilityPercentage.Value;
			}

			// Runs on every apply, changed or not, with the coordinates converted by the
			// prefilter's own job file syntax methods.
			EncoderControl.ApplyVideoLogoOverlayPrefilterChange(Prefilter.Enabled, Prefilter.Filename, Prefilter.XCoordinateInJobFileSyntax(), Prefilter.YCoordinateInJobFileSyntax(), Prefilter.Visibility, Prefilter.Scale);
			
			// The positional and appearance values are copied together with their coordinate
			// types and the resize flag, so the other jobs read them in the same units.
			if (NewMainForm.newMainFormInstance != null && NewMainForm.newMainFormInstance.isApplyToAllInput())
			{
				JobFile.VideoLogoOverlayPrefilter prefilterInAnotherJob;
				foreach (JobFile.Top t in JobFile.JobMan.jobMan.listJobs) 
				{
					// Every job other than the selected one receives the copy.
					if(JobFile.JobMan.jobMan.listJobs.IndexOf(t) != JobFile.JobMan.jobMan.listJobs.IndexOf(JobFile.JobMan.jobMan.selectedJob))
					{
						prefilterInAnotherJob = t.InputSection.VideoLogoOverlayPrefilter ;
						prefilterInAnotherJob.Enabled = Prefilter.Enabled;
						prefilterInAnotherJob.Filename = Prefilter.Filename;
						prefilterInAnotherJob.X = Prefilter.X;
						prefilterInAnotherJob.Y = Prefilter.Y;
						prefilterInAnotherJob.XCoordinateType = Prefilter.XCoordinateType;
						prefilterInAnotherJob.YCoordinateType = Prefilter.YCoordinateType;
						prefilterInAnotherJob.ScaleEnabled = Prefilter.ScaleEnabled;
						prefilterInAnotherJob.Visibility = Prefilter.Visibility;
						prefilterInAnotherJob.Scale = Prefilter.Scale;
						// Other jobs are only marked UNDO and have their status text refreshed
						// when something actually changed.
						if(changed)
						{
							t.Status = JobFile.Top.JobStatus.UNDO;
							NewMainForm.newMainFormInstance.updateStatusText(t);
						}
						
					}
				}
			}
			DisableEvents --;
		}
		
		private void comboboxLevel_SelectedIndexChanged(object sender, EventArgs e)
		{
			ApplyValue(false);
		}
		
		private void buttonBrowseFilename_Click(object sender, EventArgs e)
		{
			OpenFileDialog OpenDialog = new OpenFileDialog();
		   	OpenDialog.Filter = "Image Files (*.gif; *.jpg)|*.gif;*.jpg|All Files (*.*)|*.*"; 
		   	OpenDialog.FilterIndex = 0;
		   	OpenDialog.RestoreDirectory = true;

		   	if (OpenDialog.ShowDialog() == DialogResult.OK)
		   	{
					comboFilename.Text = OpenDialog.FileName;
			}
		}
		/// <summary>
		/// CheckFormValues runs after ApplyValue, so enablement reflects the CENTERED state just
		/// stored.
		/// </summary>
		private void comboHorizontalAlignment_SelectedIndexChanged(object sender, EventArgs e)
		{
			ApplyValue(false);
			CheckFormValues();
		}

        private void comboFilename_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Amount changes do not affect enablement, so only the apply step runs.
        /// </summary>
        private void numericHorizontalAmount_ValueChanged(object sender, EventArgs e)
		{
			ApplyValue(false);
		}

		/// <summary>
		/// Switching unit changes the coordinate type, so CheckFormValues follows to reset the box
		/// maximum.
		/// </summary>
		private void comboHorizontalType_SelectedIndexChanged(object sender, EventArgs e)
		{
			ApplyValue(false);
			CheckFormValues();
		}

		private void comboVerticalAlignment_SelectedIndexChanged(object sender, EventArgs e)
		{
			ApplyValue(false);
			CheckFormValues();
		}
		
		private void numericVerticalAmount_ValueChanged(object sender, EventArgs e)
		{
			ApplyValue(false);
		}
		
		private void comboVerticalType_SelectedIndexChanged(object sender, EventArgs e)
		{
			ApplyValue(false);
			CheckFormValues();
		}

		/// <summary>
		/// Toggling resize also enables or disables the percentage box, hence the CheckFormValues
		/// call.
		/// </summary>
		private void checkResize_CheckedChanged(object sender, EventArgs e)
		{
			ApplyValue(false);
			CheckFormValues();
		}
		
		private void numericResizeToPercentage_ValueChanged(object sender, EventArgs e)
		{
			ApplyValue(false);
		}
		
		private void checkApplyTransparency_CheckedChanged(object sender, EventArgs e)
		{
			ApplyValue(false);
		}
		
		private void numericAdjustVisibilityPercentage_ValueChanged(object sender, EventArgs e)
		{
			ApplyValue(false);
		}

		/// <summary>
		/// The filename is applied on Enter rather than on each keystroke, because the text change
		/// handler does nothing.
		/// </summary>
		private void comboFilename_KeyDown(object sender, KeyEventArgs e)
		{
			if ( e.KeyCode != Keys.Return && e.KeyCode != Keys.Enter )
				return;
			ApplyValue(false);
		}

        /// <summary>
        /// Leaving the box applies the typed name only if it differs from the stored one, so a
        /// plain focus change does not reach the encoder again.
        /// </summary>
        private void comboFilename_Leave(object sender, EventArgs e)
        {
            if ((Prefilter != null) && (Prefilter.Filename != comboFilename.Text))
            {
                ApplyValue(false);
            }
        }
		
		/// <summary>
		/// SuppressKeyPress stops the Enter key from being passed on to the control after the value
		/// is applied.
		/// </summary>
		private void numericResizeToPercentage_KeyDown(object sender, KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter )
			{
				e.SuppressKeyPress = true;
				ApplyValue(false);
			}
		}

		private void numericAdjustVisibilityPercentage_KeyDown(object sender, KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter )
			{
				e.SuppressKeyPress = true;
				ApplyValue(false);
			}
		}


		private void numericHorizontalAmount_KeyDown(object sender, KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter )
			{
				e.SuppressKeyPress = true;
				ApplyValue(false);
			}
		}

		private void numericVerticalAmount_KeyDown(object sender, KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter )
			{
				e.SuppressKeyPress = true;
				ApplyValue(false);
			}
		}

		/// <summary>
		/// Uses the first chosen name and applies it at once.
		/// </summary>
		private void fileChooserButton1_FilenameChosen(System.Collections.Generic.List<string> filename, FileChooserButton button)
		{
		comboFilename.Text = filename[0];
		ApplyValue(false);
		}

		/// <summary>
		/// Releases the designer component container along with the base panel.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and wires the controls; handlers fired during setup reach ApplyValue while
		/// Prefilter is null and return at once.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelInputVideoLogoOverlayPrefilter));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelPercentage = new System.Windows.Forms.Label();
			this.numericResizeToPercentage = new System.Windows.Forms.NumericUpDown();
			this.checkResize = new System.Windows.Forms.CheckBox();
			this.comboVerticalType = new System.Windows.Forms.ComboBox();
			this.numericVerticalAmount = new System.Windows.Forms.NumericUpDown();
			this.comboVerticalAlignment = new System.Windows.Forms.ComboBox();
			this.labelVertical = new System.Windows.Forms.Label();
			this.comboHorizontalType = new System.Windows.Forms.ComboBox();
			this.numericHorizontalAmount = new System.Windows.Forms.NumericUpDown();
			this.comboHorizontalAlignment = new System.Windows.Forms.ComboBox();
			this.labelHorizontal = new System.Windows.Forms.Label();
			this.labelFilename = new System.Windows.Forms.Label();
			this.comboFilename = new PersistentComboBox();
			this.labelAdjustImageVisibility = new System.Windows.Forms.Label();
			this.numericAdjustVisibilityPercentage = new System.Windows.Forms.NumericUpDown();
			this.labelPercentage2 = new System.Windows.Forms.Label();
			this.fileChooserButton1 = new FileChooserButton();
			((System.ComponentModel.ISupportInitialize)(this.FoldBox)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericResizeToPercentage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericVerticalAmount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericHorizontalAmount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericAdjustVisibilityPercentage)).BeginInit();
			this.SuspendLayout();
			// 
			// checkboxPrefilterEnabled
			// 
			this.checkboxPrefilterEnabled.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkboxPrefilterEnabled.Size = new System.Drawing.Size(85, 21);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.labelPercentage);
			this.groupBox1.Controls.Add(this.numericResizeToPercentage);
			this.groupBox1.Controls.Add(this.checkResize);
			this.groupBox1.Controls.Add(this.comboVerticalType);
			this.groupBox1.Controls.Add(this.numericVerticalAmount);
			this.groupBox1.Controls.Add(this.comboVerticalAlignment);
			this.groupBox1.Controls.Add(this.labelVertical);
			this.groupBox1.Controls.Add(this.comboHorizontalType);
			this.groupBox1.Controls.Add(this.numericHorizontalAmount);
			this.groupBox1.Controls.Add(this.comboHorizontalAlignment);
			this.groupBox1.Controls.Add(this.labelHorizontal);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBox1.Location = new System.Drawing.Point(36, 29);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(326, 102);
			this.groupBox1.TabIndex = 37;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "位置和大小";
			// 
			// labelPercentage
			// 
			this.labelPercentage.AutoSize = true;
			this.labelPercentage.Location = new System.Drawing.Point(176, 76);
			this.labelPercentage.Name = "labelPercentage";
			this.labelPercentage.Size = new System.Drawing.Size(18, 16);
			this.labelPercentage.TabIndex = 10;
			this.labelPercentage.Text = "%";
			// 
			// numericResizeToPercentage
			// 
			this.numericResizeToPercentage.DecimalPlaces = 1;
			this.numericResizeToPercentage.Location = new System.Drawing.Point(120, 74);
			this.numericResizeToPercentage.Name = "numericResizeToPercentage";
			this.numericResizeToPercentage.Size = new System.Drawing.Size(50, 22);
			this.numericResizeToPercentage.TabIndex = 9;
			this.numericResizeToPercentage.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.numericResizeToPercentage.ValueChanged += new System.EventHandler(this.numericResizeToPercentage_ValueChanged);
			this.numericResizeToPercentage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericResizeToPercentage_KeyDown);
			// 
			// checkResize
			// 
			this.checkResize.AutoSize = true;
			this.checkResize.Location = new System.Drawing.Point(8, 75);
			this.checkResize.Name = "checkResize";
			this.checkResize.Size = new System.Drawing.Size(107, 20);
			this.checkResize.TabIndex = 8;
			this.checkResize.Text = "调整图像大小为:";
			this.checkResize.UseVisualStyleBackColor = true;
			this.checkResize.CheckedChanged += new System.EventHandler(this.checkResize_CheckedChanged);
			// 
			// comboVerticalType
			// 
			this.comboVerticalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVerticalType.FormattingEnabled = true;
			this.comboVerticalType.Items.AddRange(new object[] {
			"百分比",
			"像素点"});
			this.comboVerticalType.Location = new System.Drawing.Point(252, 47);
			this.comboVerticalType.Name = "comboVerticalType";
			this.comboVerticalType.Size = new System.Drawing.Size(62, 24);
			this.comboVerticalType.TabIndex = 7;
			this.comboVerticalType.SelectedIndexChanged += new System.EventHandler(this.comboVerticalType_SelectedIndexChanged);
			// 
			// numericVerticalAmount
			// 
			this.numericVerticalAmount.DecimalPlaces = 1;
			this.numericVerticalAmount.Location = new System.Drawing.Point(196, 47);
			this.numericVerticalAmount.Name = "numericVerticalAmount";
			this.numericVerticalAmount.Size = new System.Drawing.Size(50, 22);
			this.numericVerticalAmount.TabIndex = 6;
			this.numericVerticalAmount.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.numericVerticalAmount.ValueChanged += new System.EventHandler(this.numericVerticalAmount_ValueChanged);
			this.numericVerticalAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericVerticalAmount_KeyDown);
			// 
			// comboVerticalAlignment
			// 
			this.comboVerticalAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboVerticalAlignment.FormattingEnabled = true;
			this.comboVerticalAlignment.Items.AddRange(new object[] {
			"从左",
			"从中",
			"从右"});
			this.comboVerticalAlignment.Location = new System.Drawing.Point(107, 46);
			this.comboVerticalAlignment.Name = "comboVerticalAlignment";
			this.comboVerticalAlignment.Size = new System.Drawing.Size(83, 24);
			this.comboVerticalAlignment.TabIndex = 5;
			this.comboVerticalAlignment.SelectedIndexChanged += new System.EventHandler(this.comboVerticalAlignment_SelectedIndexChanged);
			// 
			// labelVertical
			// 
			this.labelVertical.AutoSize = true;
			this.labelVertical.Location = new System.Drawing.Point(6, 49);
			this.labelVertical.Name = "labelVertical";
			this.labelVertical.Size = new System.Drawing.Size(55, 16);
			this.labelVertical.TabIndex = 4;
			this.labelVertical.Text = "垂直位置:";
			// 
			// comboHorizontalType
			// 
			this.comboHorizontalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboHorizontalType.FormattingEnabled = true;
			this.comboHorizontalType.Items.AddRange(new object[] {
			"百分比",
			"像素点"});
			this.comboHorizontalType.Location = new System.Drawing.Point(252, 20);
			this.comboHorizontalType.Name = "comboHorizontalType";
			this.comboHorizontalType.Size = new System.Drawing.Size(62, 24);
			this.comboHorizontalType.TabIndex = 3;
			this.comboHorizontalType.SelectedIndexChanged += new System.EventHandler(this.comboHorizontalType_SelectedIndexChanged);
			// 
			// numericHorizontalAmount
			// 
			this.numericHorizontalAmount.DecimalPlaces = 1;
			this.numericHorizontalAmount.Location = new System.Drawing.Point(196, 20);
			this.numericHorizontalAmount.Name = "numericHorizontalAmount";
			this.numericHorizontalAmount.Size = new System.Drawing.Size(50, 22);
			this.numericHorizontalAmount.TabIndex = 2;
			this.numericHorizontalAmount.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.numericHorizontalAmount.ValueChanged += new System.EventHandler(this.numericHorizontalAmount_ValueChanged);
			this.numericHorizontalAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericHorizontalAmount_KeyDown);
			// 
			// comboHorizontalAlignment
			// 
			this.comboHorizontalAlignment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboHorizontalAlignment.FormattingEnabled = true;
			this.comboHorizontalAlignment.Items.AddRange(new object[] {
			"从左",
			"从中",
			"从右"});
			this.comboHorizontalAlignment.Location = new System.Drawing.Point(107, 19);
			this.comboHorizontalAlignment.Name = "comboHorizontalAlignment";
			this.comboHorizontalAlignment.Size = new System.Drawing.Size(83, 24);
			this.comboHorizontalAlignment.TabIndex = 1;
			this.comboHorizontalAlignment.SelectedIndexChanged += new System.EventHandler(this.comboHorizontalAlignment_SelectedIndexChanged);
			// 
			// labelHorizontal
			// 
			this.labelHorizontal.AutoSize = true;
			this.labelHorizontal.Location = new System.Drawing.Point(6, 22);
			this.labelHorizontal.Name = "labelHorizontal";
			this.labelHorizontal.Size = new System.Drawing.Size(55, 16);
			this.labelHorizontal.TabIndex = 0;
			this.labelHorizontal.Text = "水平位置:";
			// 
			// labelFilename
			// 
			this.labelFilename.AutoSize = true;
			this.labelFilename.Location = new System.Drawing.Point(42, 143);
			this.labelFilename.Name = "labelFilename";
			this.labelFilename.Size = new System.Drawing.Size(44, 16);
			this.labelFilename.TabIndex = 38;
			this.labelFilename.Text = "文件名:";
			// 
			// comboFilename
			// 
			this.comboFilename.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboFilename.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			this.comboFilename.FormattingEnabled = true;
			this.comboFilename.Items.AddRange(new object[] {
			"C:\\Users\\Public\\Pictures\\Sample Pictures\\Welcome.PNG"});
			this.comboFilename.Location = new System.Drawing.Point(99, 140);
			this.comboFilename.MaxDropDownItems = 10;
			this.comboFilename.MaxLength = 4096;
			this.comboFilename.Name = "comboFilename";
			this.comboFilename.SaveKey = "LogoInputFile";
			this.comboFilename.Size = new System.Drawing.Size(221, 24);
			this.comboFilename.TabIndex = 39;
			this.comboFilename.Leave += new System.EventHandler(this.comboFilename_Leave);
			this.comboFilename.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboFilename_KeyDown);
			this.comboFilename.TextChanged += new System.EventHandler(this.comboFilename_TextChanged);
			// 
			// labelAdjustImageVisibility
			// 
			this.labelAdjustImageVisibility.AutoSize = true;
			this.labelAdjustImageVisibility.Location = new System.Drawing.Point(41, 169);
			this.labelAdjustImageVisibility.Name = "labelAdjustImageVisibility";
			this.labelAdjustImageVisibility.Size = new System.Drawing.Size(88, 16);
			this.labelAdjustImageVisibility.TabIndex = 41;
			this.labelAdjustImageVisibility.Text = "调整图像清晰度:";
			// 
			// numericAdjustVisibilityPercentage
			// 
			this.numericAdjustVisibilityPercentage.DecimalPlaces = 1;
			this.numericAdjustVisibilityPercentage.Location = new System.Drawing.Point(169, 167);
			this.numericAdjustVisibilityPercentage.Name = "numericAdjustVisibilityPercentage";
			this.numericAdjustVisibilityPercentage.Size = new System.Drawing.Size(50, 22);
			this.numericAdjustVisibilityPercentage.TabIndex = 11;
			this.numericAdjustVisibilityPercentage.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.numericAdjustVisibilityPercentage.ValueChanged += new System.EventHandler(this.numericAdjustVisibilityPercentage_ValueChanged);
			this.numericAdjustVisibilityPercentage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericAdjustVisibilityPercentage_KeyDown);
			// 
			// labelPercentage2
			// 
			this.labelPercentage2.AutoSize = true;
			this.labelPercentage2.Location = new System.Drawing.Point(225, 169);
			this.labelPercentage2.Name = "labelPercentage2";
			this.labelPercentage2.Size = new System.Drawing.Size(18, 16);
			this.labelPercentage2.TabIndex = 11;
			this.labelPercentage2.Text = "%";
			// 
			// fileChooserButton1
			// 
			this.fileChooserButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.fileChooserButton1.AutoSize = true;
			this.fileChooserButton1.Filename = "";
			this.fileChooserButton1.Filter = "Image Files (*.gif; *.jpg; *.jpeg; *.tiff; *.png; *.bmp)|*.gif;*.jpg;*.jpeg;*.tiff;*.png;*.bmp|All Files (*.*)|*.*";
			this.fileChooserButton1.Image = ((System.Drawing.Image)(resources.GetObject("fileChooserButton1.Image")));
			this.fileChooserButton1.InitialDirectory = null;
			this.fileChooserButton1.Location = new System.Drawing.Point(333, 140);
			this.fileChooserButton1.Name = "fileChooserButton1";
			this.fileChooserButton1.Size = new System.Drawing.Size(22, 22);
			this.fileChooserButton1.TabIndex = 40;
			this.fileChooserButton1.Type = FileChooserButton.TypeEnum.OPEN;
			this.fileChooserButton1.UseVisualStyleBackColor = true;
			this.fileChooserButton1.FilenameChosen += new FileChooserButton.FilenameChosenEvent(this.fileChooserButton1_FilenameChosen);
			// 
			// PanelInputVideoLogoOverlayPrefilter
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.fileChooserButton1);
			this.Controls.Add(this.labelPercentage2);
			this.Controls.Add(this.numericAdjustVisibilityPercentage);
			this.Controls.Add(this.labelAdjustImageVisibility);
			this.Controls.Add(this.comboFilename);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.labelFilename);
			this.Name = "PanelInputVideoLogoOverlayPrefilter";
			this.Size = new System.Drawing.Size(380, 199);
			this.Controls.SetChildIndex(this.labelFilename, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.checkboxPrefilterEnabled, 0);
			this.Controls.SetChildIndex(this.FoldBox, 0);
			this.Controls.SetChildIndex(this.comboFilename, 0);
			this.Controls.SetChildIndex(this.labelAdjustImageVisibility, 0);
			this.Controls.SetChildIndex(this.numericAdjustVisibilityPercentage, 0);
			this.Controls.SetChildIndex(this.labelPercentage2, 0);
			this.Controls.SetChildIndex(this.fileChooserButton1, 0);
			((System.ComponentModel.ISupportInitialize)(this.FoldBox)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericResizeToPercentage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericVerticalAmount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericHorizontalAmount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericAdjustVisibilityPercentage)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
