/*
 * A per-output-type defaults panel in which the user picks encoding audiences, an output filename,
 * destinations and metadata values. The host assigns OutputType, and each assignment runs
 * ApplyOutputType, which enables metadata fields and rebuilds the rating lists from that type.
 * Deserialize and Serialize copy the audience, filename and destination fields to and from a
 * PerTypePreferences object, turning lists into comma-separated text and back. The browse buttons
 * open template dialogs or a save-file dialog and write the result into the matching read-only
 * box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PrefTypes = JobFile.Output.OutputTypeEnum;

namespace lannera
{
	/// <summary>
	/// This is the Default Output controls that is embedded in the Options dialog box.
	/// </summary>

	public class PreferencesDefaultOutputControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// First item put into both rating lists each time ApplyOutputType rebuilds them.
		/// </summary>
		private const string NOT_SET                 = "Not set";
		/// <summary>
		/// Placeholder added to a rating list that would otherwise be left with no items.
		/// </summary>
		private const string NA                      = "N/A";
		/// <summary>
		/// Passed as the profile argument to the audience template dialog.
		/// </summary>
		public string OutputProfileId                = "auto";	// Actually Preferences.* when in Preferences dialogs
		/// <summary>
		/// Backing field for OutputType, changed only through the property setter so that the
		/// controls are refreshed.
		/// </summary>
		private JobFile.Output.OutputTypeEnum _XOutputType;
		#region Form Elements
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBoxMetadata;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Button buttonBrowseOutputServers;
		/// <summary>
		/// Read-only, so its text changes only through Deserialize or the destination browse
		/// button.
		/// </summary>
		private System.Windows.Forms.TextBox comboOutputDestinations;
		private System.Windows.Forms.Button buttonBrowseOutputFilename;
		private System.Windows.Forms.Label labelOutputServers;
		private PersistentComboBox comboOutputFilename;
		private System.Windows.Forms.Label labelOutputFilename;
		private System.Windows.Forms.Button buttonBrowseEncodingSettings;
		/// <summary>
		/// Read-only, so its text changes only through Deserialize or the audience browse button.
		/// </summary>
		private System.Windows.Forms.TextBox comboEncodingSettings;
		private System.Windows.Forms.Label labelEncodingSettings;
		private PersistentComboBox comboTitle;
		private PersistentComboBox comboRatingDescription;
		private System.Windows.Forms.Label labelRatingDescription;
		private System.Windows.Forms.Label labelRatingEntity;
		private System.Windows.Forms.Label labelRating;
		private PersistentComboBox comboCopyrights;
		private System.Windows.Forms.Label labelCopyright;
		private PersistentComboBox comboAuthor;
		private System.Windows.Forms.Label labelAuthor;
		private PersistentComboBox comboKeywords;
		private System.Windows.Forms.Label labelKeywords;
		private System.Windows.Forms.ComboBox comboRatingEntity;
		private PersistentComboBox comboRating;
		private System.Windows.Forms.Button buttonAddSubstitution;
		private System.Windows.Forms.ContextMenuStrip contextAddSubstitution;
		#endregion
		/// <summary>
		/// The constructor does not call ApplyOutputType, so the rating lists keep their designer
		/// items until this property is first assigned.
		/// </summary>
		public JobFile.Output.OutputTypeEnum OutputType
		{
			get
			{
				return this._XOutputType;
			}
			set
			{
				this._XOutputType = value;
				this.ApplyOutputType();
			}
		}
		/// <summary>
		/// Shows or hides the whole metadata group box, which the designer starts hidden.
		/// </summary>
		public bool ShowMetadataValues
		{
			get
			{
				return this.groupBoxMetadata.Visible;
			}
			set
			{
				this.groupBoxMetadata.Visible = value;
			}
		}
		/// <summary>
		/// Sets the persistence key of each remembered combo from one prefix, for example "Video"
		/// gives "VideoFilename" and "VideoMetadataTitle". comboRating gets no key here.
		/// </summary>
		public string SaveKeyPrefix
		{
			set
			{
				this.comboOutputFilename.SaveKey = value + "Filename";
				this.comboTitle.SaveKey = value + "MetadataTitle";
				this.comboKeywords.SaveKey = value + "MetadataKeywords";
				this.comboAuthor.SaveKey = value + "MetadataAuthor";
				this.comboCopyrights.SaveKey = value + "MetadataCopyright";
				this.comboRatingDescription.SaveKey = value + "MetadataDescription";
			}
		}

		public PreferencesDefaultOutputControl()
		{
			// Required for Windows Form Designer support.
			InitializeComponent();
		}

		// This is called whenever the output type changes
		void ApplyOutputType()
		{
			// The enabled states set from this flag are assigned again below from the valid
			// metadata names.
			bool isMetadataSupported = true;

			if (this.OutputType == JobFile.Output.OutputTypeEnum.MP3 ||
				this.OutputType == JobFile.Output.OutputTypeEnum.MP4 ||
				this.OutputType == JobFile.Output.OutputTypeEnum.ISMA1 ||
				this.OutputType == JobFile.Output.OutputTypeEnum.ISMA2)
			{
				isMetadataSupported = false;
			}

			this.labelRating.Enabled = isMetadataSupported;
			this.comboRating.Enabled = isMetadataSupported;
			this.labelRatingEntity.Enabled = isMetadataSupported;
			this.comboRatingEntity.Enabled = isMetadataSupported;
			this.labelRatingDescription.Enabled = isMetadataSupported;
			this.comboRatingDescription.Enabled = isMetadataSupported;

			// Both lists are cleared before refilling, so repeated type changes do not pile up
			// entries.
			this.comboRatingEntity.Items.Clear();
			this.comboRatingEntity.Items.Add(NOT_SET);
			this.comboRating.Items.Clear();
			this.comboRating.Items.Add(NOT_SET);
			// The enabled state of each metadata label and field comes from whether its name is in
			// this list for the current type.
			List<string> names = JobFile.ClipInfo.GetValidMetadataNames(this.OutputType);

			bool validMetadataName = names.Contains("Title");
			this.labelTitle.Enabled = validMetadataName;
			this.comboTitle.Enabled = validMetadataName;

			validMetadataName = names.Contains("Keywords");
			this.labelKeywords.Enabled = validMetadataName;
			this.comboKeywords.Enabled = validMetadataName;

			validMetadataName = names.Contains("Author");
			this.labelAuthor.Enabled = validMetadataName;
			this.comboAuthor.Enabled = validMetadataName;

			validMetadataName = names.Contains("Copyright");
			this.labelCopyright.Enabled = validMetadataName;
			this.comboCopyrights.Enabled = validMetadataName;

			validMetadataName = names.Contains("Rating");
			this.labelRating.Enabled = validMetadataName;
			this.comboRating.Enabled = validMetadataName;

			validMetadataName = names.Contains("Rating Entity");
			this.labelRatingEntity.Enabled = validMetadataName;
			this.comboRatingEntity.Enabled = validMetadataName;

			validMetadataName = names.Contains("Rating Description");
			this.labelRatingDescription.Enabled = validMetadataName;
			this.comboRatingDescription.Enabled = validMetadataName;
			
			// Generic Rating Entity options offered under all ratings
			if (this.comboRatingEntity.Enabled)
			{
				this.comboRatingEntity.Items.Add("MPAA");
				this.comboRatingEntity.Items.Add("BBFC");
				this.comboRatingEntity.Items.Add("OLFC");
			}

			// Only 3GPP R6 and RA/RV add type-specific rating codes. For RA/RV the list is "Not
			// set" followed by each RARatingCodes entry.
			if (this.OutputType == JobFile.Output.OutputTypeEnum.THREEGPP_R6)
			{
				foreach (string lthreegppRatingCode in JobFile.ClipInfo.ThreeGPPRatingCodes)
				{
					this.comboRating.Items.Add(lthreegppRatingCode);
				}
			}

			if (this.OutputType == JobFile.Output.OutputTypeEnum.RA_RV)
			{
				foreach (string lraRatingCode in JobFile.ClipInfo.RARatingCodes)
				{
					this.comboRating.Items.Add(lraRatingCode);
				}
			}

			// The server row starts hidden in the designer. For MP3 it is also disabled.
			if (this.OutputType == JobFile.Output.OutputTypeEnum.MP3)
			{
				this.labelOutputServers.Enabled = false;
				this.comboOutputDestinations.Enabled = false;
				this.buttonBrowseOutputServers.Enabled = false;
				this.labelOutputServers.Visible = false;
				this.comboOutputDestinations.Visible = false;
				this.buttonBrowseOutputServers.Visible = false;
			}

			// A disabled entity list drops even its "Not set" item, so the check below leaves only
			// "N/A" in it.
			if (!this.comboRatingEntity.Enabled)
			{
				this.comboRatingEntity.Items.Clear();
			}
			if (this.comboRating.Items.Count == 0)
			{
				this.comboRating.Items.Add(NA);
			}
			if (this.comboRatingEntity.Items.Count == 0)
			{
				this.comboRatingEntity.Items.Add(NA);
			}
		}

		/// <summary>
		/// Fills the audience and destination boxes by joining the lists with commas. Metadata
		/// fields are not read from the preferences here.
		/// </summary>
		public void Deserialize(PreferencesFile.PerTypePreferences typePreferences)
		{
			this.comboEncodingSettings.Text = PreferencesFile.ListToCommaSeparated(typePreferences.Audiences);
			this.comboOutputFilename.Text = typePreferences.OutputFilename;
			this.comboOutputDestinations.Text = PreferencesFile.ListToCommaSeparated(typePreferences.Destinations);
			this.comboOutputFilename.Text = typePreferences.OutputFilename;
		}

		/// <summary>
		/// Splits the boxes' comma-separated text back into lists, the reverse of Deserialize.
		/// </summary>
		public void Serialize(PreferencesFile.PerTypePreferences typePreferences)
		{
			typePreferences.Audiences = PreferencesFile.CommaSeparatedToListAsIs(this.comboEncodingSettings.Text);
			typePreferences.OutputFilename = this.comboOutputFilename.Text;
			typePreferences.Destinations = PreferencesFile.CommaSeparatedToListAsIs(this.comboOutputDestinations.Text);
			typePreferences.OutputFilename = this.comboOutputFilename.Text;
		}

		/// <summary>
		/// Splits the current text into names and opens the audience dialog preloaded with them. On
		/// OK it replaces the ref string with the chosen audiences' names joined by commas and
		/// returns true. On any other result the string is left as it was and false is returned.
		/// </summary>
		private bool OpenAudienceTemplateDialog(ref string audiences)
		{
			TabOutputAudienceTemplates lDialog;

			List<string> oldAudiences = PreferencesFile.CommaSeparatedToListAsIs(audiences);
			lDialog = new TabOutputAudienceTemplates(this.OutputType, this.OutputProfileId, TabOutputAudienceTemplates.DialogTypeEnum.EDIT_PREFERENCES, oldAudiences, false, 0);
			lDialog.ShowDialog();
			if (lDialog.DialogResult != System.Windows.Forms.DialogResult.OK)
			{
				return false;
			}
			List<JobFile.Audience> templates = lDialog.GetAudienceTemplates();
			List<string> audienceNames = new List<string>();
			foreach (JobFile.Audience audience in templates)
			{
				audienceNames.Add(audience.Name);
			}
			audiences = PreferencesFile.ListToCommaSeparated(audienceNames);
			return true;
		}

		/// <summary>
		/// Opens the destination dialog preloaded with the current comma-separated names. On OK the
		/// whole string is replaced by the single name of the returned destination template, so a
		/// multi-name value becomes one name.
		/// </summary>
		private bool OpenServerTemplateDialog(ref string servers)
		{
			TabOutputDestinationTemplates lDialog;
			List<string> oldServers = PreferencesFile.CommaSeparatedToListAsIs(servers);
			lDialog = new TabOutputDestinationTemplates(this.OutputType, TabOutputDestinationTemplates.DialogTypeEnum.EDIT_PREFERENCES, oldServers);
			lDialog.ShowDialog();
			if (lDialog.DialogResult != System.Windows.Forms.DialogResult.OK)
			{
				return false;
			}
			JobFile.Destination destinationTemplate = lDialog.GetDestinationTemplate();
			servers = destinationTemplate.Name;
			return true;
		}

		/// <summary>
		/// The text box is updated only when the dialog was accepted.
		/// </summary>
		private void buttonBrowseEncodingSettings_Click(object sender, System.EventArgs e)
		{
			string audiences = this.comboEncodingSettings.Text;
			if (this.OpenAudienceTemplateDialog(ref audiences))
			{
				this.comboEncodingSettings.Text = audiences;
			}
		}

		/// <summary>
		/// Picks the file filter from the output type. Types without a case get an all-files
		/// filter.
		/// </summary>
		private void buttonBrowseOutputFilename_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog lf_dialog = new SaveFileDialog();

			switch (this.OutputType)
			{
				case PrefTypes.RA_RV:
					// Real media files use the '.rm' extension
					lf_dialog.Filter = "Real Media files (*.rm)|*.rm";
					break;

				case PrefTypes.THREEGPP_R5:
				case PrefTypes.THREEGPP_R6:
					lf_dialog.Filter = "3GPP Media files (*.3gp)|*.3gp";
					break;

				case PrefTypes.MP4:
					lf_dialog.Filter = "MP4 Media files (*.mp4)|*.mp4|MP4 Audio files (*.m4a,*.m4v)|*.m4a;*.m4v";
					break;

				case PrefTypes.MP3:
					lf_dialog.Filter = "MP3 Media files (*.mp3)|*.mp3";
					break;

				// ISMA file output types
				case PrefTypes.ISMA1:
				case PrefTypes.ISMA2:
					lf_dialog.Filter = "MP4 Media files (*.mp4)|*.mp4|MP4 Audio files (*.m4a,*.m4v)|*.m4a;*.m4v";
					break;

				default:
					lf_dialog.Filter = "All Files (*.*)|*.*";
					break;
			}
			lf_dialog.FilterIndex = 0;
			// Makes the dialog restore the process's current directory when it closes.
			lf_dialog.RestoreDirectory = true ;
			
			// A cancelled dialog leaves the filename unchanged.
			if (lf_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				this.comboOutputFilename.Text = lf_dialog.FileName;
			}
		}

		/// <summary>
		/// The text box is updated only when the destination dialog was accepted.
		/// </summary>
		private void buttonBrowseOutputServers_Click(object sender, System.EventArgs e)
		{
			string servers = this.comboOutputDestinations.Text;
			if (this.OpenServerTemplateDialog(ref servers))
			{
				this.comboOutputDestinations.Text = servers;
			}
		}

		private void comboEncodingSettings_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		private void comboOutputDestinations_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		/// <summary>
		/// Hands the substitution context menu and the filename combo to the shared helper in
		/// DefaultOutputSettingsAllControl.
		/// </summary>
		private void buttonAddSubstitution_Click(object sender, System.EventArgs e)
		{
			DefaultOutputSettingsAllControl.HandleSubstitution(this.contextAddSubstitution, 
				this.comboOutputFilename);
		}

		private void comboOutputFilename_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// NOP
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposing the container also releases the context menu, which the designer created
			// with it.
			if (disposing)
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBoxMetadata = new System.Windows.Forms.GroupBox();
			this.comboRatingEntity = new System.Windows.Forms.ComboBox();
			this.comboRatingDescription = new lannera.PersistentComboBox();
			this.labelRatingDescription = new System.Windows.Forms.Label();
			this.labelRatingEntity = new System.Windows.Forms.Label();
			this.comboRating = new lannera.PersistentComboBox();
			this.labelRating = new System.Windows.Forms.Label();
			this.comboCopyrights = new lannera.PersistentComboBox();
			this.labelCopyright = new System.Windows.Forms.Label();
			this.comboAuthor = new lannera.PersistentComboBox();
			this.labelAuthor = new System.Windows.Forms.Label();
			this.comboKeywords = new lannera.PersistentComboBox();
			this.labelKeywords = new System.Windows.Forms.Label();
			this.comboTitle = new lannera.PersistentComboBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelOutputServers = new System.Windows.Forms.Label();
			this.labelOutputFilename = new System.Windows.Forms.Label();
			this.labelEncodingSettings = new System.Windows.Forms.Label();
			this.comboOutputDestinations = new System.Windows.Forms.TextBox();
			this.comboEncodingSettings = new System.Windows.Forms.TextBox();
			this.buttonAddSubstitution = new System.Windows.Forms.Button();
			this.contextAddSubstitution = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.comboOutputFilename = new lannera.PersistentComboBox();
			this.buttonBrowseOutputServers = new System.Windows.Forms.Button();
			this.buttonBrowseOutputFilename = new System.Windows.Forms.Button();
			this.buttonBrowseEncodingSettings = new System.Windows.Forms.Button();
			this.groupBoxMetadata.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxMetadata
			// 
			this.groupBoxMetadata.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxMetadata.Controls.Add(this.comboRatingEntity);
			this.groupBoxMetadata.Controls.Add(this.comboRatingDescription);
			this.groupBoxMetadata.Controls.Add(this.labelRatingDescription);
			this.groupBoxMetadata.Controls.Add(this.labelRatingEntity);
			this.groupBoxMetadata.Controls.Add(this.comboRating);
			this.groupBoxMetadata.Controls.Add(this.labelRating);
			this.groupBoxMetadata.Controls.Add(this.comboCopyrights);
			this.groupBoxMetadata.Controls.Add(this.labelCopyright);
			
            this.groupBoxMetadata.Controls.Add(this.comboAuthor);
			this.groupBoxMetadata.Controls.Add(this.labelAuthor);


			this.groupBoxMetadata.Controls.Add(this.comboKeywords);
			this.groupBoxMetadata.Controls.Add(this.labelKeywords);
			this.groupBoxMetadata.Controls.Add(this.comboTitle);
			this.groupBoxMetadata.Controls.Add(this.labelTitle);
			this.groupBoxMetadata.Location = new System.Drawing.Point(10, 75);
			this.groupBoxMetadata.Margin = new System.Windows.Forms.Padding(10);
			this.groupBoxMetadata.Name = "groupBoxMetadata";
			this.groupBoxMetadata.Size = new System.Drawing.Size(445, 138);
			this.groupBoxMetadata.TabIndex = 40;
			this.groupBoxMetadata.TabStop = false;
			this.groupBoxMetadata.Text = "元数据";
			this.groupBoxMetadata.Visible = false;
			// 
			// comboRatingEntity
			// 
			this.comboRatingEntity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboRatingEntity.FormattingEnabled = true;
			this.comboRatingEntity.Items.AddRange(new object[] {
            "foo",
            "bar",
            "fish"});
			this.comboRatingEntity.Location = new System.Drawing.Point(289, 75);
			this.comboRatingEntity.Name = "comboRatingEntity";
			this.comboRatingEntity.Size = new System.Drawing.Size(140, 21);
			this.comboRatingEntity.TabIndex = 71;
			// 
			// comboRatingDescription
			// 
			
			this.comboRatingDescription.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboRatingDescription.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboRatingDescription.FormattingEnabled = true;

			
			this.comboRatingDescription.Location = new System.Drawing.Point(112, 102);
			this.comboRatingDescription.MaxDropDownItems = 10;
			this.comboRatingDescription.Name = "comboRatingDescription";
			this.comboRatingDescription.SaveKey = null;
			this.comboRatingDescription.Size = new System.Drawing.Size(317, 21);
			this.comboRatingDescription.TabIndex = 72;
			// 
			// labelRatingDescription
			// 
			this.labelRatingDescription.AutoSize = true;
			this.labelRatingDescription.Location = new System.Drawing.Point(6, 105);
			this.labelRatingDescription.Name = "labelRatingDescription";
			this.labelRatingDescription.Size = new System.Drawing.Size(67, 13);
			this.labelRatingDescription.TabIndex = 71;
			this.labelRatingDescription.Text = "评级描述：";
			// 
			// labelRatingEntity
			// 
			
			this.labelRatingEntity.AutoSize = true;
			this.labelRatingEntity.Location = new System.Drawing.Point(209, 78);
			this.labelRatingEntity.Name = "labelRatingEntity";
			this.labelRatingEntity.Size = new System.Drawing.Size(58, 13);
			this.labelRatingEntity.TabIndex = 69;
			this.labelRatingEntity.Text = "评级机构:";
			// 
			// comboRating
			// 
			this.comboRating.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboRating.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboRating.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboRating.FormattingEnabled = true;
			this.comboRating.Location = new System.Drawing.Point(53, 75);
			this.comboRating.MaxDropDownItems = 10;
			this.comboRating.Name = "comboRating";
			this.comboRating.SaveKey = null;
			this.comboRating.Size = new System.Drawing.Size(140, 21);
			this.comboRating.TabIndex = 68;
			// 
			// labelRating
			// 
			this.labelRating.AutoSize = true;
			this.labelRating.Location = new System.Drawing.Point(6, 78);
			this.labelRating.Name = "labelRating";
			this.labelRating.Size = new System.Drawing.Size(34, 13);
			this.labelRating.TabIndex = 67;
			this.labelRating.Text = "评级:";
			// 
			// comboCopyrights
			// 
			this.comboCopyrights.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboCopyrights.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboCopyrights.FormattingEnabled = true;

			
			this.comboCopyrights.Location = new System.Drawing.Point(289, 48);
			this.comboCopyrights.MaxDropDownItems = 10;
			this.comboCopyrights.Name = "comboCopyrights";
			this.comboCopyrights.SaveKey = null;
			this.comboCopyrights.Size = new System.Drawing.Size(140, 21);
			this.comboCopyrights.TabIndex = 66;
			// 
			// labelCopyright
			// 
			
			this.labelCopyright.AutoSize = true;
			this.labelCopyright.Location = new System.Drawing.Point(209, 51);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(34, 13);
			this.labelCopyright.TabIndex = 56;
			this.labelCopyright.Text = "版权:";
			// 
			// comboAuthor
			// 
			this.comboAuthor.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboAuthor.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboAuthor.FormattingEnabled = true;

			
			this.comboAuthor.Location = new System.Drawing.Point(53, 48);
			this.comboAuthor.MaxDropDownItems = 10;
			this.comboAuthor.Name = "comboAuthor";
			this.comboAuthor.SaveKey = null;
			this.comboAuthor.Size = new System.Drawing.Size(140, 21);
			this.comboAuthor.TabIndex = 55;
			// 
			// labelAuthor
			// 
			
			this.labelAuthor.AutoSize = true;
			this.labelAuthor.Location = new System.Drawing.Point(6, 51);
			this.labelAuthor.Name = "labelAuthor";
			this.labelAuthor.Size = new System.Drawing.Size(34, 13);
			this.labelAuthor.TabIndex = 54;
			this.labelAuthor.Text = "作者:";
			// 
			// comboKeywords
			// 
			this.comboKeywords.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboKeywords.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboKeywords.FormattingEnabled = true;

			
			this.comboKeywords.Location = new System.Drawing.Point(289, 21);
			this.comboKeywords.MaxDropDownItems = 10;
			this.comboKeywords.Name = "comboKeywords";
			this.comboKeywords.SaveKey = null;
			this.comboKeywords.Size = new System.Drawing.Size(140, 21);
			this.comboKeywords.TabIndex = 53;
			// 
			// labelKeywords
			// 
			
			this.labelKeywords.AutoSize = true;
			this.labelKeywords.Location = new System.Drawing.Point(209, 24);
			this.labelKeywords.Name = "labelKeywords";
			this.labelKeywords.Size = new System.Drawing.Size(46, 13);
			this.labelKeywords.TabIndex = 52;
			this.labelKeywords.Text = "关键字:";
			// 
			// comboTitle
			// 
			this.comboTitle.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboTitle.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboTitle.FormattingEnabled = true;

			
			this.comboTitle.Location = new System.Drawing.Point(53, 21);
			this.comboTitle.MaxDropDownItems = 10;
			this.comboTitle.Name = "comboTitle";
			this.comboTitle.SaveKey = null;
			this.comboTitle.Size = new System.Drawing.Size(140, 21);
			this.comboTitle.TabIndex = 51;
			// 
			// labelTitle
			// 
			
			this.labelTitle.AutoSize = true;
			this.labelTitle.Location = new System.Drawing.Point(6, 24);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(34, 13);
			this.labelTitle.TabIndex = 50;
			this.labelTitle.Text = "标题:";
			// 
			// labelOutputServers
			// 
			this.labelOutputServers.AutoSize = true;
			this.labelOutputServers.Location = new System.Drawing.Point(3, 65);
			this.labelOutputServers.Name = "labelOutputServers";
			this.labelOutputServers.Size = new System.Drawing.Size(70, 13);
			this.labelOutputServers.TabIndex = 30;
			this.labelOutputServers.Text = "输出服务器:";
			this.labelOutputServers.Visible = false;
			// 
			// labelOutputFilename
			// 
			this.labelOutputFilename.AutoSize = true;
			this.labelOutputFilename.Location = new System.Drawing.Point(3, 38);
			this.labelOutputFilename.Name = "labelOutputFilename";
			this.labelOutputFilename.Size = new System.Drawing.Size(70, 13);
			this.labelOutputFilename.TabIndex = 20;
			this.labelOutputFilename.Text = "输出文件名:";
			// 
			// labelEncodingSettings
			// 
			this.labelEncodingSettings.AutoSize = true;
			this.labelEncodingSettings.Location = new System.Drawing.Point(3, 10);
			this.labelEncodingSettings.Name = "labelEncodingSettings";
			this.labelEncodingSettings.Size = new System.Drawing.Size(58, 13);
			this.labelEncodingSettings.TabIndex = 10;
			this.labelEncodingSettings.Text = "编码设置:";
			// 
			// comboOutputDestinations
			// 
			this.comboOutputDestinations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboOutputDestinations.BackColor = System.Drawing.SystemColors.Window;
			this.comboOutputDestinations.Location = new System.Drawing.Point(112, 62);
			this.comboOutputDestinations.Name = "comboOutputDestinations";
			this.comboOutputDestinations.ReadOnly = true;
			this.comboOutputDestinations.Size = new System.Drawing.Size(322, 20);
			this.comboOutputDestinations.TabIndex = 31;
			this.comboOutputDestinations.Visible = false;
			this.comboOutputDestinations.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboOutputDestinations_KeyPress);
			// 
			// comboEncodingSettings
			// 
			this.comboEncodingSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboEncodingSettings.BackColor = System.Drawing.SystemColors.Window;
			this.comboEncodingSettings.Location = new System.Drawing.Point(112, 7);
			this.comboEncodingSettings.Name = "comboEncodingSettings";
			this.comboEncodingSettings.ReadOnly = true;
			this.comboEncodingSettings.Size = new System.Drawing.Size(322, 20);
			this.comboEncodingSettings.TabIndex = 11;
			this.comboEncodingSettings.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboEncodingSettings_KeyPress);
			// 
			// buttonAddSubstitution
			// 
			this.buttonAddSubstitution.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAddSubstitution.AutoSize = true;

			this.buttonAddSubstitution.Location = new System.Drawing.Point(409, 34);
			this.buttonAddSubstitution.Name = "buttonAddSubstitution";
			this.buttonAddSubstitution.Size = new System.Drawing.Size(25, 23);
			this.buttonAddSubstitution.TabIndex = 41;
			this.buttonAddSubstitution.Text = "%";
			this.buttonAddSubstitution.UseVisualStyleBackColor = true;
			this.buttonAddSubstitution.Click += new System.EventHandler(this.buttonAddSubstitution_Click);
			// 
			// contextAddSubstitution
			// 
			this.contextAddSubstitution.Name = "contextAddSubstitution";
			this.contextAddSubstitution.Size = new System.Drawing.Size(61, 4);
			// 
			// comboOutputFilename
			// 
			this.comboOutputFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboOutputFilename.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboOutputFilename.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
			this.comboOutputFilename.FormattingEnabled = true;

			
			this.comboOutputFilename.Location = new System.Drawing.Point(112, 35);
			this.comboOutputFilename.MaxDropDownItems = 10;
			this.comboOutputFilename.Name = "comboOutputFilename";
			this.comboOutputFilename.SaveKey = null;
			this.comboOutputFilename.Size = new System.Drawing.Size(291, 21);
			this.comboOutputFilename.TabIndex = 21;
			this.comboOutputFilename.SelectedIndexChanged += new System.EventHandler(this.comboOutputFilename_SelectedIndexChanged);
			// 
			// buttonBrowseOutputServers
			// 
			this.buttonBrowseOutputServers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowseOutputServers.AutoSize = true;
			this.buttonBrowseOutputServers.Image = global::lannera.Properties.Resources.rp_add_server_norm_16;

			this.buttonBrowseOutputServers.Location = new System.Drawing.Point(440, 62);
			this.buttonBrowseOutputServers.Name = "buttonBrowseOutputServers";
			this.buttonBrowseOutputServers.Size = new System.Drawing.Size(22, 22);
			this.buttonBrowseOutputServers.TabIndex = 32;
			this.buttonBrowseOutputServers.UseVisualStyleBackColor = true;
			this.buttonBrowseOutputServers.Visible = false;
			this.buttonBrowseOutputServers.Click += new System.EventHandler(this.buttonBrowseOutputServers_Click);
			// 
			// buttonBrowseOutputFilename
			// 
			this.buttonBrowseOutputFilename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowseOutputFilename.AutoSize = true;
			this.buttonBrowseOutputFilename.Image = global::lannera.Properties.Resources.rp_open_norm_163;

			this.buttonBrowseOutputFilename.Location = new System.Drawing.Point(440, 34);
			this.buttonBrowseOutputFilename.Name = "buttonBrowseOutputFilename";
			this.buttonBrowseOutputFilename.Size = new System.Drawing.Size(22, 22);
			this.buttonBrowseOutputFilename.TabIndex = 22;
			this.buttonBrowseOutputFilename.UseVisualStyleBackColor = true;
			this.buttonBrowseOutputFilename.Click += new System.EventHandler(this.buttonBrowseOutputFilename_Click);
			// 
			// buttonBrowseEncodingSettings
			// 
			this.buttonBrowseEncodingSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowseEncodingSettings.AutoSize = true;
			this.buttonBrowseEncodingSettings.Image = global::lannera.Properties.Resources.rp_add_audience_norm_16;

			this.buttonBrowseEncodingSettings.Location = new System.Drawing.Point(440, 6);
			this.buttonBrowseEncodingSettings.Name = "buttonBrowseEncodingSettings";
			this.buttonBrowseEncodingSettings.Size = new System.Drawing.Size(22, 22);
			this.buttonBrowseEncodingSettings.TabIndex = 12;
			this.buttonBrowseEncodingSettings.UseVisualStyleBackColor = true;
			this.buttonBrowseEncodingSettings.Click += new System.EventHandler(this.buttonBrowseEncodingSettings_Click);
			// 
			// PreferencesDefaultOutputControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.buttonAddSubstitution);
			this.Controls.Add(this.buttonBrowseOutputServers);
			
			this.Controls.Add(this.groupBoxMetadata);
			this.Controls.Add(this.comboOutputDestinations);
			
			this.Controls.Add(this.buttonBrowseOutputFilename);
			this.Controls.Add(this.labelOutputServers);
			
			this.Controls.Add(this.comboOutputFilename);
			this.Controls.Add(this.labelOutputFilename);
			
			this.Controls.Add(this.buttonBrowseEncodingSettings);
			this.Controls.Add(this.comboEncodingSettings);
			this.Controls.Add(this.labelEncodingSettings);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Name = "PreferencesDefaultOutputControl";
			this.Size = new System.Drawing.Size(465, 243);
			this.groupBoxMetadata.ResumeLayout(false);
			this.groupBoxMetadata.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}

	/// <summary>
	/// A light-weight class for returning both job and output from functions.
	/// </summary>
	public struct JobAndOutPut
	{
		/// <summary>
		/// Holds a job and one of its outputs together so a method can return both as one value.
		/// </summary>
		public JobFile.Top job;
		public JobFile.Output output;

		/// <summary>
		/// Stores both references as given, with no copying or checks.
		/// </summary>
		public JobAndOutPut(JobFile.Top jobA, JobFile.Output outputA)
		{
			this.job = jobA;
			this.output = outputA;
		}
	}
}
