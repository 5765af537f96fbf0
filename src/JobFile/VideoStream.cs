/*
 * Holds the video settings of one output stream in a job file and moves them between XML
 * attributes and typed fields. The constructor and DeserializeStreamFromTree fill the fields, from
 * codec-table defaults or from a node. Both then take a snapshot into the Loaded* fields through
 * AssignLoadedValues, and may pull values into range with ToConstraints. ToConstraints changes
 * frame rate, frame size and bitrates so they fit a level option from the codec table, unless
 * expert mode is on. IsConsistent checks the settings against the level options and rewrites only
 * DisplayedName, and SerializeToTree writes the fields back as attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace JobFile
{
	/// <summary>
	/// Adds codec, rate control, frame size, frame rate and bitrate settings to Stream; Enabled,
	/// OutputType and OutputProfileId come from the base class.
	/// </summary>
	public class VideoStream : Stream
	{
		/// <summary>
		/// Read from the RateControlMethod attribute case-insensitively; any unrecognised or
		/// missing value becomes CBR.
		/// </summary>
		public enum RateControlMethodEnum { CBR, VBR_BITRATE, VBR_QUALITY, VBR_UNCONSTRAINED_QUALITY, VBR_UNCONSTRAINED_BITRATE };
		/// <summary>
		/// Converted by StringToEncodingComplexity and EncodingComplexityToString; an unknown text
		/// or output type maps to MEDIUM.
		/// </summary>
		public enum EncodingComplexityEnum { VERY_LOW, LOW, MEDIUM, HIGH };
		/// <summary>
		/// A missing or unknown FramerateMode attribute reads as NORMAL; the mode is written back
		/// only for RA_RV output.
		/// </summary>
		public enum FrameRateModeEnum { SHARP, NORMAL, SMOOTH, SLIDESHOW };

		/// <summary>
		/// Snapshot of the settings, overwritten by AssignLoadedValues; the constructor calls it,
		/// so these initial values are replaced before any caller sees them.
		/// </summary>
		public int LoadedOutputWidth;
		public int LoadedOutputHeight;
		public string LoadedDisplayedName = "";
		public int LoadedQuality = 90;
		public double LoadedMaxFramerate = 30;
		public string LoadedLevel = "";
		public int LoadedAvgBitrate = 15000;
		public int LoadedMaxBitrate = 18000;

		/// <summary>
		/// User-facing codec-and-profile name; the value "None" disables the stream, and it is
		/// converted to and from the CodecName and Profile attributes.
		/// </summary>
		public string DisplayedName = "";
		public RateControlMethodEnum RateControlMethod;
		public EncodingComplexityEnum EncodingComplexity;
		public FrameRateModeEnum FrameRateMode;
		/// <summary>
		/// Kept within 0 to 100 by ToConstraints; IsConsistent returns false outside that range.
		/// </summary>
		public int Quality = 90;
		/// <summary>
		/// ToConstraints keeps this within 0 to 1 for 3GPP R5/R6 output and at 0 or above for MP4.
		/// </summary>
		public double MaxVideoBufferTime = 4.0;
		public double MaxFramerate = 30.0;
		public double MaxKeyFrameInterval = 5.0;
		public bool EnableLossProtection;
		/// <summary>
		/// A value of 0 is what loading stores when the file gives a dimension below 32.
		/// </summary>
		public int OutputWidth, OutputHeight;
		public bool ResizeQuality = true;
		public string LevelId = "";
		/// <summary>
		/// Both bitrates must be at or below a level option's Bitrate for that option to fit.
		/// </summary>
		public int AvgBitrate = 150000, MaxBitrate = 180000;

		/// <summary>
		/// Raw CodecName and Profile attribute values; IsConsistent validates these rather than
		/// DisplayedName.
		/// </summary>
		public string mCodecId = "";
		public string mvideoProfile = "";
		public bool MaintainAspectRatio = true;

        /// <summary>
        /// Read from the CpuLow attribute (default true) and copied by Clone.
        /// </summary>
        public bool lowCPU = true;

		/** constructs a video stream for the specified output and checks consistent settings */
		public VideoStream(Output.OutputTypeEnum outputType, string outputProfileId): base(outputType, outputProfileId)
		{
			// The out parameters overwrite DisplayedName, LevelId and MaxFramerate with the table
			// defaults before they are clamped.
			lannera.CodecTable.GetDefaultVideoCodec(outputType, outputProfileId, out DisplayedName, out LevelId, out MaxFramerate);
			// Frame rate is given priority here, so an oversized default frame size is cut down
			// rather than the frame rate.
			ToConstraints( true, true );
			if(DisplayedName=="None")
			{
				Enabled = false;
			}
            
            // Taken after clamping, so the snapshot holds the constrained defaults.
            AssignLoadedValues();
		}

		/// <summary>
		/// Copies the current settings into the Loaded* fields; callers run it after each bulk
		/// change of settings.
		/// </summary>
		private void AssignLoadedValues()
		{
			LoadedDisplayedName = DisplayedName;
			LoadedQuality = Quality;
			LoadedMaxFramerate = MaxFramerate;
			LoadedOutputWidth = OutputWidth;
			LoadedOutputHeight = OutputHeight;
			LoadedLevel = LevelId;
			LoadedAvgBitrate = AvgBitrate;
			LoadedMaxFramerate = MaxFramerate;
		}

		/// <summary>
		/// The constructor applies table defaults and ToConstraints first; the copied fields then
		/// overwrite them, so the copy's values are not clamped again.
		/// </summary>
		public override Stream Clone()
		{
			VideoStream s = new VideoStream(this.OutputType, this.OutputProfileId);
			s.Enabled = Enabled;
			s.DisplayedName = DisplayedName;
			s.mCodecId = mCodecId;
			s.mvideoProfile = mvideoProfile;

			s.RateControlMethod = RateControlMethod;
			s.EncodingComplexity = EncodingComplexity;
			s.FrameRateMode = FrameRateMode;
			s.Quality = Quality;
			s.MaxVideoBufferTime = MaxVideoBufferTime;
			s.MaxFramerate = MaxFramerate;
			s.MaxKeyFrameInterval = MaxKeyFrameInterval;
			s.EnableLossProtection = EnableLossProtection;

			s.OutputWidth = OutputWidth; s.OutputHeight = OutputHeight;
			s.ResizeQuality = ResizeQuality;
			s.LevelId = LevelId;
			s.AvgBitrate = AvgBitrate; s.MaxBitrate = MaxBitrate;
			s.MaintainAspectRatio = MaintainAspectRatio;

            s.lowCPU = lowCPU;

			// Needed because the constructor's snapshot held the defaults, not the copied values.
			s.AssignLoadedValues();

			return s;
		}

		/// <summary>
		/// Adjusts settings in this order: clamp quality and buffer time, pick a codec and level
		/// the table offers, keep everything if some level option fits fully, otherwise adjust size
		/// or frame rate to the first option that allows it, and finally clamp to the first option.
		/// </summary>
		public void ToConstraints(bool quiet, bool prioritizeFrameRateOverResolution)
		{
			// Reads the job file currently being loaded, so Top.JobFileInstanceBeingLoaded must be
			// set whenever this runs, including from the constructor and Clone.
			bool expertMode = Top.JobFileInstanceBeingLoaded.ExpertMode;
			if (expertMode) return;
			if( Quality < 0 ) Quality = 0;
			if( Quality > 100 ) Quality = 100;

			if ((OutputType == JobFile.Output.OutputTypeEnum.THREEGPP_R5) || (OutputType == JobFile.Output.OutputTypeEnum.THREEGPP_R6))
			{
				if (MaxVideoBufferTime < 0) MaxVideoBufferTime = 0;
				if (MaxVideoBufferTime > 1) MaxVideoBufferTime = 1;
			}
			if ((OutputType == JobFile.Output.OutputTypeEnum.MP4)&&(MaxVideoBufferTime<0.0))
			{
				MaxVideoBufferTime = 0;
			}

			List<string> availableVideoCodecs = lannera.CodecTable.GetVideoCodecs(OutputType, OutputProfileId, expertMode);
			// An unlisted codec is replaced by the first one offered; when "None" is the only
			// entry, the stream is disabled.
			if(!availableVideoCodecs.Contains(DisplayedName))
			{
				DisplayedName = availableVideoCodecs[0];

				if((DisplayedName == "None")&&(availableVideoCodecs.Count==1))
				{
					Enabled = false;
				}
			}
			// Looked up after the codec step so the level list matches a codec that may have just
			// been replaced.
			List<string> availableVideoLevels = lannera.CodecTable.GetVideoLevelIds(OutputType, OutputProfileId, DisplayedName, expertMode);
			if (!availableVideoLevels.Contains(LevelId))
			{
				LevelId = availableVideoLevels[0];
			}

			List<lannera.CodecTable.VideoLevelOption> availableOptions = lannera.CodecTable.GetVideoLevelOptions(OutputType, OutputProfileId, DisplayedName, LevelId, expertMode);

			// First pass: an option that satisfies frame rate, frame size and both bitrates leaves
			// every setting untouched.
			foreach (lannera.CodecTable.VideoLevelOption option in availableOptions)
			{
				if (
					(MaxFramerate <= option.Framerate)
					&&(option.IsValidFrameSize(OutputWidth, OutputHeight))
					&& (AvgBitrate <= option.Bitrate)
					&& (MaxBitrate <= option.Bitrate)
					) // valid!
				{
					return;
				}
			}

			// Second pass keeps the frame rate and caps each dimension separately at the option's
			// value, with 0 meaning no cap. For example, 1920x1080 against a 1280x720 option
			// becomes 1280x720, while 1920x800 becomes 1280x720 too, so the aspect ratio can
			// change.
			if (prioritizeFrameRateOverResolution)
			{
				foreach (lannera.CodecTable.VideoLevelOption option in availableOptions)
				{
					if (
						(MaxFramerate <= option.Framerate)
						&& (AvgBitrate <= option.Bitrate)
						&& (MaxBitrate <= option.Bitrate)
						) // keep framerate, fit resolution
					{
						int targetWidth = this.OutputWidth;
						int targetHeight = this.OutputHeight;

						if ((option.Width != 0) && (OutputWidth > option.Width))
						{
							targetWidth = option.Width;
						}
						if ((option.Height != 0) && (OutputHeight > option.Height))
						{
							targetHeight = option.Height;
						}

						OutputWidth = targetWidth;
						OutputHeight = targetHeight;
						return;
					}
				}
			}
			else
			{
				// Takes the first option whose frame size and bitrates fit and copies that
				// option's frame rate into MaxFramerate.
				foreach (lannera.CodecTable.VideoLevelOption option in availableOptions)
				{
					if (
						(option.IsValidFrameSize(OutputWidth, OutputHeight))
						&& (AvgBitrate <= option.Bitrate)
						&& (MaxBitrate <= option.Bitrate)
						) // keep size, reduce framerate
					{
						MaxFramerate = option.Framerate;
						return;
					}

				}
			}

			// none found, apply constraints from highest level
			lannera.CodecTable.VideoLevelOption highestOption = availableOptions[0];

			// Fallback treats the first option in the list as the highest level and caps the frame
			// rate at its value.
			if (MaxFramerate > highestOption.Framerate) MaxFramerate = highestOption.Framerate;

			// FIXED_RESOLUTION forces the exact size and MAX_RESOLUTION caps each nonzero
			// dimension; with any other constraint value, size and bitrates stay as they are.
			switch (highestOption.FrameSizeConstraint)
			{
				case lannera.CodecTable.VideoLevelOption.FrameSizeConstraintEnum.FIXED_RESOLUTION:
					OutputWidth = highestOption.Width;
					OutputHeight = highestOption.Height;
					if (MaxBitrate > highestOption.Bitrate) MaxBitrate = highestOption.Bitrate;
					if (AvgBitrate > highestOption.Bitrate) AvgBitrate = highestOption.Bitrate;
					break;
				case lannera.CodecTable.VideoLevelOption.FrameSizeConstraintEnum.MAX_RESOLUTION:
					if ((highestOption.Width != 0) && (OutputWidth > highestOption.Width))
					{
						OutputWidth = highestOption.Width;
					}
					if ((highestOption.Height != 0) && (OutputHeight > highestOption.Height))
					{
						OutputHeight = highestOption.Height;
					}
					if (MaxBitrate > highestOption.Bitrate) MaxBitrate = highestOption.Bitrate;
					if (AvgBitrate > highestOption.Bitrate) AvgBitrate = highestOption.Bitrate;
					break;
			}

		}

		/// <summary>
		/// Checks output type, then codec, then profile (or "auto"), then level, adding one message
		/// and returning false at the first mismatch. Each level option that passes is then tested
		/// against frame rate, size and bitrates. If any option fits, FindBestOption picks one and
		/// its codec-and-profile name replaces DisplayedName.
		/// </summary>
		public override bool IsConsistent(JobFile.Output.OutputTypeEnum outputType, string outputProfileId, ref List<string> errors)
		{
			// This range check returns false without adding a message to errors.
			if ((Quality < 0) || (Quality > 100)) return false;

			List<lannera.CodecTable.VideoLevelOption> possibleLevelOptions = new List<lannera.CodecTable.VideoLevelOption>();

			List<string> possibleOutputTypes = lannera.CodecTable.GetOutputTypes();
			string outputTypeString = lannera.CodecTable.OutputTypeToId(outputType);
			if (possibleOutputTypes.Contains(outputTypeString))
			{
				List<string> possibleCodecs = lannera.CodecTable.GetVideoCodecNames(outputType, outputProfileId, false);
				if (possibleCodecs.Contains(this.mCodecId))
				{
					List<string> possibleVideoProfiles = lannera.CodecTable.GetOutputVideoProfiles(outputType);

					// The profile "auto" is accepted in any letter case even if the table does not
					// list it.
					if (possibleVideoProfiles.Contains(this.mvideoProfile) || (this.mvideoProfile.ToLowerInvariant().Equals("auto")))
					{
						List<string> possibleVideoLevels = lannera.CodecTable.GetVideoLevels(outputType, outputProfileId, this.mCodecId, false);
						if (possibleVideoLevels.Contains(this.LevelId))
						{
							possibleLevelOptions = lannera.CodecTable.GetValidVideoLevelOptions(outputType, outputProfileId, this.mCodecId, this.LevelId, this.mvideoProfile, false);
						}
						else
						{
							errors.Add(String.Format("Video level definition '{0}' is inconsistent with video codec '{1}'", this.LevelId, this.mCodecId));
							return false;
						}
					}
					else
					{
						errors.Add(String.Format("Video Profile '{0}' does not exist for output type '{1}'", this.mvideoProfile, outputType));
						return false;
					}
				}
				else
				{
					errors.Add(String.Format("Video Codec '{0}' is unknown or inconsistent with output type '{1}'", this.mCodecId, lannera.CodecTable.OutputTypeToName(outputType)));
					return false;
				}
			}
			else
			{
				errors.Add(String.Format("selected output '{0}' type does not match any available output types", outputType.ToString().ToLowerInvariant()));
				return false;
			}

			// Holds one list of messages per failing option, in option order.
			List<List<string>> all_errors = new List<List<string>>();
			List<lannera.CodecTable.VideoLevelOption> successfulLevelOptions = new List<lannera.CodecTable.VideoLevelOption>();

			foreach (lannera.CodecTable.VideoLevelOption option in possibleLevelOptions)
			{
				List<string> option_errors = new List<string>();

				if (this.MaxFramerate > option.Framerate)
				{
					option_errors.Add(String.Format("Framerate {0} is inconsistent with video codec {1}, level {2}", this.MaxFramerate, this.mCodecId, this.LevelId));
				}
				if (!option.IsValidFrameSize(this.OutputWidth, this.OutputHeight))
				{
					option_errors.Add(String.Format("Frame size {0} x {1} is inconsistent with video codec {2}, level {3}", this.OutputWidth, this.OutputHeight, this.mCodecId, this.LevelId));
				}
				if (this.AvgBitrate > option.Bitrate)
				{
					option_errors.Add(String.Format("Avg. bitrate {0} is inconsistent with video codec {1}, level {2}", this.AvgBitrate, this.mCodecId, this.LevelId));
				}
				if (this.MaxBitrate > option.Bitrate)
				{
					option_errors.Add(String.Format("Max. bitrate {0} is inconsistent with video codec {1}, level {2}", this.MaxBitrate, this.mCodecId, this.LevelId));
				}
				if (option_errors.Count == 0)
				{
					successfulLevelOptions.Add(option);
				}
				else
				{
					all_errors.Add(option_errors);
				}
			}
			if (successfulLevelOptions.Count > 0)
			{
				lannera.CodecTable.VideoLevelOption bestMatch = lannera.CodecTable.VideoLevel.FindBestOption(successfulLevelOptions);
				// Side effect: a successful check rewrites DisplayedName from the chosen option.
				this.DisplayedName = bestMatch.matchingCodecAndProfile;
				return true;
			}
			else
			{
				// Only the first failing option's messages are reported, not the union of all
				// options.
				foreach (string x in all_errors[0])
				{
					errors.Add(x);
				}
				return false;
			}
		}

		/// <summary>
		/// Case-insensitive; both output-type groups map the same four words, and unknown words or
		/// other output types give MEDIUM.
		/// </summary>
		VideoStream.EncodingComplexityEnum StringToEncodingComplexity(string complexity)
		{
			complexity = complexity.ToLowerInvariant();
			switch (OutputType)
			{
				case JobFile.Output.OutputTypeEnum.RA_RV:
					switch (complexity)
					{
						case "high": return VideoStream.EncodingComplexityEnum.HIGH;
						case "medium": return VideoStream.EncodingComplexityEnum.MEDIUM;
						case "low": return VideoStream.EncodingComplexityEnum.LOW;
						case "very-low": return VideoStream.EncodingComplexityEnum.VERY_LOW;
					}
					return VideoStream.EncodingComplexityEnum.MEDIUM;
				case JobFile.Output.OutputTypeEnum.THREEGPP_R5:
				case JobFile.Output.OutputTypeEnum.THREEGPP_R6:
				case JobFile.Output.OutputTypeEnum.MP4:
				case JobFile.Output.OutputTypeEnum.ISMA1:
				case JobFile.Output.OutputTypeEnum.ISMA2:
					switch (complexity)
					{
						case "high": return VideoStream.EncodingComplexityEnum.HIGH;
						case "medium": return VideoStream.EncodingComplexityEnum.MEDIUM;
						case "low": return VideoStream.EncodingComplexityEnum.LOW;
						case "very-low": return VideoStream.EncodingComplexityEnum.VERY_LOW;
					}
					return VideoStream.EncodingComplexityEnum.MEDIUM;
			}
			return VideoStream.EncodingComplexityEnum.MEDIUM;
		}

		/// <summary>
		/// Inverse of StringToEncodingComplexity; known types give lower-case words, while other
		/// output types fall through to "Medium".
		/// </summary>
		String EncodingComplexityToString(VideoStream.EncodingComplexityEnum encodingComplexity)
		{
			switch (OutputType)
			{
				case JobFile.Output.OutputTypeEnum.RA_RV:
					switch (encodingComplexity)
					{
						case VideoStream.EncodingComplexityEnum.HIGH: return "high";
						case VideoStream.EncodingComplexityEnum.MEDIUM: return "medium";
						case VideoStream.EncodingComplexityEnum.LOW: return "low";
						case VideoStream.EncodingComplexityEnum.VERY_LOW: return "very-low";
					}
					break;
				case JobFile.Output.OutputTypeEnum.THREEGPP_R5:
				case JobFile.Output.OutputTypeEnum.THREEGPP_R6:
				case JobFile.Output.OutputTypeEnum.MP4:
				case JobFile.Output.OutputTypeEnum.ISMA1:
				case JobFile.Output.OutputTypeEnum.ISMA2:
					switch (encodingComplexity)
					{
						case VideoStream.EncodingComplexityEnum.HIGH: return "high";
						case VideoStream.EncodingComplexityEnum.MEDIUM: return "medium";
						case VideoStream.EncodingComplexityEnum.LOW: return "low";
						case VideoStream.EncodingComplexityEnum.VERY_LOW: return "very-low";
					}
					break;
			}
			return "Medium";
		}

		/// <summary>
		/// Runs the base deserialization first, forces Enabled on, checks the codec licence, and
		/// reads each attribute with a default. It then takes the snapshot and, if asked, applies
		/// ToConstraints. A licence failure records an error and returns false after only the codec
		/// id and profile have been set.
		/// </summary>
		public override bool DeserializeStreamFromTree(XmlNode node, bool quiet, bool toConstraints)
		{

			if (! base.DeserializeStreamFromTree(node, quiet, toConstraints) )
				return false;

			this.Enabled = true;

			mCodecId = node.GetAttributeString("", "CodecName", "");
			mvideoProfile = node.GetAttributeString("", "Profile", "auto");

			// The whole RealVideo family ("rv", "rv8", "rv9", "rv10", any case) is gated by a
			// single SKU flag.
			if (((mCodecId.ToLowerInvariant() == "rv")
				|| (mCodecId.ToLowerInvariant() == "rv8")
				|| (mCodecId.ToLowerInvariant() == "rv9")
				|| (mCodecId.ToLowerInvariant() == "rv10"))
				&& (lannera.SKU.EnableRV == false))
			{
				Top.RecordLicenseError("RealVideo codec");
				return false;
			}

			if ((mCodecId.ToLowerInvariant() == "mpeg4")
				&& (lannera.SKU.EnableMPEG4 == false))
			{
				Top.RecordLicenseError("MPEG-4 codec");
				return false;
			}


			if ((mCodecId.ToLowerInvariant() == "h263")
				&& (lannera.SKU.EnableH263 == false))
			{
				Top.RecordLicenseError("H.263 codec");
				return false;
			}


			if ((mCodecId.ToLowerInvariant() == "h264")
				&& (lannera.SKU.EnableH264 == false))
			{
				Top.RecordLicenseError("H.264 codec");
				return false;
			}


			// DisplayedName is built from the raw id and profile; SerializeToTree splits it back
			// the same way.
			this.DisplayedName = lannera.CodecTable.CodecIdAndProfileToDisplayedName(mCodecId, mvideoProfile);


			switch (node.GetAttributeString("", "RateControlMethod", "").ToLowerInvariant())
			{
				case "cbr": this.RateControlMethod = RateControlMethodEnum.CBR; break;
				case "vbrbitrate": this.RateControlMethod = RateControlMethodEnum.VBR_BITRATE; break;
				case "vbrquality": this.RateControlMethod = RateControlMethodEnum.VBR_QUALITY; break;
				case "vbrunconstrainedbitrate": this.RateControlMethod = RateControlMethodEnum.VBR_UNCONSTRAINED_BITRATE; break;
				case "vbrunconstrainedquality": this.RateControlMethod = RateControlMethodEnum.VBR_UNCONSTRAINED_QUALITY; break;
				default: this.RateControlMethod = RateControlMethodEnum.CBR; break;
			}

			// The default level depends on the codec name: "na" for RealVideo names, "auto"
			// otherwise.
			if (DisplayedName.ToLowerInvariant().Contains("realvideo"))
			{
				this.LevelId = node.GetAttributeString("", "Level", "na");
			}
			else
			{
				this.LevelId = node.GetAttributeString("", "Level", "auto");
			}

			// Normalises the level: "na" becomes "NA", "auto" becomes "Auto", and anything else is
			// lower-cased, so "L3" is stored as "l3".
			if (this.LevelId.ToLowerInvariant() == "na")
			{
				this.LevelId = "NA";
			}
			else if (this.LevelId.ToLowerInvariant() == "auto")
			{
				this.LevelId = "Auto";
			}
			else
			{
				this.LevelId = this.LevelId.ToLowerInvariant();
			}

			this.EncodingComplexity = StringToEncodingComplexity(
				node.GetAttributeString("", "EncodingComplexity", "")
				);

			switch (node.GetAttributeString("", "FramerateMode", "").ToLowerInvariant())
			{
				case "sharp": this.FrameRateMode = FrameRateModeEnum.SHARP; break;
				case "normal": this.FrameRateMode = FrameRateModeEnum.NORMAL; break;
				case "smooth": this.FrameRateMode = FrameRateModeEnum.SMOOTH; break;
				case "slideshow": this.FrameRateMode = FrameRateModeEnum.SLIDESHOW; break;
				default: this.FrameRateMode = FrameRateModeEnum.NORMAL; break;
			}


			this.Quality = node.GetAttributeInt("", "Quality", 90);
			this.MaxVideoBufferTime = node.GetAttributeFloat("", "MaxVideoBufferTime", 4.0);
			this.MaxFramerate = node.GetAttributeFloat("", "MaxFramerate", 30.0);
			this.MaxKeyFrameInterval = node.GetAttributeFloat("", "MaxKeyFrameInterval", 5);
			// Sets a floor of 0.1 on the key frame interval, so 0 or a negative value becomes 0.1.
			if (this.MaxKeyFrameInterval < 0.1) this.MaxKeyFrameInterval = 0.1;
			this.EnableLossProtection = node.GetAttributeBool("", "EnableLossProtection", false);

			this.OutputWidth = node.GetAttributeInt("", "OutputWidth", 0);
			this.OutputHeight = node.GetAttributeInt("", "OutputHeight", 0);

			// If either dimension is under 32, both are reset to 0; for example 640x16 becomes
			// 0x0.
			if ((OutputWidth < 32) || (OutputHeight < 32))
			{
				OutputWidth = 0; OutputHeight = 0;
			}

			lowCPU = node.GetAttributeBool("", "CpuLow", true);
	
			// True only when the text is "high" in any case; a missing attribute defaults to
			// "High" and so gives true.
			if (node.GetAttributeString("", "ResizeQuality", "High").ToLowerInvariant() == "high")
			{
				this.ResizeQuality = true;
			}
			else
			{
				this.ResizeQuality = false;
			}

			// Missing bitrates read as 0 here, unlike the field initialisers.
			this.AvgBitrate = node.GetAttributeInt("", "AvgBitrate", 0);
			this.MaxBitrate = node.GetAttributeInt("", "MaxBitrate", 0);

			if(DisplayedName=="None")
			{
				Enabled = false;
			}

			// Taken before ToConstraints, so the snapshot holds the values as read from the file,
			// not the clamped ones.
			AssignLoadedValues();
            
			// Passing false keeps the frame size and lowers the frame rate when no level option
			// fits.
			if (toConstraints) ToConstraints(quiet, false);
			return true;
		}

		/// <summary>
		/// The base class creates the node; a null result from it is passed on as null.
		/// </summary>
		public override XmlNode SerializeToTree(XmlNode audienceNode)
		{
			XmlNode vs = base.SerializeToTree(audienceNode);
			if (vs == null) return null;

			vs.SetAttributeString("", "xsi:type", "VideoStream");

			string id = "";
			string profile = "";
			// Splits DisplayedName back into the CodecName and Profile values.
			lannera.CodecTable.DisplayedNameToCodecIdAndProfile(this.DisplayedName, out id, out profile);

			vs.SetAttributeString("", "CodecName", id);
			vs.SetAttributeString("", "Profile", profile);

			// Level of "None" is what a user sees for Real Video. The job file
			// has no such setting (called 'Auto'), so we need to do the translation here.
			if (LevelId.ToLowerInvariant() == "na")
			{
				vs.SetAttributeString("", "Level", "NA");
			}
			else
			{
				// Lower-cased on write, so a stored "Auto" is written as "auto".
				vs.SetAttributeString("", "Level", this.LevelId.ToLowerInvariant());
			}

			switch (this.RateControlMethod)
			{
				case RateControlMethodEnum.CBR: vs.SetAttributeString("", "RateControlMethod", "CBR"); break;
				case RateControlMethodEnum.VBR_BITRATE: vs.SetAttributeString("", "RateControlMethod", "VBRBitrate"); break;
				case RateControlMethodEnum.VBR_QUALITY: vs.SetAttributeString("", "RateControlMethod", "VBRQuality"); break;
				case RateControlMethodEnum.VBR_UNCONSTRAINED_BITRATE: vs.SetAttributeString("", "RateControlMethod", "VBRUnconstrainedBitrate"); break;
				case RateControlMethodEnum.VBR_UNCONSTRAINED_QUALITY: vs.SetAttributeString("", "RateControlMethod", "VBRUnconstrainedQuality"); break;
			}

			vs.SetAttributeString("", "EncodingComplexity", EncodingComplexityToString(this.EncodingComplexity));

			// FramerateMode and EnableLossProtection are written only for RA_RV output.
			switch (this.OutputType)
			{
				case Output.OutputTypeEnum.RA_RV:
					switch (this.FrameRateMode)
					{
						case FrameRateModeEnum.NORMAL: vs.SetAttributeString("", "FramerateMode", "normal"); break;
						case FrameRateModeEnum.SHARP: vs.SetAttributeString("", "FramerateMode", "sharp"); break;
						case FrameRateModeEnum.SMOOTH: vs.SetAttributeString("", "FramerateMode", "smooth"); break;
						case FrameRateModeEnum.SLIDESHOW: vs.SetAttributeString("", "FramerateMode", "slideshow"); break;
					}

					vs.SetAttributeBool("", "EnableLossProtection", this.EnableLossProtection);
					break;
			}

			// Quality is left out of the node when BrokenJobfileMode is set.
			if (!lannera.Program.BrokenJobfileMode)
			{
				vs.SetAttributeInt("", "Quality", this.Quality);
			}

			vs.SetAttributeFloat("", "MaxVideoBufferTime", this.MaxVideoBufferTime);
			vs.SetAttributeFloat("", "MaxFramerate", this.MaxFramerate);
			vs.SetAttributeFloat("", "MaxKeyFrameInterval", this.MaxKeyFrameInterval);


			vs.SetAttributeInt("", "OutputWidth", this.OutputWidth);
			vs.SetAttributeInt("", "OutputHeight", this.OutputHeight);
			if (this.ResizeQuality)
			{
				vs.SetAttributeString("", "ResizeQuality", "high");
			}
			else
			{
				vs.SetAttributeString("", "ResizeQuality", "fast");
			}

			// The integer bitrates are written through the float attribute setter.
			vs.SetAttributeFloat("", "AvgBitrate", this.AvgBitrate);
			vs.SetAttributeFloat("", "MaxBitrate", this.MaxBitrate);

            // CpuLow comes from the main form's current state, not from the lowCPU field. With no
            // NewMainForm (the classic window) it is written as true.
            if (lannera.NewMainForm.newMainFormInstance != null && lannera.NewMainForm.newMainFormInstance.isFullCPU)
			{
				vs.SetAttributeBool("", "CpuLow", false);
			}
			else
			{
				vs.SetAttributeBool("", "CpuLow", true);
			}


			return vs;
		}
	}
}
