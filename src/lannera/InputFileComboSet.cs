/*
 * Builds and runs one on-screen row for a single input source: a file name box, a file chooser
 * button, start and end time fields with their enable check boxes, a label and a remove button.
 * The owner creates the row, calls InitComponent with a vertical offset and AddToControler to
 * place it on a form, and ShowJob to bind it to a job. File name edits go into this row's job, and
 * Enter, leaving the box or clicking it applies them through ApplyInputFilename. Time edits go
 * into whichever job is currently selected, then refresh the timeline. Removing the row detaches
 * its controls, drops its job and selects a neighbouring row, creating a fresh one if none remain.
 */
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Resources;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;

namespace lannera
{ 
	public class InputFileComboSet
	{
		/// <summary>
		/// The job this row edits, set by ShowJob; ApplyInputFilename and
		/// comboInputFile_TextChanged dereference it, so a row must be bound before its file name
		/// events run.
		/// </summary>
		public JobFile.Top job;
		public FileChooserButton FileChooserButton=new FileChooserButton();
		public PersistentComboBox ComboInputFile;
		public System.Windows.Forms.MaskedTextBox MaskedEndTime;
		public System.Windows.Forms.MaskedTextBox MaskedStartTime;
		public System.Windows.Forms.Label Label1;
        public System.Windows.Forms.CheckBox CheckStartTimeEnabled;
        public System.Windows.Forms.CheckBox CheckEndTimeEnabled;
        public System.Windows.Forms.Button buttonRemoveInputSource;
        /// <summary>
        /// Owner whose listInputs holds this row; used to find the row's index on removal and to
        /// lay out the remaining rows.
        /// </summary>
        private InputSourceControl context;
        /// <summary>
        /// Collection saved by AddToControler and used again by RemoveMySelf, so a row must be
        /// added before it can be removed.
        /// </summary>
        private System.Windows.Forms.Control.ControlCollection Controls;
        /// <summary>
        /// File name last applied by ApplyInputFilename or loaded by ShowJob; a different name on
        /// the next apply clears the job's outputs.
        /// </summary>
        private string m_old_filename = "";
        /// <summary>
        /// Mirrors the last status passed to Enable; starts true to match freshly built controls.
        /// </summary>
        public bool mb_enable = true;

        public InputFileComboSet(InputSourceControl cont)
		{
			ComboInputFile = new PersistentComboBox();
			MaskedEndTime = new System.Windows.Forms.MaskedTextBox();
			MaskedStartTime = new System.Windows.Forms.MaskedTextBox();
			CheckStartTimeEnabled = new System.Windows.Forms.CheckBox();
			CheckEndTimeEnabled = new System.Windows.Forms.CheckBox();
			Label1 = new System.Windows.Forms.Label();
			buttonRemoveInputSource = new System.Windows.Forms.Button();
			context=cont;
		}
        /// <summary>
        /// Sets all eight controls to the same state and records it in mb_enable.
        /// </summary>
        public void Enable(bool status)
        {
        	FileChooserButton.Enabled=status;
			ComboInputFile.Enabled=status;
			MaskedEndTime.Enabled=status;
			MaskedStartTime.Enabled=status;
			CheckEndTimeEnabled.Enabled=status;
			CheckStartTimeEnabled.Enabled=status;
			Label1.Enabled=status;
			buttonRemoveInputSource.Enabled=status;
        	mb_enable = status;
        }
        
        /// <summary>
        /// Keeps the collection so RemoveMySelf can take the same controls off it later.
        /// </summary>
        public void AddToControler(System.Windows.Forms.Control.ControlCollection Ctrl)
		{
			Controls = Ctrl;
			Controls.Add(this.FileChooserButton);
			Controls.Add(this.ComboInputFile);
			Controls.Add(this.MaskedEndTime);
			Controls.Add(this.MaskedStartTime);
			Controls.Add(this.CheckStartTimeEnabled);
			Controls.Add(this.CheckEndTimeEnabled);
			Controls.Add(this.Label1);
			Controls.Add(this.buttonRemoveInputSource);
		}

		/// <summary>
		/// After this the control fields are null, so the row can't be shown, moved or enabled
		/// again.
		/// </summary>
		private void RemoveMySelf()
		{
			Controls.Remove(this.FileChooserButton);
			Controls.Remove(this.ComboInputFile);
			Controls.Remove(this.MaskedEndTime);
			Controls.Remove(this.MaskedStartTime);
			Controls.Remove(this.CheckStartTimeEnabled);
			Controls.Remove(this.CheckEndTimeEnabled);
			Controls.Remove(this.Label1);
			Controls.Remove(this.buttonRemoveInputSource);

			this.FileChooserButton = null;
			this.ComboInputFile = null;
			this.MaskedEndTime = null;
			this.MaskedStartTime = null;
			this.CheckStartTimeEnabled = null;
			this.CheckEndTimeEnabled = null;
			this.Label1 = null;
			this.buttonRemoveInputSource = null;
		}

		/// <summary>
		/// yoff shifts every control down by the same amount; for example, yoff 72 puts the file
		/// box at y 75 and the start time box at y 97.
		/// </summary>
		public void InitComponent(int yoff)
{
			// 
			// comboInputFile
			// 
			this.ComboInputFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			this.ComboInputFile.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.ComboInputFile.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			this.ComboInputFile.FormattingEnabled = true;
			this.ComboInputFile.Items.AddRange(new object[] {
									""});
			this.ComboInputFile.Location = new System.Drawing.Point(62, 3 + yoff);
			this.ComboInputFile.MaxDropDownItems = 10;
			this.ComboInputFile.MaxLength = 4096;
			this.ComboInputFile.Name = "comboInputFile";
			this.ComboInputFile.SaveKey = "InputFile";
			this.ComboInputFile.Size = new System.Drawing.Size(304, 20);
			this.ComboInputFile.TabIndex = 30;
			// Leave, KeyDown and Click all end in ApplyInputFilename, while TextChanged only
			// copies the raw text into the job on each edit.
			this.ComboInputFile.Leave += new System.EventHandler(this.comboInputFile_Leave);
			this.ComboInputFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboInputFile_KeyDown);
			this.ComboInputFile.TextChanged += new System.EventHandler(this.comboInputFile_TextChanged);
			this.ComboInputFile.Click+=new System.EventHandler(this.ComboInputFile_Click);
			// 
			// fileChooserButton
			// 
			this.FileChooserButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			this.FileChooserButton.AutoSize = true;
			this.FileChooserButton.Filename = "";
			this.FileChooserButton.InitialDirectory = null;
			this.FileChooserButton.Location = new System.Drawing.Point(372, 3 + yoff);
			this.FileChooserButton.Name = "fileChooserButton";
			this.FileChooserButton.Size = new System.Drawing.Size(22, 22);
			this.FileChooserButton.TabIndex = 31;
			this.FileChooserButton.Type = lannera.FileChooserButton.TypeEnum.OPEN;
			this.FileChooserButton.UseVisualStyleBackColor = true;
			// 
			// maskedEndTime
			// 
			this.MaskedEndTime.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			this.MaskedEndTime.Location = new System.Drawing.Point(159, 48 + yoff);
			// The mask spans hours through milliseconds, the layout of DoubleToMaskedDuration and
			// MaskedDurationToDouble. For example, "01h 02m 03.500s" is 3723.5 seconds.
			this.MaskedEndTime.Mask = "00h 00m 00.000s";
			this.MaskedEndTime.Name = "maskedEndTime";
			this.MaskedEndTime.Size = new System.Drawing.Size(134, 21);
			this.MaskedEndTime.TabIndex = 35;
			// With ExcludePromptAndLiterals, Text holds only the digits of "hhmmssSSS". The mask
			// takes nine of the eleven zeros set here, so the duration starts at zero.
			this.MaskedEndTime.Text = "00000000000";
			this.MaskedEndTime.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			this.MaskedEndTime.TextChanged += new System.EventHandler(this.maskedEndTime_TextChanged);
			// 
			// maskedStartTime
			// 
			this.MaskedStartTime.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
			this.MaskedStartTime.Location = new System.Drawing.Point(159, 25 + yoff);
			this.MaskedStartTime.Mask = "00h 00m 00.000s";
			this.MaskedStartTime.Name = "maskedStartTime";
			this.MaskedStartTime.Size = new System.Drawing.Size(134, 21);
			this.MaskedStartTime.TabIndex = 33;
			this.MaskedStartTime.Text = "00000000000";
			this.MaskedStartTime.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
			this.MaskedStartTime.TextChanged += new System.EventHandler(this.maskedStartTime_TextChanged);
			// 
			// checkStartTimeEnabled
			// 
			this.CheckStartTimeEnabled.AutoSize = true;
			this.CheckStartTimeEnabled.Location = new System.Drawing.Point(62, 27 + yoff);
			this.CheckStartTimeEnabled.Name = "checkStartTimeEnabled";
			this.CheckStartTimeEnabled.Size = new System.Drawing.Size(54, 16);
			this.CheckStartTimeEnabled.TabIndex = 32;
			this.CheckStartTimeEnabled.Text = "起点:";
			this.CheckStartTimeEnabled.UseVisualStyleBackColor = true;
			this.CheckStartTimeEnabled.CheckedChanged += new System.EventHandler(this.inputStartTimeEnabled_CheckedChanged);
			// 
			// checkEndTimeEnabled
			// 
			this.CheckEndTimeEnabled.AutoSize = true;
			this.CheckEndTimeEnabled.Location = new System.Drawing.Point(62, 48 + yoff);
			this.CheckEndTimeEnabled.Name = "checkEndTimeEnabled";
			this.CheckEndTimeEnabled.Size = new System.Drawing.Size(54, 16);
			this.CheckEndTimeEnabled.TabIndex = 34;
			this.CheckEndTimeEnabled.Text = "终点:";
			this.CheckEndTimeEnabled.UseVisualStyleBackColor = true;
			this.CheckEndTimeEnabled.CheckedChanged += new System.EventHandler(this.inputStopTimeEnabled_CheckedChanged);
			// 
			// label1
			// 
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(3, 6 + yoff);
			this.Label1.Name = "label1";
			this.Label1.Size = new System.Drawing.Size(53, 12);
			this.Label1.TabIndex = 2;
			this.Label1.Text = "输入文件";
			// 
			// buttonRemoveInputSource
			// 
			this.buttonRemoveInputSource.Image =global::lannera.Properties.Resources.rp_delete_norm_16;
			this.buttonRemoveInputSource.Location = new System.Drawing.Point(6, 40 + yoff);
			this.buttonRemoveInputSource.Name = "buttonRemoveOutput";
			this.buttonRemoveInputSource.Size = new System.Drawing.Size(24, 23);
			this.buttonRemoveInputSource.TabIndex = 37;
			this.buttonRemoveInputSource.UseVisualStyleBackColor = true;
			this.buttonRemoveInputSource.Click += new System.EventHandler(this.buttonRemoveInputSource_Click);

		}

		/// <summary>
		/// Skips an empty box and reapplies only when the text differs from the selected job's file
		/// name, so a click on an unchanged row does nothing. Applying also makes this row's job
		/// the selected one.
		/// </summary>
		private void ComboInputFile_Click(object sender,EventArgs e)
        {
			if(this.ComboInputFile.Text=="")
			{
				return;
			}
			JobFile.FileInput fi = JobFile.JobMan.jobMan.selectedJob.InputSection.GetFileInput();
        	if(this.ComboInputFile.Text!= fi.Filename)
        	{
        		ApplyInputFilename();
        	}
        }
		/// <summary>
		/// Moves the whole row up 72 pixels; a row built with yoff 144 ends where one built with
		/// yoff 72 would sit.
		/// </summary>
		public void SetLocation()
		{
			this.buttonRemoveInputSource.Top -= 72;
			this.ComboInputFile.Top -= 72;
			this.FileChooserButton.Top -= 72;
			this.MaskedEndTime.Top -= 72;
			this.MaskedStartTime.Top -= 72;
			this.CheckEndTimeEnabled.Top -= 72;
			this.CheckStartTimeEnabled.Top -= 72;
			this.Label1.Top -= 72;
		}

		/// <summary>
		/// Picks the row that takes over the selection after this one is removed. Removing index 2
		/// of three rows leaves two jobs, so the index steps back to 1. Removing the only row gives
		/// -1, so a new row is created and index 0 is selected. The code indexes listJobs and
		/// listInputs with the same number, so both lists must stay in the same order.
		/// </summary>
		public void buttonRemoveInputSource_Click(object sender, EventArgs e)
		{
			RemoveMySelf();
			// The index must be read before the row leaves the list, because Remove would make
			// IndexOf return -1.
			int currentI = context.listInputs.IndexOf(this);
			context.listInputs.Remove(this);
			JobFile.JobMan.jobMan.listJobs.Remove(this.job);
			context.UpdateInputComboSetLocation(currentI);
			context.UpdateJobs();
			if (currentI == JobFile.JobMan.jobMan.listJobs.Count)
			{
				currentI--;
			}

			if (currentI < 0)
			{
				context.createInputComboSet();
				currentI++;
			}

			JobFile.JobMan.jobMan.selectedJob = JobFile.JobMan.jobMan.listJobs[currentI];
			context.listInputs[currentI].ApplyInputFilename();
		}

		/// <summary>
		/// Checks the extension, selects this row's job and stores the name in its file input. It
		/// clears the job's outputs only when the name differs from the last applied one, then
		/// resets the form's input, output and prefilter settings and stops the producer.
		/// </summary>
		public void ApplyInputFilename()
		{
			string filename = this.ComboInputFile.Text;

			// Check the file against the allowed input extensions
			bool isAllowed = false;
			foreach (string allowedExtension in SKU.AllowedInputExtensions)
			{
				// Both sides are lowered, so "Clip.MP4" matches an entry written in lower case.
				if (filename.ToLowerInvariant().EndsWith(allowedExtension.ToLowerInvariant()))
				{
					isAllowed = true;
					break;
				}
			}

			// A rejected name empties the box, which fires TextChanged and writes the empty name
			// into the job before the steps below run.
			if (!isAllowed)
				this.ComboInputFile.Text = "";

			JobFile.FileInput fi = job.InputSection.GetFileInput();
			// With no file input the job isn't selected, and nothing further changes.
			if (null == fi)
			{
				return;
			}

			JobFile.JobMan.jobMan.selectedJob = job;

			// Repeated applies of the same name, such as on each Leave, keep the job's outputs.
			if (m_old_filename != this.ComboInputFile.Text)
			{
				job.OutputSection.Clear();
				m_old_filename = this.ComboInputFile.Text;
			}

			fi.Filename = this.ComboInputFile.Text;

			MainForm.MainFormInstance.ResetInputOutputAndPrefilterSettingsToDefaults(false);

			EncoderControl.ResetProducerToStopped();
		}
		
		/// <summary>
		/// No extension check runs here; every keystroke is written to the job and UpdateJobs is
		/// called, and validation waits for ApplyInputFilename.
		/// </summary>
		void comboInputFile_TextChanged(object sender, System.EventArgs e)
		{
			JobFile.FileInput fi = job.InputSection.GetFileInput();
			fi.Filename=this.ComboInputFile.Text;
			context.UpdateJobs();
		}

		/// <summary>
		/// Enter applies the typed name without leaving the box.
		/// </summary>
		void comboInputFile_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//if the key pressed is return/enter then apply the input file
			if (e.KeyCode == Keys.Return || e.KeyCode==Keys.Return)
			{
				this.ApplyInputFilename();
			}
		}

		void comboInputFile_Leave(object sender, System.EventArgs e)
		{
			this.ApplyInputFilename();
		}

		/// <summary>
		/// FromArgb(255, colour) makes both colours fully opaque; only the file box is recoloured.
		/// </summary>
		public void SetHighLight(){
			Color HighLightColor=Color.FromArgb(255, Color.FromArgb(11, 153, 0));
			Color NormalColor=Color.FromArgb(255, Color.FromArgb(0, 234, 242));

			this.ComboInputFile.BackColor=HighLightColor;
			this.ComboInputFile.ForeColor=NormalColor;
		}

		/// <summary>
		/// Writes to the selected job, not to this row's job, so the row is expected to belong to
		/// the selected job when its times are edited. With the hhmmssSSS layout, digits 000130000
		/// give 90 seconds.
		/// </summary>
		void maskedStartTime_TextChanged(object sender, System.EventArgs e)
		{
			JobFile.FileInput fi = JobFile.JobMan.jobMan.selectedJob.InputSection.GetFileInput();
			if (null == fi)
				return;
			double startTime = Utils.MaskedDurationToDouble(this.MaskedStartTime.Text);
			fi.StartTime = startTime;
			//update progress bar based on new start/stop time
            MainForm.MainFormInstance.JobFileToTimeline();
        }

		/// <summary>
		/// Same path as the start time: digits to seconds into the selected job's EndTime, then the
		/// timeline is redrawn.
		/// </summary>
		void maskedEndTime_TextChanged(object sender, System.EventArgs e)
		{
			JobFile.FileInput fi = JobFile.JobMan.jobMan.selectedJob.InputSection.GetFileInput();
			if (null == fi)
				return;
			double endTime = Utils.MaskedDurationToDouble(this.MaskedEndTime.Text);
			fi.EndTime = endTime;
			//update progress bar based on new start/stop time
            MainForm.MainFormInstance.JobFileToTimeline(); 
		}

		/// <summary>
		/// Only the stored value resets to 0; the start time box keeps its digits.
		/// </summary>
		void inputStartTimeEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			JobFile.FileInput fi = JobFile.JobMan.jobMan.selectedJob.InputSection.GetFileInput();
			if (null == fi)
				return;
			fi.StartTimeEnabled = this.CheckStartTimeEnabled.Checked;
			//reset the start time when the "Start Time:" checkbox is unchecked, so the input starts from time 0
			if (!fi.StartTimeEnabled) fi.StartTime = 0.0;
		}

		/// <summary>
		/// ip.Duration is divided by 1000, so 125000 becomes 125.0 seconds; a duration of zero or
		/// less leaves EndTime as it was.
		/// </summary>
		void inputStopTimeEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			JobFile.FileInput fi = JobFile.JobMan.jobMan.selectedJob.InputSection.GetFileInput();
			if (null == fi)
				return;
			fi.EndTimeEnabled = this.CheckEndTimeEnabled.Checked;

			//If the checkbox is unchecked, the end time is set to the full length of the source media
			if (!fi.EndTimeEnabled)
			{
				EncoderControl.InputProperties ip = EncoderControl.GetInputProperties();
				double duration = (double)ip.Duration / 1000;
				if (duration > 0) fi.EndTime = duration;
			}
		}

		public void DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			MessageBox.Show("TBD DragDrop");
		}

		/// <summary>
		/// Makes the given job this row's own and shows it: its file name, which counts as the
		/// last applied one, and its start and end times. The job must be the selected one.
		/// </summary>
		public void ShowJob(JobFile.Top top)
		{
			job = top;
			m_old_filename = job.InputSection.GetFileInput().Filename;
			ComboInputFile.Text = m_old_filename;
			context.TimelineChanged();
		}
	}
}
