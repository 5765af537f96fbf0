/*
 * A Windows Forms editor for a HelixPullDestination. DestinationToWidgets loads the fields into
 * the controls and WidgetsToDestination copies them back. The OK, Cancel, type-change and fold
 * actions are passed to the owning TabOutputDestination, which is captured at construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace lannera
{
	public class TabOutputDestinationPull : UserControl
	{
		private System.ComponentModel.IContainer components;
		private CheckBox checkBoxSavePassword;
		private RadioButton radioTCP;
		private RadioButton radioUDP;
		private CustomPasswordControl comboBoxPassword;
		private Label transportLabel;
		private Label passwordLabel;
		private ComboBox comboBoxUsername;
		private Label nameLabel;
		private Label usernameLabel;
		private Label encoderPortLabel;
		private GroupBox serverSettingsBox;
		private ComboBox comboBoxAddress;
		private Label encoderAddressLabel;
		private PersistentComboBox comboBoxStreamName;
		private Label streamNameLabel;
		private Label serverTypeLabel;
		private Button buttonOK;
		public Button buttonCancel;
		public Button ButtonFold;
		public ComboBox comboBoxType;
		private NumericUpDown numericPort;
		private TextBox comboBoxName;
		private GroupBox advancedGroupBox;
		private SaturatingNumericUpDown numericKeepAliveTimeout;
		private Label timeoutLabel;
		private Button buttonAddSubstitution;
		private ContextMenuStrip contextMenuStrip;
		/// <summary>
		/// This field hides the inherited Control.Parent. It holds TabOutputDestination.Current as
		/// it was at construction.
		/// </summary>
		private TabOutputDestination Parent;
		private JobFile.HelixPullDestination Destination = null;
        
		/// <summary>
		/// While this is true, comboBoxType_SelectedIndexChanged returns at once, so refilling the
		/// type list does not trigger a type switch.
		/// </summary>
		private bool DisableCheckFormValues = false;
        
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

 
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.checkBoxSavePassword = new System.Windows.Forms.CheckBox();
            this.radioTCP = new System.Windows.Forms.RadioButton();
            this.radioUDP = new System.Windows.Forms.RadioButton();
            this.comboBoxPassword = new lannera.CustomPasswordControl();
            this.transportLabel = new System.Windows.Forms.Label();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.comboBoxUsername = new System.Windows.Forms.ComboBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.usernameLabel = new System.Windows.Forms.Label();
            this.encoderPortLabel = new System.Windows.Forms.Label();
            this.serverSettingsBox = new System.Windows.Forms.GroupBox();
            this.buttonAddSubstitution = new System.Windows.Forms.Button();
            this.numericPort = new System.Windows.Forms.NumericUpDown();
            this.serverTypeLabel = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.comboBoxAddress = new System.Windows.Forms.ComboBox();
            this.encoderAddressLabel = new System.Windows.Forms.Label();
            this.comboBoxStreamName = new lannera.PersistentComboBox();
            this.streamNameLabel = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.ButtonFold = new System.Windows.Forms.Button();
            this.advancedGroupBox = new System.Windows.Forms.GroupBox();
            this.numericKeepAliveTimeout = new lannera.SaturatingNumericUpDown();
            this.timeoutLabel = new System.Windows.Forms.Label();
            this.comboBoxName = new System.Windows.Forms.TextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.serverSettingsBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).BeginInit();
            this.advancedGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericKeepAliveTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxSavePassword
            // 
            this.checkBoxSavePassword.AutoSize = true;
            this.checkBoxSavePassword.Location = new System.Drawing.Point(256, 154);
            this.checkBoxSavePassword.Name = "checkBoxSavePassword";
            this.checkBoxSavePassword.Size = new System.Drawing.Size(74, 17);
            this.checkBoxSavePassword.TabIndex = 20;
            this.checkBoxSavePassword.Text = "保存密码";
            this.checkBoxSavePassword.UseVisualStyleBackColor = true;
            // 
            // radioTCP
            // 
            this.radioTCP.AutoSize = true;
            this.radioTCP.Enabled = false;
            this.radioTCP.Location = new System.Drawing.Point(171, 153);
            this.radioTCP.Name = "radioTCP";
            this.radioTCP.Size = new System.Drawing.Size(46, 17);
            this.radioTCP.TabIndex = 19;
            this.radioTCP.TabStop = true;
            this.radioTCP.Text = "TCP";
            this.radioTCP.UseVisualStyleBackColor = true;
            // 
            // radioUDP
            // 
            this.radioUDP.AutoSize = true;
            this.radioUDP.Enabled = false;
            this.radioUDP.Location = new System.Drawing.Point(117, 153);
            this.radioUDP.Name = "radioUDP";
            this.radioUDP.Size = new System.Drawing.Size(48, 17);
            this.radioUDP.TabIndex = 18;
            this.radioUDP.TabStop = true;
            this.radioUDP.Text = "UDP";
            this.radioUDP.UseVisualStyleBackColor = true;
            // 
            // comboBoxPassword
            // 
            this.comboBoxPassword.HandleEnter = false;
            this.comboBoxPassword.Location = new System.Drawing.Point(284, 126);
            this.comboBoxPassword.Name = "comboBoxPassword";
            this.comboBoxPassword.OriginalPassword = null;
            this.comboBoxPassword.PasswordChar = '*';
            this.comboBoxPassword.Size = new System.Drawing.Size(99, 20);
            this.comboBoxPassword.TabIndex = 17;
            // 
            // transportLabel
            // 
            this.transportLabel.AutoSize = true;
            this.transportLabel.Enabled = false;
            this.transportLabel.Location = new System.Drawing.Point(6, 155);
            this.transportLabel.Name = "transportLabel";
            this.transportLabel.Size = new System.Drawing.Size(55, 13);
            this.transportLabel.TabIndex = 12;
            this.transportLabel.Text = "传输协议";
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(222, 129);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(34, 13);
            this.passwordLabel.TabIndex = 10;
            this.passwordLabel.Text = "密码:";
            // 
            // comboBoxUsername
            // 
            this.comboBoxUsername.Enabled = false;
            this.comboBoxUsername.FormattingEnabled = true;
            this.comboBoxUsername.Location = new System.Drawing.Point(117, 126);
            this.comboBoxUsername.Name = "comboBoxUsername";
            this.comboBoxUsername.Size = new System.Drawing.Size(99, 21);
            this.comboBoxUsername.TabIndex = 16;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 11);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(34, 13);
            this.nameLabel.TabIndex = 10;
            this.nameLabel.Text = "名称:";
            // 
            // usernameLabel
            // 
            this.usernameLabel.AutoSize = true;
            this.usernameLabel.Enabled = false;
            this.usernameLabel.Location = new System.Drawing.Point(6, 129);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Size = new System.Drawing.Size(46, 13);
            this.usernameLabel.TabIndex = 8;
            this.usernameLabel.Text = "用户名:";
            // 
            // encoderPortLabel
            // 
            this.encoderPortLabel.AutoSize = true;
            this.encoderPortLabel.Location = new System.Drawing.Point(6, 102);
            this.encoderPortLabel.Name = "encoderPortLabel";
            this.encoderPortLabel.Size = new System.Drawing.Size(103, 13);
            this.encoderPortLabel.TabIndex = 6;
            this.encoderPortLabel.Text = "Encoder Listen Port:";
            // 
            // serverSettingsBox
            // 
            this.serverSettingsBox.Controls.Add(this.buttonAddSubstitution);
            this.serverSettingsBox.Controls.Add(this.numericPort);
            this.serverSettingsBox.Controls.Add(this.serverTypeLabel);
            this.serverSettingsBox.Controls.Add(this.comboBoxType);
            this.serverSettingsBox.Controls.Add(this.checkBoxSavePassword);
            this.serverSettingsBox.Controls.Add(this.radioTCP);
            this.serverSettingsBox.Controls.Add(this.radioUDP);
            this.serverSettingsBox.Controls.Add(this.transportLabel);
            this.serverSettingsBox.Controls.Add(this.comboBoxPassword);
            this.serverSettingsBox.Controls.Add(this.passwordLabel);
            this.serverSettingsBox.Controls.Add(this.comboBoxUsername);
            this.serverSettingsBox.Controls.Add(this.usernameLabel);
            this.serverSettingsBox.Controls.Add(this.encoderPortLabel);
            this.serverSettingsBox.Controls.Add(this.comboBoxAddress);
            this.serverSettingsBox.Controls.Add(this.encoderAddressLabel);
            this.serverSettingsBox.Controls.Add(this.comboBoxStreamName);
            this.serverSettingsBox.Controls.Add(this.streamNameLabel);
            this.serverSettingsBox.Location = new System.Drawing.Point(15, 34);
            this.serverSettingsBox.Name = "serverSettingsBox";
            this.serverSettingsBox.Size = new System.Drawing.Size(393, 183);
            this.serverSettingsBox.TabIndex = 10;
            this.serverSettingsBox.TabStop = false;
            this.serverSettingsBox.Text = "服务器设置:";
            // 
            // buttonAddSubstitution
            // 
            this.buttonAddSubstitution.AutoSize = true;
            this.buttonAddSubstitution.Location = new System.Drawing.Point(321, 45);
            this.buttonAddSubstitution.Name = "buttonAddSubstitution";
            this.buttonAddSubstitution.Size = new System.Drawing.Size(25, 23);
            this.buttonAddSubstitution.TabIndex = 13;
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
            this.numericPort.Size = new System.Drawing.Size(97, 20);
            this.numericPort.TabIndex = 15;
            // 
            // serverTypeLabel
            // 
            this.serverTypeLabel.AutoSize = true;
            this.serverTypeLabel.Location = new System.Drawing.Point(6, 22);
            this.serverTypeLabel.Name = "serverTypeLabel";
            this.serverTypeLabel.Size = new System.Drawing.Size(70, 13);
            this.serverTypeLabel.TabIndex = 19;
            this.serverTypeLabel.Text = "服务器类型:";
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Location = new System.Drawing.Point(117, 19);
            this.comboBoxType.MaxLength = 255;
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(198, 21);
            this.comboBoxType.TabIndex = 11;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // comboBoxAddress
            // 
            this.comboBoxAddress.FormattingEnabled = true;
            this.comboBoxAddress.Location = new System.Drawing.Point(117, 73);
            this.comboBoxAddress.MaxLength = 255;
            this.comboBoxAddress.Name = "comboBoxAddress";
            this.comboBoxAddress.Size = new System.Drawing.Size(198, 21);
            this.comboBoxAddress.TabIndex = 14;
            // 
            // encoderAddressLabel
            // 
            this.encoderAddressLabel.AutoSize = true;
            this.encoderAddressLabel.Location = new System.Drawing.Point(6, 76);
            this.encoderAddressLabel.Name = "encoderAddressLabel";
            this.encoderAddressLabel.Size = new System.Drawing.Size(91, 13);
            this.encoderAddressLabel.TabIndex = 4;
            this.encoderAddressLabel.Text = "Encoder Address:";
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
            this.comboBoxStreamName.TabIndex = 12;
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
            // buttonCancel
            // 
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.Location = new System.Drawing.Point(359, 223);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(50, 23);
            this.buttonCancel.TabIndex = 32;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(303, 223);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(50, 23);
            this.buttonOK.TabIndex = 31;
            this.buttonOK.Text = "确认";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // ButtonFold
            // 
            this.ButtonFold.Location = new System.Drawing.Point(15, 223);
            this.ButtonFold.Name = "ButtonFold";
            this.ButtonFold.Size = new System.Drawing.Size(133, 23);
            this.ButtonFold.TabIndex = 30;
            this.ButtonFold.Text = "高级设置 >>";
            this.ButtonFold.UseVisualStyleBackColor = true;
            this.ButtonFold.Click += new System.EventHandler(this.ButtonFold_Click);
            // 
            // advancedGroupBox
            // 
            this.advancedGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.advancedGroupBox.Controls.Add(this.numericKeepAliveTimeout);
            this.advancedGroupBox.Controls.Add(this.timeoutLabel);
            this.advancedGroupBox.Location = new System.Drawing.Point(15, 252);
            this.advancedGroupBox.Name = "advancedGroupBox";
            this.advancedGroupBox.Size = new System.Drawing.Size(393, 47);
            this.advancedGroupBox.TabIndex = 40;
            this.advancedGroupBox.TabStop = false;
            this.advancedGroupBox.Text = "Advanced Helix Pull Settings:";
            // 
            // numericKeepAliveTimeout
            // 
            this.numericKeepAliveTimeout.Location = new System.Drawing.Point(117, 19);
            this.numericKeepAliveTimeout.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.numericKeepAliveTimeout.Name = "numericKeepAliveTimeout";
            this.numericKeepAliveTimeout.Size = new System.Drawing.Size(97, 20);
            this.numericKeepAliveTimeout.TabIndex = 41;
            this.numericKeepAliveTimeout.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // timeoutLabel
            // 
            this.timeoutLabel.AutoSize = true;
            this.timeoutLabel.Location = new System.Drawing.Point(6, 21);
            this.timeoutLabel.Name = "timeoutLabel";
            this.timeoutLabel.Size = new System.Drawing.Size(102, 13);
            this.timeoutLabel.TabIndex = 29;
            this.timeoutLabel.Text = "Keep Alive Timeout:";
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
            // TabOutputDestinationPull
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.comboBoxName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.ButtonFold);
            this.Controls.Add(this.advancedGroupBox);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.serverSettingsBox);
            this.Name = "TabOutputDestinationPull";
            this.Size = new System.Drawing.Size(420, 306);
            this.serverSettingsBox.ResumeLayout(false);
            this.serverSettingsBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).EndInit();
            this.advancedGroupBox.ResumeLayout(false);
            this.advancedGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericKeepAliveTimeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}		
		public TabOutputDestinationPull()
		{
			// The control must be created while Current refers to the intended owner, because the
			// value is captured only here.
			Parent = TabOutputDestination.Current;
			InitializeComponent();
		
			// Add the interfaces
			foreach (string address in Utils.EnumerateInterfaces())
				comboBoxAddress.Items.Add(address);
		
		}
  

		public void DestinationToWidgets(JobFile.HelixPullDestination destination)
		{
			DisableCheckFormValues = true;
			Destination = destination;
			comboBoxName.Text = destination.Name;
			// Clearing the items and the selection raises SelectedIndexChanged; the flag set above
			// makes that handler ignore it.
			comboBoxType.SelectedIndex = -1;
			comboBoxType.Items.Clear();
			comboBoxType.Items.AddRange(SKU.GetLicensedServerTypes());
			comboBoxType.SelectedItem = "Helix Pull";
			comboBoxStreamName.Text = destination.Streamname;
			if (comboBoxAddress.Items.Contains(destination.EncoderAddress))
				comboBoxAddress.SelectedIndex = comboBoxAddress.Items.IndexOf(destination.EncoderAddress);
			else
				comboBoxAddress.SelectedIndex = 0;	// Default to [0]
			// A non-empty address not in the list leaves nothing selected (IndexOf returns -1)
			// and is then kept as typed text.
			if (destination.EncoderAddress != "")
				{
					comboBoxAddress.SelectedIndex = comboBoxAddress.Items.IndexOf(destination.EncoderAddress);
					comboBoxAddress.Text = destination.EncoderAddress;
				}	

			// The Value setters throw when the number is outside the control's range: 0 to 65535
			// for the port and 0 to 86400 for the timeout.
			numericPort.Value = destination.EncoderListenPort;
			comboBoxPassword.Text = destination.Password;
			checkBoxSavePassword.Checked = destination.SavePassword;
			numericKeepAliveTimeout.Value = destination.KeepAliveTimeout;

			// Makes Enter and Esc in the parent trigger this control's OK and Cancel buttons.
			Parent.CancelButton = buttonCancel;
			Parent.AcceptButton = buttonOK;
			DisableCheckFormValues = false;
		}

		public void WidgetsToDestination()
		{
			Destination.Name = comboBoxName.Text;
			Destination.Streamname = comboBoxStreamName.Text;
			// The address is read from Text, so an address that was typed in and is not in the
			// list is kept.
			Destination.EncoderAddress = comboBoxAddress.Text;
			Destination.EncoderListenPort = (int)numericPort.Value;
			Destination.Password = comboBoxPassword.Text;
			Destination.SavePassword = checkBoxSavePassword.Checked;
			Destination.KeepAliveTimeout = (int)numericKeepAliveTimeout.Value;
			 
		}

		

		private void ButtonFold_Click(object sender, EventArgs e)
		{
			Parent.ToggleFold();
		}

		/// <summary>
		/// Choosing "Helix Pull" again does nothing. Any other type first saves the current edits
		/// into Destination and then asks the parent to switch.
		/// </summary>
		private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (DisableCheckFormValues)
				return;
			if (((string)comboBoxType.SelectedItem) == "Helix Pull")
				return;
			WidgetsToDestination();
			Parent.OnChangeType((string)comboBoxType.SelectedItem);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// If the password is not confirmed, nothing is saved and the parent is not notified.
			if (!comboBoxPassword.ConfirmPassword())
				return;
			WidgetsToDestination();
			Parent.OnOK(Destination);
		}

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			// Cancel uses the same password confirmation but copies no widget values back.
			if (!comboBoxPassword.ConfirmPassword())
				return;
			Parent.OnCancel();
		}

		private void buttonAddSubstitution_Click(object sender, EventArgs e)
		{
			DefaultOutputSettingsAllControl.HandleSubstitution(contextMenuStrip,
                                                   comboBoxStreamName);
		}
	}
}
