/*
 * Shows the properties of the current audio and video sources as two side-by-side tree views
 * inside a group box. OnInputChange is the only public entry point. Each call rebuilds both trees
 * from the given input properties. It picks one of three layouts per stream: no source, file
 * source, or device source. Each value is turned into display text by a small formatting helper.
 * The expanded or collapsed state of each root node is read before the rebuild and applied again
 * afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


namespace lannera {
  public class SourcePropertiesControl : UserControl
  {
    /// <summary>
    /// Holds the image list, so Dispose releases it along with the control.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private GroupBox groupBox1;
    private TableLayoutPanel tableLayoutPanel1;
    /// <summary>
    /// Each tree holds a single root node for its stream, with the stream's properties as child
    /// nodes.
    /// </summary>
    private TreeView treeAudio;
    private TreeView treeVideo;
    /// <summary>
    /// Images are indexed in the order set in InitializeComponent: 0 sound, 1 video, 2 note, 3
    /// system. MkNode callers pick from these indices.
    /// </summary>
    private ImageList imageList;

    public SourcePropertiesControl()
    {
      InitializeComponent();
    }
    
    
    /// <summary>
    /// Builds a node showing "name: value", or just the name when value is null. Root nodes are
    /// created that way.
    /// </summary>
    private TreeNode MkNode(string name, string value, int imageIndex)
    {
      TreeNode node = new TreeNode();
      
      if (value == null) {
        node.Text = name;
      } else {
        node.Text = String.Format("{0}: {1}", name, value);
      }

      node.ImageIndex = imageIndex;
      node.SelectedImageIndex = imageIndex;
      // The same index is used for the normal, selected and state image, so the icon does not
      // change when a node is selected.
      node.StateImageIndex = imageIndex;

      return node;
    }
    
    
    /// <summary>
    /// Only the last path segment is shown; for example "dir\clip.wav" becomes "clip.wav".
    /// </summary>
    private string PathToSourceProperties(string path)
    {
      return Path.GetFileName(path);
    }


    /// <summary>
    /// Divides the input by 1000 and truncates to whole seconds before splitting it into days,
    /// hours, minutes and seconds. Example: 3725000 gives 3725 s, so seconds 5, minutes 2, hours 1,
    /// days 0.
    /// </summary>
    private string DurationToSourceProperties(double _duration)
    {
      _duration = _duration / 1000;
      int duration = (int)_duration;
      // A negative value, after truncation, shows "NA".
      if (duration < 0) {
        return "NA";
      }
      // Values under 1000 truncate to 0 and show "0:00".
      if (duration == 0) {
        return "0:00";
      }
      //seconds
      int seconds = duration % 60;
      duration /= 60;
      //minutes
      int minutes = duration % 60;
      duration /= 60;
      //hours
      int hours = duration % 24;
      duration /= 24;
      //days
      int days = duration;

      // Days and hours are not zero-padded. 3725 s formats as "0:1:02:05" and 125 s as
      // "0:0:02:05".
      string temp = String.Format("{0}:{1}:{2:d2}:{3:d2}", days, hours, minutes, seconds);
      if (temp.StartsWith("0:")) {
        temp = temp.Substring(2);
      }
      // Stripping a leading "0:" twice removes both a zero day and a zero hour. So 125 s becomes
      // "02:05" and 3725 s becomes "1:02:05". A nonzero day keeps a zero hour, as in "1:0:05:00".
      if (temp.StartsWith("0:")) { //2nd part is to handle both dd:hh:mm:ss or hh:mm:ss
        temp = temp.Substring(2);
      }
      
      return temp;
    }


    /// <summary>
    /// Only "1", "2" and "5.1" get a description added; any other string, including null, is
    /// returned as given.
    /// </summary>
    private string ChannelsToSourceProperties(string chanels)
    {
      switch (chanels) {
        case "1":
          return "1 (mono)";
        case "2":
          return "2 (stereo)";
        case "5.1":
          return "5.1 (6 channel)";
      }      
      return chanels;
    }


    /// <summary>
    /// Shown in kHz with one decimal; 44100 gives "44.1 kHz".
    /// </summary>
    private string SamplerateToSourceProperties(int samplerate)
    {
      return String.Format("{0:f1} kHz", samplerate / 1000.0);
    }


    /// <summary>
    /// Formats to three decimals, then trims trailing zeros and a trailing separator. 29.97 goes
    /// "29.970" to "29.97", and 25 goes "25.000" to "25." to "25".
    /// </summary>
    private string FramerateToSourceProperties(double framerate)
    {
      string temp = String.Format("{0:f3}", framerate);
      // String.Format uses the current culture, so trimming has to look for that culture's decimal
      // separator rather than a fixed '.'.
      string frac = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
      // The check for the separator stops zeros in an integer part, such as the "0" in "30", from
      // being trimmed.
      while (temp.Contains(frac) && temp.EndsWith("0")) {
        temp = temp.Substring(0, temp.Length - 1);
      }
      if (temp.EndsWith(frac)) {
        temp = temp.Substring(0, temp.Length - 1);
      }
      return temp;
    }


    /// <summary>
    /// Width first, for example "1920 x 1080".
    /// </summary>
    private string FramesizeToSourceProperties(int width, int height)
    {
      return String.Format("{0} x {1}", width, height);
    }

    private string FileSizeToSourceProperties(double size)
    {
      return Utils.FileSizeToPretty(size);
    }
    

    /// <summary>
    /// Rebuilds both trees from props. Audio is treated as absent when AudioBitDepth &lt;= 0, and
    /// video when VideoFramerate &lt;= 0. Otherwise a filename other than "" or "NA" selects the
    /// file layout, and anything else selects the device layout.
    /// </summary>
    public void OnInputChange(EncoderControl.InputProperties props)
    {
      // Save the current expand state because replacing the nodes loses it
      bool shouldExpandAudio = true;
      // A root is kept collapsed only if it had children and was collapsed. An empty tree, or a
      // childless root, leads to expanding the new root.
      if (treeAudio.Nodes.Count > 0) {
        if (treeAudio.Nodes[0].Nodes.Count > 0) {
          if (!treeAudio.Nodes[0].IsExpanded) {
            shouldExpandAudio = false;
          }
        }
      }
      bool shouldExpandVideo = true;
      if (treeVideo.Nodes.Count > 0) {
        if (treeVideo.Nodes[0].Nodes.Count > 0) {
          if (!treeVideo.Nodes[0].IsExpanded) {
            shouldExpandVideo = false;
          }
        }
      }
      
      TreeNodeCollection nodes;
      
      // Stream metadata
      if (props.AudioBitDepth <= 0) {
        // The no-source case adds only a root with no children.
        treeAudio.Nodes.Clear();
        treeAudio.Nodes.Add(MkNode("音频 (无音频源)", null, 0));
      } else if ((props.AudioFilename != "") && (props.AudioFilename != "NA")) {
        // File sources list name and size with the note icon (2) ahead of the stream fields.
        treeAudio.Nodes.Clear();
        treeAudio.Nodes.Add(MkNode("音频 (文件)", null, 0));
        nodes = treeAudio.Nodes[0].Nodes;
        nodes.Add(MkNode("文件名", PathToSourceProperties(props.AudioFilename), 2));
        nodes.Add(MkNode("文件大小", FileSizeToSourceProperties(props.AudioFileSize), 2));
        nodes.Add(MkNode("播放时间", DurationToSourceProperties(props._AudioDuration), 0));
        nodes.Add(MkNode("格式", props.AudioFormat, 0));
        nodes.Add(MkNode("声道", ChannelsToSourceProperties(props.AudioChannels), 0));
        nodes.Add(MkNode("位深度", props.AudioBitDepth.ToString(), 0));
      } else {
        // Device sources list device and port with the system icon (3) in place of name and size.
        // The remaining fields match the file layout.
        treeAudio.Nodes.Clear();
        treeAudio.Nodes.Add(MkNode("音频 (设备)", null, 0));
        nodes = treeAudio.Nodes[0].Nodes;
        nodes.Add(MkNode("设备", props.AudioDevice, 3));
        nodes.Add(MkNode("端口", props.AudioDevicePort, 3));
        nodes.Add(MkNode("播放时间", DurationToSourceProperties(props._AudioDuration), 0));
        nodes.Add(MkNode("格式", props.AudioFormat, 0));
        nodes.Add(MkNode("声道", ChannelsToSourceProperties(props.AudioChannels), 0));
        nodes.Add(MkNode("位深度", props.AudioBitDepth.ToString(), 0));
      }

      // Video metadata
      if (props.VideoFramerate <= 0) {
        treeVideo.Nodes.Clear();
        treeVideo.Nodes.Add(MkNode("视频 (无视频源)", null, 1));
      } else if ((props.VideoFilename != "") && (props.VideoFilename != "NA")) {
        // Same layout as the audio file case, with frame rate and frame size in place of channels
        // and bit depth.
        treeVideo.Nodes.Clear();
        treeVideo.Nodes.Add(MkNode("视频 (文件)", null, 1));
        nodes = treeVideo.Nodes[0].Nodes;
        nodes.Add(MkNode("文件名", PathToSourceProperties(props.VideoFilename), 2));
        nodes.Add(MkNode("文件大小", FileSizeToSourceProperties(props.VideoFileSize), 2));
        nodes.Add(MkNode("播放时间", DurationToSourceProperties(props._VideoDuration), 1));
        nodes.Add(MkNode("格式", props.VideoFormat, 1));
        nodes.Add(MkNode("帧频", FramerateToSourceProperties(props.VideoFramerate), 1));
        nodes.Add(MkNode("帧大小", FramesizeToSourceProperties(props.VideoWidth, props.VideoHeight), 1));
      } else {
        treeVideo.Nodes.Clear();
        treeVideo.Nodes.Add(MkNode("视频(设备)", null, 1));
        nodes = treeVideo.Nodes[0].Nodes;
        nodes.Add(MkNode("设备", props.VideoDevice, 3));
        nodes.Add(MkNode("端口", props.VideoDevicePort, 3));
        nodes.Add(MkNode("播放时间", DurationToSourceProperties(props._VideoDuration), 1));
        nodes.Add(MkNode("格式", props.VideoFormat, 1));
        nodes.Add(MkNode("帧频", FramerateToSourceProperties(props.VideoFramerate), 1));
        nodes.Add(MkNode("帧大小", FramesizeToSourceProperties(props.VideoWidth, props.VideoHeight), 1));
      }

      // Restore the expand state of the audio and video sources
      if (shouldExpandAudio) {
        // Nodes[0] exists here in every case, because each branch above adds exactly one root
        // after clearing.
        treeAudio.Nodes[0].Expand();
      }
      if (shouldExpandVideo) {
        treeVideo.Nodes[0].Expand();
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Puts a two-column table with 50/50 widths into an anchored group box. The audio tree sits on
    /// the left, the video tree on the right, and both share imageList.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SourcePropertiesControl));
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.treeAudio = new System.Windows.Forms.TreeView();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.treeVideo = new System.Windows.Forms.TreeView();
      this.groupBox1.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                  | System.Windows.Forms.AnchorStyles.Left) 
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox1.Controls.Add(this.tableLayoutPanel1);
      this.groupBox1.Location = new System.Drawing.Point(3, 3);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(394, 294);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "源文件属性:";
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                  | System.Windows.Forms.AnchorStyles.Left) 
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.tableLayoutPanel1.ColumnCount = 2;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel1.Controls.Add(this.treeAudio, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.treeVideo, 1, 0);
      this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 19);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 1;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(382, 269);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // treeAudio
      // 
      this.treeAudio.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                  | System.Windows.Forms.AnchorStyles.Left) 
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.treeAudio.ImageIndex = 0;
      this.treeAudio.ImageList = this.imageList;
      this.treeAudio.Location = new System.Drawing.Point(0, 0);
      this.treeAudio.Margin = new System.Windows.Forms.Padding(0);
      this.treeAudio.Name = "treeAudio";
      this.treeAudio.SelectedImageIndex = 0;
      this.treeAudio.Size = new System.Drawing.Size(191, 269);
      this.treeAudio.TabIndex = 0;
      // 
      // imageList
      // 
      this.imageList.Images.AddStrip((System.Drawing.Image)(resources.GetObject("imageList.ImageStream")));
      this.imageList.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList.Images.SetKeyName(0, "rp_sound_norm_16.png");
      this.imageList.Images.SetKeyName(1, "rp_vid_norm_16.png");
      this.imageList.Images.SetKeyName(2, "rp_note_norm_16.png");
      this.imageList.Images.SetKeyName(3, "system.gif");
      // 
      // treeVideo
      // 
      this.treeVideo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                  | System.Windows.Forms.AnchorStyles.Left) 
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.treeVideo.ImageIndex = 0;
      this.treeVideo.ImageList = this.imageList;
      this.treeVideo.Location = new System.Drawing.Point(191, 0);
      this.treeVideo.Margin = new System.Windows.Forms.Padding(0);
      this.treeVideo.Name = "treeVideo";
      this.treeVideo.SelectedImageIndex = 0;
      this.treeVideo.Size = new System.Drawing.Size(191, 269);
      this.treeVideo.TabIndex = 1;
      // 
      // SourcePropertiesControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.groupBox1);
      this.Name = "SourcePropertiesControl";
      this.Size = new System.Drawing.Size(400, 300);
      this.groupBox1.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
