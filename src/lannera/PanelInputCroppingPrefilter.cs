/*
 * A WinForms panel that edits the four crop margins of the selected job's input cropping
 * prefilter. SetPrefilter loads a prefilter into the spin boxes. Each box's ValueChanged handler
 * snaps all margins to multiples of four and checks them against the source size, then either
 * restores the old value or writes the margins back through ApplyValue. ApplyValue marks changed
 * jobs UNDO and, in the main form's apply-to-all mode, copies the settings to the other jobs. The
 * DisableEvents counter keeps the handlers from reacting while code sets control values itself.
 */
using System;
using System.Windows.Forms;
namespace lannera
{
	public class PanelInputCroppingPrefilter : PanelInputBase
	{
		private System.ComponentModel.IContainer components;
		private Label labelLeft;
		private Label labelBottom;
		private Label labelTop;
		private Label labelRight;
		private SaturatingNumericUpDown numericLeft;
		private SaturatingNumericUpDown numericBottom;
		private SaturatingNumericUpDown numericRight;
		private SaturatingNumericUpDown numericTop;
		/// <summary>
		/// Nesting counter: the ValueChanged handlers return at once while it is above zero, so
		/// values set by code do not re-run snapping and validation.
		/// </summary>
		private int DisableEvents;
		/// <summary>
		/// Null until SetPrefilter runs; while it is null, CheckFormValues skips syncing and
		/// ApplyValue does nothing.
		/// </summary>
		private JobFile.InputCroppingPrefilter Prefilter;
		private bool CroppingEnabled;
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.labelLeft = new System.Windows.Forms.Label();
			this.labelBottom = new System.Windows.Forms.Label();
			this.labelTop = new System.Windows.Forms.Label();
			this.labelRight = new System.Windows.Forms.Label();
			this.numericLeft = new lannera.SaturatingNumericUpDown();
			this.numericBottom = new lannera.SaturatingNumericUpDown();
			this.numericRight = new lannera.SaturatingNumericUpDown();
			this.numericTop = new lannera.SaturatingNumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.FoldBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericTop)).BeginInit();
			this.SuspendLayout();
			// 
			// checkboxPrefilterEnabled
			// 
			this.checkboxPrefilterEnabled.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkboxPrefilterEnabled.Size = new System.Drawing.Size(85, 21);
			// 
			// labelLeft
			// 
			this.labelLeft.AutoSize = true;
			this.labelLeft.Location = new System.Drawing.Point( 41, 28 );
			this.labelLeft.Name = "labelLeft";
			this.labelLeft.Size = new System.Drawing.Size( 22, 16 );
			this.labelLeft.TabIndex = 4;
			this.labelLeft.Text = "左:";
			// 
			// labelBottom
			// 
			this.labelBottom.AutoSize = true;
			this.labelBottom.Location = new System.Drawing.Point( 148, 52 );
			this.labelBottom.Name = "labelBottom";
			this.labelBottom.Size = new System.Drawing.Size( 22, 16 );
			this.labelBottom.TabIndex = 5;
			this.labelBottom.Text = "底:";
			// 
			// labelTop
			// 
			this.labelTop.AutoSize = true;
			this.labelTop.Location = new System.Drawing.Point( 148, 28 );
			this.labelTop.Name = "labelTop";
			this.labelTop.Size = new System.Drawing.Size( 22, 16 );
			this.labelTop.TabIndex = 9;
			this.labelTop.Text = "顶:";
			// 
			// labelRight
			// 
			this.labelRight.AutoSize = true;
			this.labelRight.Location = new System.Drawing.Point( 41, 53 );
			this.labelRight.Name = "labelRight";
			this.labelRight.Size = new System.Drawing.Size( 22, 16 );
			this.labelRight.TabIndex = 10;
			this.labelRight.Text = "右:";
			// 
			// numericLeft
			// 
			this.numericLeft.Increment = new decimal( new int[] {
            4,
            0,
            0,
            0} );
			this.numericLeft.Location = new System.Drawing.Point( 85, 26 );
			this.numericLeft.Maximum = new decimal( new int[] {
            2048,
            0,
            0,
            0} );
			this.numericLeft.Name = "numericLeft";
			this.numericLeft.Size = new System.Drawing.Size( 57, 22 );
			this.numericLeft.TabIndex = 41;
			this.numericLeft.Value = new decimal( new int[] {
            0,
            0,
            0,
            0} );
			this.numericLeft.ValueChanged += new System.EventHandler( this.numericLeft_ValueChanged );
			// 
			// numericBottom
			// 
			this.numericBottom.Increment = new decimal( new int[] {
            4,
            0,
            0,
            0} );
			this.numericBottom.Location = new System.Drawing.Point( 195, 50 );
			this.numericBottom.Maximum = new decimal( new int[] {
            2048,
            0,
            0,
            0} );
			this.numericBottom.Name = "numericBottom";
			this.numericBottom.Size = new System.Drawing.Size( 57, 22 );
			this.numericBottom.TabIndex = 44;
			this.numericBottom.Value = new decimal( new int[] {
            32,
            0,
            0,
            0} );
			this.numericBottom.ValueChanged += new System.EventHandler( this.numericBottom_ValueChanged );
			// 
			// numericRight
			// 
			this.numericRight.Increment = new decimal( new int[] {
            4,
            0,
            0,
            0} );
			this.numericRight.Location = new System.Drawing.Point( 85, 50 );
			this.numericRight.Maximum = new decimal( new int[] {
            2048,
            0,
            0,
            0} );
			this.numericRight.Name = "numericRight";
			this.numericRight.Size = new System.Drawing.Size( 57, 22 );
			this.numericRight.TabIndex = 43;
			this.numericRight.Value = new decimal( new int[] {
            32,
            0,
            0,
            0} );
			this.numericRight.ValueChanged += new System.EventHandler( this.numericRight_ValueChanged );
			// 
			// numericTop
			// 
			this.numericTop.Increment = new decimal( new int[] {
            4,
            0,
            0,
            0} );
			this.numericTop.Location = new System.Drawing.Point( 195, 26 );
			this.numericTop.Maximum = new decimal( new int[] {
            2048,
            0,
            0,
            0} );
			this.numericTop.Name = "numericTop";
			this.numericTop.Size = new System.Drawing.Size( 57, 22 );
			this.numericTop.TabIndex = 42;
			this.numericTop.Value = new decimal( new int[] {
            0,
            0,
            0,
            0} );
			this.numericTop.ValueChanged += new System.EventHandler( this.numericTop_ValueChanged );
			// 
			// PanelInputCroppingPrefilter
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add( this.numericTop );
			this.Controls.Add( this.numericRight );
			this.Controls.Add( this.numericBottom );
			this.Controls.Add( this.numericLeft );
			this.Controls.Add( this.labelRight );
			this.Controls.Add( this.labelTop );
			this.Controls.Add( this.labelBottom );
			this.Controls.Add( this.labelLeft );
			this.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "PanelInputCroppingPrefilter";
			this.Controls.SetChildIndex( this.checkboxPrefilterEnabled, 0 );
			this.Controls.SetChildIndex( this.labelLeft, 0 );
			this.Controls.SetChildIndex( this.labelBottom, 0 );
			this.Controls.SetChildIndex( this.labelTop, 0 );
			this.Controls.SetChildIndex( this.labelRight, 0 );
			this.Controls.SetChildIndex( this.numericLeft, 0 );
			this.Controls.SetChildIndex( this.FoldBox, 0 );
			this.Controls.SetChildIndex( this.numericBottom, 0 );
			this.Controls.SetChildIndex( this.numericRight, 0 );
			this.Controls.SetChildIndex( this.numericTop, 0 );
			((System.ComponentModel.ISupportInitialize)(this.FoldBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericTop)).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();
		}
		public PanelInputCroppingPrefilter() : base( "裁剪输入视频" )
		{
			this.InitializeComponent();
			// Prefilter is still null here, so this call only sets the controls' enabled state.
			this.CheckFormValues();
		}
		public override void CheckFormValues()
		{
			base.CheckFormValues();
			if ( this.CroppingEnabled != this.checkboxPrefilterEnabled.Checked )
			{
				this.CroppingEnabled = this.checkboxPrefilterEnabled.Checked;
			}
			// The margin controls are editable only when the checkbox is ticked and the base panel
			// allows editing.
			bool enable =  this.checkboxPrefilterEnabled.Checked &&  this.EditEnabled;
			this.labelLeft.Enabled = enable;
			this.labelTop.Enabled = enable;
			this.labelRight.Enabled = enable;
			this.labelBottom.Enabled = enable;
			this.numericLeft.Enabled = enable;
			this.numericTop.Enabled = enable;
			this.numericRight.Enabled = enable;
			this.numericBottom.Enabled = enable;
			if ( this.Prefilter != null )
			{
				// Toggling the checkbox forces ApplyValue(true), so in apply-to-all mode the other
				// jobs get the new Enabled flag and UNDO status even when no margin changed.
				bool changed = this.checkboxPrefilterEnabled.Checked != this.Prefilter.Enabled;
				this.Prefilter.Enabled =  this.checkboxPrefilterEnabled.Checked;
				if ( changed )
				{
                    ApplyValue(true);
					JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
				}
			}
		}
		public override string GetFoldedSummary()
		{
			return "";
		}
		public void SetPrefilter( JobFile.InputCroppingPrefilter prefilter )
		{
			this.Prefilter = prefilter;
			this.checkboxPrefilterEnabled.Checked =  prefilter.Enabled;
			// The values are loaded as stored, without the handlers' rounding or validation.
			this.DisableEvents++;
			this.numericLeft.Value = (decimal)prefilter.Left;
			this.numericTop.Value = (decimal)prefilter.Top;
			this.numericRight.Value = (decimal)prefilter.Right;
			this.numericBottom.Value = (decimal)prefilter.Bottom;
			// Runs the prefilter's change step after loading, as ApplyValue does after writing.
			this.Prefilter.ApplyCroppingPrefilterChange();
			this.DisableEvents--;
			if ( prefilter.Enabled )
			{
				this.Unfold();
			}
		}
		/// <summary>
		/// Writes each margin that differs from its box into Prefilter and marks the selected job
		/// UNDO; changed is also set by the caller to force the other jobs' status update.
		/// </summary>
		private void ApplyValue( bool changed )
		{
			if ( this.Prefilter == null )
			{
				return;
			}
			this.DisableEvents++;
			if ( this.Prefilter.Left != (int)this.numericLeft.Value )
			{
				this.Prefilter.Left = (int)this.numericLeft.Value;
				JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
				changed = true;
			}
			if ( this.Prefilter.Top != (int)this.numericTop.Value )
			{
				this.Prefilter.Top = (int)this.numericTop.Value;
				JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
				changed = true;
			}
			if ( this.Prefilter.Right != (int)this.numericRight.Value )
			{
				this.Prefilter.Right = (int)this.numericRight.Value;
				JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
				changed = true;
			}
			if ( this.Prefilter.Bottom != (int)this.numericBottom.Value )
			{
				this.Prefilter.Bottom = (int)this.numericBottom.Value;
				JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
				changed = true;
			}
			this.Prefilter.ApplyCroppingPrefilterChange();
            if (NewMainForm.newMainFormInstance != null && NewMainForm.newMainFormInstance.isApplyToAllInput())
            {
                foreach (JobFile.Top t in JobFile.JobMan.jobMan.listJobs)
                {
                    // Skips the selected job by comparing list positions.
                    if (JobFile.JobMan.jobMan.listJobs.IndexOf(t) != JobFile.JobMan.jobMan.listJobs.IndexOf(JobFile.JobMan.jobMan.selectedJob))
                    {
                        t.InputSection.InputCroppingPrefilter.Enabled = this.Prefilter.Enabled;
                        t.InputSection.InputCroppingPrefilter.Top = this.Prefilter.Top;
                        t.InputSection.InputCroppingPrefilter.Bottom = this.Prefilter.Bottom;
                        t.InputSection.InputCroppingPrefilter.Left = this.Prefilter.Left;
                        t.InputSection.InputCroppingPrefilter.Right = this.Prefilter.Right;
                        // Other jobs always receive the copied margins; their status and status
                        // text change only when something changed.
                        if (changed)
                        {
                            t.Status = JobFile.Top.JobStatus.UNDO;
                            NewMainForm.newMainFormInstance.updateStatusText(t);
                        }
                    }
                }
            }
			this.DisableEvents--;
		}
		private int ToDividableByFour( int n )
		{
			// Addition binds tighter than &, so this is (n + 2) with the low two bits cleared,
			// rounding to the nearest multiple of four with ties upward: 5 gives 4, 6 gives 8, 1
			// gives 0.
			return n + 2 & -4;
		}
		private void EnforceConstraints()
		{
			this.DisableEvents++;
			this.numericLeft.Value = (decimal)( this.ToDividableByFour( (int)this.numericLeft.Value ));
			this.numericTop.Value = (decimal)( this.ToDividableByFour( (int)this.numericTop.Value ) );
			// Right and bottom are rounded so that the remaining edge position is a multiple of
			// four: width 1920 with right 30 gives 1890, rounded to 1892, so right becomes 28.
			this.numericRight.Value = (decimal)( this.Prefilter.SourceWidth - this.ToDividableByFour( this.Prefilter.SourceWidth - (int)this.numericRight.Value ) );
			this.numericBottom.Value = (decimal)( this.Prefilter.SourceHeight - this.ToDividableByFour( this.Prefilter.SourceHeight - (int)this.numericBottom.Value ) );
			this.DisableEvents--;
		}
		/// <summary>
		/// Requires each margin to lie within the source dimension and at least 32 pixels to remain
		/// each way; width 100 with left 40 and right 30 leaves 30 and fails.
		/// </summary>
		private bool ValidateControls()
		{
			int left = (int)this.numericLeft.Value;
			int top = (int)this.numericTop.Value;
			int right = (int)this.numericRight.Value;
			int bottom = (int)this.numericBottom.Value;
			int sourceWidth = this.Prefilter.SourceWidth;
			int sourceHeight = this.Prefilter.SourceHeight;
			if ( left < 0 || left > sourceWidth )
			{
				return false;
			}
			if ( right < 0 || right > sourceWidth )
			{
				return false;
			}
			if ( top < 0 || top > sourceHeight )
			{
				return false;
			}
			if ( bottom < 0 || bottom > sourceHeight )
			{
				return false;
			}
			if ( sourceWidth - left - right < 32 )
			{
				return false;
			}
			if ( sourceHeight - top - bottom < 32 )
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Snaps all four boxes, then either puts this box back to the prefilter's value or applies
		/// the margins; the counter keeps these assignments from re-entering the handlers.
		/// </summary>
		private void numericLeft_ValueChanged( object sender, EventArgs e )
		{
			if ( this.DisableEvents > 0 )
			{
				return;
			}
			this.DisableEvents++;
			this.EnforceConstraints();
			if ( !this.ValidateControls() )
			{
				this.numericLeft.Value = (decimal)this.Prefilter.Left;
			}
			else
			{
				this.ApplyValue( false );
			}
			this.DisableEvents--;
		}
		/// <summary>
		/// Same sequence as the left handler, restoring the right margin on failure.
		/// </summary>
		private void numericRight_ValueChanged( object sender, EventArgs e )
		{
			if ( this.DisableEvents > 0 )
			{
				return;
			}
			this.DisableEvents++;
			this.EnforceConstraints();
			if ( !this.ValidateControls() )
			{
				this.numericRight.Value = (decimal)this.Prefilter.Right;
			}
			else
			{
				this.ApplyValue( false );
			}
			this.DisableEvents--;
		}
		/// <summary>
		/// Same sequence, restoring the top margin on failure.
		/// </summary>
		private void numericTop_ValueChanged( object sender, EventArgs e )
		{
			if ( this.DisableEvents > 0 )
			{
				return;
			}
			this.DisableEvents++;
			this.EnforceConstraints();
			if ( !this.ValidateControls() )
			{
				this.numericTop.Value = (decimal)this.Prefilter.Top;
			}
			else
			{
				this.ApplyValue( false );
			}
			this.DisableEvents--;
		}
		/// <summary>
		/// Same sequence, restoring the bottom margin on failure.
		/// </summary>
		private void numericBottom_ValueChanged( object sender, EventArgs e )
		{
			if ( this.DisableEvents > 0 )
			{
				return;
			}
			this.DisableEvents++;
			this.EnforceConstraints();
			if ( !this.ValidateControls() )
			{
				this.numericBottom.Value = (decimal)this.Prefilter.Bottom;
			}
			else
			{
				this.ApplyValue( false );
			}
			this.DisableEvents--;
		}
	}
}
