/*
 * Handles the main window's menu commands, the input and output file lists, and the collapsible
 * advanced-input panel, including owner-drawn list rows and the layout switch between maximized
 * and normal size. Job data lives in the shared JobMan.jobMan object, whose listJobs and
 * selectedJob are cleared by the remove-all handler and copied from by the apply-to-all handler.
 * Panel state is held in form fields: m_isAdvacnedInputClosed and m_isAdvacnedOutputClosed pick
 * chevron images and side-strip heights, and panelTopHeightOpenNow is recomputed by
 * adjustUIToMaximize and then read by the switcher click. The list painters call getShortName,
 * which measures candidate strings by putting them into testLabel and reading its width. Several
 * handlers check EncoderControl's job state first, so input cannot be cleared or edited while a
 * job runs.
 */
using System;
using System.Management;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using JobFile;
using System.Resources;
using System.Security.Permissions;
using AxHelixProducerLib;

namespace lannera
{
    public partial class NewMainForm : Form
    {

        private void defaultSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The settings dialog is opened through a static call, so this handler keeps no
            // reference to it.
            DefaultSettingsForm.ShowForm();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog is modal, so the main window waits until the About box is closed.
            About form = new About();
            form.ShowDialog();
        }
        private void userGuilderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The guide's path is built by plain concatenation, so BaseDirectory must already end
            // with a directory separator.
            String filename = Program.BaseDirectory + "docs\\RealProducer\\RealProducer.pdf";
            try
            {
                // Process.Start with a document path asks the shell to open it with the associated
                // viewer. A missing file or a missing viewer both end in the catch below.
                System.Diagnostics.Process.Start(filename);
            }
            catch (Exception)
            {
                // Every failure shows the same message box with the full path, so the user can see
                // which file was looked for.
                MessageBox.Show("Can't open '" + filename + "' for displaying", "Unable to show help", MessageBoxButtons.OK);
            }
        }
        private void pictureBoxRemoveAllInputfile_Click(object sender, EventArgs e)
        {
            // Clearing inputs is silently ignored while the encoder reports a running job, because
            // the job being encoded belongs to the list that would be emptied.
            EncoderControl.JobState productionState = EncoderControl.GetEncoderState();
            if (productionState == EncoderControl.JobState.JOB_STATE_RUNNING)
            {
                return;
            }
            // With no inputs there is nothing to clear, so the user is told so and the
            // confirmation prompt is skipped.
            if (listViewInput.Items.Count == 0)
            {
                //We're already empty.
                MessageBox.Show("输入文件为空，无法删除。", "删除所有输入文件", MessageBoxButtons.OK);
                return;
            }
            
            // Only an OK answer clears anything. Cancel or closing the box leaves inputs, jobs and
            // toolbar unchanged, because the prompt warns that outputs and settings tied to the
            // inputs are discarded too.
            if (MessageBox.Show("确定删除所有的输入文件，输入文件相关的输出和设定也会被删除", "删除所有输入文件", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
            //Get rid of all Input listings
                listViewInput.Items.Clear();

            //Get rid of all Outputs
                JobMan.jobMan.selectedJob = JobMan.jobMan.emptyJob;
                // selectedJob is pointed at emptyJob before the list is cleared, so later code
                // that reads selectedJob finds a placeholder and not a job that is no longer
                // listed.
                JobMan.jobMan.listJobs.Clear();

            //Clear out the message
            textboxMessage.Text = "";

            //Update start button
            toolStripButtonStart.Image = Properties.Resources.Start_disabled;
            // With no inputs the toolbar returns to its idle look: Start is shown but greyed, Stop
            // is hidden, and Add input is enabled.
            toolStripButtonInput.Image = Properties.Resources.Add_button_normal;
            toolStripButtonStop.Image = Properties.Resources.Stop_enable;
            toolStripButtonStart.Visible = true;
            toolStripButtonStop.Visible = false;
            toolStripButtonStart.ForeColor = disableColor;
            toolStripButtonInput.ForeColor = enableColor;

            // The refresh runs in this order: the file count, then the advanced input panel for
            // the now empty selection, then the output list rebuilt from the emptied job list.
            UpdateInputFileCount();
            UpdataAdvancedInputSettings();
            JobFilesToOutput();

            // The encoder is put back to stopped last, after all UI and job state has been
            // cleared.
            EncoderControl.ResetProducerToStopped();
            }
            
        }

        /// <summary>
        /// Toggles the advanced input panel. The flag is flipped first, so each branch below
        /// describes the state the panel is entering.
        /// </summary>
        private void pictureBoxAdvancedInputSwitcher_Click(object sender, EventArgs e)
        {
            m_isAdvacnedInputClosed = !m_isAdvacnedInputClosed;
            if (m_isAdvacnedInputClosed)
            {
                pictureBoxAdvancedInputSwitcher.Image = Properties.Resources.DownChevron;
                panelAdvancedInputDetails.Hide();
                // The side strips shrink to the closed height so they match the collapsed panel.
                pictureBoxInputLeft.Height = panelTopHeightClose;
                pictureBoxInputRight.Height = panelTopHeightClose;
                pictureBoxInputAdvanceDown.Visible = false;
            }
            else
            {
                pictureBoxAdvancedInputSwitcher.Image = Properties.Resources.UpChevron;
                panelAdvancedInputDetails.Show();
                // panelTopHeightOpenNow is the height set by adjustUIToMaximize for the current
                // window mode, so the strips match the panel in both the maximized and normal
                // layouts.
                pictureBoxInputLeft.Height = panelTopHeightOpenNow;
                pictureBoxInputRight.Height = panelTopHeightOpenNow;
                pictureBoxInputAdvanceDown.Visible = true;
                // The form's own isEncoding flag and the encoder's reported state are both
                // checked, and either one locks the input details.
                if(isEncoding || EncoderControl.JobState.JOB_STATE_RUNNING == EncoderControl.GetEncoderState())
                {
                    enableInputSettingsDetails(false);
                    // The preview-disable label is greyed while encoding and shown in the
                    // highlight text color otherwise.
                    labelDisablePreview.ForeColor = SystemColors.ControlDark;
                }
                else
                {
                    labelDisablePreview.ForeColor = SystemColors.HighlightText;
                    // The details become editable only when the selected job has a non-empty input
                    // filename and the input list has rows. The emptyJob set by the remove-all
                    // handler has an empty filename, so the controls stay disabled after a clear.
                    if (JobMan.jobMan.selectedJob.InputSection.GetFileInput().Filename.Length == 0 || listViewInput.Items.Count == 0)
                    {
                        enableInputSettingsDetails(false);
                    }
                    else
                    {
                        enableInputSettingsDetails(true);
                    }
                }
            }
        }

        /// <summary>
        /// Adjust Controls when Form is maximized or set to original size
        /// </summary>
        /// <param name="isMaximize">whether the form is maximized</param>
        public void adjustUIToMaximize(Boolean isMaximize)
        {
            // On the first call, the current bounds of the movable controls are saved into the
            // matching *Original controls, which serve only as storage. isRecordOriginalLocation
            // stops later calls from overwriting that baseline with a maximized layout.
            if (!isRecordOriginalLocation)
            {
                panelAdvancedInputDetails.Select();
                panelPreviewOriginal.Location = panelPreview.Location;
                panelPreviewOriginal.Size = panelPreview.Size;
                timelineUserControlOriginal.Location = timelineUserControl.Location;
                timelineUserControlOriginal.Size = timelineUserControl.Size; ;
                filePropertiesUserControlOriginal.Location = filePropertiesUserControl.Location;
                checkboxInputApplyToAllOriginal.Location = checkBoxInputApplyToAll.Location;
                groupBoxAudioVedioPrefilterOriginal.Location = groupBoxAudioVedioPrefilter.Location;
                groupBoxAudioVedioPrefilterOriginal.Size = groupBoxAudioVedioPrefilter.Size;
                isRecordOriginalLocation = true;
            }
            int width;
            int height;
            int panelWidth;
            if (isMaximize)
            {
                // The maximized layout is sized from the primary screen's width, not from the
                // form's own width.
                width = Screen.PrimaryScreen.Bounds.Width;
                panelAdvancedInputDetails.Select();                
                // The banner browser is placed 190 pixels left of the screen's center. It is shown
                // only if the last document it loaded set adDisplay to true.
                webBrowserAd.Location = new Point(width / 2 - 190, webBrowserAd.Location.Y);
                webBrowserAd.Visible = adDisplay;                
                // The panel is scrolled to the top before new positions are set. In a scrolled
                // panel, child locations are offset by the scroll position, so the fixed
                // coordinates below would otherwise be shifted.
                panelAdvancedInputDetails.VerticalScroll.Value = panelAdvancedInputDetails.VerticalScroll.Minimum;
                height = panelAdvancedInputDetails.Height;
                panelWidth = panelAdvancedInputDetails.Width;
                // Adjust Preview Panel
                filePropertiesUserControl.Location = new Point(11, 0);
                checkBoxInputApplyToAll.Location = new Point(19, 150);
                groupBoxAudioVedioPrefilter.Location = new Point(19, 177);
                panelPreview.Location = new Point(filePropertiesUserControl.Width + 24, 0);
                // The preview gets the panel width minus the properties column and a 24-pixel gap.
                // For a 1000-pixel panel and a 300-pixel properties control, it is placed at X 324
                // with width 676.
                panelPreview.Width = panelWidth - filePropertiesUserControl.Width - 24;
                // The preview takes the panel height minus the timeline's height, so the timeline
                // sits flush beneath it, ending at the panel's bottom edge.
                panelPreview.Height = height - timelineUserControl.Height;
                timelineUserControl.Location = new Point(filePropertiesUserControl.Width + 24, panelPreview.Height);
                timelineUserControl.Width = panelPreview.Width;
                // The prefilter group is stretched to end 5 pixels above the bottom of the
                // timeline. Its height is the combined preview and timeline height minus its own Y
                // position minus 5.
                groupBoxAudioVedioPrefilter.Height = panelPreview.Height + timelineUserControl.Height - groupBoxAudioVedioPrefilter.Location.Y - 5;
                // In maximized mode the open height is the closed height plus the output details
                // panel's height plus 1, and the switcher click handlers later read it.
                panelTopHeightOpenNow = panelTopHeightClose + panelAdvancedOutputDetails.Height + 1;
            }
            else
            {
                // The banner browser is hidden whenever the window is not maximized, whatever the
                // value of adDisplay.
                webBrowserAd.Visible = false;
                panelTopHeightOpenNow = panelTopHeightOpen;
                // Sizes can be restored only if a baseline was saved. That is always true here,
                // because the block at the top of this method records one on the first call.
                if (isRecordOriginalLocation)
                {
                    panelAdvancedInputDetails.Select();
                    // The panel is scrolled back to the top left, so the saved locations are
                    // applied without a scroll offset.
                    panelAdvancedInputDetails.VerticalScroll.Value = panelAdvancedInputDetails.VerticalScroll.Minimum;
                    panelAdvancedInputDetails.HorizontalScroll.Value = panelAdvancedInputDetails.HorizontalScroll.Minimum;
                    // Modify Details location back to its original positon.
                    panelPreview.Location = panelPreviewOriginal.Location;
                    panelPreview.Size = panelPreviewOriginal.Size;
                    timelineUserControl.Location = timelineUserControlOriginal.Location;
                    timelineUserControl.Size = timelineUserControlOriginal.Size;
                    filePropertiesUserControl.Location = filePropertiesUserControlOriginal.Location;
                    checkBoxInputApplyToAll.Location = checkboxInputApplyToAllOriginal.Location;
                    groupBoxAudioVedioPrefilter.Location = groupBoxAudioVedioPrefilterOriginal.Location;
                    groupBoxAudioVedioPrefilter.Size = groupBoxAudioVedioPrefilterOriginal.Size;
                }
            }
            int labelOutputWidth = panelAdvancedInput.Width;
            Point advacnedLabelPoint = labelAdvancedInputSettings.Location;
            // The advanced-input title is centered in its panel: X is half the panel width minus
            // half the label width. For an 800-pixel panel and a 200-pixel label, X is 300.
            advacnedLabelPoint.X = panelAdvancedInput.Width / 2 - labelAdvancedInputSettings.Width / 2;
            labelAdvancedInputSettings.Location = advacnedLabelPoint;
           
            // The timeline redraws its own contents for its new size after it has been moved and
            // resized.
            timelineUserControl.UpdateControls();
            // Only strips beside an open panel get the new open height. Strips beside closed
            // panels keep their closed height.
            if (!m_isAdvacnedInputClosed)
            {
                pictureBoxInputLeft.Height = panelTopHeightOpenNow;
                pictureBoxInputRight.Height = panelTopHeightOpenNow;
            }
            if (!m_isAdvacnedOutputClosed)
            {
                pictureBoxOutputLeft.Height = panelTopHeightOpenNow;
                pictureBoxOutputRight.Height = panelTopHeightOpenNow;
            }
        }

        /// <summary>
        /// Checking the box copies the selected job's prefilter settings into every other job after
        /// the user confirms. Unchecking it only clears the flag.
        /// </summary>
        private void checkBoxInputApplyToAll_CheckedChanged(object sender, EventArgs e)
        {

             
            if (checkBoxInputApplyToAll.Checked)
            {
                // If the user cancels, the box is unchecked in code at the end of this branch.
                // That raises this handler again, and the else branch then clears
                // m_isApplyToAllInput.
                if (MessageBox.Show("该设定会应用到所有的输入文件，输入文件之前的这部分设定将丢失", "应用到所有输入文件", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    this.m_isApplyToAllInput = true;
                    Boolean isChanged = false;
                    foreach (Top job in JobMan.jobMan.listJobs)
                    {
                        // Jobs are matched by list position, so the selected job itself is skipped
                        // and only the others receive its settings.
                        if (JobMan.jobMan.listJobs.IndexOf(job) != JobMan.jobMan.listJobs.IndexOf(JobMan.jobMan.selectedJob))
                        {
                            // isChanged is reset for each job, so a job is marked for re-encoding
                            // only if one of its own values differed.
                            isChanged = false;

                            // For each prefilter, every value is compared before it is
                            // overwritten, because after the copy the two would always be equal
                            // and a change could no longer be detected.
                            if (job.InputSection.InputCroppingPrefilter.Enabled != JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.Enabled)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.InputCroppingPrefilter.Top != JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.Top)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.InputCroppingPrefilter.Bottom != JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.Bottom)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.InputCroppingPrefilter.Left != JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.Left)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.InputCroppingPrefilter.Right != JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.Right)
                            {
                                isChanged = true;
                            }
                            job.InputSection.InputCroppingPrefilter.Enabled = JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.Enabled;
                            job.InputSection.InputCroppingPrefilter.Top = JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.Top;
                            job.InputSection.InputCroppingPrefilter.Bottom = JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.Bottom;
                            job.InputSection.InputCroppingPrefilter.Left = JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.Left;
                            job.InputSection.InputCroppingPrefilter.Right = JobMan.jobMan.selectedJob.InputSection.InputCroppingPrefilter.Right;

                            // Deinterlacing copies four settings: the enabled flag, the manual
                            // flag, the deinterlace option and the inverse telecine option.
                            if (job.InputSection.DeinterlacePrefilter.Enabled != JobMan.jobMan.selectedJob.InputSection.DeinterlacePrefilter.Enabled)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.DeinterlacePrefilter.Manual != JobMan.jobMan.selectedJob.InputSection.DeinterlacePrefilter.Manual)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.DeinterlacePrefilter.Deinterlace != JobMan.jobMan.selectedJob.InputSection.DeinterlacePrefilter.Deinterlace)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.DeinterlacePrefilter.InverseTelecine != JobMan.jobMan.selectedJob.InputSection.DeinterlacePrefilter.InverseTelecine)
                            {
                                isChanged = true;
                            }
                            job.InputSection.DeinterlacePrefilter.Enabled = JobMan.jobMan.selectedJob.InputSection.DeinterlacePrefilter.Enabled;
                            job.InputSection.DeinterlacePrefilter.Manual = JobMan.jobMan.selectedJob.InputSection.DeinterlacePrefilter.Manual;
                            job.InputSection.DeinterlacePrefilter.Deinterlace = JobMan.jobMan.selectedJob.InputSection.DeinterlacePrefilter.Deinterlace;
                            job.InputSection.DeinterlacePrefilter.InverseTelecine = JobMan.jobMan.selectedJob.InputSection.DeinterlacePrefilter.InverseTelecine;

                            if (job.InputSection.VideoNoiseReductionPrefilter.Enabled != JobMan.jobMan.selectedJob.InputSection.VideoNoiseReductionPrefilter.Enabled)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.VideoNoiseReductionPrefilter.Level != JobMan.jobMan.selectedJob.InputSection.VideoNoiseReductionPrefilter.Level)
                            {
                                isChanged = true;
                            }
                            job.InputSection.VideoNoiseReductionPrefilter.Enabled = JobMan.jobMan.selectedJob.InputSection.VideoNoiseReductionPrefilter.Enabled;
                            job.InputSection.VideoNoiseReductionPrefilter.Level = JobMan.jobMan.selectedJob.InputSection.VideoNoiseReductionPrefilter.Level;

                            // For resizing, the target width and height are copied along with the
                            // enabled flag.
                            if (job.InputSection.VideoResizePrefilter.Enabled != JobMan.jobMan.selectedJob.InputSection.VideoResizePrefilter.Enabled)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.VideoResizePrefilter.Width != JobMan.jobMan.selectedJob.InputSection.VideoResizePrefilter.Width)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.VideoResizePrefilter.Height != JobMan.jobMan.selectedJob.InputSection.VideoResizePrefilter.Height)
                            {
                                isChanged = true;
                            }
                            job.InputSection.VideoResizePrefilter.Enabled = JobMan.jobMan.selectedJob.InputSection.VideoResizePrefilter.Enabled;
                            job.InputSection.VideoResizePrefilter.Width = JobMan.jobMan.selectedJob.InputSection.VideoResizePrefilter.Width;
                            job.InputSection.VideoResizePrefilter.Height = JobMan.jobMan.selectedJob.InputSection.VideoResizePrefilter.Height;
                            // For the black-level prefilter, only the enabled flag is compared and
                            // copied.
                            if (job.InputSection.BlackLevelPrefilter.Enabled != JobMan.jobMan.selectedJob.InputSection.BlackLevelPrefilter.Enabled)
                            {
                                isChanged = true;
                            }
                            job.InputSection.BlackLevelPrefilter.Enabled = JobMan.jobMan.selectedJob.InputSection.BlackLevelPrefilter.Enabled;

                            if (job.InputSection.AudioGainPrefilter.Enabled != JobMan.jobMan.selectedJob.InputSection.AudioGainPrefilter.Enabled)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.AudioGainPrefilter.Muted != JobMan.jobMan.selectedJob.InputSection.AudioGainPrefilter.Muted)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.AudioGainPrefilter.Gain != JobMan.jobMan.selectedJob.InputSection.AudioGainPrefilter.Gain)
                            {
                                isChanged = true;
                            }
                            job.InputSection.AudioGainPrefilter.Enabled = JobMan.jobMan.selectedJob.InputSection.AudioGainPrefilter.Enabled;
                            job.InputSection.AudioGainPrefilter.Muted = JobMan.jobMan.selectedJob.InputSection.AudioGainPrefilter.Muted;
                            job.InputSection.AudioGainPrefilter.Gain = JobMan.jobMan.selectedJob.InputSection.AudioGainPrefilter.Gain;

                            // For delay compensation, the delay and advance values are copied
                            // along with the enabled flag.
                            if (job.InputSection.AudioDelayCompPrefilter.Enabled != JobMan.jobMan.selectedJob.InputSection.AudioDelayCompPrefilter.Enabled)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.AudioDelayCompPrefilter.Delay != JobMan.jobMan.selectedJob.InputSection.AudioDelayCompPrefilter.Delay)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.AudioDelayCompPrefilter.Advance != JobMan.jobMan.selectedJob.InputSection.AudioDelayCompPrefilter.Advance)
                            {
                                isChanged = true;
                            }
                            job.InputSection.AudioDelayCompPrefilter.Enabled = JobMan.jobMan.selectedJob.InputSection.AudioDelayCompPrefilter.Enabled;
                            job.InputSection.AudioDelayCompPrefilter.Delay = JobMan.jobMan.selectedJob.InputSection.AudioDelayCompPrefilter.Delay;
                            job.InputSection.AudioDelayCompPrefilter.Advance = JobMan.jobMan.selectedJob.InputSection.AudioDelayCompPrefilter.Advance;

                            // The logo overlay copies its file, position, visibility and scale.
                            if (job.InputSection.VideoLogoOverlayPrefilter.Enabled != JobMan.jobMan.selectedJob.InputSection.VideoLogoOverlayPrefilter.Enabled)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.VideoLogoOverlayPrefilter.Filename != JobMan.jobMan.selectedJob.InputSection.VideoLogoOverlayPrefilter.Filename)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.VideoLogoOverlayPrefilter.X != JobMan.jobMan.selectedJob.InputSection.VideoLogoOverlayPrefilter.X)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.VideoLogoOverlayPrefilter.Y != JobMan.jobMan.selectedJob.InputSection.VideoLogoOverlayPrefilter.Y)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.VideoLogoOverlayPrefilter.Visibility != JobMan.jobMan.selectedJob.InputSection.VideoLogoOverlayPrefilter.Visibility)
                            {
                                isChanged = true;
                            }
                            if (job.InputSection.VideoLogoOverlayPrefilter.Scale != JobMan.jobMan.selectedJob.InputSection.VideoLogoOverlayPrefilter.Scale)
                            {
                                isChanged = true;
                            }
                            // The subtitle flag sits on the file input, not on a prefilter, but it
                            // is propagated in the same pass.
                            if (job.InputSection.GetFileInput().SubtitleEnabled != JobMan.jobMan.selectedJob.InputSection.GetFileInput().SubtitleEnabled)
                            {
                                isChanged = true;
                            }
                            job.InputSection.VideoLogoOverlayPrefilter.Enabled = JobMan.jobMan.selectedJob.InputSection.VideoLogoOverlayPrefilter.Enabled;
                            job.InputSection.VideoLogoOverlayPrefilter.Filename = JobMan.jobMan.selectedJob.InputSection.VideoLogoOverlayPrefilter.Filename;
                            job.InputSection.VideoLogoOverlayPrefilter.X = JobMan.jobMan.selectedJob.InputSection.VideoLogoOverlayPrefilter.X;
                            job.InputSection.VideoLogoOverlayPrefilter.Y = JobMan.jobMan.selectedJob.InputSection.VideoLogoOverlayPrefilter.Y;
                            job.InputSection.VideoLogoOverlayPrefilter.Visibility = JobMan.jobMan.selectedJob.InputSection.VideoLogoOverlayPrefilter.Visibility;
                            job.InputSection.VideoLogoOverlayPrefilter.Scale = JobMan.jobMan.selectedJob.InputSection.VideoLogoOverlayPrefilter.Scale;
                            job.InputSection.GetFileInput().SubtitleEnabled = JobMan.jobMan.selectedJob.InputSection.GetFileInput().SubtitleEnabled;
                            // A job whose settings changed gets status UNDO, and its status text
                            // in the list is refreshed. Jobs that already matched keep their
                            // status.
                            if (isChanged)
                            {
                                job.Status = JobFile.Top.JobStatus.UNDO;
                                updateStatusText(job);
                            }
                        }
                    }
                }
                else checkBoxInputApplyToAll.Checked = false;
            }
            else
            {
                // Unchecking does not undo settings that were already copied to other jobs. It
                // only clears the flag that isApplyToAllInput reports.
                m_isApplyToAllInput = false;
            }
        }

        /// <summary>
        /// Reports whether the apply-to-all checkbox is currently in force, for code outside this
        /// handler.
        /// </summary>
        public Boolean isApplyToAllInput()
        {
            return m_isApplyToAllInput;
        }

        private void listViewInput_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // The fill rectangle is widened 20 pixels beyond the item's bounds. The text rectangle
            // is inset 4 pixels horizontally and 1 pixel vertically, with an 18-pixel height.
            Rectangle re = e.Item.Bounds;
            Rectangle reAll = e.Item.Bounds;
            reAll.Width += 20;
            re.Y = re.Y + 1;
            re.X = re.X + 4;
            re.Height = 18;
            // The path is shortened to the list width minus 25 pixels, so a long path ends in its
            // file name and does not get clipped.
            String text = getShortName(e.Item.Text, (listViewInput.Width - 25));

            if (e.Item.Selected)
            {
                e.Graphics.FillRectangle(new SolidBrush(highlightBackground), reAll);
                // The item's BackColor is set only when it differs, and before DrawBackground, so
                // the background drawn matches the selection state.
                if (e.Item.BackColor != highlightBackground)
                {
                    e.Item.BackColor = highlightBackground;
                }
                e.DrawBackground();
                // Selected rows get white text on the highlight color, and other rows get black
                // text on white. A new font and brush are created on every paint.
                e.Graphics.DrawString(text,
                                      new Font("Microsoft YaHei", 9),
                                      new SolidBrush(whiteColor),
                                      re);
            }
            else
            {
                if (e.Item.BackColor != Color.White)
                {
                    e.Item.BackColor = Color.White;
                }
                e.DrawBackground();
                e.Graphics.DrawString(text,
                                     new Font("Microsoft YaHei", 9),
                                     new SolidBrush(blackColor),
                                     re);
            }
        }

        /// <summary>
        /// Shortens a full path to fit within size pixels while keeping the root and the end of the
        /// name. It measures each candidate by setting testLabel's text and reading the label's
        /// width.
        /// </summary>
        public String getShortName(String name, int size)
        {
            String[] paths = name.Split(new Char[] { System.IO.Path.DirectorySeparatorChar });
            // The tail kept whole is the last 8 characters of the path, or the whole final segment
            // if it is shorter. For "C:\videos\clips\movie.rm" the tail is "movie.rm". For a final
            // segment of "longmoviename.rm" the tail is "ename.rm", and "longmovi" stays in the
            // folder part.
            int filenameLength = 8;
            if (filenameLength > paths[paths.Length - 1].Length)
            {
                filenameLength = paths[paths.Length - 1].Length;
            }
            String filename = name.Substring(name.Length - filenameLength);
            // partname is everything before the tail. Split on the separator, "C:\videos\clips\"
            // gives the pieces "C:", "videos", "clips" and "", so its last piece is whatever part
            // of the final segment came before the tail.
            String partname = name.Substring(0, name.Length - filename.Length);
            String[] temppaths = partname.Split(new Char[] { System.IO.Path.DirectorySeparatorChar });
            String tempPath = temppaths[0];
            int pathslength = temppaths.Length;
            String temptest = temppaths[0];
            temptest += temppaths[pathslength - 1];
            temptest += filename;
            int temp;
            // Folder pieces are added to the measured string from the innermost folder outward. At
            // the first one that makes the text wider than size minus 15, the root is followed by
            // "\..." and the loop stops.
            for (temp = pathslength - 2; temp > 0; temp--)
            {
                temptest += temppaths[temp];
                temptest += System.IO.Path.DirectorySeparatorChar;
                testLabel.Text = temptest;
                if (testLabel.Width > size - 15)
                {
                    tempPath += System.IO.Path.DirectorySeparatorChar;
                    tempPath += "...";
                    break;
                }
            }
            // After the loop, temp points one past the folder where measuring stopped. If the loop
            // never broke, it points at index 1. So only the pieces after the ellipsis, or all the
            // pieces, are appended.
            temp++;
            // In the example, if "clips" overflows, the result is "C:\...\" and then
            // "C:\...\movie.rm". If nothing overflows, the result is "C:\videos\clips\" plus the
            // tail.
            for (; temp < pathslength; temp++)
            {
                tempPath = tempPath + System.IO.Path.DirectorySeparatorChar + temppaths[temp];
            }
            testLabel.Text = tempPath + filename;
            // If the result is still too wide, the prefix is cut one character at a time and
            // rebuilt as the cut prefix plus "..." plus the tail, until it fits or nothing of the
            // prefix is left.
            if (testLabel.Width > size)
            {
                int tempLenth = tempPath.Length;
                while (testLabel.Width > size && tempLenth > 0)
                {
                    tempLenth = tempLenth - 1;
                    tempPath = tempPath.Substring(0, tempLenth);
                    // In this branch the tail is already inside tempPath, so it is not appended
                    // again at the end.
                    tempPath = tempPath + "..." + filename;
                    testLabel.Text = tempPath;
                }
            }
            else
            {
                tempPath = tempPath + filename;
            }
            return tempPath;
        }

        private void listViewOutput_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Only the first column is custom drawn, in a fixed 300-pixel rectangle, with the name
            // shortened to 292 pixels.
            if (e.ColumnIndex == 0)
            {
                Rectangle re = e.Item.Bounds;
                re.X = re.X + 4;
                re.Y = re.Y + 1;
                re.Width = 300;
                re.Height = 18;
                String text = getShortName(e.Item.Text, (292));
                if (e.Item.Selected)
                {
                    if (e.Item.BackColor != highlightBackground)
                    {
                        e.Item.BackColor = highlightBackground;
                    }
                    e.DrawBackground();
                    e.Graphics.DrawString(text,
                                        new Font("Microsoft YaHei", 9),
                                        new SolidBrush(whiteColor),
                                        re);
                }
                else
                {
                    if (e.Item.BackColor != Color.White)
                    {
                        e.Item.BackColor = Color.White;
                    }
                    e.DrawBackground();
                    // With nothing selected, unselected rows are drawn plainly in black.
                    if (0 == listViewOutput.SelectedIndices.Count)
                    {
                        e.Graphics.DrawString(text,
                                    new Font("Microsoft YaHei", 9),
                                    new SolidBrush(blackColor),
                                    re);
                    }
                    else
                    {
                        // Both rows' Tag values are cast to JobAndOutPut, so every row in this
                        // list must carry one.
                        JobAndOutPut job = (JobAndOutPut)listViewOutput.SelectedItems[0].Tag;
                        JobAndOutPut currentJob = (JobAndOutPut)listViewOutput.Items[e.ItemIndex].Tag;
                        // An unselected row that belongs to the same job as the selected row is
                        // drawn in the highlight color. This links outputs of one job visually.
                        if (currentJob.job == job.job)
                        {
                            e.Graphics.DrawString(text,
                                 new Font("Microsoft YaHei", 9),
                                 new SolidBrush(highlightBackground),
                                  re);
                        }
                        else
                        {
                            e.Graphics.DrawString(text,
                                 new Font("Microsoft YaHei", 9),
                                 new SolidBrush(blackColor),
                                  re);
                        }
                    }                      
                }
            }
        }

        /// <summary>
        /// 设置panelAdvancedOutputDetails的焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelAdvancedOutputDetails_MouseHover(object sender, EventArgs e)
        {
            // Windows sends mouse-wheel input to the focused control. Focusing the details panel
            // on hover lets the wheel scroll it. The group boxes inside it do the same.
            panelAdvancedOutputDetails.Focus();
        }

        private void groupBoxVideo_MouseHover(object sender, EventArgs e)
        {
            panelAdvancedOutputDetails.Focus();
        }

        private void groupBoxAdvancedVideoSettings_MouseHover(object sender, EventArgs e)
        {
            panelAdvancedOutputDetails.Focus();
        }

        private void groupBoxAudio_MouseHover(object sender, EventArgs e)
        {
            panelAdvancedOutputDetails.Focus();
        }

        private void listViewInput_MouseUp(object sender, MouseEventArgs e)
        {
            // In a ListView, clicking empty space clears the selection. If the click hit no item,
            // the remembered item is selected again, so the list does not end up with no
            // selection.
            if (listViewInput.SelectedItems.Count <= 0 && currentListViewInputItem != null)
            {
                ListViewItem itemTemp = listViewInput.GetItemAt(e.X, e.Y);
                if (itemTemp == null)
                {
                    currentListViewInputItem.Selected = true;
                }
            }
            
        }

        private void listViewOutput_MouseUp(object sender, MouseEventArgs e)
        {
            // The output list follows the same rule, restoring the remembered output item when a
            // click on empty space clears the selection.
            if (listViewOutput.SelectedItems.Count <= 0 && currentListViewOutputItem != null)
            {
                ListViewItem itemTemp = listViewOutput.GetItemAt(e.X, e.Y);
                if (itemTemp == null)
                {
                    currentListViewOutputItem.Selected = true;
                }
            }
            
        }

        private void userFeedbackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The survey address is a fixed string.
            String feedback = "https://s.qualtrics.com/SE/?SID=SURVEY_ID_PLACEHOLDER&Preview=Survey&BrandID=real";
            try
            {
                // The browser executable is started by name with the address as its argument. If
                // it cannot be found or started, the catch shows the address instead.
                System.Diagnostics.Process.Start("IExplore.exe", feedback);
            }
            catch (Exception)
            {
                MessageBox.Show("Can't open '" + feedback + "' for displaying", "Unable to show feedback website", MessageBoxButtons.OK);
            }
        }

        private void toolsToolStripMenuItem_DropDownClosed(object sender, EventArgs e)
        {
            // The menu header's text goes back to white once its dropdown closes. The help menu
            // below does the same.
            toolsToolStripMenuItem.ForeColor = whiteColor;
        }

        private void helpToolStripMenuItem_DropDownClosed(object sender, EventArgs e)
        {
            helpToolStripMenuItem.ForeColor = whiteColor;
        }

        private void panelAdvancedInputDetails_MouseEnter(object sender, EventArgs e)
        {
            // Entering the input details panel or the timeline focuses the panel, for the same
            // wheel-scrolling reason as the hover handlers.
            panelAdvancedInputDetails.Focus();
        }

        private void DoKillSplashScreen(object sender, EventArgs e)
        {
            // Runs from the splash timer. The call is logged before anything else happens.
            Log.LogTimerCall("DoKillSplashScreen");

            //Kill the timer first.
            KillSplashTimer.Stop();

            //Now kill the SplashScreen
            SplashScreen.KillSplashScreen();

        }

        private void timelineUserControl_MouseEnter(object sender, EventArgs e)
        {
            panelAdvancedInputDetails.Focus();
        }

        /// <summary>
        /// adDisplay records whether the banner has real content. A document reported with type
        /// "FILE" turns it off, and any other type turns it on. adjustUIToMaximize reads it when it
        /// shows the banner.
        /// </summary>
        private void webBrowserAd_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (webBrowserAd.DocumentType == "FILE")
            {
                this.adDisplay = false;
            }
            else
            {
                this.adDisplay = true;
            }
        }

        /// <summary>
        /// Each EnabledChanged handler swaps the icon between its normal and disabled image, so the
        /// button's look follows its Enabled state.
        /// </summary>
        private void pictureBoxAddInputFile_EnabledChanged(object sender, EventArgs e)
        {
            if (pictureBoxAddInputFile.Enabled)
            {
                pictureBoxAddInputFile.Image = Properties.Resources.addfile_normal;
            }
            else
            {
                pictureBoxAddInputFile.Image = Properties.Resources.addfile_disabled;
            }
        }

        private void pictureBoxRemoveInputfile_EnabledChanged(object sender, EventArgs e)
        {
            if (pictureBoxRemoveInputfile.Enabled)
            {
                pictureBoxRemoveInputfile.Image = Properties.Resources.deletefile_normal;
            }
            else
            {
                pictureBoxRemoveInputfile.Image = Properties.Resources.deletefile_disabled;
            }
        }

        private void pictureBoxRemoveAllInputfile_EnabledChanged(object sender, EventArgs e)
        {
            if (pictureBoxRemoveAllInputfile.Enabled)
            {
                pictureBoxRemoveAllInputfile.Image = Properties.Resources.clearall_normal;
            }
            else
            {
                pictureBoxRemoveAllInputfile.Image = Properties.Resources.clearall_disabled;
            }
        }

        private void pictureBoxChangeOutputFolder_EnabledChanged(object sender, EventArgs e)
        {
            if (pictureBoxChangeOutputFolder.Enabled)
            {
                pictureBoxChangeOutputFolder.Image = Properties.Resources.folder_normal;
            }
            else
            {
                pictureBoxChangeOutputFolder.Image = Properties.Resources.foldericon_disabled;
            }
        }

        private void pictureBoxAddOutput_EnabledChanged(object sender, EventArgs e)
        {
            if (pictureBoxAddOutput.Enabled)
            {
                pictureBoxAddOutput.Image = Properties.Resources.addfile_normal;
            }
            else
            {
                pictureBoxAddOutput.Image = Properties.Resources.addfile_disabled;
            }
        }

        private void pictureBoxRemoveOutput_EnabledChanged(object sender, EventArgs e)
        {
            if (pictureBoxRemoveOutput.Enabled)
            {
                pictureBoxRemoveOutput.Image = Properties.Resources.deletefile_normal;
            }
            else
            {
                pictureBoxRemoveOutput.Image = Properties.Resources.deletefile_disabled;
            }
        }

        /// <summary>
        /// The chevron image depends on the panel state: a down chevron while the panel is closed
        /// and an up chevron while it is open, with pressed, normal and highlight variants for the
        /// mouse state.
        /// </summary>
        private void pictureBoxAdvancedInputSwitcher_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_isAdvacnedInputClosed)
            {
                pictureBoxAdvancedInputSwitcher.Image = Properties.Resources.downchevron_pressed;
            }
            else
            {
                pictureBoxAdvancedInputSwitcher.Image = Properties.Resources.upchevron_pressed;
            }
        }

        /// <summary>
        /// WinForms raises Click before MouseUp, so this runs after the click handler has flipped
        /// m_isAdvacnedInputClosed. The normal image shown is therefore the one for the new state.
        /// </summary>
        private void pictureBoxAdvancedInputSwitcher_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_isAdvacnedInputClosed)
            {
                pictureBoxAdvancedInputSwitcher.Image = Properties.Resources.downchevron_normal;
            }
            else
            {
                pictureBoxAdvancedInputSwitcher.Image = Properties.Resources.upchevron_normal;
            }
        }

        /// <summary>
        /// Leaving restores the normal image, so a press that is dragged off the control does not
        /// stay drawn as pressed.
        /// </summary>
        private void pictureBoxAdvancedInputSwitcher_MouseLeave(object sender, EventArgs e)
        {
            if (m_isAdvacnedInputClosed)
            {
                pictureBoxAdvancedInputSwitcher.Image = Properties.Resources.downchevron_normal;
            }
            else
            {
                pictureBoxAdvancedInputSwitcher.Image = Properties.Resources.upchevron_normal;
            }
        }

        private void pictureBoxAdvancedInputSwitcher_MouseEnter(object sender, EventArgs e)
        {
            if (m_isAdvacnedInputClosed)
            {
                pictureBoxAdvancedInputSwitcher.Image = Properties.Resources.downchevron_highlight;
            }
            else
            {
                pictureBoxAdvancedInputSwitcher.Image = Properties.Resources.upchevron_highlight;
            }
        }

        /// <summary>
        /// The output switcher uses the same pressed images, chosen by m_isAdvacnedOutputClosed.
        /// </summary>
        private void pictureBoxAdvancedOutputSwitcher_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_isAdvacnedOutputClosed)
            {
                pictureBoxAdvancedOutputSwitcher.Image = Properties.Resources.downchevron_pressed;
            }
            else
            {
                pictureBoxAdvancedOutputSwitcher.Image = Properties.Resources.upchevron_pressed;
            }
        }
    }
}
