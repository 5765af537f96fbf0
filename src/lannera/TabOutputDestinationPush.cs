/*
 * A WinForms control that edits a HelixPushDestination. DestinationToWidgets copies the
 * destination's fields into the controls, and WidgetsToDestination writes them back onto that same
 * object. The owning TabOutputDestination is taken from TabOutputDestination.Current at
 * construction and receives OK, Cancel, fold and server-type-change requests. CheckFormValues
 * keeps the FEC offset and OK button enabled states in step with the inputs, and
 * DisableCheckFormValues silences it while the controls are filled. DestinationToWidgets must run
 * before any button is used, because it is the only place Destination is assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using JobFile;
using HelixProducerLib;

namespace lannera
{
    //------------------------------------------------------------------------
    /// <summary>
    /// The UserControl that appears when editing a HelixPush output type
    /// </summary>
    public class TabOutputDestinationPush
        : UserControl
    {
        /// <summary>
        /// Display text for the encoder address entry that means no specific interface;
        /// WidgetsToDestination stores it as an empty string, and DestinationToWidgets selects it
        /// when the stored address is not in the list.
        /// </summary>
        private const string DEFAULT = "(Default)";
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox comboBoxAddress;
        private System.Windows.Forms.Label serverAddressLabel;
        private System.Windows.Forms.GroupBox serverSettingsLabel;
        private CustomPasswordControl comboBoxPassword;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.ComboBox comboBoxUsername;
        private System.Windows.Forms.Label usernameLabel;
        private System.Windows.Forms.Label serverPortLabel;
        private PersistentComboBox comboBoxStreamName;
        private System.Windows.Forms.Label streamNameLabel;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.CheckBox checkBoxSavePassword;
        private System.Windows.Forms.RadioButton radioTCP;
        private System.Windows.Forms.RadioButton radioUDP;
        private System.Windows.Forms.Label transportLabel;
        private System.Windows.Forms.GroupBox advancedBox;
        private System.Windows.Forms.Label reconnectLabel;
        private System.Windows.Forms.Label errorCorrectionLabel;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox checkBoxAcceptResendRequests;
        private System.Windows.Forms.Label secondsLabel2;
        private System.Windows.Forms.Label secondsLabel1;
        private System.Windows.Forms.ComboBox comboBoxEncoderAddress;
        private System.Windows.Forms.Label listenLabel;
        private System.Windows.Forms.NumericUpDown numericStatisticsInterval;
        private System.Windows.Forms.Label statLabel;
        private System.Windows.Forms.NumericUpDown numericReconnectInterval;
        private System.Windows.Forms.Label secondsLabel3;
        private System.Windows.Forms.NumericUpDown numericFecOffset;
        private System.Windows.Forms.Label redundantLabel;
        private System.Windows.Forms.Label percentLabel;
        private System.Windows.Forms.Label serverTypeLabel;
        private System.Windows.Forms.Button buttonOK;
        public System.Windows.Forms.Button buttonCancel;
        public System.Windows.Forms.Button ButtonFold;
        public System.Windows.Forms.ComboBox comboBoxType;
        private NumericUpDown numericPort;
        private TextBox comboBoxName;
        private NumericUpDown numericFecPercent;
        private Button buttonAddSubstitution;
        private ContextMenuStrip contextMenuStrip;
        /// <summary>
        /// Owning tab, distinct from the inherited Control.Parent; it receives OK, Cancel, fold and
        /// type-change calls and takes this control's buttons as its accept and cancel buttons.
        /// </summary>
        private TabOutputDestination Parent;
        /// <summary>
        /// The object being edited; WidgetsToDestination updates it in place, so the same instance
        /// is passed to Parent.OnOK.
        /// </summary>
        private HelixPushDestination Destination;
        /// <summary>
        /// True while DestinationToWidgets fills the controls, so CheckFormValues and the
        /// type-change handler ignore events raised by those assignments.
        /// </summary>
        private bool DisableCheckFormValues;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.components = new System.ComponentModel.Container();
            this.comboBoxAddress = new System.Windows.Forms.ComboBox();
            this.serverAddressLabel = new System.Windows.Forms.Label();
            this.serverSettingsLabel = new System.Windows.Forms.GroupBox();
            this.buttonAddSubstitution = new System.Windows.Forms.Button();
            this.numericPort = new System.Windows.Forms.NumericUpDown();
            this.serverTypeLabel = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.checkBoxSavePassword = new System.Windows.Forms.CheckBox();
            this.radioTCP = new System.Windows.Forms.RadioButton();
            this.radioUDP = new System.Windows.Forms.RadioButton();
            this.transportLabel = new System.Windows.Forms.Label();
            this.comboBoxPassword = new CustomPasswordControl();
            this.comboBoxUsername = new System.Windows.Forms.ComboBox();
            this.serverPortLabel = new System.Windows.Forms.Label();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.comboBoxStreamName = new PersistentComboBox();
            this.usernameLabel = new System.Windows.Forms.Label();
            this.streamNameLabel = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.advancedBox = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.numericFecPercent = new System.Windows.Forms.NumericUpDown();
            this.secondsLabel3 = new System.Windows.Forms.Label();
            this.numericFecOffset = new System.Windows.Forms.NumericUpDown();
            this.redundantLabel = new System.Windows.Forms.Label();
            this.percentLabel = new System.Windows.Forms.Label();
            this.errorCorrectionLabel = new System.Windows.Forms.Label();
            this.checkBoxAcceptResendRequests = new System.Windows.Forms.CheckBox();
            this.secondsLabel2 = new System.Windows.Forms.Label();
            this.secondsLabel1 = new System.Windows.Forms.Label();
            this.comboBoxEncoderAddress = new System.Windows.Forms.ComboBox();
            this.listenLabel = new System.Windows.Forms.Label();
            this.numericStatisticsInterval = new System.Windows.Forms.NumericUpDown();
            this.statLabel = new System.Windows.Forms.Label();
            this.numericReconnectInterval = new System.Windows.Forms.NumericUpDown();
            this.reconnectLabel = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.ButtonFold = new System.Windows.Forms.Button();
            this.comboBoxName = new System.Windows.Forms.TextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.serverSettingsLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).BeginInit();
            this.advancedBox.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericFecPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFecOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericStatisticsInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericReconnectInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxAddress
            // 
            this.comboBoxAddress.FormattingEnabled = true;
            this.comboBoxAddress.Location = new System.Drawing.Point(117, 73);
            this.comboBoxAddress.MaxLength = 255;
            this.comboBoxAddress.Name = "comboBoxAddress";
            this.comboBoxAddress.Size = new System.Drawing.Size(198, 21);
            this.comboBoxAddress.TabIndex = 13;
            this.comboBoxAddress.TextChanged += new System.EventHandler(this.comboBoxAddress_TextChanged);
            // 
            // serverAddressLabel
            // 
            this.serverAddressLabel.AutoSize = true;
            this.serverAddressLabel.Location = new System.Drawing.Point(6, 76);
            this.serverAddressLabel.Name = "serverAddressLabel";
            this.serverAddressLabel.Size = new System.Drawing.Size(82, 13);
            this.serverAddressLabel.TabIndex = 4;
            this.serverAddressLabel.Text = "Server Address:";
            // 
            // serverSettingsLabel
            // 
            this.serverSettingsLabel.Controls.Add(this.buttonAddSubstitution);
            this.serverSettingsLabel.Controls.Add(this.numericPort);
            this.serverSettingsLabel.Controls.Add(this.serverTypeLabel);
            this.serverSettingsLabel.Controls.Add(this.comboBoxType);
            this.serverSettingsLabel.Controls.Add(this.checkBoxSavePassword);
            this.serverSettingsLabel.Controls.Add(this.radioTCP);
            this.serverSettingsLabel.Controls.Add(this.radioUDP);
            this.serverSettingsLabel.Controls.Add(this.transportLabel);
            this.serverSettingsLabel.Controls.Add(this.comboBoxPassword);
            this.serverSettingsLabel.Controls.Add(this.comboBoxUsername);
            this.serverSettingsLabel.Controls.Add(this.serverPortLabel);
            this.serverSettingsLabel.Controls.Add(this.passwordLabel);
            this.serverSettingsLabel.Controls.Add(this.comboBoxAddress);
            this.serverSettingsLabel.Controls.Add(this.serverAddressLabel);
            this.serverSettingsLabel.Controls.Add(this.comboBoxStreamName);
            this.serverSettingsLabel.Controls.Add(this.usernameLabel);
            this.serverSettingsLabel.Controls.Add(this.streamNameLabel);
            this.serverSettingsLabel.Location = new System.Drawing.Point(15, 34);
            this.serverSettingsLabel.Name = "serverSettingsLabel";
            this.serverSettingsLabel.Size = new System.Drawing.Size(393, 183);
            this.serverSettingsLabel.TabIndex = 2;
            this.serverSettingsLabel.TabStop = false;
            this.serverSettingsLabel.Text = "Server Settings:";
            // 
            // buttonAddSubstitution
            // 
            this.buttonAddSubstitution.AutoSize = true;
            this.buttonAddSubstitution.Location = new System.Drawing.Point(321, 45);
            this.buttonAddSubstitution.Name = "buttonAddSubstitution";
            this.buttonAddSubstitution.Size = new System.Drawing.Size(25, 23);
            this.buttonAddSubstitution.TabIndex = 12;
            this.buttonAddSubstitution.Text = "%";
            this.buttonAddSubstitution.UseVisualStyleBackColor = true;
            this.buttonAddSubstitution.Click += new System.EventHandler(this.buttonAddSubstitution_Click);
            // 
            // numericPort
            // 
            this.numericPort.Location = new System.Drawing.Point(117, 100);
            this.numericPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericPort.Name = "numericPort";
            this.numericPort.Size = new System.Drawing.Size(57, 20);
            this.numericPort.TabIndex = 14;
            // 
            // serverTypeLabel
            // 
            this.serverTypeLabel.AutoSize = true;
            this.serverTypeLabel.Location = new System.Drawing.Point(6, 22);
            this.serverTypeLabel.Name = "serverTypeLabel";
            this.serverTypeLabel.Size = new System.Drawing.Size(68, 13);
            this.serverTypeLabel.TabIndex = 19;
            this.serverTypeLabel.Text = "Server Type:";
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Location = new System.Drawing.Point(117, 19);
            this.comboBoxType.MaxLength = 255;
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(198, 21);
            this.comboBoxType.TabIndex = 10;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // checkBoxSavePassword
            // 
            this.checkBoxSavePassword.AutoSize = true;
            this.checkBoxSavePassword.Location = new System.Drawing.Point(256, 154);
            this.checkBoxSavePassword.Name = "checkBoxSavePassword";
            this.checkBoxSavePassword.Size = new System.Drawing.Size(131, 17);
            this.checkBoxSavePassword.TabIndex = 19;
            this.checkBoxSavePassword.Text = "Save Password in Job";
            this.checkBoxSavePassword.UseVisualStyleBackColor = true;
            // 
            // radioTCP
            // 
            this.radioTCP.AutoSize = true;
            this.radioTCP.Location = new System.Drawing.Point(171, 153);
            this.radioTCP.Name = "radioTCP";
            this.radioTCP.Size = new System.Drawing.Size(46, 17);
            this.radioTCP.TabIndex = 18;
            this.radioTCP.TabStop = true;
            this.radioTCP.Text = "TCP";
            this.radioTCP.UseVisualStyleBackColor = true;
            // 
            // radioUDP
            // 
            this.radioUDP.AutoSize = true;
            this.radioUDP.Location = new System.Drawing.Point(117, 153);
            this.radioUDP.Name = "radioUDP";
            this.radioUDP.Size = new System.Drawing.Size(48, 17);
            this.radioUDP.TabIndex = 17;
            this.radioUDP.TabStop = true;
            this.radioUDP.Text = "UDP";
            this.radioUDP.UseVisualStyleBackColor = true;
            // 
            // transportLabel
            // 
            this.transportLabel.AutoSize = true;
            this.transportLabel.Location = new System.Drawing.Point(6, 155);
            this.transportLabel.Name = "transportLabel";
            this.transportLabel.Size = new System.Drawing.Size(52, 13);
            this.transportLabel.TabIndex = 12;
            this.transportLabel.Text = "Transport";
            // 
            // comboBoxPassword
            // 
            this.comboBoxPassword.HandleEnter = false;
            this.comboBoxPassword.Location = new System.Drawing.Point(284, 126);
            this.comboBoxPassword.Name = "comboBoxPassword";
            this.comboBoxPassword.OriginalPassword = null;
            this.comboBoxPassword.PasswordChar = '*';
            this.comboBoxPassword.Size = new System.Drawing.Size(99, 20);
            this.comboBoxPassword.TabIndex = 16;
            // 
            // comboBoxUsername
            // 
            this.comboBoxUsername.FormattingEnabled = true;
            this.comboBoxUsername.Location = new System.Drawing.Point(117, 126);
            this.comboBoxUsername.Name = "comboBoxUsername";
            this.comboBoxUsername.Size = new System.Drawing.Size(99, 21);
            this.comboBoxUsername.TabIndex = 15;
            // 
            // serverPortLabel
            // 
            this.serverPortLabel.AutoSize = true;
            this.serverPortLabel.Location = new System.Drawing.Point(6, 102);
            this.serverPortLabel.Name = "serverPortLabel";
            this.serverPortLabel.Size = new System.Drawing.Size(95, 13);
            this.serverPortLabel.TabIndex = 6;
            this.serverPortLabel.Text = "Server HTTP Port:";
            this.serverPortLabel.Click += new System.EventHandler(this.label5_Click);
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(222, 129);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(56, 13);
            this.passwordLabel.TabIndex = 10;
            this.passwordLabel.Text = "Password:";
            // 
            // comboBoxStreamName
            // 
            this.comboBoxStreamName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxStreamName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxStreamName.FormattingEnabled = true;
            this.comboBoxStreamName.Location = new System.Drawing.Point(117, 46);
            this.comboBoxStreamName.MaxDropDownItems = 10;
            this.comboBoxStreamName.MaxLength = 255;
            this.comboBoxStreamName.Name = "comboBoxStreamName";
            this.comboBoxStreamName.SaveKey = null;
            this.comboBoxStreamName.Size = new System.Drawing.Size(198, 21);
            this.comboBoxStreamName.TabIndex = 11;
            // 
            // usernameLabel
            // 
            this.usernameLabel.AutoSize = true;
            this.usernameLabel.Location = new System.Drawing.Point(6, 129);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Size = new System.Drawing.Size(58, 13);
            this.usernameLabel.TabIndex = 8;
            this.usernameLabel.Text = "Username:";
            // 
            // streamNameLabel
            // 
            this.streamNameLabel.AutoSize = true;
            this.streamNameLabel.Location = new System.Drawing.Point(6, 49);
            this.streamNameLabel.Name = "streamNameLabel";
            this.streamNameLabel.Size = new System.Drawing.Size(74, 13);
            this.streamNameLabel.TabIndex = 2;
            this.streamNameLabel.Text = "Stream Name:";
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 11);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(38, 13);
            this.nameLabel.TabIndex = 3;
            this.nameLabel.Text = "Name:";
            // 
            // advancedBox
            // 
            this.advancedBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.advancedBox.Controls.Add(this.groupBox3);
            this.advancedBox.Controls.Add(this.checkBoxAcceptResendRequests);
            this.advancedBox.Controls.Add(this.secondsLabel2);
            this.advancedBox.Controls.Add(this.secondsLabel1);
            this.advancedBox.Controls.Add(this.comboBoxEncoderAddress);
            this.advancedBox.Controls.Add(this.listenLabel);
            this.advancedBox.Controls.Add(this.numericStatisticsInterval);
            this.advancedBox.Controls.Add(this.statLabel);
            this.advancedBox.Controls.Add(this.numericReconnectInterval);
            this.advancedBox.Controls.Add(this.reconnectLabel);
            this.advancedBox.Location = new System.Drawing.Point(15, 252);
            this.advancedBox.Name = "advancedBox";
            this.advancedBox.Size = new System.Drawing.Size(393, 217);
            this.advancedBox.TabIndex = 39;
            this.advancedBox.TabStop = false;
            this.advancedBox.Text = "Advanced Helix Push Settings:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.numericFecPercent);
            this.groupBox3.Controls.Add(this.secondsLabel3);
            this.groupBox3.Controls.Add(this.numericFecOffset);
            this.groupBox3.Controls.Add(this.redundantLabel);
            this.groupBox3.Controls.Add(this.percentLabel);
            this.groupBox3.Controls.Add(this.errorCorrectionLabel);
            this.groupBox3.Location = new System.Drawing.Point(9, 125);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(287, 84);
            this.groupBox3.TabIndex = 50;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Forward Error Correction:";
            // 
            // numericFecPercent
            // 
            this.numericFecPercent.Location = new System.Drawing.Point(148, 24);
            this.numericFecPercent.Name = "numericFecPercent";
            this.numericFecPercent.Size = new System.Drawing.Size(70, 20);
            this.numericFecPercent.TabIndex = 51;
            this.numericFecPercent.ValueChanged += new System.EventHandler(this.numericFecPercent_ValueChanged);
            // 
            // secondsLabel3
            // 
            this.secondsLabel3.AutoSize = true;
            this.secondsLabel3.Location = new System.Drawing.Point(224, 52);
            this.secondsLabel3.Name = "secondsLabel3";
            this.secondsLabel3.Size = new System.Drawing.Size(47, 13);
            this.secondsLabel3.TabIndex = 28;
            this.secondsLabel3.Text = "seconds";
            // 
            // numericFecOffset
            // 
            this.numericFecOffset.Location = new System.Drawing.Point(148, 50);
            this.numericFecOffset.Name = "numericFecOffset";
            this.numericFecOffset.Size = new System.Drawing.Size(70, 20);
            this.numericFecOffset.TabIndex = 52;
            // 
            // redundantLabel
            // 
            this.redundantLabel.AutoSize = true;
            this.redundantLabel.Location = new System.Drawing.Point(6, 52);
            this.redundantLabel.Name = "redundantLabel";
            this.redundantLabel.Size = new System.Drawing.Size(136, 13);
            this.redundantLabel.TabIndex = 30;
            this.redundantLabel.Text = "Redundant Packets Offset:";
            // 
            // percentLabel
            // 
            this.percentLabel.AutoSize = true;
            this.percentLabel.Location = new System.Drawing.Point(224, 26);
            this.percentLabel.Name = "percentLabel";
            this.percentLabel.Size = new System.Drawing.Size(15, 13);
            this.percentLabel.TabIndex = 29;
            this.percentLabel.Text = "%";
            // 
            // errorCorrectionLabel
            // 
            this.errorCorrectionLabel.AutoSize = true;
            this.errorCorrectionLabel.Location = new System.Drawing.Point(6, 26);
            this.errorCorrectionLabel.Name = "errorCorrectionLabel";
            this.errorCorrectionLabel.Size = new System.Drawing.Size(123, 13);
            this.errorCorrectionLabel.TabIndex = 28;
            this.errorCorrectionLabel.Text = "Percent Error Correction:";
            // 
            // checkBoxAcceptResendRequests
            // 
            this.checkBoxAcceptResendRequests.AutoSize = true;
            this.checkBoxAcceptResendRequests.Location = new System.Drawing.Point(9, 102);
            this.checkBoxAcceptResendRequests.Name = "checkBoxAcceptResendRequests";
            this.checkBoxAcceptResendRequests.Size = new System.Drawing.Size(364, 17);
            this.checkBoxAcceptResendRequests.TabIndex = 43;
            this.checkBoxAcceptResendRequests.Text = "Accept Resend Requests  from Server (must also be enabled on server)";
            this.checkBoxAcceptResendRequests.UseVisualStyleBackColor = true;
            // 
            // secondsLabel2
            // 
            this.secondsLabel2.AutoSize = true;
            this.secondsLabel2.Location = new System.Drawing.Point(220, 51);
            this.secondsLabel2.Name = "secondsLabel2";
            this.secondsLabel2.Size = new System.Drawing.Size(47, 13);
            this.secondsLabel2.TabIndex = 26;
            this.secondsLabel2.Text = "seconds";
            // 
            // secondsLabel1
            // 
            this.secondsLabel1.AutoSize = true;
            this.secondsLabel1.Location = new System.Drawing.Point(220, 25);
            this.secondsLabel1.Name = "secondsLabel1";
            this.secondsLabel1.Size = new System.Drawing.Size(47, 13);
            this.secondsLabel1.TabIndex = 24;
            this.secondsLabel1.Text = "seconds";
            // 
            // comboBoxEncoderAddress
            // 
            this.comboBoxEncoderAddress.FormattingEnabled = true;
            this.comboBoxEncoderAddress.Location = new System.Drawing.Point(157, 75);
            this.comboBoxEncoderAddress.MaxLength = 255;
            this.comboBoxEncoderAddress.Name = "comboBoxEncoderAddress";
            this.comboBoxEncoderAddress.Size = new System.Drawing.Size(121, 21);
            this.comboBoxEncoderAddress.TabIndex = 42;
            // 
            // listenLabel
            // 
            this.listenLabel.AutoSize = true;
            this.listenLabel.Location = new System.Drawing.Point(6, 78);
            this.listenLabel.Name = "listenLabel";
            this.listenLabel.Size = new System.Drawing.Size(102, 13);
            this.listenLabel.TabIndex = 22;
            this.listenLabel.Text = "Outbound Interface:";
            // 
            // numericStatisticsInterval
            // 
            this.numericStatisticsInterval.Location = new System.Drawing.Point(157, 49);
            this.numericStatisticsInterval.Name = "numericStatisticsInterval";
            this.numericStatisticsInterval.Size = new System.Drawing.Size(57, 20);
            this.numericStatisticsInterval.TabIndex = 41;
            // 
            // statLabel
            // 
            this.statLabel.AutoSize = true;
            this.statLabel.Location = new System.Drawing.Point(6, 51);
            this.statLabel.Name = "statLabel";
            this.statLabel.Size = new System.Drawing.Size(128, 13);
            this.statLabel.TabIndex = 20;
            this.statLabel.Text = "Statistics Update Interval:";
            // 
            // numericReconnectInterval
            // 
            this.numericReconnectInterval.Location = new System.Drawing.Point(157, 23);
            this.numericReconnectInterval.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericReconnectInterval.Name = "numericReconnectInterval";
            this.numericReconnectInterval.Size = new System.Drawing.Size(57, 20);
            this.numericReconnectInterval.TabIndex = 40;
            // 
            // reconnectLabel
            // 
            this.reconnectLabel.AutoSize = true;
            this.reconnectLabel.Location = new System.Drawing.Point(6, 25);
            this.reconnectLabel.Name = "reconnectLabel";
            this.reconnectLabel.Size = new System.Drawing.Size(101, 13);
            this.reconnectLabel.TabIndex = 16;
            this.reconnectLabel.Text = "Reconnect Interval:";
            // 
            // buttonCancel
            // 
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.Location = new System.Drawing.Point(359, 223);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(50, 23);
            this.buttonCancel.TabIndex = 32;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(303, 223);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(50, 23);
            this.buttonOK.TabIndex = 31;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // ButtonFold
            // 
            this.ButtonFold.Location = new System.Drawing.Point(15, 223);
            this.ButtonFold.Name = "ButtonFold";
            this.ButtonFold.Size = new System.Drawing.Size(133, 23);
            this.ButtonFold.TabIndex = 30;
            this.ButtonFold.Text = "Advanced Settings >>";
            this.ButtonFold.UseVisualStyleBackColor = true;
            this.ButtonFold.Click += new System.EventHandler(this.ButtonFold_Click);
            // 
            // comboBoxName
            // 
            this.comboBoxName.Location = new System.Drawing.Point(56, 8);
            this.comboBoxName.MaxLength = 255;
            this.comboBoxName.Name = "comboBoxName";
            this.comboBoxName.Size = new System.Drawing.Size(207, 20);
            this.comboBoxName.TabIndex = 1;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // TabOutputDestinationPush
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.comboBoxName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.ButtonFold);
            this.Controls.Add(this.advancedBox);
            this.Controls.Add(this.serverSettingsLabel);
            this.Controls.Add(this.nameLabel);
            this.Name = "TabOutputDestinationPush";
            this.Size = new System.Drawing.Size(420, 476);
            this.serverSettingsLabel.ResumeLayout(false);
            this.serverSettingsLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).EndInit();
            this.advancedBox.ResumeLayout(false);
            this.advancedBox.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericFecPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFecOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericStatisticsInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericReconnectInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public TabOutputDestinationPush()
        {
            // Read before InitializeComponent, so TabOutputDestination.Current must already point
            // at the owning tab when this control is constructed.
            this.Parent = TabOutputDestination.Current;

            InitializeComponent();

            // Encoder Address list can have a specific interface (only)
            // or let DNS sort it out (so Default)
            
            comboBoxEncoderAddress.Items.Add(DEFAULT);
            // Interfaces are appended after DEFAULT, which therefore sits at index 0 and is always
            // available as the fallback selection.
            foreach (string s in Utils.EnumerateInterfaces())
            {
                comboBoxEncoderAddress.Items.Add(s);
            }
        }

        /// <summary>
        /// Example: FEC percent 0 disables the offset box and 10 enables it; OK is enabled for any
        /// non-empty address text, even a single space.
        /// </summary>
        private void CheckFormValues()
        {
            if (DisableCheckFormValues)
            {
                return;
            }

            if (numericFecPercent.Value == 0)
            {
                numericFecOffset.Enabled = false;
            }
            else
            {
                numericFecOffset.Enabled = true;
            }

            // we're ok if server address is specified
            buttonOK.Enabled = (comboBoxAddress.Text != "");
        }

        /// <summary>
        /// Copy the specified Destination into the widgets
        /// </summary>
        public void DestinationToWidgets(HelixPushDestination destination)
        {
            Destination = destination;


            comboBoxName.Text                           = destination.Name;
            // Set before touching comboBoxType, so the SelectedIndexChanged events raised by
            // clearing and reselecting return early instead of writing back and calling
            // Parent.OnChangeType.
            DisableCheckFormValues = true;
            comboBoxType.SelectedIndex = -1;
            comboBoxType.Items.Clear();
            // The type list is rebuilt from the licensed server types on every load.
            comboBoxType.Items.AddRange(SKU.GetLicensedServerTypes());
            comboBoxType.SelectedItem = "Helix Push";
            comboBoxStreamName.Text                     = destination.Streamname;
            comboBoxAddress.Text                        = destination.Address;
            // NumericUpDown throws ArgumentOutOfRangeException for values outside its range: 0 to
            // 65535 here, 0 to 3600 for reconnect, and the default 0 to 100 for statistics and
            // both FEC fields, so a stored ReconnectInterval of 5000 would throw.
            numericPort.Value                           = destination.HTTPPort;
            comboBoxUsername.Text                       = destination.Username;
            comboBoxPassword.Text                       = destination.Password;
            checkBoxSavePassword.Checked                = destination.SavePassword;
            if (destination.Transport == HelixPushDestination.TransportEnum.TCP)
            {
                radioTCP.Checked                        = true;
                radioUDP.Checked                        = false;
            }
            else
            {
                radioTCP.Checked                        = false;
                radioUDP.Checked                        = true;
            }
            numericReconnectInterval.Value              = destination.ReconnectInterval;
            numericStatisticsInterval.Value             = destination.StatisticsUpdateInterval;
            // An empty stored address is not in the list, so it selects DEFAULT at index 0.
            if (!comboBoxEncoderAddress.Items.Contains(destination.EncoderAddress))
            {
                // empty string is "Default"
                comboBoxEncoderAddress.SelectedIndex    = comboBoxEncoderAddress.Items.IndexOf(DEFAULT);
            }
            else
            {
                comboBoxEncoderAddress.SelectedIndex    = comboBoxEncoderAddress.Items.IndexOf(destination.EncoderAddress);
            }
            // A non-empty address that is not an enumerated interface is still shown as typed
            // text; WidgetsToDestination reads Text, so it is saved back unchanged.
            if (destination.EncoderAddress != "")
            {
                comboBoxEncoderAddress.Text             = destination.EncoderAddress;
            }
            checkBoxAcceptResendRequests.Checked        = destination.AcceptResends;
            // This raises ValueChanged, but CheckFormValues returns early while loading; the call
            // at the end sets the final states.
            numericFecPercent.Value                     = destination.FecPercent;
            numericFecOffset.Value                      = destination.FecOffset;

            // Lets Enter and Escape in the parent trigger this control's OK and Cancel buttons.
            Parent.CancelButton                         = buttonCancel;
            Parent.AcceptButton                         = buttonOK;
            DisableCheckFormValues = false;
            // Runs once with the loaded values to set the offset and OK enabled states.
            CheckFormValues();
        }

        /// <summary>
        /// Populate the Destination with values from the widgets
        /// </summary>
        public void WidgetsToDestination()
        {
            Destination.Name                            = comboBoxName.Text;
            Destination.Streamname                      = comboBoxStreamName.Text;
            Destination.Address                         = comboBoxAddress.Text;
            Destination.HTTPPort                        = (int)numericPort.Value;
            Destination.Username                        = comboBoxUsername.Text;
            Destination.Password                        = comboBoxPassword.Text;
            Destination.SavePassword                    = checkBoxSavePassword.Checked;
            // UDP is stored whenever TCP is not checked, including when neither radio button is
            // checked.
            if (radioTCP.Checked)
            {
                Destination.Transport                   = HelixPushDestination.TransportEnum.TCP;
            }
            else
            {
                Destination.Transport                   = HelixPushDestination.TransportEnum.UDP;
            }
            Destination.ReconnectInterval               = (int)numericReconnectInterval.Value;
            Destination.StatisticsUpdateInterval        = (int)numericStatisticsInterval.Value;
            // Reverses the mapping in DestinationToWidgets, so DEFAULT is saved as an empty
            // string.
            if (comboBoxEncoderAddress.Text == DEFAULT)
            {
                Destination.EncoderAddress              = "";
            }
            else
            {
                Destination.EncoderAddress              = comboBoxEncoderAddress.Text;
            }
            Destination.AcceptResends                   = checkBoxAcceptResendRequests.Checked;
            Destination.FecPercent                      = (int)numericFecPercent.Value;
            Destination.FecOffset                       = (int)numericFecOffset.Value;
        }

        #region Button Handlers

        /// <summary>
        /// Showing or hiding the advanced group is left to the parent.
        /// </summary>
        private void ButtonFold_Click(object sender, EventArgs e)
        {
            Parent.ToggleFold();
        }

        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(DisableCheckFormValues)
            {
                return;
            }

            // Reselecting the current type does nothing; for any other type the edits are first
            // stored in Destination, and then Parent.OnChangeType is called with the new type
            // name.
            if ((string)comboBoxType.SelectedItem == "Helix Push")
            {
                // leave us exactly as we were
                return;
            }

            WidgetsToDestination();
            Parent.OnChangeType((string)comboBoxType.SelectedItem);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // If the password has been modified, confirm it
            if (!comboBoxPassword.ConfirmPassword())
            {
                // If confirmation fails, nothing is written back and the parent is not notified.
                return;
            }

            // Writes back before OnOK, so the parent receives the updated object.
            WidgetsToDestination();
            Parent.OnOK(Destination);
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // If the password has been modified, confirm it
            if (!comboBoxPassword.ConfirmPassword())
            {
                // Cancel also needs the confirmation to pass; Destination keeps any values written
                // earlier by a type change.
                return;
            }

            Parent.OnCancel();
        }
        #endregion

        private void numericFecPercent_ValueChanged(object sender, EventArgs e)
        {
            // Re-evaluates whether the FEC offset can be edited.
            CheckFormValues();
        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void comboBoxAddress_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke in the address box re-evaluates whether OK is enabled.
            CheckFormValues();
        }

        private void buttonAddSubstitution_Click(object sender, EventArgs e)
        {
            // show menu listing all replacements
            // clicking on an item will paste that text at the cursor
            DefaultOutputSettingsAllControl.HandleSubstitution(contextMenuStrip, comboBoxStreamName);
        }
    }
}
