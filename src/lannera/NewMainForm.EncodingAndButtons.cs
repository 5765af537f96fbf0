/*
 * Drives batch encoding jobs from the main window and gives its custom title bar and toolbar their
 * mouse and paint behavior. OnStartJob picks the first job in list order whose status is not
 * SUCCEED and starts the controller process. ProcessMsg then reads progress from a pipe, posts
 * error text and state changes to the form's thread with BeginInvoke, and sets the job's final
 * status once the controller exits. OnStopJob sends a stop request down the same pipe and polls
 * until the controller has exited, while ProcessMsg closes and clears the shared pController and
 * m_pipeToCmd fields. The isEncoding flag and the encoder state from EncoderControl decide which
 * images and text colors the toolbar handlers show.
 */
using System;
using System.Management;
using System.Drawing;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Media;
using ZenroBex.Mixpanel;

namespace lannera
{
    public partial class NewMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static handle to the form that ProcessMsg and updateNewEncoderStatus use to post UI work
        /// with BeginInvoke. It has to be set before those run, because a null reference here makes
        /// the first post throw NullReferenceException.
        /// </summary>
        public static NewMainForm newMainFormInstance;
        
        /// <summary>
        /// Reads the controller's progress until the last output reaches 100 percent or the
        /// controller exits, then releases the process and the pipe. Each pass reads an int percent
        /// and then a string, in that order, so the writer has to send them as pairs. Reading one
        /// out of order would misalign every later message.
        /// </summary>
        private void ProcessMsg()
        {
            m_pipeToCmd = new MsgReader();
            // A nonzero return means the pipe could not be created. No progress is read in that
            // case, but the status check and the teardown below still run.
            int rc = m_pipeToCmd.CreatePipe();
            if (rc != 0)
            {
                // BeginInvoke runs displayCMDMsg on the form's thread and returns without waiting,
                // so this method does not block on the UI.
                newMainFormInstance.BeginInvoke(new MsgDelegate(this.displayCMDMsg), "错误：创建管道失败，不能启动该任务！\r\n");
            }
            else
            {
                writeLog("Start job: " + JobFile.JobMan.jobMan.selectedJob.InputSection.GetFileInput().Filename);
                while (!pController.HasExited)
                {
                    // m_percent is a shared field. The checks after the loop and the cancel event
                    // in OnStopJob both use whatever value was read last.
                    m_percent = m_pipeToCmd.ReadInt();
                    string msg = m_pipeToCmd.ReadString();
                    // A message without the progress marker is treated as error text and goes to
                    // the job's error list. A progress message updates the current output index
                    // instead.
                    if (!msg.Contains("Transcoding is running"))
                    {
                        // The appended line break keeps each message on its own line. It is also
                        // part of the text that displayCMDMsg compares for duplicates.
                        string s = msg + "\r\n";
                        newMainFormInstance.BeginInvoke(new MsgDelegate(this.displayCMDMsg), s);
                    }
                    else
                    {
                        string outputIStr = "output ";
                        // Takes the number between "output " and the next colon. For example, "...
                        // output 2: ..." puts startIndex just past the space and endIndex on the
                        // colon, which gives istr "2". int.Parse throws if that text is not a
                        // number, and the exception leaves this method before the teardown below.
                        int startIndex = msg.IndexOf(outputIStr) + outputIStr.Length;
                        int endIndex = msg.IndexOf(":", startIndex);
                        string istr = msg.Substring(startIndex, endIndex - startIndex);
                        m_encodingOutputIndex = int.Parse(istr);
                        updateNewEncoderStatus();
                    }
                    // Stops reading when the reported output number equals Outputs.Count at 100
                    // percent, so the numbering is compared as 1-based. With 3 outputs, the loop
                    // ends on a message for output 3 at 100. This matches the SUCCEED test in
                    // updateNewEncoderStatus.
                    if (m_percent == 100 && m_encodingOutputIndex == JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs.Count)
                    {
                        break;
                    }
                }

                // The controller may still be finishing after its last progress message. This
                // polls every 500 ms until it exits, before the handles are released.
                while (!pController.HasExited)
                {
                    Thread.Sleep(500);
                }
                writeLog("End job: " + JobFile.JobMan.jobMan.selectedJob.InputSection.GetFileInput().Filename);
            }

            // Only the last percent read is checked. A value below 100 marks the job FAIL and
            // posts a state change. At 100, the status set by updateNewEncoderStatus stands.
            if (m_percent < 100)
            {
                JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.FAIL;
                newMainFormInstance.BeginInvoke(new InvokeDelegate(this.OnEncoderStateChange));
            }

            // Both handles are cleared only after the controller has exited, so OnStopJob's wait
            // loop treats a closed or null handle as an exited controller.
            pController.Close();
            pController.Dispose();
            m_pipeToCmd.Dispose();
            pController = null;
            m_pipeToCmd = null;

            // The flag is cleared only after the process and pipe fields above have been released
            // and set to null.
            isInSingleEncodingJob = false;
            writeLog("End thread of job: " + JobFile.JobMan.jobMan.selectedJob.InputSection.GetFileInput().Filename);
        }

        /// <summary>
        /// Marks the selected job SUCCEED only when the last output has reached 100 percent;
        /// otherwise its status is left as it is. The state-change post happens on every call, so
        /// the UI refreshes for each progress message.
        /// </summary>
        private void updateNewEncoderStatus()
        {
            if (m_percent == 100 && JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs.Count == m_encodingOutputIndex)
            {
                JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.SUCCEED;
            }
            newMainFormInstance.BeginInvoke(new InvokeDelegate(this.OnEncoderStateChange));
        }

        /// <summary>
        /// Adds a message to the selected job's error list only if the exact same text, trailing
        /// line break included, is not already there. A repeated controller message is therefore
        /// shown once, and DisplayError runs only when something new was added.
        /// </summary>
        public void displayCMDMsg(string msg)
        {
            if (!JobFile.JobMan.jobMan.selectedJob.errorList.Contains(msg))
            {
                JobFile.JobMan.jobMan.selectedJob.errorList.Add(msg);
                DisplayError();
            }
        }

        /// <summary>
        /// Starts encoding with the first job in list order whose status is not SUCCEED. For jobs
        /// [SUCCEED, FAIL, UNDO], the loop stops at the second, leaving selectedJob on it and
        /// currentJobIndex at 1. Does nothing while encoding or when the job list is empty.
        /// </summary>
        public void OnStartJob()
        {
            if (!isEncoding && JobFile.JobMan.jobMan.listJobs.Count > 0)
            {
                currentJobIndex = -1;
                bool bError = false;
                bool bAllSuccess = true;
                // Scrolls the advanced input panel back to the top, using the form's own scroll
                // minimum as the target value.
                this.panelAdvancedInputDetails.VerticalScroll.Value = this.VerticalScroll.Minimum;
                foreach (var job in JobFile.JobMan.jobMan.listJobs)
                {
                    JobFile.JobMan.jobMan.selectedJob = job;
                    currentJobIndex++;
                    // Finished jobs are skipped. The first job of any other status is reset,
                    // validated and chosen, and the loop breaks so only that job is started here.
                    if (JobFile.JobMan.jobMan.selectedJob.Status != JobFile.Top.JobStatus.SUCCEED)
                    {
                        if (JobFile.JobMan.jobMan.selectedJob.Status == JobFile.Top.JobStatus.FAIL)
                        {
                            bAllSuccess = false;
                        }

                        // Old errors are cleared before revalidation, so the list holds only this
                        // run's warnings and controller messages.
                        JobFile.JobMan.jobMan.selectedJob.errorList.Clear();
                        // A job with no outputs gets a warning in its error list. The UNDO status
                        // set here is then replaced by the validation result below, but the
                        // warning stays.
                        if (JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs.Count == 0)
                        {
                            JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                            JobFile.JobMan.jobMan.selectedJob.errorList.Add("警告：未指定输出文件\r\n");
                        }
                        // Revalidates the selected job. When validation blocks the encoder, the
                        // job is marked FAIL; otherwise it is marked UNDO. In both cases it
                        // remains the job that is started.
                        Validation.RevalidateCurrentJobFile(true);
                        if (Validation.ValidationDisallowsEncoder)
                        {
                            job.Status = JobFile.Top.JobStatus.FAIL;
                        }
                        else
                        {
                            job.Status = JobFile.Top.JobStatus.UNDO;
                        }
                        bAllSuccess = false;
                        bError = true;
                        break;
                    }
                }
                
                // Refreshes the input view from the job list after selectedJob may have moved to
                // the chosen job.
                JobFilesToInput();
                
                // bAllSuccess stays true only when every job was already SUCCEED. In that case the
                // user is told there is nothing left to encode, and nothing starts.
                if (bAllSuccess)
                {
                    System.Windows.Forms.MessageBox.Show("输入文件已全部处理完毕，修改输入输出设定可以继续转码。", "已处理完毕", System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }
                else if (!bError)
                {
                    return;
                }

                // isEncoding is set before StartController, so OnStopJob and the toolbar handlers,
                // which test this flag, treat the job as running from here on.
                EncoderControl.ResetProducerToStopped();
                isEncoding = true;
                StartController();
                isStartScheduling = true;
            }
        }

        /// <summary>
        /// Dispatches toolbar clicks by item name. Adding input is refused while the encoder
        /// reports RUNNING. Start and stop are passed on, and each guards itself with isEncoding.
        /// </summary>
        private void toolStripToolbar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            EncoderControl.JobState jobState = EncoderControl.GetEncoderState();
            if (e.ClickedItem.Name == "toolStripButtonInput")
            {
                if (jobState != EncoderControl.JobState.JOB_STATE_RUNNING)
                {
                    this.addInputFiles();
                }
            }
            else if (e.ClickedItem.Name == "toolStripButtonStart")
            {
                OnStartJob();
            }
            else if (e.ClickedItem.Name == "toolStripButtonStop")
            {
                OnStopJob();
            }
        }

        private void toolStripButtonInput_MouseClick(object sender, EventArgs e)
        {
            EncoderControl.JobState jobState = EncoderControl.GetEncoderState();
            // Unlike the toolbar dispatcher, this also refuses while isEncoding is set, not only
            // when the encoder state is RUNNING.
            if (jobState != EncoderControl.JobState.JOB_STATE_RUNNING && !isEncoding)
            {
                this.addInputFiles();
            }
        }

        private void toolStripButtonStart_MouseClick(object sender, EventArgs e)
        {
            // Starting needs at least one row in both the input list and the output list.
            if (listViewInput.Items.Count == 0 ||
                listViewOutput.Items.Count == 0)
            {
                return;
            }

            OnStartJob();
        }

        private void toolStripButtonStop_MouseClick(object sender, EventArgs e)
        {
            OnStopJob();
        }

        private void miniWindow_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::lannera.Properties.Resources.minimum_highlight;
        }

        private void miniWindow_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::lannera.Properties.Resources.minimize_normal;
        }

        private void miniWindow_MouseDown(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::lannera.Properties.Resources.minimize_pressed;
        }

        private void miniWindow_MouseUp(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::lannera.Properties.Resources.minimize_normal;
            // The window minimizes on release, after the image is reset, so the label shows its
            // normal image when the window comes back.
            this.WindowState = FormWindowState.Minimized;
        }

        private void maxWindow_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            // While the window is maximized, this label acts as a restore button and shows the
            // restore images instead.
            if (this.WindowState == FormWindowState.Maximized)
            {
                label.Image = global::lannera.Properties.Resources.restore_pressed;
            }
            else
            {
                label.Image = global::lannera.Properties.Resources.maximum_highlight;
            }
        }

        private void maxWindow_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            if (this.WindowState == FormWindowState.Maximized)
            {
                label.Image = global::lannera.Properties.Resources.restore_normal;
            }
            else
            {
                label.Image = global::lannera.Properties.Resources.maximum_normal;
            }
        }

        private void maxWindow_MouseDown(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            if (this.WindowState == FormWindowState.Maximized)
            {
                label.Image = global::lannera.Properties.Resources.restore_pressed;
            }
            else
            {
                label.Image = global::lannera.Properties.Resources.maximize_pressed;
            }
        }

        private void maxWindow_MouseUp(object sender, EventArgs e)
        {
            // On a primary screen narrower than minWidth, a normal window is not allowed to
            // maximize. A maximized window can still be restored.
            int screenWidth = Screen.PrimaryScreen.Bounds.Width;

            if (screenWidth < minWidth && this.WindowState == FormWindowState.Normal)
            {
                return;
            }

            Label label = (Label)sender;
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                label.Image = global::lannera.Properties.Resources.maximum_normal;
                adjustUIToMaximize(false);
                minimizeCount++;
            }
            else
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                label.Image = global::lannera.Properties.Resources.restore_normal;
                adjustUIToMaximize(true);
                maximizeCount++;
            }
            // After the layout change, the first input column is resized to fit its header.
            listViewInput.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        private void closeWindow_MouseEnter(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::lannera.Properties.Resources.close_highlight;
        }

        private void closeWindow_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;

            label.Image = global::lannera.Properties.Resources.close_normal;
        }

        private void closeWindow_MouseDown(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::lannera.Properties.Resources.close_pressed;
        }

        private void closeWindow_MouseUp(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Image = global::lannera.Properties.Resources.close_highlight;
            // While a job runs, closing asks for confirmation. OK stops the job and waits inside
            // OnStopJob until the controller exits; Cancel leaves the window open.
            if (isEncoding)
            {
                DialogResult res = MessageBox.Show("尚有任务仍在运行，关闭窗口会终止任务，仍然要关闭窗口吗?", "关闭窗口", System.Windows.Forms.MessageBoxButtons.OKCancel);
                if (res == DialogResult.OK)
                {
                    OnStopJob();
                }
                else
                {
                    return;
                }
            }

            // A download thread that is still alive is aborted before the form closes.
            if (downloadThread != null && downloadThread.IsAlive)
            {
                downloadThread.Abort();
            }
            Close();
        }

        /// <summary>
        /// Lets the user drag the window by the menu strip. Releasing mouse capture and sending
        /// WM_SYSCOMMAND with SC_MOVE plus HTCAPTION makes Windows start a move as if the title bar
        /// were pressed. Any exception is swallowed, so a failed drag never reaches the user.
        /// </summary>
        private void menuStrip1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ReleaseCapture();
                SendMessage(this.Handle, NewMainForm.WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
            }
            catch
            {

            }
           
        }

        /// <summary>
        /// The input button keeps its disabled image while a job runs. Its hover, press and release
        /// images change only when the encoder is not RUNNING and isEncoding is false.
        /// </summary>
        private void toolStripButtonInput_MouseEnter(object sender, EventArgs e)
        {
            EncoderControl.JobState jobState = EncoderControl.GetEncoderState();
            if (jobState != EncoderControl.JobState.JOB_STATE_RUNNING && !isEncoding)
            {
                Label label = (Label)sender;
                label.Image = global::lannera.Properties.Resources.Add_button_highlight;
            }
        }

        private void toolStripButtonInput_MouseLeave(object sender, EventArgs e)
        {
            EncoderControl.JobState jobState = EncoderControl.GetEncoderState();
            if (jobState != EncoderControl.JobState.JOB_STATE_RUNNING && !isEncoding)
            {
                Label label = (Label)sender;
                label.Image = global::lannera.Properties.Resources.Add_button_normal;
            }
        }

        private void toolStripButtonInput_MouseDown(object sender, EventArgs e)
        {
            EncoderControl.JobState jobState = EncoderControl.GetEncoderState();
            if (jobState != EncoderControl.JobState.JOB_STATE_RUNNING && !isEncoding)
            {
                Label label = (Label)sender;
                label.Image = global::lannera.Properties.Resources.add_button_pressed;
            }
        }

        private void toolStripButtonInput_MouseUp(object sender, EventArgs e)
        {
            EncoderControl.JobState jobState = EncoderControl.GetEncoderState();
            if (jobState != EncoderControl.JobState.JOB_STATE_RUNNING && !isEncoding)
            {
                Label label = (Label)sender;
                label.Image = global::lannera.Properties.Resources.Add_button_normal;
            }
        }

        /// <summary>
        /// Draws the caption text over the input button at a fixed offset. It uses the disabled
        /// color when the encoder is RUNNING or isEncoding is set.
        /// </summary>
        private void toolStripButtonInput_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            Brush brush;
            EncoderControl.JobState jobState = EncoderControl.GetEncoderState();
            if (jobState == EncoderControl.JobState.JOB_STATE_RUNNING || isEncoding)
            {
                brush = new System.Drawing.SolidBrush(this.disableColor);
            }
            else
            {
                brush = new System.Drawing.SolidBrush(this.enableColor);
            }
            Font drawFont = new Font("Microsoft YaHei", 9, FontStyle.Bold);
            g.DrawString("添加输入", drawFont, brush, new PointF(93, 40));
        }

        /// <summary>
        /// The start button's hover, press and release images change only when the encoder reports
        /// READY and both lists have rows.
        /// </summary>
        private void toolbarStart_MouseEnter(object sender, EventArgs e)
        {
            EncoderControl.JobState jobState = EncoderControl.GetEncoderState();
            if (jobState != EncoderControl.JobState.JOB_STATE_READY)
            {
                return;
            }

            if (listViewInput.Items.Count == 0 ||
                listViewOutput.Items.Count == 0)
            {
                return;
            }

            Label label = (Label)sender;
            label.Image = global::lannera.Properties.Resources.Start_enable_highlight;
        }

        /// <summary>
        /// Shows the tooltip 20 pixels right of and below the control's corner and swaps to the
        /// highlight image. The leave handler hides both.
        /// </summary>
        private void pictureBoxAddInputFile_MouseEnter(object sender, EventArgs e)
        {
            toolTip.Show("添加一个输入文件", this.pictureBoxAddInputFile, new Point(20, 20));
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.addfile_highlight;
        }

        private void pictureBoxAddInputFile_MouseLeave(object sender, EventArgs e)
        {
            toolTip.Hide(this.pictureBoxAddInputFile);
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.addfile_normal;
        }

        private void pictureBoxAddInputFile_MouseDown(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.addfile_pressed;
        }

        private void pictureBoxAddInputFile_MouseUp(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.addfile_normal;
        }

        private void pictureBoxRemoveInputfile_MouseEnter(object sender, EventArgs e)
        {
            toolTip.Show("删除选中的输入文件", this.pictureBoxRemoveInputfile, new Point(20, 20));
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.deletefile_highlight;
        }

        private void pictureBoxRemoveInputfile_MouseLeave(object sender, EventArgs e)
        {
            toolTip.Hide(this.pictureBoxRemoveInputfile);
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.deletefile_normal;
        }

        private void pictureBoxRemoveInputfile_MouseDown(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.deletefile_pressed;
        }

        private void pictureBoxRemoveInputfile_MouseUp(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.deletefile_normal;
        }

        private void pictureBoxRemoveAllInputfile_MouseEnter(object sender, EventArgs e)
        {
            toolTip.Show("删除所有的输入文件", this.pictureBoxRemoveAllInputfile, new Point(20, 20));
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.clearall_highlight;
        }

        private void pictureBoxRemoveAllInputfile_MouseLeave(object sender, EventArgs e)
        {
            toolTip.Hide(this.pictureBoxRemoveAllInputfile);
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.clearall_normal;
        }

        private void pictureBoxRemoveAllInputfile_MouseDown(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.clearicon_pressed;
        }

        private void pictureBoxRemoveAllInputfile_MouseUp(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.clearall_normal;
        }

        private void pictureBoxChangeOutputFolder_MouseEnter(object sender, EventArgs e)
        {
            toolTip.Show("更改输出文件目录", this.pictureBoxChangeOutputFolder, new Point(20, 20));
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.foldericon_highlight;
        }

        private void pictureBoxChangeOutputFolder_MouseLeave(object sender, EventArgs e)
        {
            toolTip.Hide(this.pictureBoxChangeOutputFolder);
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.folder_normal;
        }

        private void pictureBoxChangeOutputFolder_MouseDown(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.folder_icon_pressed;
        }

        private void pictureBoxChangeOutputFolder_MouseUp(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.folder_normal;
        }

        private void pictureBoxAddOutput_MouseEnter(object sender, EventArgs e)
        {
            toolTip.Show("添加一个输出文件", this.pictureBoxAddOutput, new Point(20, 20));
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.addfile_highlight;
        }

        private void pictureBoxAddOutput_MouseLeave(object sender, EventArgs e)
        {
            toolTip.Hide(this.pictureBoxAddOutput);
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.addfile_normal;
        }

        private void pictureBoxAddOutput_MouseDown(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.addfile_pressed;
        }

        private void pictureBoxAddOutput_MouseUp(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.addfile_normal;
        }

        private void pictureBoxRemoveOutput_MouseEnter(object sender, EventArgs e)
        {
            toolTip.Show("删除选中的输出文件", this.pictureBoxRemoveOutput, new Point(20, 20));
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.deletefile_highlight;
        }

        private void pictureBoxRemoveOutput_MouseLeave(object sender, EventArgs e)
        {
            toolTip.Hide(this.pictureBoxRemoveOutput);
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.deletefile_normal;
        }

        /// <summary>
        /// This tooltip is hidden on press as well as on leave.
        /// </summary>
        private void pictureBoxRemoveOutput_MouseDown(object sender, EventArgs e)
        {
            toolTip.Hide(this.pictureBoxRemoveOutput);
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.deletefile_pressed;
        }

        private void pictureBoxRemoveOutput_MouseUp(object sender, EventArgs e)
        {
            PictureBox pictureBox = (PictureBox)sender;
            pictureBox.Image = global::lannera.Properties.Resources.deletefile_normal;
        }

        private void toolbarStart_MouseLeave(object sender, EventArgs e)
        {
            EncoderControl.JobState jobState = EncoderControl.GetEncoderState();
            if (jobState != EncoderControl.JobState.JOB_STATE_READY)
            {
                return;
            }

            if (listViewInput.Items.Count == 0 ||
                listViewOutput.Items.Count == 0)
            {
                return;
            }

            Label label = (Label)sender;
            label.Image = global::lannera.Properties.Resources.Start_enable;
        }

        private void toolStripButtonStart_MouseDown(object sender, EventArgs e)
        {
            EncoderControl.JobState jobState = EncoderControl.GetEncoderState();
            if (jobState != EncoderControl.JobState.JOB_STATE_READY)
            {
                return;
            }

            if (listViewInput.Items.Count == 0 ||
                listViewOutput.Items.Count == 0)
            {
                return;
            }

            Label label = (Label)sender;
            label.Image = global::lannera.Properties.Resources.Start_enable_pressed;
        }

        private void toolStripButtonStart_MouseUp(object sender, EventArgs e)
        {
            EncoderControl.JobState jobState = EncoderControl.GetEncoderState();
            if (jobState != EncoderControl.JobState.JOB_STATE_READY)
            {
                return;
            }

            if (listViewInput.Items.Count == 0 ||
                listViewOutput.Items.Count == 0)
            {
                return;
            }

            Label label = (Label)sender;
            label.Image = global::lannera.Properties.Resources.Start_enable;
        }

        /// <summary>
        /// The start caption's color depends only on whether both the input and output lists have
        /// rows.
        /// </summary>
        private void toolStripButtonStart_Paint(object sender, PaintEventArgs e)
        {
            EncoderControl.GetEncoderState();

            Brush brush;
            if (listViewInput.Items.Count == 0 || listViewOutput.Items.Count == 0)
            {
                brush = new System.Drawing.SolidBrush(this.disableColor);
            }
            else
            {
                brush = new System.Drawing.SolidBrush(this.enableColor);
            }

            Graphics g = e.Graphics;
            Font drawFont = new Font("Microsoft YaHei", 9, FontStyle.Bold);
            g.DrawString("开始", drawFont, brush, new PointF(103, 40));
        }

        /// <summary>
        /// The stop images react only while isEncoding is set. The release handler below tests for
        /// the RUNNING encoder state instead.
        /// </summary>
        private void toolbarStop_MouseEnter(object sender, EventArgs e)
        {
            if (!isEncoding)
            {
                return;
            }

            Label label = (Label)sender;
            label.Image = global::lannera.Properties.Resources.Stop_enable_highlight;

        }

        private void toolbarStop_MouseLeave(object sender, EventArgs e)
        {
            if (!isEncoding)
            {
                return;
            }

            Label label = (Label)sender;
            label.Image = global::lannera.Properties.Resources.Stop_enable;
        }

        private void toolStripButtonStop_MouseDown(object sender, EventArgs e)
        {
            if (!isEncoding)
            {
                return;
            }

            Label label = (Label)sender;
            label.Image = global::lannera.Properties.Resources.Stop_enable_pressed;

        }

        private void toolStripButtonStop_MouseUp(object sender, EventArgs e)
        {
            EncoderControl.JobState jobStatus = EncoderControl.GetEncoderState();
            if (jobStatus != EncoderControl.JobState.JOB_STATE_RUNNING)
            {
                return;
            }

            Label label = (Label)sender;
            label.Image = global::lannera.Properties.Resources.Stop_enable;
        }

        /// <summary>
        /// The stop caption is drawn in the enabled color in every state.
        /// </summary>
        private void toolStripButtonStop_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Brush brush = new System.Drawing.SolidBrush(this.enableColor);
            Font drawFont = new Font("Microsoft YaHei", 9, FontStyle.Bold);
            g.DrawString("停止", drawFont, brush, new PointF(105, 40));
        }

        private void toolsToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            item.ForeColor = blackColor;
        }

        /// <summary>
        /// Keeps the dark text while the menu's drop-down is open, since leaving the item then
        /// still finds Pressed true.
        /// </summary>
        private void toolsToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (toolsToolStripMenuItem.Pressed == false)
            {
                item.ForeColor = whiteColor;
            }
        }

        private void helpToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            item.ForeColor = blackColor;
        }

        private void helpToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (helpToolStripMenuItem.Pressed == false)
            {
                item.ForeColor = whiteColor;
            }
        }

        /// <summary>
        /// Stops the current job. It clears isEncoding at once, asks the controller over the pipe
        /// to stop, sends a cancel analytics event with the progress reached, and waits until the
        /// controller exits. When no job is encoding it returns immediately, so a second call does
        /// nothing.
        /// </summary>
        public void OnStopJob()
        {
            if (isEncoding)
            {
                isEncoding = false;
                // The pipe field is null before ProcessMsg creates it and after its teardown, so
                // the stop request is skipped at those times.
                if (m_pipeToCmd != null)
                {
                    m_pipeToCmd.SendStop();
                }

                EncoderControl.InputProperties inputProperties = EncoderControl.GetInputProperties();

                Dictionary<string, string> statisticsValue = new Dictionary<string, string>();
                // FinishPercent is the last percent ProcessMsg read; for example, 42 becomes 42%.
                statisticsValue.Add("FinishPercent", this.m_percent.ToString() + "%");
                statisticsValue.Add("OutputContainer", this.comboBoxVideoEncoder.Text);
                double hours = 0.0;
                // Duration is converted from milliseconds to hours, so 7,200,000 gives 2.00. Any
                // duration up to 36,000 reports 0.01 instead.
                if (inputProperties.Duration <= 3600 * 10)
                    hours = 0.01;
                else
                    hours = (float)(inputProperties.Duration / (1000f * 60 * 60));
                string durationHours = hours.ToString("#0.00");
                statisticsValue.Add("Duration(H)", "<number>" + durationHours);

                statisticsValue.Add("EncodeDurationRatio", "<number>0.0");

                statisticsValue.Add("ErrorID", "SA0");
                statisticsValue.Add("Status", "Cancel");
                Mixpanel.getInstance().track("EncJobDone", statisticsValue);

                // The wait ends when ProcessMsg sets pController to null or closes it, or the
                // process reports exit. This call blocks the calling thread, which is the UI thread
                // when it comes from a button.
                Process controller = pController;
                // The loop polls a local copy of the field every 200 ms. That way ProcessMsg
                // setting pController to null cannot cause a null dereference between the check
                // and the HasExited call. This blocks the caller for as long as the controller
                // runs.
                try
                {
                    while (controller != null && !controller.HasExited)
                    {
                        Thread.Sleep(200);
                    }
                }
                catch (InvalidOperationException)
                {
                    // ProcessMsg closes the handle only after the controller has exited.
                }
            }
        }

        /// <summary>
        /// Makes the selected input row's job the selected job and refreshes the output and
        /// advanced views for it. m_disableUpdateInput is held true for the whole handler and reset
        /// at the end.
        /// </summary>
        private void listViewInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_disableUpdateInput = true;
            // Incremented on every selection change, including a change to no selection. The value
            // is stamped on the job's first output below, so each selection carries a new number.
            outputSectionSelectedValue++;

            // With no row selected, selectedJob keeps its previous job, and the rest of the
            // handler refreshes the views for that job.
            if (listViewInput.SelectedIndices.Count > 0)
            {
                JobFile.JobMan.jobMan.selectedJob = (JobFile.Top)listViewInput.SelectedItems[0].Tag;
                currentListViewInputItem = listViewInput.SelectedItems[0];
                lastValidInputSection = JobFile.JobMan.jobMan.selectedJob.InputSection;

                int index = listViewInput.SelectedIndices[0];
                // Scrolls the list so the newly selected row is visible.
                listViewInput.EnsureVisible(index);
            }
            if (!m_disableUpdateOutput)
            {
                if (JobFile.JobMan.jobMan.selectedJob.InputSection.GetFileInput().Filename.Length != 0 && JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs.Count != 0)
                {
                    JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs[0].selectedValue = outputSectionSelectedValue;
                }
                JobFilesToOutput();
            }
            UpdataAdvancedInputSettings();

            // Resetting the producer is skipped for a job with no input file name, while encoding,
            // and during a batch add.
            if (JobFile.JobMan.jobMan.selectedJob.InputSection.GetFileInput().Filename.Length != 0 && !isEncoding && !isInBatchAdd)
            {
                EncoderControl.DelayedResetProducerToStopped();
            }
            DisplayError();
            m_disableUpdateInput = false;
        }
    }
}
