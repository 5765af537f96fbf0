/*
 * Shows a media file's duration, audio format, channels, bit depth, file size, video format, frame
 * rate and frame size as caption and value label pairs in one group box. A caller passes an
 * EncoderControl.InputProperties to OnInputChange, which rewrites every value label on each call
 * and writes "NA" where a stream is absent or a number is not positive. Duration and size
 * formatting is delegated to Utils. Enabled is redeclared so that setting it also sets the group
 * box and all sixteen labels.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace lannera
{
    public partial class FilePropertiesUserControl : UserControl
    {
        public FilePropertiesUserControl()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// This hides Control.Enabled rather than overriding it, so the per-label assignments run
        /// only when the property is set through a FilePropertiesUserControl reference; a
        /// Control-typed reference changes base.Enabled alone.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                groupBoxFileProperties.Enabled = value;
                labelDuration.Enabled = value;
                labelDuratioinContent.Enabled = value;
                labelAudioFormat.Enabled = value;
                labelAudioFormatContent.Enabled = value;
                labelChannels.Enabled = value;
                labelAudioChannelContent.Enabled = value;
                labelbitdepth.Enabled = value;
                labelBitDepthContent.Enabled = value;
                labelFileSize.Enabled = value;
                labelFileSizeContent.Enabled = value;
                labelVideoFormat.Enabled = value;
                labelVideoFormatContent.Enabled = value;
                labelFramerate.Enabled = value;
                labelFramerateContent.Enabled = value;
                labelFrameSize.Enabled = value;
                labelFrameSizeContent.Enabled = value;
            }
        }
        public void OnInputChange(EncoderControl.InputProperties props)
        {
            // Audio counts as present when AudioFilename is neither empty nor the literal "NA";
            // otherwise all three audio labels read "NA".
            if (props.AudioFilename != "" && props.AudioFilename != "NA")
            {
                labelAudioFormatContent.Text = props.AudioFormat;
                labelAudioChannelContent.Text = ChannelsToSourceProperties(props.AudioChannels);
                labelBitDepthContent.Text = props.AudioBitDepth.ToString();
            }
            else
            {
                labelAudioFormatContent.Text = "NA";
                labelAudioChannelContent.Text = "NA";
                labelBitDepthContent.Text = "NA";
            }

            // Video follows the same rule, keyed on VideoFilename.
            if (props.VideoFilename != "" && props.VideoFilename != "NA")
            {
                labelVideoFormatContent.Text = props.VideoFormat;
                labelFramerateContent.Text = this.FramerateToSourceProperties(props.VideoFramerate);
                labelFrameSizeContent.Text = FramesizeToSourceProperties(props.VideoWidth, props.VideoHeight);
            }
            else
            {
                labelVideoFormatContent.Text = "NA";
                labelFramerateContent.Text = "NA";
                labelFrameSizeContent.Text = "NA";
            }

            // Size prefers the video file and falls back to the audio file, and zero or less means
            // unknown, so video 0 with audio 3000000 shows the audio size.
            if (props.VideoFileSize > 0)
            {
                labelFileSizeContent.Text = this.FileSizeToSourceProperties(props.VideoFileSize);
            }
            else if (props.AudioFileSize > 0)
            {
                labelFileSizeContent.Text = this.FileSizeToSourceProperties(props.AudioFileSize);
            }
            else
            {
                labelFileSizeContent.Text = "NA";
            }

            // Duration falls back to _AudioDuration the same way when Duration is zero or less.
            if (props.Duration > 0)
            {
                labelDuratioinContent.Text = DurationToSourceProperties(props.Duration);
            }
            else if (props._AudioDuration > 0)
            {
                labelDuratioinContent.Text = DurationToSourceProperties(props._AudioDuration);
            }
            else
            {
                labelDuratioinContent.Text = "NA";
            }
        }
        private String DurationToSourceProperties(double _duration)
        {
            return Utils.DurationToPretty(_duration);
        }
        /// <summary>
        /// Only "1", "2" and "5.1" gain a suffix; any other string, null included, is returned
        /// unchanged.
        /// </summary>
        private String ChannelsToSourceProperties(String chanels)
        {
            switch (chanels)
            {
                case "1":
                    return "1 (mono)";
                case "2":
                    return "2 (stereo)";
                case "5.1":
                    return "5.1 (6 channel)";
                default:
                    return chanels;
            }
        }
        private String FileSizeToSourceProperties(double size)
        {
            return Utils.FileSizeToPretty(size);
        }
        /// <summary>
        /// Formats to three decimals with the current culture's separator, then drops trailing
        /// zeros and a bare separator: 25 gives "25.000" then "25", 29.97 gives "29.97", and 23.976
        /// stays as it is.
        /// </summary>
        private String FramerateToSourceProperties(double framerate)
        {
            string _d = string.Format("{0:f3}", framerate);
            string dRegex =System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // Trimming requires a separator in the text, so a string without one is never
            // shortened; "100.000" stops at "100." because it then ends with the separator.
            while (_d.Contains(dRegex)&& _d.EndsWith("0"))
            {
                _d = _d.Substring(0,_d.Length-1);
            }
            // A separator is left here only when every decimal was zero, so "100." becomes "100".
            if (_d.EndsWith(dRegex))
            {
                _d = _d.Substring(0,_d.Length - 1);
            }
            return _d;
        }
        /// <summary>
        /// Width and height are used unchanged, so 1920 and 1080 give "1920 x 1080".
        /// </summary>
        private String FramesizeToSourceProperties(int width, int height)
        {
            return string.Format("{0} x {1}", width, height);
        }
    }
}
