/*
 * A WinForms control that edits one RTSP network input record. JobFileToWidgets stores the record
 * and copies its fields into the controls. Every ManualApply, CheckedChanged and PasswordChanged
 * handler then goes through ApplyValue, which writes the form back into the record and calls
 * EncoderControl.ResetProducerToStopped. Two counters hold back work while controls are being
 * filled. JobFileToWidgets must run before the user edits anything, because ApplyValue writes into
 * networkInput.
 */
using lannera;
using System;
using System.ComponentModel;
using System.Drawing;
using JobFile;
using System.Windows.Forms;

namespace lannera {
   public class InputSourceNetworkRTSP : System.Windows.Forms.UserControl {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Label labelAddress;
      private ManualApplyPersistentComboBox comboAddress;
      private System.Windows.Forms.Label labelPort;
      private ManualApplyNumericUpDown numericPort;
      private System.Windows.Forms.Label labelStreamName;
      private ManualApplyPersistentComboBox comboStreamName;
      private System.Windows.Forms.CheckBox checkSavePassword;
      private ManualApplyPersistentComboBox comboUser;
      private System.Windows.Forms.Label labelUserPassword;
      private System.Windows.Forms.Button buttonAdvanced;
      private CustomPasswordControl textPassword;
      private ManualApplyMaskedTextBox maskedEndTime;
      private ManualApplyMaskedTextBox maskedStartTime;
      private System.Windows.Forms.CheckBox checkStartTimeEnabled;
      private System.Windows.Forms.CheckBox checkEndTimeEnabled;
      private ManualApplyPersistentComboBox comboLocalInterface;
      private System.Windows.Forms.Label labelLocalInterface;
		/// <summary>
		/// While above zero, CheckFormValues returns without changing which time boxes are enabled.
		/// </summary>
		private int DisableCheckFormValues = 0;
      /// <summary>
      /// While above zero, ApplyValue ignores control events. Setting Checked in code raises
      /// CheckedChanged, so without this, loading would write half-loaded values back into the
      /// record.
      /// </summary>
      private int DisableApply = 0;
		/// <summary>
		/// The record being edited. Only JobFileToWidgets sets it, and ApplyValue writes into it.
		/// </summary>
		private NetworkRTSPInput networkInput;

      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent() {
         this.labelAddress = new System.Windows.Forms.Label();
         this.labelPort = new System.Windows.Forms.Label();
         this.labelStreamName = new System.Windows.Forms.Label();
         this.checkSavePassword = new System.Windows.Forms.CheckBox();
         this.labelUserPassword = new System.Windows.Forms.Label();
         this.buttonAdvanced = new System.Windows.Forms.Button();
         this.maskedEndTime = new ManualApplyMaskedTextBox();
         this.maskedStartTime = new ManualApplyMaskedTextBox();
         this.checkStartTimeEnabled = new System.Windows.Forms.CheckBox();
         this.checkEndTimeEnabled = new System.Windows.Forms.CheckBox();
         this.textPassword = new CustomPasswordControl();
         this.comboStreamName = new ManualApplyPersistentComboBox();
         this.numericPort = new ManualApplyNumericUpDown();
         this.comboAddress = new ManualApplyPersistentComboBox();
         this.comboUser = new ManualApplyPersistentComboBox();
         this.comboLocalInterface = new ManualApplyPersistentComboBox();
         this.labelLocalInterface = new System.Windows.Forms.Label();
         ((System.ComponentModel.ISupportInitialize)(this.numericPort)).BeginInit();
         this.SuspendLayout();
         // 
         // labelAddress
         // 
         this.labelAddress.AutoSize = true;
         this.labelAddress.Location = new System.Drawing.Point(3, 3);
         this.labelAddress.Name = "labelAddress";
         this.labelAddress.Size = new System.Drawing.Size(33, 16);
         this.labelAddress.TabIndex = 0;
         this.labelAddress.Text = "地址:";
         // 
         // labelPort
         // 
         this.labelPort.AutoSize = true;
         this.labelPort.Location = new System.Drawing.Point(224, 3);
         this.labelPort.Name = "labelPort";
         this.labelPort.Size = new System.Drawing.Size(33, 16);
         this.labelPort.TabIndex = 2;
         this.labelPort.Text = "端口:";
         // 
         // labelStreamName
         // 
         this.labelStreamName.AutoSize = true;
         this.labelStreamName.Location = new System.Drawing.Point(3, 30);
         this.labelStreamName.Name = "labelStreamName";
         this.labelStreamName.Size = new System.Drawing.Size(44, 16);
         this.labelStreamName.TabIndex = 4;
         this.labelStreamName.Text = "流名字:";
         // 
         // checkSavePassword
         // 
         this.checkSavePassword.AutoSize = true;
         this.checkSavePassword.Location = new System.Drawing.Point(295, 54);
         this.checkSavePassword.Name = "checkSavePassword";
         this.checkSavePassword.Size = new System.Drawing.Size(71, 20);
         this.checkSavePassword.TabIndex = 11;
         this.checkSavePassword.Text = "保存密码";
         this.checkSavePassword.UseVisualStyleBackColor = true;
         this.checkSavePassword.CheckedChanged += new System.EventHandler(this.checkSavePassword_CheckedChanged);
         // 
         // labelUserPassword
         // 
         this.labelUserPassword.AutoSize = true;
         this.labelUserPassword.Location = new System.Drawing.Point(3, 55);
         this.labelUserPassword.Name = "labelUserPassword";
         this.labelUserPassword.Size = new System.Drawing.Size(60, 16);
         this.labelUserPassword.TabIndex = 8;
         this.labelUserPassword.Text = "用户/密码:";
         // 
         // buttonAdvanced
         // 
         this.buttonAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.buttonAdvanced.Enabled = false;
         this.buttonAdvanced.Location = new System.Drawing.Point(266, 126);
         this.buttonAdvanced.Name = "buttonAdvanced";
         this.buttonAdvanced.Size = new System.Drawing.Size(133, 23);
         this.buttonAdvanced.TabIndex = 40;
         this.buttonAdvanced.Text = "高级设置(&A)..";
         this.buttonAdvanced.UseVisualStyleBackColor = true;
         this.buttonAdvanced.Click += new System.EventHandler(this.buttonAdvanced_Click);
         // 
         // maskedEndTime
         // 
         this.maskedEndTime.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
         this.maskedEndTime.Location = new System.Drawing.Point(101, 127);
         this.maskedEndTime.Mask = "00h 00m 00.000s";
         this.maskedEndTime.Name = "maskedEndTime";
         this.maskedEndTime.Size = new System.Drawing.Size(134, 22);
         this.maskedEndTime.TabIndex = 31;
         this.maskedEndTime.Text = "00000000000";
         this.maskedEndTime.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
         this.maskedEndTime.ManualApply += new ManualApplyMaskedTextBox.ManualApplyEvent(this.maskedEndTime_ManualApply);
         // 
         // maskedStartTime
         // 
         this.maskedStartTime.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
         this.maskedStartTime.Location = new System.Drawing.Point(101, 106);
         this.maskedStartTime.Mask = "00h 00m 00.000s";
         this.maskedStartTime.Name = "maskedStartTime";
         this.maskedStartTime.Size = new System.Drawing.Size(134, 22);
         this.maskedStartTime.TabIndex = 21;
         this.maskedStartTime.Text = "00000000000";
         this.maskedStartTime.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
         this.maskedStartTime.ManualApply += new ManualApplyMaskedTextBox.ManualApplyEvent(this.maskedStartTime_ManualApply);
         // 
         // checkStartTimeEnabled
         // 
         this.checkStartTimeEnabled.AutoSize = true;
         this.checkStartTimeEnabled.Location = new System.Drawing.Point(4, 108);
         this.checkStartTimeEnabled.Name = "checkStartTimeEnabled";
         this.checkStartTimeEnabled.Size = new System.Drawing.Size(52, 20);
         this.checkStartTimeEnabled.TabIndex = 20;
         this.checkStartTimeEnabled.Text = "起点:";
         this.checkStartTimeEnabled.UseVisualStyleBackColor = true;
         this.checkStartTimeEnabled.CheckedChanged += new System.EventHandler(this.checkStartTimeEnabled_CheckedChanged);
         // 
         // checkEndTimeEnabled
         // 
         this.checkEndTimeEnabled.AutoSize = true;
         this.checkEndTimeEnabled.Location = new System.Drawing.Point(4, 129);
         this.checkEndTimeEnabled.Name = "checkEndTimeEnabled";
         this.checkEndTimeEnabled.Size = new System.Drawing.Size(52, 20);
         this.checkEndTimeEnabled.TabIndex = 30;
         this.checkEndTimeEnabled.Text = "终点:";
         this.checkEndTimeEnabled.UseVisualStyleBackColor = true;
         this.checkEndTimeEnabled.CheckedChanged += new System.EventHandler(this.checkEndTimeEnabled_CheckedChanged);
         // 
         // textPassword
         // 
         this.textPassword.HandleEnter = true;
         this.textPassword.Location = new System.Drawing.Point(215, 52);
         this.textPassword.Name = "textPassword";
         this.textPassword.OriginalPassword = null;
         this.textPassword.PasswordChar = '*';
         this.textPassword.Size = new System.Drawing.Size(74, 22);
         this.textPassword.TabIndex = 10;
         this.textPassword.PasswordChanged += new CustomPasswordControl.PasswordChangedEvent(this.textPassword_PasswordChanged);
         // 
         // comboStreamName
         // 
         this.comboStreamName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
         this.comboStreamName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
         this.comboStreamName.FormattingEnabled = true;
         this.comboStreamName.Location = new System.Drawing.Point(101, 27);
         this.comboStreamName.MaxDropDownItems = 10;
         this.comboStreamName.Name = "comboStreamName";
         this.comboStreamName.SaveKey = "InputSourceRTSPAnnounceStreamName";
         this.comboStreamName.Size = new System.Drawing.Size(187, 24);
         this.comboStreamName.TabIndex = 5;
         this.comboStreamName.ManualApply += new ManualApplyPersistentComboBox.ManualApplyEvent(this.comboStreamName_ManualApply);
         // 
         // numericPort
         // 
         this.numericPort.Location = new System.Drawing.Point(259, 1);
         this.numericPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
         this.numericPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.numericPort.Name = "numericPort";
         this.numericPort.Size = new System.Drawing.Size(67, 22);
         this.numericPort.TabIndex = 3;
         this.numericPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.numericPort.ManualApply += new ManualApplyNumericUpDown.ManualApplyEvent(this.numericPort_ManualApply);
         // 
         // comboAddress
         // 
         this.comboAddress.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
         this.comboAddress.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
         this.comboAddress.FormattingEnabled = true;
         this.comboAddress.Location = new System.Drawing.Point(101, 0);
         this.comboAddress.MaxDropDownItems = 10;
         this.comboAddress.Name = "comboAddress";
         this.comboAddress.SaveKey = "InputSourceRTSPAnnounceListenAddress";
         this.comboAddress.Size = new System.Drawing.Size(108, 24);
         this.comboAddress.TabIndex = 1;
         this.comboAddress.ManualApply += new ManualApplyPersistentComboBox.ManualApplyEvent(this.comboListenAddress_ManualApply);
         // 
         // comboUser
         // 
         this.comboUser.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
         this.comboUser.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
         this.comboUser.FormattingEnabled = true;
         this.comboUser.Location = new System.Drawing.Point(101, 52);
         this.comboUser.MaxDropDownItems = 10;
         this.comboUser.Name = "comboUser";
         this.comboUser.SaveKey = "InputSourceRTSPAnnounceUsername";
         this.comboUser.Size = new System.Drawing.Size(108, 24);
         this.comboUser.TabIndex = 9;
         this.comboUser.ManualApply += new ManualApplyPersistentComboBox.ManualApplyEvent(this.comboUser_ManualApply);
         // 
         // comboLocalInterface
         // 
         this.comboLocalInterface.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
         this.comboLocalInterface.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
         this.comboLocalInterface.FormattingEnabled = true;
         this.comboLocalInterface.Location = new System.Drawing.Point(101, 79);
         this.comboLocalInterface.MaxDropDownItems = 10;
         this.comboLocalInterface.Name = "comboLocalInterface";
         this.comboLocalInterface.SaveKey = "InputSourceRTSPAnnounceLocalInterface";
         this.comboLocalInterface.Size = new System.Drawing.Size(108, 24);
         this.comboLocalInterface.TabIndex = 41;
         this.comboLocalInterface.ManualApply += new ManualApplyPersistentComboBox.ManualApplyEvent(this.comboLocalInterface_ManualApply);
         // 
         // labelLocalInterface
         // 
         this.labelLocalInterface.AutoSize = true;
         this.labelLocalInterface.Location = new System.Drawing.Point(3, 82);
         this.labelLocalInterface.Name = "labelLocalInterface";
         this.labelLocalInterface.Size = new System.Drawing.Size(55, 16);
         this.labelLocalInterface.TabIndex = 42;
         this.labelLocalInterface.Text = "本地接口:";
         // 
         // InputSourceNetworkRTSP
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.labelLocalInterface);
         this.Controls.Add(this.comboLocalInterface);
         this.Controls.Add(this.maskedEndTime);
         this.Controls.Add(this.maskedStartTime);
         this.Controls.Add(this.checkStartTimeEnabled);
         this.Controls.Add(this.checkEndTimeEnabled);
         this.Controls.Add(this.textPassword);
         this.Controls.Add(this.buttonAdvanced);
         this.Controls.Add(this.comboStreamName);
         this.Controls.Add(this.labelStreamName);
         this.Controls.Add(this.numericPort);
         this.Controls.Add(this.labelPort);
         this.Controls.Add(this.comboAddress);
         this.Controls.Add(this.labelAddress);
         this.Controls.Add(this.checkSavePassword);
         this.Controls.Add(this.comboUser);
         this.Controls.Add(this.labelUserPassword);
         this.Name = "InputSourceNetworkRTSP";
         this.Size = new System.Drawing.Size(402, 150);
         ((System.ComponentModel.ISupportInitialize)(this.numericPort)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

		public InputSourceNetworkRTSP()
		{
			InitializeComponent();
		}

      /// <summary>
      /// Each time box is enabled only while its checkbox is checked.
      /// </summary>
      void CheckFormValues() {
         if (DisableCheckFormValues > 0) {
            return;
         }
         maskedStartTime.Enabled = checkStartTimeEnabled.Checked;
         maskedEndTime.Enabled = checkEndTimeEnabled.Checked;
      }

      public void JobFileToWidgets(NetworkRTSPInput _networkInput)
		{
         networkInput = _networkInput;

			// Both counters are raised before any control is set, so no handler can write back
			// during the load.
			DisableCheckFormValues++;
			DisableApply++;
			
			comboAddress.Text        = networkInput.Address;
			// NumericUpDown limits this to 1 to 65535, and assigning a port outside that range
			// throws ArgumentOutOfRangeException.
			numericPort.Value        = networkInput.Port;
			comboStreamName.Text     = networkInput.Streamname;
			comboUser.Text           = networkInput.Username;
			textPassword.Text        = networkInput.Password;
			checkSavePassword.Checked = networkInput.SavePassword;
			checkStartTimeEnabled.Checked = networkInput.StartPositionEnabled;
			maskedStartTime.Text     = Utils.DoubleToMaskedDuration(networkInput.StartPosition,false);
			checkEndTimeEnabled.Checked = networkInput.EndPositionEnabled;
			maskedEndTime.Text       = Utils.DoubleToMaskedDuration(networkInput.EndPosition,false);
			comboLocalInterface.Text = networkInput.LocalInterface;
			
			// The counters are lowered before the last CheckFormValues call, so that call runs and
			// matches the time boxes to the loaded checkboxes.
			DisableCheckFormValues--;
			DisableApply--;
			CheckFormValues();
		}

      /// <summary>
      /// Copies every field, not just the one that changed, so any single event leaves the whole
      /// record matching the form.
      /// </summary>
      void ApplyValue()
		{
			if (DisableApply > 0) {
				return;
			}
			networkInput.Address              = comboAddress.Text;
			// The cast cannot lose data, because the control keeps the value within 1 to 65535.
			networkInput.Port                 = (int)numericPort.Value;
			networkInput.Streamname           = comboStreamName.Text;
			networkInput.Username             = comboUser.Text;
			networkInput.Password             = textPassword.Text;
         networkInput.SavePassword         = checkSavePassword.Checked;
         networkInput.StartPositionEnabled = checkStartTimeEnabled.Checked;
			// The mask excludes prompt and literals, so the text is 9 digits, for example
			// "020304500" for 02h 03m 04.500s.
			networkInput.StartPosition        = Utils.MaskedDurationToDouble(maskedStartTime.Text);
         networkInput.EndPositionEnabled   = checkEndTimeEnabled.Checked;
			networkInput.EndPosition          = Utils.MaskedDurationToDouble(maskedEndTime.Text);
			networkInput.LocalInterface       = comboLocalInterface.Text;

			CheckFormValues();
			// Each applied edit also resets the producer to stopped.
			EncoderControl.ResetProducerToStopped();
		}

      void comboListenAddress_ManualApply()
		{
			ApplyValue();
		}

      void numericPort_ManualApply()
		{
			ApplyValue();
		}

      void comboStreamName_ManualApply()
		{
			ApplyValue();
		}

      void comboUser_ManualApply()
		{
			ApplyValue();
		}

      void comboPassword_ManualApply()
		{
			ApplyValue();
		}

		void checkSavePassword_CheckedChanged(object sender, EventArgs e)
		{
			ApplyValue();
		}

      void textPassword_PasswordChanged(string newPassword) {
         ApplyValue();
      }

      void buttonAdvanced_Click(object sender, EventArgs e)
		{
         // Builds the advanced properties object from the record this control is editing.
         new InputSourceAdvancedProperties(networkInput);
		}

      /// <summary>
      /// Updates the time box state first, then stores the new enabled flag in the record.
      /// </summary>
      void checkStartTimeEnabled_CheckedChanged(object sender, EventArgs e) {
         CheckFormValues();
         ApplyValue();
      }

      void checkEndTimeEnabled_CheckedChanged(object sender, EventArgs e) {
         CheckFormValues();
         ApplyValue();
      }

      void maskedStartTime_ManualApply() {
         ApplyValue();
      }

      void maskedEndTime_ManualApply() {
         ApplyValue();
      }

      void comboLocalInterface_ManualApply() {
         ApplyValue();
      }

   }
}
