using System;
using System.Xml;
using System.Collections.Generic;
using lannera;

namespace JobFile
{
	/// <summary>
	/// Abstract base class for audio and video streams. Defines properties used in
	/// property grids for either.
	/// </summary>
	public abstract class Stream
	{
		public Output.OutputTypeEnum OutputType;
		public string OutputProfileId;

		/// <summary>
		/// Create a deep copy of this class instance.
		/// </summary>
		/// <returns>A deep copy of this class instance.</returns>
		abstract public Stream Clone();

		/// <summary>
		/// Checks for any settings inconsistent with the given feed type and option settings.
		/// </summary>
		/// <param name="errors">A list of strings with any errors discovered.</param>
		/// <returns>TRUE, if the Stream is consistent; FALSE, otherwise.</returns>
		abstract public bool IsConsistent(Output.OutputTypeEnum OutputType,
			string outputProfileId, ref List<string> errors);

		/// <summary>
		/// A flag indicating whether this stream to be included in the output feed.
		/// </summary>
		public bool Enabled = true;

		public Stream(Output.OutputTypeEnum outputType, string outputProfileId)
		{
			OutputType = outputType;
			OutputProfileId = outputProfileId;
		}

		/// <summary>
		/// Deserializes an XmlNode to instance variables.
		/// </summary>
		/// <param name="outputType">Enumerated output type from Job File.</param>
		/// <param name="node">The XmlNode which contains the serialization of the
		/// variables in this class.</param>
		/// <param name="quiet">A flag indicating whether to check for constraint
		/// violations silently (TRUE) or by showing a dialog to the user (FALSE).</param>
		/// <param name="toConstraints">A flag indicating whether to modify settings
		/// to be consistent with controlling option settings (TRUE), or leave them
		/// alone (FALSE).</param>
		public static Stream DeserializeFromTree(Output.OutputTypeEnum outputType,
			string outputProfileId, XmlNode node, bool quiet, bool toConstraints)
		{
			// The type is lower-cased, so matching ignores case. Any type other than audio or
			// video gives null, as does a failed subclass deserialization.
			string typeName = node.GetAttributeString("", "xsi:type", "").ToLowerInvariant();
			Stream stream = null;
			switch (typeName)
			{
			case "audiostream":
				stream = new AudioStream(outputType, outputProfileId);
				break;
			case "videostream":
				stream = new VideoStream(outputType, outputProfileId);
				break;
			}

			if (stream == null)
				return null;

			if (!stream.DeserializeStreamFromTree(node, quiet, toConstraints))
				return null;

			return stream;
		}

		/// <summary>
		/// Deserializes an XmlNode to instance variables.
		/// </summary>
		/// <param name="node">The XmlNode which contains the serialization of the
		/// variables in this class.</param>
		/// <param name="toConstraints">A flag indicating whether to modify settings
		/// to be consistent with controlling option settings (TRUE), or leave them
		/// alone (FALSE).</param>
		public virtual bool DeserializeStreamFromTree(XmlNode node, bool quiet, bool toConstraints)
		{
			return true;
		}

		/// <summary>
		/// Serializes the instance variables to an XmlNode tree. Names of the serialized
		/// variables are represented with constants.
		/// </summary>
		/// <param name="audienceNode">Node under which to hang the serialized data.</param>
		/// <returns>Node with serialized data.</returns>
		public virtual XmlNode SerializeToTree(XmlNode audienceNode)
		{
			// A disabled stream writes no node, so callers must accept null.
			if (!Enabled)
				return null;

			XmlNode node = audienceNode.CreateNode("Stream");
			// The base writes an empty type that subclasses overwrite with their own.
			node.SetAttributeString("", "xsi:type", "");
			return node;
		}
	}

	public class AudioStream : Stream
	{
		public int LoadedBitrate;
		public int LoadedSamplerate;
		public string LoadedCodecName = "";
		public string LoadedChannels = "";
		public int Bitrate;
		public int Samplerate;
		public string CodecName = "";
		public string Channels = "";

		public AudioStream(Output.OutputTypeEnum outputType, string outputProfileId) :
			base(outputType, outputProfileId)
		{
			// Defaults are fetched and then constrained. ToConstraints reads
			// Top.JobFileInstanceBeingLoaded, so that must be set before any AudioStream is built,
			// including by Clone.
			CodecTable.GetDefaultAudioCodec(outputType, "auto", out CodecName, out Channels,
				out Bitrate, out Samplerate);
			ToConstraints(true);
			AssignLoadedValues();
		}

		private void AssignLoadedValues()
		{
			LoadedCodecName = CodecName;
			LoadedBitrate = Bitrate;
			LoadedChannels = Channels;
			LoadedSamplerate = Samplerate;
		}

		public override Stream Clone()
		{
			// The new instance first takes defaults from its constructor, and these are then
			// overwritten. AssignLoadedValues makes the clone's Loaded values equal its current
			// ones, not the source's Loaded values.
			AudioStream clone = new AudioStream(OutputType, OutputProfileId);
			clone.Enabled = Enabled;
			clone.CodecName = CodecName;
			clone.Bitrate = Bitrate;
			clone.Channels = Channels;
			clone.Samplerate = Samplerate;
			clone.AssignLoadedValues();
			return clone;
		}

		/// <summary>
		/// Forces settings to be consistent for the current feed type settings.
		/// This method will modify settings to the default when the currect
		/// setting is inconsistent.
		/// </summary>
		public void ToConstraints(bool quiet)
		{
			bool expertMode = Top.JobFileInstanceBeingLoaded.ExpertMode;
			// In expert mode, settings stay as loaded and are never forced to defaults.
			if (expertMode)
				return;

			// The lists are narrowed in order: codec, then channels for that codec, then bitrates
			// for codec and channels, then sample rates for all three. Each replacement must
			// happen before the next lookup, so the order cannot change. Indexing [0] assumes
			// CodecTable returns at least one entry.
			List<string> codecNames = CodecTable.GetAudioCodecs(OutputType,
				OutputProfileId, false);
			if (!codecNames.Contains(CodecName))	// deserialized codec not allowed
			{
				CodecName = codecNames[0];			// replace with first one
				// When "None" is the only codec allowed for this output, the stream is turned off
				// instead of carrying a codec that produces nothing.
				if (CodecName == "None" && codecNames.Count == 1)
					Enabled = false;
			}

			List<string> channelValues = CodecTable.GetAudioChannels(OutputType,
				OutputProfileId, CodecName, false);
			if (!channelValues.Contains(Channels))		// deserialized channel not allowed
				Channels = channelValues[0];			// replace with first one

			List<int> bitrateValues = CodecTable.GetAudioBitrates(OutputType,
				OutputProfileId, CodecName, Channels, false);
			if (!bitrateValues.Contains(Bitrate))		// deserialized bitrate not allowed
				Bitrate = bitrateValues[0];				// replace with first one

			List<int> samplerateValues = CodecTable.GetAudioSamplerates(OutputType,
				OutputProfileId, CodecName, Channels, Bitrate, false);
			if (!samplerateValues.Contains(Samplerate))	// deserialized samplerate not allowed
				Samplerate = samplerateValues[0];		// replace with first one
		}

		/// <summary>
		/// Checks for any settings inconsistent with current feed type and option settings.
		/// </summary>
		/// <param name="errors">A list of strings with any errors discovered.</param>
		/// <returns>TRUE, if the Stream is consistent; FALSE, otherwise.</returns>
		public override bool IsConsistent(Output.OutputTypeEnum outputType,
			string outputProfileId, ref List<string> errors)
		{
			bool expertMode = Top.JobFileInstanceBeingLoaded.ExpertMode;
			// Expert mode is passed to the lookups here, so the allowed lists may be wider than
			// the ones ToConstraints uses. Checking stops at the first mismatch, so at most one
			// error is added per call.
			List<string> codecNames = CodecTable.GetAudioCodecs(outputType,
				outputProfileId, expertMode);
			if (!codecNames.Contains(CodecName))
			{
				errors.Add(string.Format("Audio Codec '{0}' is unknown or incompatible with output type {1}", CodecName,
					CodecTable.OutputTypeToName(outputType)));
				return false;
			}

			List<string> channelValues = CodecTable.GetAudioChannels(outputType,
				outputProfileId, CodecName, expertMode);
			if (!channelValues.Contains(Channels))
			{
				errors.Add(string.Format("Channels definition '{0}' is incompatible with audio codec '{1}'",
					Channels, CodecName));
				return false;
			}

			List<int> bitrateValues = CodecTable.GetAudioBitrates(outputType,
				outputProfileId, CodecName, Channels, expertMode);
			if (!bitrateValues.Contains(Bitrate))
			{
				errors.Add(string.Format("Bitrate definition '{0}' is incompatible with audio codec '{1}'",
					Bitrate, CodecName));
				return false;
			}

			List<int> samplerateValues = CodecTable.GetAudioSamplerates(outputType,
				outputProfileId, CodecName, Channels, Bitrate, expertMode);
			if (!samplerateValues.Contains(Samplerate))
			{
				errors.Add(string.Format("Samplerate definition '{0}' is incompatible with audio codec '{1}'",
					Samplerate, CodecName));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Gets the audio bitrate for this stream.
		/// </summary>
		/// <returns>Average bitrate for the stream.</returns>
		public int GetAudioBitrate()
		{
			return Bitrate;
		}

		/// <summary>
		/// Deserializes an XmlNode to instance variables.
		/// </summary>
		/// <param name="node">The XmlNode which contains the serialization of the
		/// variables in this class.</param>
		/// <param name="toConstraints">A flag indicating whether to modify settings
		/// to be consistent with controlling option settings (TRUE), or leave them
		/// alone (FALSE).</param>
		public override bool DeserializeStreamFromTree(XmlNode node, bool quiet, bool toConstraints)
		{
			if (!base.DeserializeStreamFromTree(node, quiet, toConstraints))
				return false;

			Enabled = true;
			// The raw codec id from the file is kept in codec for the "None" test and the licence
			// switch, while CodecName holds the display name mapped from it. A missing attribute
			// reads as "Unknown".
			string codec = node.GetAttributeString("", "CodecName", "Unknown");
			CodecName = CodecTable.AudioCodecIdToName(codec);
			Bitrate = node.GetAttributeInt("", "AvgBitrate", 0);
			Channels = node.GetAttributeString("", "Channels", "1");
			Samplerate = node.GetAttributeInt("", "Samplerate", 44100);

			// This test is case-sensitive, unlike the licence switch below, so only the exact id
			// "None" disables the stream.
			if (codec == "None")
				Enabled = false;

			// The Loaded values are taken here, before the licence check and ToConstraints, so
			// they record what the file held and not any replaced defaults.
			AssignLoadedValues();

			// The id is lower-cased, so licence checks ignore case. A failed check records the
			// error and returns false, which makes Stream.DeserializeFromTree return null for this
			// stream. Ids not listed here need no licence.
			switch (codec.ToLowerInvariant())
			{				
			case "ra":
				if (!lannera.SKU.EnableRA)
				{
					Top.RecordLicenseError("RealAudio codec");
					return false;
				}
				break;
			case "amr-nb":
				if (!lannera.SKU.EnableAMRNB)
				{
					Top.RecordLicenseError("AMR-NB codec");
					return false;
				}
				break;
			case "amr-wb":
				if (!lannera.SKU.EnableAMRWB)
				{
					Top.RecordLicenseError("AMR-WB codec");
					return false;
				}
				break;
			case "aac":
				if (!lannera.SKU.EnableAAC)
				{
					Top.RecordLicenseError("AAC codec");
					return false;
				}
				break;
			case "aac+":
				if (!lannera.SKU.EnableAACPLUS)
				{
					Top.RecordLicenseError("AAC+ codec");
					return false;
				}
				break;
			case "eaac+":
				if (!lannera.SKU.EnableEAACPLUS)
				{
					Top.RecordLicenseError("Enhanced AAC+ codec");
					return false;
				}
				break;
			case "mp3":
				if (!lannera.SKU.EnableMP3)
				{
					Top.RecordLicenseError("MP3 codec");
					return false;
				}
				break;
			}

			// Constraints run only after the licence checks pass, so an unlicensed codec is
			// rejected rather than silently replaced.
			if (toConstraints)
				ToConstraints(quiet);

			return true;
		}

		/// <summary>
		/// Serializes the instance variables to an XmlNode tree. Names of the serialized
		/// variables are represented with constants.
		/// </summary>
		/// <param name="audienceNode">Node under which to hang the serialized data.</param>
		/// <returns>Node with serialized data.</returns>
		public override XmlNode SerializeToTree(XmlNode audienceNode)
		{
			XmlNode node = base.SerializeToTree(audienceNode);
			if (node == null)
				return null;

			node.SetAttributeString("", "xsi:type", "AudioStream");
			// The display name is mapped back to the codec id that the file format uses, reversing
			// the mapping done on load.
			node.SetAttributeString("", "CodecName", CodecTable.AudioCodecNameToId(CodecName));
			node.SetAttributeInt("", "AvgBitrate", Bitrate);
			node.SetAttributeString("", "Channels", Channels);
			node.SetAttributeInt("", "Samplerate", Samplerate);
			return node;
		}
	}
}
