/*
 * Maps the input section of a job to and from XML, using a base Input that holds only a Name and
 * three subclasses for a media file, a network MPTS stream and a capture device. Each subclass
 * reads by calling the base for Name, then reading its own attributes and turning zero or empty
 * values into disabled flags. It writes by letting the base create the node, tagging it with an
 * xsi:type and adding only enabled or non-empty values. ToInputResolutionConstraints takes the
 * encoder's input properties and switches off time settings the real input cannot meet, and
 * capture inputs turn device strings into indices in the encoder's current device lists.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using lannera;

namespace JobFile
{
    /// <summary>
    /// Base input kind. Every subclass calls the base DeserializeFromTree and SerializeToTree
    /// first, so Name is handled the same way for all of them.
    /// </summary>
    public class Input 
    {
        public string Name = "";

        public Input()
        {
        }

        /// <summary>
        /// Does nothing here. FileInput and CaptureInput override it to disable times that fall
        /// outside the input's reported duration.
        /// </summary>
        public virtual void ToInputResolutionConstraints(EncoderControl.InputProperties props)
        {
        }

        /// <summary>
        /// Reads only Name and always returns true. Subclasses stop early when this returns false,
        /// so any failure added here would also stop their parsing.
        /// </summary>
        public virtual bool DeserializeFromTree(XmlNode inputNode)
        {
            Name = inputNode.GetAttributeString("", "Name", "");
            return true;
        }

        /// <summary>
        /// Creates an Input child under the given parent. Name is written only when non-empty, so
        /// an unnamed input is saved as a node with no Name attribute.
        /// </summary>
        public virtual XmlNode SerializeToTree(XmlNode parInputsNode)
        {           
            XmlNode inputNode = parInputsNode.CreateNode("Input");      

            if (Name != "")
            {
                inputNode.SetAttributeString("", "Name", Name);
            }

            return inputNode;
        }
    }

    /// <summary>
    /// A class to control the FileInput
    /// </summary>
	public class FileInput : Input
	{
		public string Filename = "";
        /// <summary>
        /// Each time value is paired with an enabled flag. Only enabled times are written, and
        /// ToInputResolutionConstraints clears flags without changing the values.
        /// </summary>
        public bool StartTimeEnabled = false;
		public double StartTime;
        public bool EndTimeEnabled = false;
		public double EndTime;
        /// <summary>
        /// DeserializeFromTree sets this from whether a real subtitle name was read. When it is
        /// true, SerializeToTree rebuilds SubtitleFilename from Filename.
        /// </summary>
        public bool SubtitleEnabled = false;
        public string SubtitleFilename = "";

		public FileInput()
		{
		}

        public bool HasValidInputFile()
        {
            //we can check for a value filename with a filename test
            if (System.IO.File.Exists(Filename))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// calculates consistency between this input and the current file
        /// </summary>
        /// <param name="props"></param>
        public override void ToInputResolutionConstraints(EncoderControl.InputProperties props)
        {
            // props.Duration is divided by 1000 so it can be compared with StartTime and EndTime;
            // 90000 gives 90. A result of 0 or less skips the two checks against the duration.
            double duration = ((double)props.Duration) / 1000.0;

            // Uses the raw values whether or not the times are enabled, so StartTime 30 with
            // EndTime 20 switches the end time off.
            if (StartTime >= this.EndTime)
            {
                EndTimeEnabled = false;
                //The end time will be unable to be used.
            }
            // With a duration of 90, an enabled StartTime of 120 is switched off. Only the flags
            // change here, never the values.
            if (StartTimeEnabled && (duration > 0) && (StartTime > duration))
            {
                StartTimeEnabled = false;
                //The start time will be unable to be used.
            }
            if (EndTimeEnabled && (duration > 0) && (EndTime > duration))
            {
                EndTimeEnabled = false;
                //The end time will be unable to be used.
            }
            if (StartTime < 0)
            {
                StartTimeEnabled = false;
                //The start time will be unable to be used.
            }
            if (EndTime < 0)
            {
                EndTimeEnabled = false;
                //The end time will be unable to be used.
            }
        }

        public override bool DeserializeFromTree(XmlNode inputNode)
        {
            if (!base.DeserializeFromTree(inputNode))
            {
                return false;
            }

            // The literal none is treated like an absent file name.
            Filename = inputNode.GetAttributeString("", "Filename", "");
            if (Filename=="none")
            {
                Filename = "";
            }

            // SubtitleEnabled is set from the file each time, not kept: an empty name or none
            // disables it, and any other name enables it.
            SubtitleFilename = inputNode.GetAttributeString("", "SubtitleFilename", "");
            if (SubtitleFilename == "none" || SubtitleFilename=="")
            {
                SubtitleFilename = "";
                SubtitleEnabled = false;
            }
            else
            {
                SubtitleEnabled = true;
            }

            // A StartPosition of exactly 0 counts as not set. SerializeToTree omits disabled
            // times, so a zero position is dropped on the next save.
            StartTime = inputNode.GetAttributeDuration("", "StartPosition", 0);
            if (StartTime != 0)
            {
                this.StartTimeEnabled = true;
            }
            else
            {
                this.StartTimeEnabled = false;
            }

            this.EndTime = inputNode.GetAttributeDuration("", "EndPosition", 0);
            if (this.EndTime != 0)
            {
                this.EndTimeEnabled = true;
            }
            else
            {
                this.EndTimeEnabled = false;
            }

            // A missing SKU feature is only reported through Top.RecordLicenseError. The input
            // still loads and true is returned.
            if (!SKU.EnableInputFile)
            {
                Top.RecordLicenseError("Input File");
            }

            return true;
        }

        public override XmlNode SerializeToTree(XmlNode parInputsNode)
        {
            XmlNode inputNode = base.SerializeToTree(parInputsNode);
            if (inputNode == null)
            {
                return null;
            }

            // The AVFileInput type separates this node from the network and capture inputs, which
            // use the same Input element name.
            inputNode.SetAttributeString("", "xsi:type","AVFileInput");

            if (Filename !="")
            {
                inputNode.SetAttributeString("", "Filename", Filename);
            }

            // The stored subtitle name is replaced before it is written, and the field is updated
            // too: it becomes Filename with a .srt extension, so clip.mp4 gives clip.srt.
            if (SubtitleEnabled)
            {
                SubtitleFilename = Path.ChangeExtension(Filename, ".srt");
                inputNode.SetAttributeString("", "SubtitleFilename", SubtitleFilename);
            }

            if (StartTimeEnabled)
            {
                inputNode.SetAttributeDuration("", "StartPosition", StartTime);
            }

            if (EndTimeEnabled)
            {
                inputNode.SetAttributeDuration("", "EndPosition", EndTime);
            }

            return inputNode;
        }
    }

    /// <summary>
    /// A class to control the NetworkMPTSInput
    /// </summary>
    public class NetworkMPTSInput : Input
    {
        public enum TransportEnum { UDP, TCP }
        public double Duration;
        public bool DurationEnabled = false;
        public TransportEnum Transport = TransportEnum.UDP;
        public string ListenAddress = "ADDRESS";
        public Int32 Port = 5050;
        public string ProgramID = "";
        public string AudioID = "";
        public string VideoID = "";
        /// <summary>
        /// These three timings are written on every save, unlike Duration. They are read back with
        /// 10, 30 and 3600 as the fallbacks, the same as these initial values.
        /// </summary>
        public double MediaConnectionTimeout = 10;
        public double NoMediaReportingInterval = 30;
        public double NoMediaTimeout = 3600;

        public NetworkMPTSInput()
        {
        }

        public override void ToInputResolutionConstraints(EncoderControl.InputProperties props)
        {
        }

        public override bool DeserializeFromTree(XmlNode inputNode)
        {
            if (!base.DeserializeFromTree(inputNode))
            {
                return false;
            }

            this.Duration = inputNode.GetAttributeDuration("", "Duration", 0);
            if (this.Duration != 0)
            {
                this.DurationEnabled = true;
            }
            else
            {
                this.DurationEnabled = false;
            }

            // Matching ignores case. The value tcp selects TCP, and any other text, including
            // empty or unknown values, gives UDP.
            string transportString =  inputNode.GetAttributeString("", "Transport", "").ToLowerInvariant();
            this.Transport = TransportEnum.UDP;
            switch (transportString)
            {
                case "tcp":
                    this.Transport = TransportEnum.TCP;
                    break;
                case "udp":
                default:
                    this.Transport = TransportEnum.UDP;
                    break;
            }

            this.ListenAddress = inputNode.GetAttributeString("", "ListenAddress", "address");
            this.Port = inputNode.GetAttributeInt("", "Port", 5050);
            this.ProgramID = inputNode.GetAttributeString("", "ProgramID", "");
            this.AudioID = inputNode.GetAttributeString("", "AudioID", "");
            this.VideoID = inputNode.GetAttributeString("", "VideoID", "");
            this.MediaConnectionTimeout = inputNode.GetAttributeDuration("", "MediaConnectionTimeout", 10);
            this.NoMediaReportingInterval = inputNode.GetAttributeDuration("", "NoMediaReportingInterval", 30);
            this.NoMediaTimeout = inputNode.GetAttributeDuration("", "NoMediaTimeout", 3600);
            
            return true;
        }


        public override XmlNode SerializeToTree(XmlNode parInputsNode)
        {
            XmlNode inputNode = base.SerializeToTree(parInputsNode);
            if (inputNode == null)
            {
                return null;
            }

            // Unlike the other inputs, every field except Duration is written, including empty
            // ProgramID, AudioID and VideoID strings, and Transport is written in the lowercase
            // form that parsing expects.
            inputNode.SetAttributeString("", "xsi:type", "NetworkMPTSInput");

            if (this.DurationEnabled)
            {
                inputNode.SetAttributeDuration("", "Duration", this.Duration);
            }

            switch (this.Transport)
            {
                case TransportEnum.TCP:
                    inputNode.SetAttributeString("", "Transport", "tcp");
                    break;
                case TransportEnum.UDP:
                default:
                    inputNode.SetAttributeString("", "Transport", "udp");
                    break;
            }

            inputNode.SetAttributeString("", "ListenAddress", this.ListenAddress);
            inputNode.SetAttributeInt("", "Port", this.Port);
            inputNode.SetAttributeString("", "ProgramID", this.ProgramID);
            inputNode.SetAttributeString("", "AudioID", this.AudioID);
            inputNode.SetAttributeString("", "VideoID", this.VideoID);
            inputNode.SetAttributeDuration("", "MediaConnectionTimeout", this.MediaConnectionTimeout);
            inputNode.SetAttributeDuration("", "NoMediaReportingInterval", this.NoMediaReportingInterval);
            inputNode.SetAttributeDuration("", "NoMediaTimeout", this.NoMediaTimeout);

            return inputNode;
        }
    }

    /// <summary>
    /// A class to control the CaptureInput
    /// </summary>
    public class CaptureInput : Input
    {
        public bool DurationEnabled = false;
        public double Duration;
        /// <summary>
        /// Indices are positions in the lists from EncoderControl.GetAudioDevices and
        /// GetVideoDevices. A value of -1 means no device of that kind.
        /// </summary>
        public int AudioDeviceIndex = -1;
        public string AudioDevicePort = "";
        public int VideoDeviceIndex = -1;
        public string VideoDevicePort = "";
        public int VideoFrameWidth;
        public int VideoFrameHeight;
        public CaptureInput()
        {
        }

        /// <summary>
        /// Returns true when either device resolved, so a video-only or audio-only capture counts
        /// as valid.
        /// </summary>
        public bool HasValidInputDevice()
        {
            if (this.AudioDeviceIndex != -1 || this.VideoDeviceIndex != -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// calculates consistency between this input and the file it represents
        /// </summary>
        /// <param name="props"></param>
        public override void ToInputResolutionConstraints(EncoderControl.InputProperties props)
        {
            // Scaled by 1000 as in FileInput. The upper limit applies only when the result is
            // positive.
            double duration = ((double)props.Duration) / 1000.0;

            // A negative Duration is switched off whether or not it was enabled. A Duration longer
            // than the input, such as 120 against 90, is switched off below.
            if (this.Duration < 0)
            {
                DurationEnabled = false;
                //The duration will be unable to be used.
            }

            if (this.DurationEnabled && (duration > 0) && (this.Duration > duration))
            {
                DurationEnabled = false;
                //The duration will be unable to be used.
            }
        }

        /// <summary>
        /// Tries three matches in order, ignoring case: the exact name, a prefix when the string
        /// ends in *, and a number below the list count. If none match, it falls back to device 0,
        /// so -1 comes back only for an empty list. With the list [Mic, Camera 2], the string cam*
        /// misses the exact pass, is trimmed to cam and matches Camera 2, which gives 1.
        /// </summary>
        private int LookupDevice(string deviceId, List<String> knownDevices)
        {
            deviceId = deviceId.ToLowerInvariant();

            //look for an exact match
            foreach (string device in knownDevices)
            {
                if (device.ToLowerInvariant() == deviceId)
                {
                    return knownDevices.IndexOf(device);
                }
            }
            if (deviceId.EndsWith("*"))
            {
                deviceId = deviceId.Substring(0, deviceId.Length - 1);
                //look for an inexact match
                foreach (string device in knownDevices)
                {
                    if (device.ToLowerInvariant().StartsWith(deviceId))
                    {
                        return knownDevices.IndexOf(device);
                    }
                }
            }

            //look for an index match
            int deviceIndex = 0;
            // This branch is how an index written by SerializeToTree is read back: an
            // AudioDeviceID of 1 resolves to 1 when no device is named 1 and the list has at least
            // two entries.
            if (int.TryParse(deviceId, out deviceIndex) && (deviceIndex < knownDevices.Count))
            {
                return deviceIndex;
            }

            //this string does not represent a valid device. Just choose the first device to be the default.
            if (knownDevices.Count > 0)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Looks up against the device list as it is when called, so the same string can give a
        /// different index after devices change.
        /// </summary>
        private int LookupAudioDevice(string deviceId)
        {
            List<string> audioDevices = lannera.EncoderControl.GetAudioDevices();
            return this.LookupDevice(deviceId, audioDevices);
        }

        private int LookupVideoDevice(string deviceId)
        {
            List<string> videoDevices = lannera.EncoderControl.GetVideoDevices();
            return this.LookupDevice(deviceId, videoDevices);
        }

        public override bool DeserializeFromTree(XmlNode inputNode)
        {
            if (!base.DeserializeFromTree(inputNode))
            {
                return false;
            }

            this.Duration = inputNode.GetAttributeDuration("", "Duration", 0);
            if (this.Duration != 0)
            {
                this.DurationEnabled = true;
            }
            else
            {
                this.DurationEnabled = false;
            }


            string audioDeviceString = "";
            string videoDeviceString = "";

            audioDeviceString = inputNode.GetAttributeString("", "AudioDeviceID", "");
            this.AudioDevicePort = inputNode.GetAttributeString("", "AudioDevicePort", "");
            videoDeviceString = inputNode.GetAttributeString("", "VideoDeviceID", "");
            this.VideoDevicePort = inputNode.GetAttributeString("", "VideoDevicePort", "");
            this.VideoFrameWidth = inputNode.GetAttributeInt("", "VideoFrameWidth", 0);
            this.VideoFrameHeight = inputNode.GetAttributeInt("", "VideoFrameHeight", 0);

            // While devices exist, an empty ID is the only way to get -1, because LookupDevice
            // otherwise falls back to the first device.
            if (audioDeviceString == "")
            {
                this.AudioDeviceIndex = -1;
            }
            else
            {
                this.AudioDeviceIndex = this.LookupAudioDevice(audioDeviceString);
            }
            if (videoDeviceString == "")
            {
                this.VideoDeviceIndex = -1;
            }
            else
            {
                this.VideoDeviceIndex = this.LookupVideoDevice(videoDeviceString);
            }

            if (!SKU.EnableInputCapture)
            {
                Top.RecordLicenseError("Device Capture");
            }
            return true;
        }


        public override XmlNode SerializeToTree(XmlNode parInputsNode)
        {           
            XmlNode inputNode = base.SerializeToTree(parInputsNode);    
            if (inputNode == null)
            {
                return null;
            }

            inputNode.SetAttributeString("", "xsi:type", "CaptureInput");

            if (DurationEnabled)
            {
                inputNode.SetAttributeDuration("", "Duration", this.Duration);
            }

            // The resolved index is written as a number, not the name that was read. It is
            // resolved again through the numeric branch of LookupDevice when loaded.
            if (this.AudioDeviceIndex != -1)
            {
                inputNode.SetAttributeInt("", "AudioDeviceID", this.AudioDeviceIndex);
            }
            if (this.AudioDevicePort != "")
            {
                inputNode.SetAttributeString("", "AudioDevicePort", this.AudioDevicePort);
            }

            if (this.VideoDeviceIndex != -1)
            {
                inputNode.SetAttributeInt("", "VideoDeviceID", this.VideoDeviceIndex);
            }
            if (this.VideoDevicePort != "")
            {
                inputNode.SetAttributeString("", "VideoDevicePort", this.VideoDevicePort);
            }
            if (this.VideoFrameWidth != 0)
            {
                inputNode.SetAttributeInt("", "VideoFrameWidth", this.VideoFrameWidth);
            }
            if (this.VideoFrameHeight != 0)
            {
                inputNode.SetAttributeInt("", "VideoFrameHeight", this.VideoFrameHeight);
            }

            return inputNode;
        }
    }
}
