using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;

namespace lannera
{
    public class DefaultOutputSettingsAllControl : UserControl
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox boxMetadata;
		private System.Windows.Forms.Label textHelp;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelKeywords;
		private System.Windows.Forms.Label labelAuthor;
		private System.Windows.Forms.Label labelCopyright;
		private System.Windows.Forms.Label labelRating;
		private System.Windows.Forms.Label labelRatingEntity;
		private PersistentComboBox textTitle;
		private PersistentComboBox textKeywords;
		private PersistentComboBox textAuthor;
		private PersistentComboBox textCopyright;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.Panel panelLeft;
		private PersistentComboBox dropRating;
		private PersistentComboBox dropRatingEntity;
		private System.Windows.Forms.Button buttonTitleSubstitution;
		private System.Windows.Forms.Button buttonCopyrightSubstitution;
        private System.Windows.Forms.Button buttonKeywordSubstitution;
        private System.Windows.Forms.Button buttonAuthorSubstitution;
        private System.Windows.Forms.ContextMenuStrip contextAddSubstitution;
		private System.Windows.Forms.RichTextBox richTextHelp;
        /// <summary>
        /// Static, so every instance shares it: it holds the combo box whose % button was clicked
        /// last, and item_Click writes into that box.
        /// </summary>
        private static PersistentComboBox currentControl;

        public DefaultOutputSettingsAllControl()
        {
            InitializeComponent();
            // Fills the rich-text help with RTF from a literal; the designer leaves this box
            // hidden and places textHelp in the same area.
            richTextHelp.Rtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033{\\fonttbl{\\f0\\fnil\\fcharset0 Calibri;}{\\f1\\fnil\\fcharset0 Microsoft Sans Serif;}{\\f2\\fnil\\fcharset2 Symbol;}}\n" +
                "\\viewkind4\\uc1\\pard\\sl276\\slmult1\\lang9\\f0\\fs18 并非所有元数据字段适用于所有输出类型。对于一个给定输出类型的无效元数据字段，在创建新的输出时被忽略。下面是对输出类型有效的元数据字段：\\par\n" +
                "\\pard{\\pntext\\f2\\'B7\\tab}{\\*\\pn\\pnlvlblt\\pnf2\\pnindent0{\\pntxtb\\'B7}}\\fi-360\\li360\\sl240\\slmult1 RA/RV - 除评级和评级机构\\par\n" +
                "{\\pntext\\f2\\'B7\\tab}3GPP 版本 5 - 标题，作者和版权\\par\n" +
                "{\\pntext\\f2\\'B7\\tab}3GPP 版本 6 - 所有\\par\n" +
                "{\\pntext\\f2\\'B7\\tab}MP3 - 只有标题和作者\\lang1033\\f1\\fs17\\par\n" +
                "}";
        }

        /// <summary>
        ///  Clean up any used resources.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultOutputSettingsAllControl));
            this.boxMetadata = new System.Windows.Forms.GroupBox();
            this.panelRight = new System.Windows.Forms.Panel();
            this.buttonCopyrightSubstitution = new System.Windows.Forms.Button();
            this.buttonKeywordSubstitution = new System.Windows.Forms.Button();
            this.labelRatingEntity = new System.Windows.Forms.Label();
            this.dropRatingEntity = new PersistentComboBox();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelKeywords = new System.Windows.Forms.Label();
            this.textCopyright = new PersistentComboBox();
            this.textKeywords = new PersistentComboBox();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.buttonAuthorSubstitution = new System.Windows.Forms.Button();
            this.buttonTitleSubstitution = new System.Windows.Forms.Button();
            this.labelRating = new System.Windows.Forms.Label();
            this.dropRating = new PersistentComboBox();
            this.labelAuthor = new System.Windows.Forms.Label();
            this.textAuthor = new PersistentComboBox();
            this.textTitle = new PersistentComboBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.textHelp = new System.Windows.Forms.Label();
            this.contextAddSubstitution = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.richTextHelp = new System.Windows.Forms.RichTextBox();
            this.boxMetadata.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // boxMetadata
            // 
            this.boxMetadata.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.boxMetadata.Controls.Add(this.panelRight);
            this.boxMetadata.Controls.Add(this.panelLeft);
            this.boxMetadata.Location = new System.Drawing.Point(3, 9);
            this.boxMetadata.Name = "boxMetadata";
            this.boxMetadata.Size = new System.Drawing.Size(486, 145);
            this.boxMetadata.TabIndex = 0;
            this.boxMetadata.TabStop = false;
            this.boxMetadata.Text = "元数据";
            this.boxMetadata.Resize += new System.EventHandler(this.boxMetadata_Resize);
            // 
            // panelRight
            // 
            this.panelRight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRight.Controls.Add(this.buttonCopyrightSubstitution);
            this.panelRight.Controls.Add(this.buttonKeywordSubstitution);
            this.panelRight.Controls.Add(this.labelRatingEntity);
            this.panelRight.Controls.Add(this.dropRatingEntity);
            this.panelRight.Controls.Add(this.labelCopyright);
            this.panelRight.Controls.Add(this.labelKeywords);
            this.panelRight.Controls.Add(this.textCopyright);
            this.panelRight.Controls.Add(this.textKeywords);
            this.panelRight.Location = new System.Drawing.Point(245, 19);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(235, 120);
            this.panelRight.TabIndex = 1;
            this.panelRight.TabStop = true;
            // 
            // buttonCopyrightSubstitution
            // 
            this.buttonCopyrightSubstitution.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCopyrightSubstitution.AutoSize = true;
            this.buttonCopyrightSubstitution.Location = new System.Drawing.Point(207, 26);
            this.buttonCopyrightSubstitution.Name = "buttonCopyrightSubstitution";
            this.buttonCopyrightSubstitution.Size = new System.Drawing.Size(28, 26);
            this.buttonCopyrightSubstitution.TabIndex = 52;
            this.buttonCopyrightSubstitution.Text = "%";
            this.buttonCopyrightSubstitution.UseVisualStyleBackColor = true;
            this.buttonCopyrightSubstitution.Click += new System.EventHandler(this.buttonCopyrightSubstitution_Click);
            // 
            // buttonKeywordSubstitution
            // 
            this.buttonKeywordSubstitution.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonKeywordSubstitution.AutoSize = true;
            this.buttonKeywordSubstitution.Location = new System.Drawing.Point(207, 0);
            this.buttonKeywordSubstitution.Name = "buttonKeywordSubstitution";
            this.buttonKeywordSubstitution.Size = new System.Drawing.Size(28, 26);
            this.buttonKeywordSubstitution.TabIndex = 42;
            this.buttonKeywordSubstitution.Text = "%";
            this.buttonKeywordSubstitution.UseVisualStyleBackColor = true;
            this.buttonKeywordSubstitution.Click += new System.EventHandler(this.buttonKeywordSubstitution_Click);
            // 
            // labelRatingEntity
            // 
            this.labelRatingEntity.AutoSize = true;
            this.labelRatingEntity.Location = new System.Drawing.Point(2, 57);
            this.labelRatingEntity.Name = "labelRatingEntity";
            this.labelRatingEntity.Size = new System.Drawing.Size(63, 16);
            this.labelRatingEntity.TabIndex = 60;
            this.labelRatingEntity.Text = "评级机构：";
            // 
            // dropRatingEntity
            // 
            this.dropRatingEntity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dropRatingEntity.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.dropRatingEntity.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dropRatingEntity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dropRatingEntity.FormattingEnabled = true;
            this.dropRatingEntity.Items.AddRange(new object[] {
            "未设置",
            "MPAA",
            "BBFC",
            "OLFC"});
            this.dropRatingEntity.Location = new System.Drawing.Point(83, 54);
            this.dropRatingEntity.MaxDropDownItems = 10;
            this.dropRatingEntity.Name = "dropRatingEntity";
            this.dropRatingEntity.SaveKey = null;
            this.dropRatingEntity.Size = new System.Drawing.Size(121, 24);
            this.dropRatingEntity.TabIndex = 61;
            // 
            // labelCopyright
            // 
            this.labelCopyright.AutoSize = true;
            this.labelCopyright.Location = new System.Drawing.Point(2, 30);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(33, 16);
            this.labelCopyright.TabIndex = 50;
            this.labelCopyright.Text = "版权:";
            // 
            // labelKeywords
            // 
            this.labelKeywords.AutoSize = true;
            this.labelKeywords.Location = new System.Drawing.Point(2, 4);
            this.labelKeywords.Name = "labelKeywords";
            this.labelKeywords.Size = new System.Drawing.Size(44, 16);
            this.labelKeywords.TabIndex = 40;
            this.labelKeywords.Text = "关键字:";
            // 
            // textCopyright
            // 
            this.textCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCopyright.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.textCopyright.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.textCopyright.FormattingEnabled = true;
            this.textCopyright.Items.AddRange(new object[] {
            "版权"});
            this.textCopyright.Location = new System.Drawing.Point(83, 27);
            this.textCopyright.MaxDropDownItems = 10;
            this.textCopyright.Name = "textCopyright";
            this.textCopyright.SaveKey = "DefaultOutputCopyright";
            this.textCopyright.Size = new System.Drawing.Size(121, 24);
            this.textCopyright.TabIndex = 51;
            // 
            // textKeywords
            // 
            this.textKeywords.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textKeywords.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.textKeywords.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.textKeywords.FormattingEnabled = true;
            this.textKeywords.Items.AddRange(new object[] {
            "关键字"});
            this.textKeywords.Location = new System.Drawing.Point(83, 1);
            this.textKeywords.MaxDropDownItems = 10;
            this.textKeywords.Name = "textKeywords";
            this.textKeywords.SaveKey = "DefaultOutputKeywords";
            this.textKeywords.Size = new System.Drawing.Size(121, 24);
            this.textKeywords.TabIndex = 41;
            // 
            // panelLeft
            // 
            this.panelLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelLeft.Controls.Add(this.buttonAuthorSubstitution);
            this.panelLeft.Controls.Add(this.buttonTitleSubstitution);
            this.panelLeft.Controls.Add(this.labelRating);
            this.panelLeft.Controls.Add(this.dropRating);
            this.panelLeft.Controls.Add(this.labelAuthor);
            this.panelLeft.Controls.Add(this.textAuthor);
            this.panelLeft.Controls.Add(this.textTitle);
            this.panelLeft.Controls.Add(this.labelTitle);
            this.panelLeft.Location = new System.Drawing.Point(6, 19);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(235, 120);
            this.panelLeft.TabIndex = 0;
            this.panelLeft.TabStop = true;
            // 
            // buttonAuthorSubstitution
            // 
            this.buttonAuthorSubstitution.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAuthorSubstitution.AutoSize = true;
            this.buttonAuthorSubstitution.Location = new System.Drawing.Point(207, 26);
            this.buttonAuthorSubstitution.Name = "buttonAuthorSubstitution";
            this.buttonAuthorSubstitution.Size = new System.Drawing.Size(28, 26);
            this.buttonAuthorSubstitution.TabIndex = 22;
            this.buttonAuthorSubstitution.Text = "%";
            this.buttonAuthorSubstitution.UseVisualStyleBackColor = true;
            this.buttonAuthorSubstitution.Click += new System.EventHandler(this.buttonAuthorSubstitution_Click);
            // 
            // buttonTitleSubstitution
            // 
            this.buttonTitleSubstitution.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTitleSubstitution.AutoSize = true;
            this.buttonTitleSubstitution.Location = new System.Drawing.Point(207, 0);
            this.buttonTitleSubstitution.Name = "buttonTitleSubstitution";
            this.buttonTitleSubstitution.Size = new System.Drawing.Size(28, 26);
            this.buttonTitleSubstitution.TabIndex = 12;
            this.buttonTitleSubstitution.Text = "%";
            this.buttonTitleSubstitution.UseVisualStyleBackColor = true;
            this.buttonTitleSubstitution.Click += new System.EventHandler(this.buttonTitleSubstitution_Click);
            // 
            // labelRating
            // 
            this.labelRating.AutoSize = true;
            this.labelRating.Location = new System.Drawing.Point(-3, 57);
            this.labelRating.Name = "labelRating";
            this.labelRating.Size = new System.Drawing.Size(41, 16);
            this.labelRating.TabIndex = 30;
            this.labelRating.Text = "评级：";
            // 
            // dropRating
            // 
            this.dropRating.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dropRating.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.dropRating.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.dropRating.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dropRating.FormattingEnabled = true;
            this.dropRating.Items.AddRange(new object[] {
            "(忽略)",
            "所有",
            "G",
            "PG",
            "PG13",
            "R",
            "NC17"});
            this.dropRating.Location = new System.Drawing.Point(54, 54);
            this.dropRating.MaxDropDownItems = 10;
            this.dropRating.Name = "dropRating";
            this.dropRating.SaveKey = null;
            this.dropRating.Size = new System.Drawing.Size(150, 24);
            this.dropRating.TabIndex = 31;
            // 
            // labelAuthor
            // 
            this.labelAuthor.AutoSize = true;
            this.labelAuthor.Location = new System.Drawing.Point(-3, 30);
            this.labelAuthor.Name = "labelAuthor";
            this.labelAuthor.Size = new System.Drawing.Size(33, 16);
            this.labelAuthor.TabIndex = 20;
            this.labelAuthor.Text = "作者:";
            // 
            // textAuthor
            // 
            this.textAuthor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textAuthor.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.textAuthor.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.textAuthor.FormattingEnabled = true;
            this.textAuthor.Items.AddRange(new object[] {
            "李明"});
            this.textAuthor.Location = new System.Drawing.Point(54, 27);
            this.textAuthor.MaxDropDownItems = 10;
            this.textAuthor.Name = "textAuthor";
            this.textAuthor.SaveKey = "DefaultOutputAuthor";
            this.textAuthor.Size = new System.Drawing.Size(150, 24);
            this.textAuthor.TabIndex = 21;
            // 
            // textTitle
            // 
            this.textTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textTitle.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.textTitle.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.textTitle.FormattingEnabled = true;
            this.textTitle.Items.AddRange(new object[] {
            "",
            "视频"});
            this.textTitle.Location = new System.Drawing.Point(54, 1);
            this.textTitle.MaxDropDownItems = 10;
            this.textTitle.Name = "textTitle";
            this.textTitle.SaveKey = "DefaultOutputTitle";
            this.textTitle.Size = new System.Drawing.Size(150, 24);
            this.textTitle.TabIndex = 11;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new System.Drawing.Point(-3, 5);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(33, 16);
            this.labelTitle.TabIndex = 10;
            this.labelTitle.Text = "标题:";
            // 
            // textHelp
            // 
            this.textHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textHelp.Location = new System.Drawing.Point(3, 160);
            this.textHelp.Name = "textHelp";
            this.textHelp.Size = new System.Drawing.Size(486, 163);
            this.textHelp.TabIndex = 30;
            this.textHelp.Text = resources.GetString("textHelp.Text");
            // 
            // contextAddSubstitution
            // 
            this.contextAddSubstitution.Name = "contextAddSubstitution";
            this.contextAddSubstitution.Size = new System.Drawing.Size(61, 4);
            // 
            // richTextHelp
            // 
            this.richTextHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextHelp.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.richTextHelp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextHelp.Location = new System.Drawing.Point(9, 160);
            this.richTextHelp.Name = "richTextHelp";
            this.richTextHelp.ReadOnly = true;
            this.richTextHelp.Size = new System.Drawing.Size(474, 163);
            this.richTextHelp.TabIndex = 31;
            this.richTextHelp.Text = "";
            this.richTextHelp.Visible = false;
            // 
            // DefaultOutputSettingsAllControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.boxMetadata);
            this.Controls.Add(this.textHelp);
            this.Controls.Add(this.richTextHelp);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Name = "DefaultOutputSettingsAllControl";
            this.Size = new System.Drawing.Size(492, 334);
            this.boxMetadata.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.panelRight.PerformLayout();
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Divides the client width, less margins of 6 px left, 4 px between and 6 px right, and
        /// places the right panel after the left. For a width of 486 that leaves 470, giving halves
        /// of 235 and 235 with the right panel at x 245. A remaining width of 455 gives 227 on the
        /// left and 228 on the right, because the odd pixel goes right.
        /// </summary>
        private
        void
        boxMetadata_Resize(
            object sender,
            System.EventArgs e )
        {
            int width_left, width_right;

            int left_spacing = 6;
            int middle_spacing = 4;
            int right_spacing = 6;
            int width_space = boxMetadata.ClientSize.Width - left_spacing - middle_spacing - right_spacing;

            width_left = width_space / 2;
            width_right = width_space - width_left;

            panelLeft.Width = width_left;
            // Only X moves; Y keeps its designer value.
            panelRight.Location = new Point(left_spacing + width_left + middle_spacing, panelRight.Location.Y);
            panelRight.Width = width_right;
        }
        #region Serialization

		public
		void
		Deserialize()
		{
			PreferencesFile.CommonTypePreferences commonPrefs = PreferencesFile.Preferences.CommonPreferences;

			textTitle.Text      = commonPrefs.MetadataTitle;
			textKeywords.Text   = commonPrefs.MetadataKeywords;
			textAuthor.Text     = commonPrefs.MetadataAuthor;
			textCopyright.Text  = commonPrefs.MetadataCopyright;
			// A stored value that is not in the fixed list falls back to index 0, the first entry,
			// so the drop-down still has a selection.
			if (dropRating.Items.Contains(commonPrefs.MetadataRating))
			{
				dropRating.SelectedItem = commonPrefs.MetadataRating;
			}
			else
			{
				dropRating.SelectedIndex = 0;
			}
			if (dropRatingEntity.Items.Contains(commonPrefs.MetadataRatingEntity))
			{
				dropRatingEntity.SelectedItem = commonPrefs.MetadataRatingEntity;
			}
			else
			{
				dropRatingEntity.SelectedIndex = 0;
			}
		}

		public
		void
		Serialize()
		{
			PreferencesFile.CommonTypePreferences commonPrefs = PreferencesFile.Preferences.CommonPreferences;

			commonPrefs.MetadataTitle     = textTitle.Text;
			commonPrefs.MetadataKeywords  = textKeywords.Text;
			commonPrefs.MetadataAuthor    = textAuthor.Text;
			commonPrefs.MetadataCopyright = textCopyright.Text;
			// SelectedItem is null when nothing is selected, and the cast passes that through as a
			// null string.
			commonPrefs.MetadataRating    = (string)dropRating.SelectedItem;
			commonPrefs.MetadataRatingEntity = (string)dropRatingEntity.SelectedItem;
		}

        #endregion

        #region fun with context menus

        /// <summary>
        /// Sets currentControl first so a later item click reaches the right combo box. It then
        /// rebuilds the menu: sorts the token names alphabetically, adds one %Name% item per name
        /// and shows the menu at the mouse pointer.
        /// </summary>
        public static void HandleSubstitution(ContextMenuStrip contextMenu, PersistentComboBox control)
        {
            currentControl = control;
            // All four buttons reuse one menu, so the items are cleared to keep them from piling
            // up on each click.
            contextMenu.Items.Clear();

            List<String> substitutionList = new List<string>(new string[] {
            	"InputFileName",
	            "InputFilePath",
	            "InputADeviceNum",
	            "InputVDeviceNum",
	            "OutputName",
	            "OutputTypeExt",
	            "OutputNumber",
	            "OutputType",
                "Bitrate",
	            "NumRates",
	            "ACodec",
	            "ABitrate",
	            "AChannels",
	            "VCodec",
	            "VAvgBitrate",
	            "VQuality",
	            "VWidth",
	            "VHeight",
	            "VFPS",
	            "VProfile",
	            "VLevel",
	            "VComplexity",
	            "VBuffer",
	            "VKeyFrameInterval",
	            "VMaxBitrate"});
            substitutionList.Sort();

            ToolStripMenuItem item;
            foreach (String substitutionName in substitutionList)
            {
                item = new ToolStripMenuItem();
                item.Text = String.Format("%{0}%", substitutionName);
                item.Click += new EventHandler(item_Click);
                contextMenu.Items.Add(item);
            }

            contextMenu.Show(Cursor.Position);
        }

        /// <summary>
        /// Inserts the clicked item's text into currentControl. With text "ab" and caret 1,
        /// %VWidth% gives "a%VWidth%b". A caret past the end appends instead.
        /// </summary>
        private static void item_Click(object sender, EventArgs e)
        {
            String controlText = currentControl.Text;
            String itemText = ((ToolStripMenuItem)sender).Text;

            int position = currentControl.LastKnownCaretPosition;
            if (position <= currentControl.Text.Length)
            {
                controlText = controlText.Insert(position, itemText);
            }
            else
            {
                controlText += itemText;
            }
            currentControl.Text = controlText;
        }
        #endregion

        #region button handlers
        /// <summary>
        /// The four button handlers differ only in the target combo box they pass.
        /// </summary>
        private void buttonTitleSubstitution_Click(object sender, EventArgs e)
        {
            HandleSubstitution(contextAddSubstitution, textTitle);
        }

        private void buttonAuthorSubstitution_Click(object sender, EventArgs e)
        {
            HandleSubstitution(contextAddSubstitution, textAuthor);
        }

        private void buttonKeywordSubstitution_Click(object sender, EventArgs e)
        {
            HandleSubstitution(contextAddSubstitution, textKeywords);
        }

        private void buttonCopyrightSubstitution_Click(object sender, EventArgs e)
        {
            HandleSubstitution(contextAddSubstitution, textCopyright);
        }
        #endregion
    }
}
