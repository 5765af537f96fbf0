using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using lannera;
using JobFile;

namespace lannera
{
	partial class DefaultSettingsForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBoxDefaultRealMedia;
		private System.Windows.Forms.GroupBox groupBoxDefaultMetadata;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxDefaultKeywords;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxAuthor;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxDefaultTitle;
		private System.Windows.Forms.TextBox textBoxDefaultCopyright;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBoxDefaultAudience;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button buttonDirChooser;
		private System.Windows.Forms.TextBox textBoxDefaultOutputDir;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button buttonDefaultFileName;
		private System.Windows.Forms.Button buttonDefaultCancel;
		private System.Windows.Forms.Button buttonDefaultOK;
		private lannera.PersistentComboBox comboBoxDefaultOutPutFileName;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripDefaultOutputFileName;
		private System.Windows.Forms.CheckBox checkBoxFullCPU;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultSettingsForm));
			this.groupBoxDefaultRealMedia = new System.Windows.Forms.GroupBox();
			this.checkBoxFullCPU = new System.Windows.Forms.CheckBox();
			this.comboBoxDefaultOutPutFileName = new lannera.PersistentComboBox();
			this.buttonDefaultFileName = new System.Windows.Forms.Button();
			this.buttonDirChooser = new System.Windows.Forms.Button();
			this.textBoxDefaultOutputDir = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBoxDefaultAudience = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBoxDefaultMetadata = new System.Windows.Forms.GroupBox();
			this.textBoxDefaultCopyright = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxDefaultKeywords = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxAuthor = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxDefaultTitle = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonDefaultCancel = new System.Windows.Forms.Button();
			this.buttonDefaultOK = new System.Windows.Forms.Button();
			this.contextMenuStripDefaultOutputFileName = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.groupBoxDefaultRealMedia.SuspendLayout();
			this.groupBoxDefaultMetadata.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxDefaultRealMedia
			// 
			this.groupBoxDefaultRealMedia.Controls.Add(this.checkBoxFullCPU);
			this.groupBoxDefaultRealMedia.Controls.Add(this.comboBoxDefaultOutPutFileName);
			this.groupBoxDefaultRealMedia.Controls.Add(this.buttonDefaultFileName);
			this.groupBoxDefaultRealMedia.Controls.Add(this.buttonDirChooser);
			this.groupBoxDefaultRealMedia.Controls.Add(this.textBoxDefaultOutputDir);
			this.groupBoxDefaultRealMedia.Controls.Add(this.label7);
			this.groupBoxDefaultRealMedia.Controls.Add(this.label6);
			this.groupBoxDefaultRealMedia.Controls.Add(this.comboBoxDefaultAudience);
			this.groupBoxDefaultRealMedia.Controls.Add(this.label5);
			this.groupBoxDefaultRealMedia.Location = new System.Drawing.Point(12, 13);
			this.groupBoxDefaultRealMedia.Name = "groupBoxDefaultRealMedia";
			this.groupBoxDefaultRealMedia.Size = new System.Drawing.Size(450, 179);
			this.groupBoxDefaultRealMedia.TabIndex = 0;
			this.groupBoxDefaultRealMedia.TabStop = false;
			this.groupBoxDefaultRealMedia.Text = "Real音频/Real视频";
			// 
			// checkBoxFullCPU
			// 
			this.checkBoxFullCPU.AutoSize = true;
			this.checkBoxFullCPU.Location = new System.Drawing.Point(54, 145);
			this.checkBoxFullCPU.Name = "checkBoxFullCPU";
			this.checkBoxFullCPU.Size = new System.Drawing.Size(240, 17);
			this.checkBoxFullCPU.TabIndex = 9;
			this.checkBoxFullCPU.Text = "编码优先（允许编码器使用全部CPU资源）";
			this.checkBoxFullCPU.UseVisualStyleBackColor = true;
			// 
			// comboBoxDefaultOutPutFileName
			// 
			this.comboBoxDefaultOutPutFileName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBoxDefaultOutPutFileName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBoxDefaultOutPutFileName.FormattingEnabled = true;
			this.comboBoxDefaultOutPutFileName.Location = new System.Drawing.Point(126, 69);
			this.comboBoxDefaultOutPutFileName.MaxDropDownItems = 10;
			this.comboBoxDefaultOutPutFileName.Name = "comboBoxDefaultOutPutFileName";
			this.comboBoxDefaultOutPutFileName.SaveKey = null;
			this.comboBoxDefaultOutPutFileName.Size = new System.Drawing.Size(225, 21);
			this.comboBoxDefaultOutPutFileName.TabIndex = 8;
			// 
			// buttonDefaultFileName
			// 
			this.buttonDefaultFileName.Location = new System.Drawing.Point(358, 67);
			this.buttonDefaultFileName.Name = "buttonDefaultFileName";
			this.buttonDefaultFileName.Size = new System.Drawing.Size(31, 25);
			this.buttonDefaultFileName.TabIndex = 7;
			this.buttonDefaultFileName.Text = "%";
			this.buttonDefaultFileName.UseVisualStyleBackColor = true;
			this.buttonDefaultFileName.Click += new System.EventHandler(this.buttonDefaultFileName_Click);
			// 
			// buttonDirChooser
			// 
			this.buttonDirChooser.Location = new System.Drawing.Point(358, 103);
			this.buttonDirChooser.Name = "buttonDirChooser";
			this.buttonDirChooser.Size = new System.Drawing.Size(31, 25);
			this.buttonDirChooser.TabIndex = 6;
			this.buttonDirChooser.Text = "...";
			this.buttonDirChooser.UseVisualStyleBackColor = true;
			this.buttonDirChooser.Click += new System.EventHandler(this.buttonDirChooser_Click);
			// 
			// textBoxDefaultOutputDir
			// 
			this.textBoxDefaultOutputDir.Location = new System.Drawing.Point(126, 104);
			this.textBoxDefaultOutputDir.Name = "textBoxDefaultOutputDir";
			this.textBoxDefaultOutputDir.Size = new System.Drawing.Size(225, 20);
			this.textBoxDefaultOutputDir.TabIndex = 5;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(51, 109);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(73, 13);
			this.label7.TabIndex = 4;
			this.label7.Text = "输出文件夹：";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(51, 74);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(73, 13);
			this.label6.TabIndex = 2;
			this.label6.Text = "输出文件名：";
			// 
			// comboBoxDefaultAudience
			// 
			this.comboBoxDefaultAudience.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDefaultAudience.FormattingEnabled = true;
			this.comboBoxDefaultAudience.Location = new System.Drawing.Point(126, 36);
			this.comboBoxDefaultAudience.Name = "comboBoxDefaultAudience";
			this.comboBoxDefaultAudience.Size = new System.Drawing.Size(225, 21);
			this.comboBoxDefaultAudience.TabIndex = 1;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(52, 40);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(61, 13);
			this.label5.TabIndex = 0;
			this.label5.Text = "编码设置：";
			// 
			// groupBoxDefaultMetadata
			// 
			this.groupBoxDefaultMetadata.Controls.Add(this.textBoxDefaultCopyright);
			this.groupBoxDefaultMetadata.Controls.Add(this.label4);
			this.groupBoxDefaultMetadata.Controls.Add(this.textBoxDefaultKeywords);
			this.groupBoxDefaultMetadata.Controls.Add(this.label3);
			this.groupBoxDefaultMetadata.Controls.Add(this.textBoxAuthor);
			this.groupBoxDefaultMetadata.Controls.Add(this.label2);
			this.groupBoxDefaultMetadata.Controls.Add(this.textBoxDefaultTitle);
			this.groupBoxDefaultMetadata.Controls.Add(this.label1);
			this.groupBoxDefaultMetadata.Location = new System.Drawing.Point(12, 212);
			this.groupBoxDefaultMetadata.Name = "groupBoxDefaultMetadata";
			this.groupBoxDefaultMetadata.Size = new System.Drawing.Size(450, 126);
			this.groupBoxDefaultMetadata.TabIndex = 1;
			this.groupBoxDefaultMetadata.TabStop = false;
			this.groupBoxDefaultMetadata.Text = "元数据";
			// 
			// textBoxDefaultCopyright
			// 
			this.textBoxDefaultCopyright.Location = new System.Drawing.Point(277, 74);
			this.textBoxDefaultCopyright.Name = "textBoxDefaultCopyright";
			this.textBoxDefaultCopyright.Size = new System.Drawing.Size(150, 20);
			this.textBoxDefaultCopyright.TabIndex = 7;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(237, 78);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(37, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "版权：";
			// 
			// textBoxDefaultKeywords
			// 
			this.textBoxDefaultKeywords.Location = new System.Drawing.Point(71, 75);
			this.textBoxDefaultKeywords.Name = "textBoxDefaultKeywords";
			this.textBoxDefaultKeywords.Size = new System.Drawing.Size(150, 20);
			this.textBoxDefaultKeywords.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(19, 79);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(49, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "关键字：";
			// 
			// textBoxAuthor
			// 
			this.textBoxAuthor.Location = new System.Drawing.Point(277, 35);
			this.textBoxAuthor.Name = "textBoxAuthor";
			this.textBoxAuthor.Size = new System.Drawing.Size(150, 20);
			this.textBoxAuthor.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(236, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(37, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "作者：";
			// 
			// textBoxDefaultTitle
			// 
			this.textBoxDefaultTitle.Location = new System.Drawing.Point(72, 34);
			this.textBoxDefaultTitle.Name = "textBoxDefaultTitle";
			this.textBoxDefaultTitle.Size = new System.Drawing.Size(150, 20);
			this.textBoxDefaultTitle.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 39);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(37, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "标题：";
			// 
			// buttonDefaultCancel
			// 
			this.buttonDefaultCancel.Location = new System.Drawing.Point(402, 341);
			this.buttonDefaultCancel.Name = "buttonDefaultCancel";
			this.buttonDefaultCancel.Size = new System.Drawing.Size(60, 25);
			this.buttonDefaultCancel.TabIndex = 2;
			this.buttonDefaultCancel.Text = "取消";
			this.buttonDefaultCancel.UseVisualStyleBackColor = true;
			this.buttonDefaultCancel.Click += new System.EventHandler(this.buttonDefaultCancel_Click);
			// 
			// buttonDefaultOK
			// 
			this.buttonDefaultOK.Location = new System.Drawing.Point(331, 341);
			this.buttonDefaultOK.Name = "buttonDefaultOK";
			this.buttonDefaultOK.Size = new System.Drawing.Size(60, 25);
			this.buttonDefaultOK.TabIndex = 3;
			this.buttonDefaultOK.Text = "确认";
			this.buttonDefaultOK.UseVisualStyleBackColor = true;
			this.buttonDefaultOK.Click += new System.EventHandler(this.buttonDefaultOK_Click);
			// 
			// contextMenuStripDefaultOutputFileName
			// 
			this.contextMenuStripDefaultOutputFileName.Name = "contextMenuStripDefaultOutputFileName";
			this.contextMenuStripDefaultOutputFileName.Size = new System.Drawing.Size(61, 4);
			// 
			// DefaultSettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(475, 384);
			this.Controls.Add(this.buttonDefaultOK);
			this.Controls.Add(this.buttonDefaultCancel);
			this.Controls.Add(this.groupBoxDefaultMetadata);
			this.Controls.Add(this.groupBoxDefaultRealMedia);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DefaultSettingsForm";
			this.Text = "默认设置";
			this.groupBoxDefaultRealMedia.ResumeLayout(false);
			this.groupBoxDefaultRealMedia.PerformLayout();
			this.groupBoxDefaultMetadata.ResumeLayout(false);
			this.groupBoxDefaultMetadata.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
