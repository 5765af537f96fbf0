/*
 * Lets the user choose what the selected encoding job reads from: a list of file rows, a capture
 * audio/video device pair, or a network stream, each on its own tab page. The first file row is
 * bound to JobMan.jobMan.selectedJob, and each row added later creates a new Top job that is
 * appended to JobMan.jobMan.listJobs. Selecting a tab writes the input type into the selected job,
 * resets the producer, and then calls JobFileToWidgets, which copies the job's values back into
 * the widgets. The counters DisableEvents and DisableCheckFormValues are raised around
 * programmatic widget changes, so that change handlers do not write those values back into the
 * job. CheckFormValues recomputes which widgets are enabled, and UpdateDeviceList refreshes both
 * device combos from the encoder.
 */
namespace lannera
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using JobFile;
    using System.IO;

    using HelixProducerLib;

    using lannera.Properties;
    using System.Management;

    public class InputSourceControl : UserControl
    {
        /// <summary>
        /// First entry of both device combos, so a combo index is always the device index plus one,
        /// and a stored device index of -1 means no device is selected.
        /// </summary>
        private const string None = "无";
        private const string SDP_INPUT = "MPEG-4/RTP SDP File";
        private const string RTSP_ANNOUNCE_INPUT = "MPEG-4/RTP via RTSP Announce";
        /// <summary>
        /// Only RTSP_INPUT and the two transport stream labels are put into comboInputType. They
        /// also serve as switch cases in RaiseSelectedNetworkInputControl and are used to find the
        /// combo index in JobFileToWidgets.
        /// </summary>
        private const string RTSP_INPUT = "MPEG-4/RTSP";
        private const string SAP_ANNOUNCE_INPUT = "MPEG-4/RTP via SAP Announce";
        private const string MPTS_UNICAST_INPUT = "MPEG-1/2 Transport Stream - Unicast";
        private const string MPTS_MULTICAST_INPUT = "MPEG-1/2 Transport Stream - Multicast";


        /// <summary>
        /// Vertical position given to InitComponent for the first file row.
        /// </summary>
        private const int INPUT_COMBO_START_OFF = 23;
        /// <summary>
        /// Vertical spacing between file rows, so row n is placed at n * 72 + 23. For example, the
        /// third row (index 2) goes at 167.
        /// </summary>
        private const int INPUT_COMBO_SIZE = 72;

        private System.ComponentModel.IContainer components;
        private TabControl tabControl;
        private System.Windows.Forms.TabPage tabFile;
        private System.Windows.Forms.TabPage tabBatch;
        private System.Windows.Forms.TabPage tabCaptureDevice;
        private System.Windows.Forms.TabPage tabNetworkCapture;
        private ImageList imageList;
        private MaskedTextBox maskedDuration;
        private CheckBox checkDuration;
        private Label audioLabel;
        private Button inputVideoDeviceBrowse;
        private Label videoLabel;
        private Button inputAudioDeviceBrowse;
        private ComboBox inputVideoDevice;
        private ComboBox inputAudioDevice;
        private ContextMenuStrip contextMenu;
        private ToolTip toolTip;
        private ComboBox comboInputType;
        private Label labelInputType;
        private InputSourceNetworkMulticastMPTS controlNetworkURLMulticast;
        private InputSourceNetworkMPTS controlNetworkURLUnicast;
        private InputSourceNetworkSAP controlNetworkSAP;
        private InputSourceNetworkSDP controlNetworkSDP;
        private InputSourceNetworkRTSPAnnounce controlNetworkRTSPAnnounce;
        private InputSourceNetworkRTSP controlNetworkRTSP;
        private Button buttonAddInputSource;
        private Label labelAdd;
        private Button buttonRemoveOutput;
        private Label labelDelete;

        public static InputSourceControl InputSource;

        // Callbacks
        public delegate void OnPositionChanged(bool startEnabled, bool stopEnabled);

        public delegate void OnBatchInputChanged();

        private OnPositionChanged mOnPositionChangedEvent;
        /// <summary>
        /// Backing delegate for OnInputChangedEvent, invoked by UpdateJobs.
        /// </summary>
        private OnBatchInputChanged mOnBatchInputChangedEvent;

        /// <summary>
        /// Last device list shown in the combo, including the None entry. UpdateAudioDeviceList
        /// compares it as a joined string to decide whether to rebuild the combo.
        /// </summary>
        public List<string> KnownAudioDevices = new List<string>();
        public List<string> KnownVideoDevices = new List<string>();

        #region IDisposable Members
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// While above zero, the two device SelectedIndexChanged handlers return without writing to
        /// the job. CheckFormValues only logs the state and still runs.
        /// </summary>
        private int DisableCheckFormValues = 0;
        /// <summary>
        /// Counter rather than flag, so nested increments and decrements balance. While above zero,
        /// tab selection, JobFileToWidgets, duration text edits and input type changes return
        /// early.
        /// </summary>
        private int DisableEvents = 0;
        /// <summary>
        /// Set while a device property dialog is open, so CheckFormValues keeps both browse buttons
        /// disabled.
        /// </summary>
        private bool ForceDeviceDialogDisabled = false;

        #region Windows.Forms Controler
        /// <summary>
        /// Wires tabControl.Selecting to tabControl1_Selecting and tabControl.DragDrop to
        /// tabFile_DragDrop. The image list's index 0 is the unchecked mark and index 1 the checked
        /// mark; tabs use these to show the active input. The duration mask excludes prompts and
        /// literals, so its text is the bare digits.
        /// </summary>
        private void InitializeComponent()
        {
            #region Define components
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputSourceControl));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabFile = new System.Windows.Forms.TabPage();
            this.buttonAddInputSource = new System.Windows.Forms.Button();
            this.tabCaptureDevice = new System.Windows.Forms.TabPage();
            this.maskedDuration = new System.Windows.Forms.MaskedTextBox();
            this.checkDuration = new System.Windows.Forms.CheckBox();
            this.audioLabel = new System.Windows.Forms.Label();
            this.inputVideoDeviceBrowse = new System.Windows.Forms.Button();
            this.videoLabel = new System.Windows.Forms.Label();
            this.inputAudioDeviceBrowse = new System.Windows.Forms.Button();
            this.inputVideoDevice = new System.Windows.Forms.ComboBox();
            this.inputAudioDevice = new System.Windows.Forms.ComboBox();
            this.tabNetworkCapture = new System.Windows.Forms.TabPage();
            this.comboInputType = new System.Windows.Forms.ComboBox();
            this.labelInputType = new System.Windows.Forms.Label();
            this.controlNetworkRTSP = new InputSourceNetworkRTSP();
            this.controlNetworkURLMulticast = new InputSourceNetworkMulticastMPTS();
            this.controlNetworkURLUnicast = new InputSourceNetworkMPTS();
            this.tabBatch = new System.Windows.Forms.TabPage();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.controlNetworkSAP = new InputSourceNetworkSAP();
            this.controlNetworkSDP = new InputSourceNetworkSDP();
            this.controlNetworkRTSPAnnounce = new InputSourceNetworkRTSPAnnounce();
            this.labelAdd = new System.Windows.Forms.Label();
            this.buttonRemoveOutput = new System.Windows.Forms.Button();
            this.labelDelete = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tabFile.SuspendLayout();
            this.tabCaptureDevice.SuspendLayout();
            this.tabNetworkCapture.SuspendLayout();
            this.SuspendLayout();
            #endregion

            #region tabControl
            this.tabControl.Controls.Add(this.tabFile);
            this.tabControl.Controls.Add(this.tabCaptureDevice);
            this.tabControl.Controls.Add(this.tabNetworkCapture);
            this.tabControl.Controls.Add(this.tabBatch);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ImageList = this.imageList;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(410, 181);
            this.tabControl.TabIndex = 0;
            this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            this.tabControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.tabFile_DragDrop);
            #endregion

            #region tabFile
            this.tabFile.AutoScroll = true;
            this.tabFile.BackColor = System.Drawing.Color.White;
            this.tabFile.Controls.Add(this.buttonRemoveOutput);
	    this.tabFile.Controls.Add(this.labelDelete);
	    this.tabFile.Controls.Add(this.labelAdd);
            this.tabFile.Controls.Add(this.buttonAddInputSource);
            this.tabFile.ImageIndex = 1;
            this.tabFile.Location = new System.Drawing.Point(4, 23);
            this.tabFile.Name = "tabFile";
            this.tabFile.Padding = new System.Windows.Forms.Padding(3);
            this.tabFile.Size = new System.Drawing.Size(402, 154);
            this.tabFile.TabIndex = 0;
            this.tabFile.Text = "文件";
            this.tabFile.UseVisualStyleBackColor = true;
            //
            // buttonAddInputSource
            //
            this.buttonAddInputSource.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddInputSource.Image")));
            this.buttonAddInputSource.Location = new System.Drawing.Point(6, 0);
            this.buttonAddInputSource.Name = "buttonAddInputSource";
            this.buttonAddInputSource.Size = new System.Drawing.Size(24, 23);
            this.buttonAddInputSource.TabIndex = 36;
            this.toolTip.SetToolTip(this.buttonAddInputSource, "添加输出");
            this.buttonAddInputSource.UseVisualStyleBackColor = true;
            this.buttonAddInputSource.Click += new System.EventHandler(this.buttonAddInputSource_Click);
            // 
            // buttonRemoveOutput
            // 
            this.buttonRemoveOutput.Image = global::lannera.Properties.Resources.rp_delete_norm_16;
            this.buttonRemoveOutput.Location = new System.Drawing.Point(103, 0);
            this.buttonRemoveOutput.Name = "buttonRemoveOutput";
            this.buttonRemoveOutput.Size = new System.Drawing.Size(24, 23);
            this.buttonRemoveOutput.TabIndex = 38;
            this.toolTip.SetToolTip(this.buttonRemoveOutput, "删除");
            this.buttonRemoveOutput.UseVisualStyleBackColor = true;
            this.buttonRemoveOutput.Click += new System.EventHandler(this.buttonRemoveOutput_Click);
            //
            // labelAdd
            //
            this.labelAdd.AutoSize = true;
            this.labelAdd.Location = new System.Drawing.Point(39, 5);
            this.labelAdd.Name = "labelAdd";
            this.labelAdd.Size = new System.Drawing.Size(55, 13);
            this.labelAdd.TabIndex = 37;
            this.labelAdd.Text = "添加文件";

            // 
            // labelDelete
            // 
            this.labelDelete.AutoSize = true;
            this.labelDelete.Location = new System.Drawing.Point(136, 5);
            this.labelDelete.Name = "labelDelete";
            this.labelDelete.Size = new System.Drawing.Size(55, 13);
            this.labelDelete.TabIndex = 37;
            this.labelDelete.Text = "清空列表";
            #endregion

            #region tabCaptureDevice
            this.tabCaptureDevice.BackColor = System.Drawing.Color.White;
            this.tabCaptureDevice.Controls.Add(this.maskedDuration);
            this.tabCaptureDevice.Controls.Add(this.checkDuration);
            this.tabCaptureDevice.Controls.Add(this.audioLabel);
            this.tabCaptureDevice.Controls.Add(this.inputVideoDeviceBrowse);
            this.tabCaptureDevice.Controls.Add(this.videoLabel);
            this.tabCaptureDevice.Controls.Add(this.inputAudioDeviceBrowse);
            this.tabCaptureDevice.Controls.Add(this.inputVideoDevice);
            this.tabCaptureDevice.Controls.Add(this.inputAudioDevice);
            this.tabCaptureDevice.ImageIndex = 0;
            this.tabCaptureDevice.Location = new System.Drawing.Point(4, 23);
            this.tabCaptureDevice.Name = "tabCaptureDevice";
            this.tabCaptureDevice.Size = new System.Drawing.Size(402, 154);
            this.tabCaptureDevice.TabIndex = 2;
            this.tabCaptureDevice.Text = "USB/采集设备";
            this.tabCaptureDevice.UseVisualStyleBackColor = true;
            // 
            // maskedDuration
            // 
            this.maskedDuration.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedDuration.Location = new System.Drawing.Point(134, 52);
            this.maskedDuration.Mask = "00h 00m 00s";
            this.maskedDuration.Name = "maskedDuration";
            this.maskedDuration.Size = new System.Drawing.Size(100, 20);
            this.maskedDuration.TabIndex = 26;
            this.maskedDuration.Text = "00000000";
            this.maskedDuration.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.maskedDuration.TextChanged += new System.EventHandler(this.maskedDuration_TextChanged);
            // 
            // checkDuration
            // 
            this.checkDuration.AutoSize = true;
            this.checkDuration.Location = new System.Drawing.Point(62, 54);
            this.checkDuration.Name = "checkDuration";
            this.checkDuration.Size = new System.Drawing.Size(74, 17);
            this.checkDuration.TabIndex = 25;
            this.checkDuration.Text = "采集时长";
            this.checkDuration.UseVisualStyleBackColor = true;
            this.checkDuration.CheckedChanged += new System.EventHandler(this.checkDuration_CheckedChanged);
            // 
            // audioLabel
            // 
            this.audioLabel.AutoSize = true;
            this.audioLabel.Location = new System.Drawing.Point(3, 5);
            this.audioLabel.Name = "audioLabel";
            this.audioLabel.Size = new System.Drawing.Size(34, 13);
            this.audioLabel.TabIndex = 10;
            this.audioLabel.Text = "音频:";
            // 
            // inputVideoDeviceBrowse
            // 
            this.inputVideoDeviceBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.inputVideoDeviceBrowse.Image = lannera.Properties.Resources.rp_vid_norm_16;
            this.inputVideoDeviceBrowse.Location = new System.Drawing.Point(160, 26);
            this.inputVideoDeviceBrowse.Name = "inputVideoDeviceBrowse";
            this.inputVideoDeviceBrowse.Size = new System.Drawing.Size(29, 23);
            this.inputVideoDeviceBrowse.TabIndex = 24;
            this.toolTip.SetToolTip(this.inputVideoDeviceBrowse, "配置视频设备");
            this.inputVideoDeviceBrowse.UseVisualStyleBackColor = true;
            this.inputVideoDeviceBrowse.Click += new System.EventHandler(this.inputVideoDeviceBrowse_Click);
            // 
            // videoLabel
            // 
            this.videoLabel.AutoSize = true;
            this.videoLabel.Location = new System.Drawing.Point(3, 33);
            this.videoLabel.Name = "videoLabel";
            this.videoLabel.Size = new System.Drawing.Size(34, 13);
            this.videoLabel.TabIndex = 11;
            this.videoLabel.Text = "视频:";
            // 
            // inputAudioDeviceBrowse
            // 
            this.inputAudioDeviceBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.inputAudioDeviceBrowse.Image = lannera.Properties.Resources.rp_sound_norm_16;
            this.inputAudioDeviceBrowse.Location = new System.Drawing.Point(160, 2);
            this.inputAudioDeviceBrowse.Name = "inputAudioDeviceBrowse";
            this.inputAudioDeviceBrowse.Size = new System.Drawing.Size(29, 23);
            this.inputAudioDeviceBrowse.TabIndex = 21;
            this.toolTip.SetToolTip(this.inputAudioDeviceBrowse, "配置音频设备");
            this.inputAudioDeviceBrowse.UseVisualStyleBackColor = true;
            this.inputAudioDeviceBrowse.Click += new System.EventHandler(this.inputAudioDeviceBrowse_Click);
            // 
            // inputVideoDevice
            // 
            this.inputVideoDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.inputVideoDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.inputVideoDevice.FormattingEnabled = true;
            this.inputVideoDevice.Location = new System.Drawing.Point(62, 27);
            this.inputVideoDevice.Name = "inputVideoDevice";
            this.inputVideoDevice.Size = new System.Drawing.Size(94, 21);
            this.inputVideoDevice.TabIndex = 23;
            this.inputVideoDevice.SelectedIndexChanged += new System.EventHandler(this.inputVideoDevice_SelectedIndexChanged);
            // 
            // inputAudioDevice
            // 
            this.inputAudioDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.inputAudioDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.inputAudioDevice.FormattingEnabled = true;
            this.inputAudioDevice.Location = new System.Drawing.Point(62, 3);
            this.inputAudioDevice.Name = "inputAudioDevice";
            this.inputAudioDevice.Size = new System.Drawing.Size(94, 21);
            this.inputAudioDevice.TabIndex = 20;
            this.inputAudioDevice.SelectedIndexChanged += new System.EventHandler(this.inputAudioDevice_SelectedIndexChanged);
            #endregion

            #region tabNetworkCapture
            this.tabNetworkCapture.BackColor = System.Drawing.Color.White;
            this.tabNetworkCapture.Controls.Add(this.comboInputType);
            this.tabNetworkCapture.Controls.Add(this.labelInputType);
            this.tabNetworkCapture.Controls.Add(this.controlNetworkRTSP);
            this.tabNetworkCapture.Controls.Add(this.controlNetworkURLMulticast);
            this.tabNetworkCapture.Controls.Add(this.controlNetworkURLUnicast);
            this.tabNetworkCapture.ImageIndex = 0;
            this.tabNetworkCapture.Location = new System.Drawing.Point(4, 23);
            this.tabNetworkCapture.Name = "tabNetworkCapture";
            this.tabNetworkCapture.Size = new System.Drawing.Size(402, 154);
            this.tabNetworkCapture.TabIndex = 3;
            this.tabNetworkCapture.Text = "网络";
            this.tabNetworkCapture.UseVisualStyleBackColor = true;
            // 
            // comboInputType
            // 
            this.comboInputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInputType.FormattingEnabled = true;
            this.comboInputType.Location = new System.Drawing.Point(70, 3);
            this.comboInputType.Name = "comboInputType";
            this.comboInputType.Size = new System.Drawing.Size(300, 21);
            this.comboInputType.TabIndex = 1;
            this.comboInputType.SelectedValueChanged += new System.EventHandler(this.comboInputType_SelectedValueChanged);
            // 
            // labelInputType
            // 
            this.labelInputType.AutoSize = true;
            this.labelInputType.Location = new System.Drawing.Point(3, 7);
            this.labelInputType.Name = "labelInputType";
            this.labelInputType.Size = new System.Drawing.Size(58, 13);
            this.labelInputType.TabIndex = 0;
            this.labelInputType.Text = "输入类型:";
            // 
            // controlNetworkRTSP
            // 
            this.controlNetworkRTSP.Location = new System.Drawing.Point(0, 26);
            this.controlNetworkRTSP.Name = "controlNetworkRTSP";
            this.controlNetworkRTSP.Size = new System.Drawing.Size(402, 150);
            this.controlNetworkRTSP.TabIndex = 3;
            // 
            // controlNetworkURLMulticast
            // 
            this.controlNetworkURLMulticast.Location = new System.Drawing.Point(0, 26);
            this.controlNetworkURLMulticast.Name = "controlNetworkURLMulticast";
            this.controlNetworkURLMulticast.Size = new System.Drawing.Size(402, 150);
            this.controlNetworkURLMulticast.TabIndex = 2;
            this.controlNetworkURLMulticast.Visible = false;
            // 
            // controlNetworkURLUnicast
            // 
            this.controlNetworkURLUnicast.Location = new System.Drawing.Point(0, 26);
            this.controlNetworkURLUnicast.Name = "controlNetworkURLUnicast";
            this.controlNetworkURLUnicast.Size = new System.Drawing.Size(402, 150);
            this.controlNetworkURLUnicast.TabIndex = 2;
            this.controlNetworkURLUnicast.Visible = false;
            #endregion

            #region tabBatch
            // 
            // tabBatch
            // 
            this.tabBatch.Location = new System.Drawing.Point(4, 23);
            this.tabBatch.Name = "tabBatch";
            this.tabBatch.Size = new System.Drawing.Size(402, 154);
            this.tabBatch.TabIndex = 1;
            this.tabBatch.UseVisualStyleBackColor = true;
            #endregion
            // 
            // imageList
            // 
            this.imageList.Images.AddStrip((System.Drawing.Image)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "opt_unchecked.png");
            this.imageList.Images.SetKeyName(1, "opt_checked.png");
            // 
            // contextMenu
            // 
            this.contextMenu.Name = "contextAudioDialog";
            this.contextMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // controlNetworkSAP
            // 
            this.controlNetworkSAP.Location = new System.Drawing.Point(0, 26);
            this.controlNetworkSAP.Name = "controlNetworkSAP";
            this.controlNetworkSAP.Size = new System.Drawing.Size(402, 150);
            this.controlNetworkSAP.TabIndex = 4;
            // 
            // controlNetworkSDP
            // 
            this.controlNetworkSDP.Location = new System.Drawing.Point(0, 26);
            this.controlNetworkSDP.Name = "controlNetworkSDP";
            this.controlNetworkSDP.Size = new System.Drawing.Size(402, 150);
            this.controlNetworkSDP.TabIndex = 8;
            // 
            // controlNetworkRTSPAnnounce
            // 
            this.controlNetworkRTSPAnnounce.Location = new System.Drawing.Point(0, 26);
            this.controlNetworkRTSPAnnounce.Name = "controlNetworkRTSPAnnounce";
            this.controlNetworkRTSPAnnounce.Size = new System.Drawing.Size(402, 150);
            this.controlNetworkRTSPAnnounce.TabIndex = 3;
            // 
            // InputSourceControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "InputSourceControl";
            this.Size = new System.Drawing.Size(410, 181);
            this.tabControl.ResumeLayout(false);
            this.tabFile.ResumeLayout(false);
            this.tabFile.PerformLayout();
            this.tabCaptureDevice.ResumeLayout(false);
            this.tabCaptureDevice.PerformLayout();
            this.tabNetworkCapture.ResumeLayout(false);
            this.tabNetworkCapture.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Subscription is serialized: MethodImplOptions.Synchronized takes the instance lock
        /// during each add and remove.
        /// </summary>
        public event OnPositionChanged OnPositionChangedEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                mOnPositionChangedEvent += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                mOnPositionChangedEvent -= value;
            }
        }

        /// <summary>
        /// Subscribers are stored in mOnBatchInputChangedEvent and called by UpdateJobs.
        /// </summary>
        public event OnBatchInputChanged OnInputChangedEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                mOnBatchInputChangedEvent += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                mOnBatchInputChangedEvent -= value;
            }
        }

        public InputSourceControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The first row reuses the job that is already selected instead of creating a new Top,
            // then registers it in listJobs and places it at the first row offset.
            listInputs = new List<InputFileComboSet>();
            InputFileComboSet input = new InputFileComboSet(this);
            input.AddToControler(tabFile.Controls);
            input.job = JobMan.jobMan.selectedJob;
            JobMan.jobMan.listJobs.Add(input.job);
            listInputs.Add(input);
            input.InitComponent(INPUT_COMBO_START_OFF);

            // Every row's chooser button reports to the same handler, which uses the button to
            // find the row that was clicked.
            input.FileChooserButton.FilenameChosen += new FileChooserButton.FilenameChosenEvent(fileChooserButton_FilenameChosen);


            // Disable events in controls (by changing 0 to 1)
            DisableEvents++;

            // The batch tab is always removed, so it can never be selected through this control.
            tabControl.TabPages.Remove(tabBatch);

            // When IP ingest is disabled, the network tab is removed and comboInputType stays
            // empty.
            if (!SKU.EnableIPIngestGUI)
            {
                tabControl.TabPages.Remove(tabNetworkCapture);
            }
            else
            {
                if (SKU.EnableRTSPInput)
                {
                    comboInputType.Items.Add(RTSP_INPUT);
                }
                if (SKU.EnableTSInput)
                {
                    comboInputType.Items.Add(MPTS_UNICAST_INPUT);
                    comboInputType.Items.Add(MPTS_MULTICAST_INPUT);
                }

                // Selecting the first entry raises SelectedValueChanged. That handler returns
                // early because DisableEvents was raised above, so construction changes no job.
                comboInputType.SelectedIndex = 0;
            }

            // Re-enable events in controls (by changing 1 to 0)
            DisableEvents--;
        }

        /// <summary>
        /// Each combo is rebuilt only when the encoder's device names differ from the ones already
        /// shown.
        /// </summary>
        public void UpdateDeviceList()
        {
            UpdateAudioDeviceList();
            UpdateVideoDeviceList();
        }

        /// <summary>
        /// Recomputes enabled states only; it changes no job values. While the encoder runs, it
        /// disables just the first row and stops. Otherwise it re-enables any disabled row and
        /// makes the duration field follow its checkbox.
        /// </summary>
        public void CheckFormValues()
        {
            Console.WriteLine("INPUT_SOURCE_CHECK_FORM_VALUES");
            if (DisableCheckFormValues > 0)
                Console.WriteLine("    disabled");

            if (EncoderControl.IsEncoderRunning())
            {
                listInputs[0].Enable(false);
                return;
            }

            foreach(InputFileComboSet combo in listInputs)
            {
                if (!combo.mb_enable)
                    combo.Enable(true);
            }

            bool disable_durations = Program.DisableDurationEditField;
            if(checkDuration.Checked)
            {
                maskedDuration.Enabled = true;
            }
            else
            {
                maskedDuration.Enabled = false;
            }

            // A browse button needs a real device (index above 0, past None) and no device dialog
            // already open.
            inputAudioDeviceBrowse.Enabled = inputAudioDevice.SelectedIndex > 0 && !ForceDeviceDialogDisabled;
            inputVideoDeviceBrowse.Enabled = inputVideoDevice.SelectedIndex > 0 && !ForceDeviceDialogDisabled;

            return;
        }

        /// <summary>
        /// Joins the items with ", ", giving "" for an empty list. For example, ["A","B"] gives "A,
        /// B". Used to compare device lists by content.
        /// </summary>
        private string ListToString(List<string> list)
        {
            string ret = "";

            foreach (string s in list)
            {
                if (ret != "")
                    ret += ", ";
                ret += s;
            }

            return ret;
        }

        private void UpdateAudioDeviceList()
        {
            // When the job has no capture input, idx stays 0 and the first real device is selected
            // if one exists.
            CaptureInput cinput = JobMan.jobMan.selectedJob.InputSection.GetCaptureInput();

            List<string> new_audio_devices = new List<string>();
            int idx = 0;

            // Read before the combo is cleared, because clearing can raise
            // inputAudioDevice_SelectedIndexChanged, which would write -1 into AudioDeviceIndex.
            if (cinput != null)
                idx = cinput.AudioDeviceIndex;

            // Asks the encoder to enumerate the devices again before their names are read.
            EncoderControl.UpdateAudioDevices();

            new_audio_devices.Add(None);
            new_audio_devices.AddRange(EncoderControl.GetAudioDevices());

            string s1 = ListToString(new_audio_devices);
            string s2 = ListToString(KnownAudioDevices);

            // With an unchanged list nothing is touched, so the user's current selection survives
            // periodic refreshes.
            if(s1 != s2)
            {
                inputAudioDevice.SelectedIndex = -1;
                inputAudioDevice.Items.Clear();
                foreach(string s in new_audio_devices)
                {
                    inputAudioDevice.Items.Add(s);
                }
                KnownAudioDevices = new_audio_devices;

                // Example: AudioDeviceIndex 2 with three devices gives 4 items; 4 > 3, so index 3
                // is selected. With AudioDeviceIndex 3 the test fails, the selection stays -1, and
                // the code below falls back to None.
                if (inputAudioDevice.Items.Count > (idx + 1))
                {
                    inputAudioDevice.SelectedIndex = (idx + 1);
                }


                // selection not found with correct name?
                if (inputAudioDevice.SelectedIndex == -1)
                {
                    inputAudioDevice.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Same as the audio version, using VideoDeviceIndex and the video device combo.
        /// </summary>
        private void UpdateVideoDeviceList()
        {
            CaptureInput cinput = JobMan.jobMan.selectedJob.InputSection.GetCaptureInput();

            List<string> new_video_devices = new List<string>();

            int idx = 0;

            if (cinput != null)
                idx = cinput.VideoDeviceIndex;

            EncoderControl.UpdateVideoDevices();

            new_video_devices.Add(None);
            new_video_devices.AddRange(EncoderControl.GetVideoDevices());

            string s1 = ListToString(new_video_devices);
            string s2 = ListToString(KnownVideoDevices);

            if (s1 != s2)
            {
                inputVideoDevice.SelectedIndex = -1;
                inputVideoDevice.Items.Clear();
                foreach (string s in new_video_devices)
                {
                    inputVideoDevice.Items.Add(s);
                }
                KnownVideoDevices = new_video_devices;

                if (inputVideoDevice.Items.Count > (idx + 1))
                {
                    inputVideoDevice.SelectedIndex = (idx + 1);
                }

                // selection not found with correct name?
                if (inputVideoDevice.SelectedIndex == -1)
                {
                    inputVideoDevice.SelectedIndex = 0;
                }
            }
        }

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // The check marks are updated before the DisableEvents test, so they also follow tab
            // changes made by code.
            tabFile.ImageIndex = 0;
            tabBatch.ImageIndex = 0;
            tabCaptureDevice.ImageIndex = 0;
            tabNetworkCapture.ImageIndex = 0;

            if (e.TabPage == tabFile)
            {
                tabFile.ImageIndex = 1;
            }
            else if (e.TabPage == tabCaptureDevice)
            {
                tabCaptureDevice.ImageIndex = 1;
            }
            else if (e.TabPage == tabNetworkCapture && SKU.EnableIPIngestGUI)
            {
                tabNetworkCapture.ImageIndex = 1;
            }

            if (DisableEvents > 0)
                return;


            MainForm.ResetFocusWorkaround();
            e.TabPage.ImageIndex = 1;

            if (e.TabPage == tabFile)
            {
                // Each tab stores its input type in the selected job. The producer is then reset
                // and the widgets reloaded from the job.
                JobMan.jobMan.selectedJob.InputSection.CurrentInputType = JobFile.InputSection.InputTypeEnum.FileInput;
            }
            else if (e.TabPage == tabCaptureDevice)
            {
                JobMan.jobMan.selectedJob.InputSection.CurrentInputType = JobFile.InputSection.InputTypeEnum.CaptureInput;
            }
            else if (e.TabPage == tabBatch)
            {
                JobMan.jobMan.selectedJob.InputSection.CurrentInputType = JobFile.InputSection.InputTypeEnum.BatchFileInput;
            }
            else if (e.TabPage == tabNetworkCapture && SKU.EnableIPIngestGUI)
            {
                // Restores the last network type, which RaiseSelectedNetworkInputControl then
                // replaces with the type chosen in comboInputType.
                JobMan.jobMan.selectedJob.InputSection.CurrentInputType = JobMan.jobMan.selectedJob.InputSection.LastKnownNetworkInputType;
                RaiseSelectedNetworkInputControl();
            }

            // essentialy - every time we switch between tabs, the
            // producer doesn't know what to encode.
            EncoderControl.ResetProducerToStopped();


            JobFileToWidgets();
        }

        /// <summary>
        /// Copies the selected job's current input into the widgets of its tab. DisableEvents stays
        /// raised for the whole switch, so text and value handlers do not write back into the job.
        /// </summary>
        public void JobFileToWidgets()
        {
            if (DisableEvents > 0)
                return;


            DisableEvents++;
            // Cast below to the concrete network input class that matches CurrentInputType.
            Input input = JobMan.jobMan.selectedJob.InputSection.CurrentInput;
            switch (JobMan.jobMan.selectedJob.InputSection.CurrentInputType)
            {

                case JobFile.InputSection.InputTypeEnum.FileInput:
                {
                    JobFile.FileInput finput = JobMan.jobMan.selectedJob.InputSection.GetFileInput();
                    DisableCheckFormValues++;
                    // A selected job that no row holds (after New, Open or an edit in the XML tab)
                    // takes the place of the first row's job, in the rows and in listJobs.
                    if (!listInputs.Exists(delegate (InputFileComboSet row) { return row.job == JobMan.jobMan.selectedJob; }))
                    {
                        JobMan.jobMan.listJobs[JobMan.jobMan.listJobs.IndexOf(listInputs[0].job)] = JobMan.jobMan.selectedJob;
                        listInputs[0].ShowJob(JobMan.jobMan.selectedJob);
                    }
                    DisableCheckFormValues--;
                }
                break;

            case JobFile.InputSection.InputTypeEnum.CaptureInput:
                {
                    JobFile.CaptureInput cinput = JobMan.jobMan.selectedJob.InputSection.GetCaptureInput();
                    DisableCheckFormValues++;

                    // Maps the stored index to a combo index. A stored -1 selects None (index 0),
                    // and an index past the end also selects None; for example, 5 with 3 items
                    // falls back to 0. DisableCheckFormValues keeps the change handlers from
                    // storing the index again.
                    if (cinput.VideoDeviceIndex +1 < inputVideoDevice.Items.Count && cinput.VideoDeviceIndex + 1 >= 0)
                    {
                        inputVideoDevice.SelectedIndex = cinput.VideoDeviceIndex + 1;
                    }
                    else
                    {
                        inputVideoDevice.SelectedIndex = 0;
                    }
                    if (cinput.AudioDeviceIndex + 1 < inputAudioDevice.Items.Count && cinput.AudioDeviceIndex + 1 >= 0)
                    {
                        inputAudioDevice.SelectedIndex = cinput.AudioDeviceIndex + 1;
                    }
                    else
                    {
                        inputAudioDevice.SelectedIndex = 0;
                    }
                    DisableCheckFormValues--;

                    // checkDuration_CheckedChanged does not test DisableEvents, so this assignment
                    // writes the same value back to the job and reruns CheckFormValues.
                    checkDuration.Checked = cinput.DurationEnabled;

                    // The matching TextChanged handler returns early because DisableEvents is
                    // raised.
                    maskedDuration.Text = Utils.DoubleToMaskedDuration(cinput.Duration, false);
                }
                break;
                case JobFile.InputSection.InputTypeEnum.NetworkRTSPInput:
                {
                    if (SKU.EnableIPIngestGUI && SKU.EnableRTSPInput)
                    {
                        JobFile.NetworkRTSPInput ninput =
                            (JobFile.NetworkRTSPInput)input;

                        // Lowered to zero only while the type combo is set, so its handler can
                        // show the matching panel. If the index actually changes, this re-enters
                        // JobFileToWidgets once; that nested call finds the index already set, so
                        // no further event fires.
                        DisableEvents--;
                        comboInputType.SelectedIndex =
                            comboInputType.Items.IndexOf(RTSP_INPUT);
                        DisableEvents++;

                        controlNetworkRTSP.JobFileToWidgets(ninput);
                    }
                }
                break;
                case JobFile.InputSection.InputTypeEnum.NetworkMulticastMPTSInput:
                {
                    if (SKU.EnableIPIngestGUI && SKU.EnableTSInput)
                    {
                        JobFile.NetworkMulticastMPTSInput ninput =
                            (JobFile.NetworkMulticastMPTSInput)input;

                        DisableEvents--;
                        comboInputType.SelectedIndex =
                            comboInputType.Items.IndexOf(MPTS_MULTICAST_INPUT);
                        DisableEvents++;

                        controlNetworkURLMulticast.JobFileToWidgets(ninput);
                    }
                }
                break;
            case JobFile.InputSection.InputTypeEnum.NetworkMPTSInput:
                {
                    if (SKU.EnableIPIngestGUI && SKU.EnableTSInput)
                    {
                        JobFile.NetworkMPTSInput ninput =
                            (JobFile.NetworkMPTSInput)input;

                        DisableEvents--;
                        comboInputType.SelectedIndex =
                            comboInputType.Items.IndexOf(MPTS_UNICAST_INPUT);
                        DisableEvents++;

                        controlNetworkURLUnicast.JobFileToWidgets(ninput);
                    }
                }
                break;
            case JobFile.InputSection.InputTypeEnum.NetworkSDPInput:
                {

                }
                break;
            case JobFile.InputSection.InputTypeEnum.NetworkRTSPAnnounceInput:
                {

                }
                break;
            case JobFile.InputSection.InputTypeEnum.NetworkSAPInput:
                {

                }
                break;
            case JobFile.InputSection.InputTypeEnum.BatchFileInput:
                {

                }
                break;

            default:
                break;
            }
            DisableEvents--;
        }

        /// <summary>
        /// On OK with a different file name, input, output and prefilter settings are first reset
        /// to defaults. The file input is then read again, so the name is written to whatever file
        /// input the job holds after the reset.
        /// </summary>
        private void inputFileNameBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();

            fd.Filter =
                "All Media Files|*.aif;*.aifc;*.aiff;*.avi;*.dv;*.mpg;*.mpeg;*.m1v;*.mp2;*.mp3;*.m4a;*.mpa;*.mpv2;*.m3u;*.and;*.mov;*.qt;*.au;*.wav;*.wma;*.wmv;*.3gp;*.asf;*.mp4;*.snd;*.vob;*.divx;*.ivf;*.rle;*.vwp;*.mts|"
                + "AIFF Files (*.aif, *.aifc, *.aiff)|*.aif;*.aifc;*.aiff|"
                + "AVI Files (*.avi)|*.avi|"
                + "Digital Video Files (*.dv)|*.dv|"
                + "MPEG Files (*.mpg, *.mpeg, *.m1v, *.mp2, *.mp3, *.m4a; *.mpa, *.mpe, *.mpv2, *.m3u)|*.mpg;*.mpeg;*.m1v;*.mp2;*.mp3;*.m4a;*.mpa;*.mpe;*.mpv2;*.m3u|"
                + "QuickTime Files (*.mov, *.qt)|*.mov;*.qt|"
                + "Sun Audio Files (*.au)|*.au|"
                + "WAV Files (*.wav)|*.wav|"
                + "Windows Media Files (*.wma, *.wmv)|*.wma;*.wmv|"
                + "All Files (*.*)|*.*";
            fd.FilterIndex = 0;
            fd.RestoreDirectory = true;

            if (fd.ShowDialog() == DialogResult.OK)
            {
                JobFile.FileInput finput = JobMan.jobMan.selectedJob.InputSection.GetFileInput();
                if (finput != null && finput.Filename != fd.FileName)
                {
                    MainForm.MainFormInstance.ResetInputOutputAndPrefilterSettingsToDefaults(false);
                }

                finput = JobMan.jobMan.selectedJob.InputSection.GetFileInput();
                if (finput != null)
                    finput.Filename = fd.FileName;
            }
        }

        /// <summary>
        /// Copies the selected job's start and end trim values into the row bound to that job. It
        /// returns early if the job has no file input, and does nothing if no row holds the job.
        /// </summary>
        public void TimelineChanged()
        {
            JobFile.Top job = JobMan.jobMan.selectedJob;
            JobFile.FileInput finput = job.InputSection.GetFileInput();

            if (finput == null)
                return;

            for (int i = 0; i < listInputs.Count; i++)
            {
                if (listInputs[i].job == job)
                {
                    DisableEvents++;
                    listInputs[i].CheckEndTimeEnabled.Checked = finput.EndTimeEnabled;
                    listInputs[i].CheckStartTimeEnabled.Checked = finput.StartTimeEnabled;

                    listInputs[i].MaskedStartTime.Text = Utils.DoubleToMaskedDuration(finput.StartTime, false);
                    listInputs[i].MaskedEndTime.Text = Utils.DoubleToMaskedDuration(finput.EndTime, false);
                    DisableEvents--;

                    break;
                }
            }
        }

        /// <summary>
        /// Runs when an entry of the audio context menu is clicked; sender.ToString() gives that
        /// menu item's text, which is the dialog name.
        /// </summary>
        private void OnOpenAudioDialog(object sender, EventArgs e)
        {
            int idx = inputAudioDevice.SelectedIndex - 1;// accounting for 'None'

            if (idx < 0)
                return;

            // Greys out both browse buttons while the dialog is open, then enables them again
            // after it returns.
            ForceDeviceDialogDisabled = true;
            CheckFormValues();

            if (idx >= 0)
                EncoderControl.LoadAudioDeviceDialog(idx, sender.ToString());

            ForceDeviceDialogDisabled = false;
            CheckFormValues();
        }

        /// <summary>
        /// Rebuilds the context menu on each click, so handlers do not accumulate, with one item
        /// per dialog the selected device offers. The menu opens at the cursor.
        /// </summary>
        private void inputAudioDeviceBrowse_Click(object sender, EventArgs e)
        {
            int idx = inputAudioDevice.SelectedIndex - 1;// accounting for 'None'

            if (idx < 0) // None
                return;

            contextMenu.Items.Clear();
            foreach (string dlg in EncoderControl.GetAudioDialogs(idx))
            {
                ToolStripMenuItem menu = new ToolStripMenuItem();
                menu.Text = dlg;
                menu.Click += new EventHandler(OnOpenAudioDialog);
                contextMenu.Items.Add(menu);
            }

            contextMenu.Show(Cursor.Position);
        }

        /// <summary>
        /// The current frame size is passed by reference. If the dialog changes it, for example
        /// from 640x480 to 1280x720, settings are reset to defaults before the new size is stored.
        /// </summary>
        private void OnOpenVideoDialog(object sender, EventArgs e)
        {

            int idx = inputVideoDevice.SelectedIndex - 1; // accounting for 'None'
            if (idx < 0) // none
                return;

            ForceDeviceDialogDisabled = true;
            CheckFormValues();
            CaptureInput cinput = JobMan.jobMan.selectedJob.InputSection.GetCaptureInput();
            int NewFrameWidth = 0, NewFrameHeight = 0;
            if (cinput != null)
            {
                NewFrameWidth = cinput.VideoFrameWidth;
                NewFrameHeight = cinput.VideoFrameHeight;
            }

            EncoderControl.LoadVideoDeviceDialog(idx, sender.ToString(), ref NewFrameWidth, ref NewFrameHeight);

            if (cinput != null)
            {
                if (cinput.VideoFrameWidth != NewFrameWidth || cinput.VideoFrameHeight != NewFrameHeight)
                {
                    MainForm.MainFormInstance.ResetInputOutputAndPrefilterSettingsToDefaults(true);
                }

                cinput.VideoFrameWidth = NewFrameWidth;
                cinput.VideoFrameHeight = NewFrameHeight;
            }

            ForceDeviceDialogDisabled = false;
            CheckFormValues();
        }

        private void inputVideoDeviceBrowse_Click(object sender, EventArgs e)
        {
            int idx = inputVideoDevice.SelectedIndex - 1; // accounting for 'None'
            if (idx < 0) // none
                return;

            contextMenu.Items.Clear();
            foreach (string dlg in EncoderControl.GetVideoDialogs(idx))
            {
                ToolStripMenuItem menu = new ToolStripMenuItem();
                menu.Text = dlg;
                menu.Click += new EventHandler(OnOpenVideoDialog);
                contextMenu.Items.Add(menu);
            }

            contextMenu.Show(Cursor.Position);
        }

        /// <summary>
        /// Stores the combo index minus one, so combo index 2 becomes AudioDeviceIndex 1, and None
        /// becomes -1.
        /// </summary>
        private void inputAudioDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DisableCheckFormValues > 0)
                return;

            CaptureInput cinput = JobMan.jobMan.selectedJob.InputSection.GetCaptureInput();

            if (cinput == null)
                return;

            int index = inputAudioDevice.SelectedIndex;
            if (index < 0) // guessing it's for some reason first combobox is wacked out
                index = 0;
            cinput.AudioDeviceIndex = index - 1;

            // essentialy - every time we switch between tabs, the producer doesn't know what to encode.
            EncoderControl.ResetProducerToStopped();

            CheckFormValues();
        }

        /// <summary>
        /// Unlike the audio handler, a video device change also resets input, output and prefilter
        /// settings to defaults.
        /// </summary>
        private void inputVideoDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DisableCheckFormValues > 0)
                return;

            CaptureInput cinput = JobMan.jobMan.selectedJob.InputSection.GetCaptureInput();

            if (cinput == null)
                return;
            int index = inputVideoDevice.SelectedIndex;
            if (index < 0) // guessing it's for some reason first combobox is wacked out
                index = 0;
            cinput.VideoDeviceIndex = index - 1;

            // essentialy - every time we switch between tabs, the producer doesn't know what to encode.
            EncoderControl.ResetProducerToStopped();
            MainForm.MainFormInstance.ResetInputOutputAndPrefilterSettingsToDefaults(false);

            CheckFormValues();
        }

        /// <summary>
        /// CheckFormValues runs first so the duration field's enabled state follows the box even
        /// when the job has no capture input.
        /// </summary>
        private void checkDuration_CheckedChanged(object sender, EventArgs e)
        {
            CheckFormValues();
            JobFile.CaptureInput cinput = JobMan.jobMan.selectedJob.InputSection.GetCaptureInput();

            if (cinput == null)
                return;

            cinput.DurationEnabled = checkDuration.Checked;
        }

        private void maskedDuration_TextChanged(object sender, EventArgs e)
        {
            JobFile.CaptureInput cinput = JobMan.jobMan.selectedJob.InputSection.GetCaptureInput();

            if (DisableEvents > 0)
                return;

            if (cinput == null)
                return;

            // The mask excludes literals, so the text holds only the six digits of hours, minutes
            // and seconds, for example "010230".
            double val = Utils.MaskedDurationToDouble(maskedDuration.Text);

            cinput.Duration = val;
        }

        /// <summary>
        /// Maps the label chosen in comboInputType to a panel and an input type. An unknown label,
        /// or a label whose SKU flag is off, returns with nothing changed. Otherwise it shows only
        /// the chosen panel among the three, stores the type in the job, and fills the panel with
        /// JobFileToWidgets.
        /// </summary>
        private void RaiseSelectedNetworkInputControl()
        {
            if (SKU.EnableIPIngestGUI)
            {
                string selected = (string)comboInputType.SelectedItem;

                Control control_to_show = null;

                InputSection sect = JobMan.jobMan.selectedJob.InputSection;
                switch (selected)
                {
                case RTSP_INPUT:
                    if (SKU.EnableRTSPInput)
                    {
                        control_to_show = controlNetworkRTSP;
                        sect.CurrentInputType = JobFile.InputSection.InputTypeEnum.NetworkRTSPInput;
                        break;
                    }
                    else
                        return;

                case MPTS_UNICAST_INPUT:
                    if (SKU.EnableTSInput)
                    {
                        control_to_show = controlNetworkURLUnicast;
                        sect.CurrentInputType = JobFile.InputSection.InputTypeEnum.NetworkMPTSInput;
                        break;
                    }
                    else
                        return;

                case MPTS_MULTICAST_INPUT:
                    if (SKU.EnableTSInput)
                    {
                        control_to_show = controlNetworkURLMulticast;
                        sect.CurrentInputType = JobFile.InputSection.InputTypeEnum.NetworkMulticastMPTSInput;
                        break;
                    }
                    else
                        return;
                default:
                    return;
                }

                Control[] controls = new Control[]   {
                    controlNetworkURLMulticast,
                    controlNetworkURLUnicast,
                    controlNetworkRTSP,
                    
                };
                foreach (Control c in controls)
                {
                    if (c != control_to_show)
                        c.Visible = false;
                    else
                        c.Visible = true;
                }

                JobFileToWidgets();
            }
        }

        /// <summary>
        /// Ignored while DisableEvents is raised, which covers the constructor and most of
        /// JobFileToWidgets.
        /// </summary>
        private void comboInputType_SelectedValueChanged(object sender, EventArgs e)
        {
            if (DisableEvents > 0)
                return;

            RaiseSelectedNetworkInputControl();
        }
        /// <summary>
        /// File rows in display order. A row's index decides its vertical position, and row 0
        /// starts bound to the job that was selected at construction.
        /// </summary>
        public List<InputFileComboSet> listInputs;

        /// <summary>
        /// Returns the first row whose file combo text is empty, or -1 if every row has a file.
        /// </summary>
        private int GetEmptyInput()
        {
            for (int i = 0; i < listInputs.Count; i++)
            {
                InputFileComboSet comboset = listInputs[i];
                if (comboset.ComboInputFile.Text == "")
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Creates a new job with its outputs cleared, appends it to listJobs and makes it the
        /// selected job. The new row is placed by its index; for example, the second row goes at 1
        /// * 72 + 23 = 95.
        /// </summary>
        public void createInputComboSet()
        {
            GetEmptyInput();
            Top newtop = new Top();
            newtop.OutputSection.Outputs.Clear();
            JobMan.jobMan.listJobs.Add(newtop);
            JobMan.jobMan.selectedJob = newtop;
            InputFileComboSet input = new InputFileComboSet(this);
            input.AddToControler(tabFile.Controls);
            input.job = newtop;
            listInputs.Add(input);
            input.InitComponent(listInputs.IndexOf(input) *  INPUT_COMBO_SIZE + (INPUT_COMBO_START_OFF));
            input.FileChooserButton.FilenameChosen += new FileChooserButton.FilenameChosenEvent(fileChooserButton_FilenameChosen);

        }

        private void buttonAddInputSource_Click(object sender, EventArgs e)
        {
            createInputComboSet();

        }

        /// <summary>
        /// Re-lays out rows from index i to the end; an i at or past Count does nothing.
        /// </summary>
        public void UpdateInputComboSetLocation(int i)
        {

            while (i < listInputs.Count )
            {
                listInputs[i].SetLocation();
                i ++;
            }
        }

        /// <summary>
        /// Notifies OnInputChangedEvent subscribers, and does nothing when there are none.
        /// </summary>
        public void UpdateJobs()
        {
            if(mOnBatchInputChangedEvent!=null)
                mOnBatchInputChangedEvent();
        }

        /// <summary>
        /// Each name is matched case-insensitively against SKU.AllowedInputExtensions, and names
        /// that match nothing are skipped. The first name goes into the row whose button was
        /// clicked; later names fill the first empty row, or a newly created one. For example,
        /// three files chosen from row 0 with row 1 empty go into row 0, row 1 and a new row 2.
        /// </summary>
        private void fileChooserButton_FilenameChosen(List<string> filename, FileChooserButton button)
        {
            for (int i = 0; i < filename.Count; i++)
            {
                foreach (string ext in SKU.AllowedInputExtensions)
                {
                    if(filename[i].ToLowerInvariant().EndsWith(ext.ToLowerInvariant()))
                    {
                        tabFile.Select();
                        InputFileComboSet inputcombo;
                        int emptyindex = GetEmptyInput();

                        if (i == 0)
                        {
                            for (int j = 0; j < listInputs.Count; j++)
                            {
                                if (button == listInputs[j].FileChooserButton)
                                {
                                    emptyindex = j;
                                    break;
                                }
                            }
                            inputcombo = listInputs[emptyindex];
                        }
                        else
                        {
                            if (emptyindex == -1)
                            {
                                createInputComboSet();
                                inputcombo = listInputs[listInputs.Count - 1];
                            }
                            else
                            {
                                inputcombo = listInputs[emptyindex];
                            }
                        }


                        // Setting the text alone does not update the job; ApplyInputFilename hands
                        // the name to the row.
                        inputcombo.ComboInputFile.Text = filename[i];
                        inputcombo.ApplyInputFilename();
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// Each dropped path with an allowed extension goes into the first empty row, or into a new
        /// row when all rows are filled. Any exception ends the drop silently, and rows filled
        /// before it keep their files.
        /// </summary>
        public void tabFile_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                Array a = (Array)e.Data.GetData(DataFormats.FileDrop);
                if (a != null)
                {
                    for (int i = 0; i < a.Length; i++)
                    {
                        {
                            string path = a.GetValue(i).ToString();
                          
                            foreach (string ext in SKU.AllowedInputExtensions)
                            {
                                if (path.ToLowerInvariant().EndsWith(ext.ToLowerInvariant()))
                                {
                                    tabFile.Select();
                                   
                                    InputFileComboSet inputcombo;
                                    int emptyindex = GetEmptyInput();
                                    if (emptyindex == -1)
                                    {
                                        createInputComboSet();
                                        inputcombo = listInputs[listInputs.Count - 1];
                                    }
                                    else
                                    {
                                        inputcombo = listInputs[emptyindex];
                                    }

                                    inputcombo.ComboInputFile.Text = path;
                                    inputcombo.ApplyInputFilename();
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //eat it, no path       
            }
        }

        /// <summary>
        /// Calls every row's remove handler, from the last row to the first. Walking backward keeps
        /// the indices not yet visited valid if a handler removes its row from listInputs. An empty
        /// list returns at once.
        /// </summary>
        private  void buttonRemoveOutput_Click(object sender, EventArgs e)
        {
            int emptyindex = listInputs.Count;

            if (emptyindex == 0)
            {
                return;
            }
            for (int i = emptyindex - 1; i >= 0; i--)
            {
                listInputs[i].buttonRemoveInputSource_Click(sender, e);
            }
        }

    }
}
