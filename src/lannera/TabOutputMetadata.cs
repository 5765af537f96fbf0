/*
 * A modal dialog that edits one metadata name and value for a job output. The constructor fills
 * the name list with display forms (via EN2CN) of the names valid for the output type; ShowDialog
 * selects the caller's MetadataName and loads MetadataValue into the matching editor.
 * CheckFormValues is the hub: name changes and value edits route to it, it maps the shown name
 * back through CN2EN, shows one of three overlapping value controls and enables OK only for a
 * non-empty value. Values typed under each known name are cached when the name changes, so
 * switching back restores them, and OK copies the result into the public fields.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace lannera
{
	public class TabOutputMetadata : LocationPersistentForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox metadataBox;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.ComboBox comboBoxName;
		private System.Windows.Forms.Label valueLabel;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ComboBox comboboxEnum;
		private System.Windows.Forms.TextBox multiLineText;
		private PersistentComboBox persistentValue;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabOutputMetadata));
			this.metadataBox = new System.Windows.Forms.GroupBox();
			this.valueLabel = new System.Windows.Forms.Label();
			this.nameLabel = new System.Windows.Forms.Label();
			this.comboBoxName = new System.Windows.Forms.ComboBox();
			this.comboboxEnum = new System.Windows.Forms.ComboBox();
			this.multiLineText = new System.Windows.Forms.TextBox();
			this.persistentValue = new lannera.PersistentComboBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.metadataBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// metadataBox
			// 
			this.metadataBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.metadataBox.Controls.Add(this.valueLabel);
			this.metadataBox.Controls.Add(this.nameLabel);
			this.metadataBox.Controls.Add(this.comboBoxName);
			this.metadataBox.Controls.Add(this.comboboxEnum);
			this.metadataBox.Controls.Add(this.multiLineText);
			this.metadataBox.Controls.Add(this.persistentValue);
			this.metadataBox.Location = new System.Drawing.Point(12, 4);
			this.metadataBox.Name = "metadataBox";
			this.metadataBox.Size = new System.Drawing.Size(338, 130);
			this.metadataBox.TabIndex = 0;
			this.metadataBox.TabStop = false;
			this.metadataBox.Text = "元数据";
			// 
			// valueLabel
			// 
			this.valueLabel.AutoSize = true;
			this.valueLabel.Location = new System.Drawing.Point(7, 50);
			this.valueLabel.Name = "valueLabel";
			this.valueLabel.Size = new System.Drawing.Size(22, 13);
			this.valueLabel.TabIndex = 1;
			this.valueLabel.Text = "值:";
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(6, 25);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(34, 13);
			this.nameLabel.TabIndex = 0;
			this.nameLabel.Text = "名称:";
			// 
			// comboBoxName
			// 
			this.comboBoxName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxName.FormattingEnabled = true;
			this.comboBoxName.Location = new System.Drawing.Point(50, 22);
			this.comboBoxName.MaxLength = 255;
			this.comboBoxName.Name = "comboBoxName";
			this.comboBoxName.Size = new System.Drawing.Size(155, 21);
			this.comboBoxName.TabIndex = 3;
			this.comboBoxName.SelectedIndexChanged += new System.EventHandler(this.comboboxName_SelectedIndexChanged);
			// 
			// comboboxEnum
			// 
			this.comboboxEnum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboboxEnum.FormattingEnabled = true;
			this.comboboxEnum.Location = new System.Drawing.Point(50, 47);
			this.comboboxEnum.Name = "comboboxEnum";
			this.comboboxEnum.Size = new System.Drawing.Size(208, 21);
			this.comboboxEnum.TabIndex = 7;
			this.comboboxEnum.Visible = false;
			this.comboboxEnum.SelectedIndexChanged += new System.EventHandler(this.comboEnum_SelectedIndexChanged);
			this.comboboxEnum.TextChanged += new System.EventHandler(this.comboboxEnum_TextChanged);
			// 
			// multiLineText
			// 
			this.multiLineText.AcceptsReturn = true;
			this.multiLineText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.multiLineText.Location = new System.Drawing.Point(50, 47);
			this.multiLineText.Multiline = true;
			this.multiLineText.Name = "multiLineText";
			this.multiLineText.Size = new System.Drawing.Size(282, 71);
			this.multiLineText.TabIndex = 4;
			this.multiLineText.Visible = false;
			this.multiLineText.TextChanged += new System.EventHandler(this.multiLineText_TextChanged);
			// 
			// persistentValue
			// 
			this.persistentValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.persistentValue.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.persistentValue.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.persistentValue.FormattingEnabled = true;
			this.persistentValue.Location = new System.Drawing.Point(50, 47);
			this.persistentValue.MaxDropDownItems = 10;
			this.persistentValue.MaxLength = 255;
			this.persistentValue.Name = "persistentValue";
			this.persistentValue.SaveKey = "MetadataTextValue";
			this.persistentValue.Size = new System.Drawing.Size(282, 21);
			this.persistentValue.TabIndex = 8;
			this.persistentValue.TextChanged += new System.EventHandler(this.persistentValue_TextChanged);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(295, 140);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(55, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "取消(&C)";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(244, 140);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(50, 23);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "确认(&O)";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// TabOutputMetadata
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(362, 171);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.metadataBox);
			this.Controls.Add(this.buttonOK);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "TabOutputMetadata";
			this.SaveKey = "MetadataDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "编辑元数据";
			this.Load += new System.EventHandler(this.TabOutputMetadata_Load);
			this.metadataBox.ResumeLayout(false);
			this.metadataBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// English form of the name whose editor is shown; CheckFormValues compares it with the
		/// newly selected name to decide whether to rebuild the editor.
		/// </summary>
		private string selectedName = "";
		/// <summary>
		/// Per-name caches: saved in comboboxName_SelectedIndexChanged when leaving a name and
		/// restored by CheckFormValues when returning to it.
		/// </summary>
		private string titleValue = "";
		private string authorValue = "";
		private string copyrightValue = "";
		private string keywordsValue = "";
		private string descriptionValue = "";
		private string ratingDescriptionValue = "";
		private string unknownValue = "";

		/// <summary>
		/// The caller sets these before ShowDialog as the initial selection; after OK they hold the
		/// English name and the edited value.
		/// </summary>
		public string MetadataName = "";
		public string MetadataValue = "";
		private JobFile.Output.OutputTypeEnum OutputType;

		/// <summary>
		/// Re-entrancy guard: CheckFormValues changes controls whose change events call it again,
		/// and this flag makes those nested calls return at once.
		/// </summary>
		private bool DisableCheckFormValues = false;
		/// <summary>
		/// Stored as item indexes, not text, and restored by index; for example 0 reselects the
		/// first entry, such as "MPAA".
		/// </summary>
		private int ratingEntityValue = 0;
		private int ratingValue = 0;
		private enum MetadataEditType
		{
			TEXT,
			MULTITEXT,
			IS_ENUM
		};

		private bool TypeIsReadOnly = false;

		/// <summary>
		/// The output type and read-only flag are stored before InitializeComponent so the final
		/// CheckFormValues can use them to pick the first name and lock the list.
		/// </summary>
		public TabOutputMetadata(JobFile.Output.OutputTypeEnum outputType, bool typeIsReadOnly)
		{
			OutputType = outputType;
			TypeIsReadOnly = typeIsReadOnly;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Icon = SKU.BrandedIcon;

			foreach (string metadataName in JobFile.ClipInfo.GetValidMetadataNames(outputType))
			{
				comboBoxName.Items.Add(JobFile.ClipInfo.EN2CN(metadataName));
			}
			CheckFormValues();
		}

		/// <summary>
		/// Lowercases both sides and returns the first matching index, so "title" finds "Title";
		/// returns -1 when nothing matches. Items must be strings because of the cast.
		/// </summary>
		private int FindComboBoxItemCaseInsensitive(System.Windows.Forms.ComboBox comboBox, string item)
		{

			item = item.ToLowerInvariant();
			for (int i = 0; i < comboBox.Items.Count; i++)
			{
				if (((string)comboBox.Items[i]).ToLower() == item)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// This hides Form.ShowDialog rather than overriding it, so the setup runs only when called
		/// through this type. Setting SelectedIndex already triggers a check through the name
		/// handler; the explicit call covers an unchanged index. SetValue comes last so the value
		/// lands in the editor just made visible.
		/// </summary>
		public DialogResult ShowDialog()
		{
			int loc = FindComboBoxItemCaseInsensitive(comboBoxName, MetadataName);
			//make one if it doesn't exist
			if (loc == -1)
			{
				comboBoxName.Items.Add(MetadataName);
				loc = FindComboBoxItemCaseInsensitive(comboBoxName, MetadataName);
			}
			comboBoxName.SelectedIndex = loc;
			CheckFormValues();
			SetValue(MetadataValue);
			return base.ShowDialog();
		}

		/// <summary>
		/// Maps an English name to its editor kind; unlisted names fall to MULTITEXT, matching the
		/// default branch of CheckFormValues.
		/// </summary>
		private MetadataEditType StringToEditType(string name)
		{
			switch (name)
			{
				case "Title":
				case "Author":
				case "Copyright":
					return MetadataEditType.TEXT;
				case "Keywords":
				case "Description":
				case "Rating Description":
					return MetadataEditType.MULTITEXT;
				case "Rating Entity":
				case "Rating":
					return MetadataEditType.IS_ENUM;
				default:
					return MetadataEditType.MULTITEXT;
			}
		}
		private void SetValue(string value)
		{
			switch (StringToEditType((string)comboBoxName.SelectedItem))
			{
				case MetadataEditType.TEXT:
					persistentValue.Text = value;
					break;
				case MetadataEditType.MULTITEXT:
					multiLineText.Text = value;
					break;
				case MetadataEditType.IS_ENUM:
					// A value not in the list yields -1, which leaves no entry selected.
					comboboxEnum.SelectedIndex = FindComboBoxItemCaseInsensitive(comboboxEnum, value);
					break;
			}
		}
		/// <summary>
		/// Reads from the editor for selectedName; for enum names with no selection the result is
		/// null, which the OK check treats as empty.
		/// </summary>
		private string GetValue()
		{
			switch (StringToEditType(selectedName))
			{
				case MetadataEditType.TEXT:
					return persistentValue.Text;
				case MetadataEditType.MULTITEXT:
					return multiLineText.Text;
				case MetadataEditType.IS_ENUM:
					return (string)comboboxEnum.SelectedItem;
			}
			return multiLineText.Text;
		}
		private void CheckFormValues()
		{
			if (DisableCheckFormValues)
			{ return; }
			DisableCheckFormValues = true;
			// With no selection the first name is used.
			if (comboBoxName.SelectedIndex == -1)
			{
				comboBoxName.SelectedIndex = 0;
			}
			string newName = (string)comboBoxName.SelectedItem;
			comboBoxName.Enabled = TypeIsReadOnly == false;
			newName = JobFile.ClipInfo.CN2EN(newName);

			// The editor is rebuilt only when the name changes; otherwise only the OK state below
			// is re-evaluated.
			if (newName != selectedName)
			{
				selectedName = newName;
				// All three editors sit at the same spot, so each is hidden before the one for the
				// new name is shown.
				persistentValue.Visible = false;
				multiLineText.Visible = false;
				comboboxEnum.Visible = false;
				switch (newName)
				{
					case "Title":
						{
							persistentValue.Visible = true;
							persistentValue.Text = titleValue;
							break;
						}
					case "Author":
						{
							persistentValue.Visible = true;
							persistentValue.Text = authorValue;
							break;
						}

					case "Copyright":
						{
							persistentValue.Visible = true;
							persistentValue.Text = copyrightValue;
							break;
						}
					case "Keywords":
						{
							multiLineText.Visible = true;
							multiLineText.Text = keywordsValue;
							break;
						}
					case "Description":
						{
							multiLineText.Visible = true;
							multiLineText.Text = descriptionValue;
							break;
						}
					case "Rating Description":
						{
							multiLineText.Visible = true;
							multiLineText.Text = ratingDescriptionValue;
							break;
						}
					case "Rating Entity":
						{
							comboboxEnum.Visible = true;
							// Selection is cleared before the items are replaced and then restored
							// from the cached index.
							comboboxEnum.SelectedIndex = -1;

							comboboxEnum.Items.Clear();
							comboboxEnum.Items.Add("MPAA");
							comboboxEnum.Items.Add("BBFC");
							comboboxEnum.Items.Add("OLFC");

							comboboxEnum.SelectedIndex = ratingEntityValue;
							break;
						}
					case "Rating":
						{
							comboboxEnum.Visible = true;
							comboboxEnum.SelectedIndex = -1;
							comboboxEnum.Items.Clear();

							// Rating codes depend on the output type; other types leave the list
							// empty.
							switch (OutputType)
							{
								case JobFile.Output.OutputTypeEnum.RA_RV:
									comboboxEnum.Items.AddRange(JobFile.ClipInfo.RARatingCodes);
									break;
								case JobFile.Output.OutputTypeEnum.THREEGPP_R6:
									comboboxEnum.Items.AddRange(JobFile.ClipInfo.ThreeGPPRatingCodes);
									break;
							}

							comboboxEnum.SelectedIndex = ratingValue;
							break;
						}
					default:
						{
							multiLineText.Visible = true;
							multiLineText.Text = unknownValue;
							break;
						}
				}
			}
			// For example, an empty title disables OK until text is entered.
			buttonOK.Enabled = !string.IsNullOrEmpty(GetValue());


			DisableCheckFormValues = false;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The English name is returned, not the displayed one.
			MetadataName = selectedName;
			MetadataValue = GetValue();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void comboEnum_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CheckFormValues();
		}

		private void comboboxName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// selectedName still names the outgoing entry here, because CheckFormValues updates it
			// only afterwards, so the old editor's value is cached before the editor is swapped.
			switch (selectedName)
			{
				case "Title":
					{
						titleValue = persistentValue.Text;
						break;
					}
				case "Author":
					{
						authorValue = persistentValue.Text;
						break;
					}

				case "Copyright":
					{
						copyrightValue = persistentValue.Text;
						break;
					}
				case "Keywords":
					{
						keywordsValue = multiLineText.Text;
						break;
					}
				case "Description":
					{
						descriptionValue = multiLineText.Text;
						break;
					}
				case "Rating Description":
					{
						ratingDescriptionValue = multiLineText.Text;
						break;
					}
				case "Rating Entity":
					{
						ratingEntityValue = comboboxEnum.SelectedIndex;
						break;
					}
				case "Rating":
					{
						ratingValue = comboboxEnum.SelectedIndex;
						break;
					}
			}

			CheckFormValues();
		}

		private void multiLineText_TextChanged(object sender, System.EventArgs e)
		{
			CheckFormValues();
		}

		private void TabOutputMetadata_Load(object sender, EventArgs e)
		{

		}

		private void persistentValue_TextChanged(object sender, EventArgs e)
		{
			CheckFormValues();
		}

		private void comboboxEnum_TextChanged(object sender, EventArgs e)
		{

		}
	}
}
