/*
 * Holds one encoding target of a job: its name, one video stream, one audio stream and a list of
 * further streams, all tied to an output type and profile. The constructor builds default video
 * and audio streams and aligns their output type. DeserializeFromTree replaces the streams from an
 * Audience XML element, and SerializeToTree writes them back in video, audio, then other order.
 * IsConsistent checks the enabled streams against a target type and profile, and
 * ConvertToOutputType uses that check as a gate before moving every stream to the target. The
 * bitrate helpers read and write only enabled streams, so a disabled stream counts as zero.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace JobFile
{
	public class Audience
	{
		/// <summary>
		/// Counter shared by all audiences in the process. Each constructor call takes the next
		/// value, including the temporary audience built in Clone.
		/// </summary>
		public static int NextUniqueID = 1;

		public Output.OutputTypeEnum OutputType;
		public string OutputProfileId;
		public List<Stream> Streams = new List<Stream>();
		public string Name = "";
		public string VideoProfile;
		public int UniqueID;
		public bool MaintainAspectRatio = true;
		public VideoStream VideoStream;
		public AudioStream AudioStream;
		public string LoadedTemplateFilename;

		public Audience(Output.OutputTypeEnum outputType, string outputProfileId)
		{
			Name = "Noname";
			OutputType = outputType;
			OutputProfileId = outputProfileId;
			VideoProfile = "auto";
			UniqueID = NextUniqueID++;
			VideoStream = new VideoStream(outputType, outputProfileId);
			AudioStream = new AudioStream(outputType, outputProfileId);

			ConsistencyCheck();
		}

		public Audience Clone()
		{
			Audience s = new Audience(OutputType, OutputProfileId);
			s.Name = Name;
			// The copy reuses this UniqueID, so the original and the copy carry the same ID, even
			// though constructing the copy still advanced NextUniqueID.
			s.UniqueID = UniqueID;
			s.MaintainAspectRatio = MaintainAspectRatio;

			s.OutputType = OutputType;
			s.VideoStream = (VideoStream)this.VideoStream.Clone();
			s.AudioStream = (AudioStream)this.AudioStream.Clone();

			// Only the list is new; its entries are the same Stream objects as in this audience,
			// unlike the video and audio streams, which are cloned.
			foreach (Stream stream in Streams)
			{
				s.Streams.Add(stream);
			}
			return s;
		}

		/// <summary>
		/// Restores the default name when it is empty and pushes OutputType down to the video and
		/// audio streams. OutputProfileId is not propagated here.
		/// </summary>
		public void ConsistencyCheck()
		{
			if (Name == "") Name = "Noname";
			this.VideoStream.OutputType = this.OutputType;
			this.AudioStream.OutputType = this.OutputType;
		}

		/// <summary>
		/// Checks against the given target rather than this audience's own type. Disabled video or
		/// audio is skipped, but every extra stream is checked. The first failure returns false at
		/// once, so streams after it are not checked.
		/// </summary>
		public bool IsConsistent(Output.OutputTypeEnum outputType, string outputProfileId, ref List<string> errors)
		{

			if (this.VideoStream.Enabled && (this.VideoStream.IsConsistent(outputType, outputProfileId, ref errors) == false))
			{
				return false;
			}

			if (this.AudioStream.Enabled && (this.AudioStream.IsConsistent(outputType, outputProfileId, ref errors) == false))
			{
				return false;
			}

			foreach (Stream stream in Streams)
			{
				if (stream.IsConsistent(outputType, outputProfileId, ref errors) == false)
				{
					return false;
				}
			}

			return true;
		}

		public bool IsCompatibleWith(Output.OutputTypeEnum outputType, string outputProfileId)
		{
			List<string> errors = new List<string>();
			return IsConsistent(outputType, outputProfileId, ref errors);
		}

		public bool ConvertToOutputType(Output.OutputTypeEnum outputType, string outputProfileId)
		{
			if (outputType == Output.OutputTypeEnum.UNKNOWN) return false;

			List<string> errors = new List<string>();
			// The check runs against the new target before anything is assigned, so a false return
			// leaves the audience and its streams unchanged.
			if (IsConsistent(outputType, outputProfileId, ref errors) == false) return false; //is not convertible

			this.OutputType = outputType;
			this.OutputProfileId = outputProfileId;
			this.VideoStream.OutputType = outputType;
			this.VideoStream.OutputProfileId = outputProfileId;
			this.AudioStream.OutputType = outputType;
			this.AudioStream.OutputProfileId = outputProfileId;


			foreach (Stream stream in Streams)
			{
				stream.OutputType = outputType;
				stream.OutputProfileId = outputProfileId;
			}
			return true;
		}

		public static Audience Create(Output.OutputTypeEnum outputType, string outputProfileId)
		{
			Audience audience = new Audience(outputType, outputProfileId);

			audience.AudioStream = new AudioStream(outputType, outputProfileId);
			audience.VideoStream = new VideoStream(outputType, outputProfileId);

			audience.ConsistencyCheck();

			return audience;
		}

		public bool DeserializeFromTree(XmlNode node, string outputProfileId, bool _toConstraints, bool quiet)
		{

			Name = node.GetAttributeString("", "Name", "");
			if (Name == "") Name = "Noname";

			XmlNode streams = node.Find("Streams");

			// Video and audio are first reset to disabled defaults; if the element has no stream
			// of that kind, the disabled default remains.
			this.VideoStream = new VideoStream(this.OutputType, outputProfileId);
			this.VideoStream.Enabled = false;

			this.AudioStream = new AudioStream(this.OutputType, outputProfileId);
			this.AudioStream.Enabled = false;

			if (streams != null)
			{
				foreach (XmlNode Node in streams.GetMatchingChildren("Stream"))
				{

					// Streams are built with the audience's current OutputType, not with a type
					// read from the element. A null result is skipped, so one bad stream does not
					// fail the load.
					Stream stream = Stream.DeserializeFromTree(OutputType, outputProfileId, Node, quiet, _toConstraints);
					if (stream != null)
					{
						VideoStream vs = stream as VideoStream;
						AudioStream aus = stream as AudioStream;
						// With several video or audio Stream elements, the last one of each kind
						// wins; any other kind of stream is appended to Streams.
						if (vs != null)
						{
							this.VideoStream = vs;
						}
						else if (aus != null)
						{
							this.AudioStream = aus;
						}
						else
						{
							Streams.Add(stream);
						}
					}

				}
			}

			if (_toConstraints) ConsistencyCheck();

			return true;
		}



		public void SerializeToTree(XmlNode audiences, bool serializeAsTemplate)
		{
			XmlNode audience = audiences.CreateNode("Audience");

			// Namespace attributes are written only for a template file, where
			// DeserializeAudienceTemplate requires the xmlns value.
			if (serializeAsTemplate)
			{
				audience.SetAttributeString("", "xmlns", "http://ns.real.com/tools/job.3.0");
				audience.SetAttributeString("", "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
				audience.SetAttributeString("", "xsi:schemaLocation", @"http://ns.real.com/tools/job.3.0 http://ns.real.com/tools/audience.3.0.xsd");
			}

			audience.SetAttributeString("", "Name", Name);

			XmlNode streams = audience.CreateNode("Streams");
			// Video and audio are written whether enabled or not, ahead of the extra streams.
			this.VideoStream.SerializeToTree(streams);
			this.AudioStream.SerializeToTree(streams);

			foreach (Stream stream in Streams)
			{
				stream.SerializeToTree(streams);
			}
		}

		public static Audience DeserializeAudienceTemplate(string filename, out string Errors)
		{
			string ParseErrors = "";
			Errors = "";
			XmlNode rootNode = new XmlNode();
			if (!rootNode.ParseFromFile(filename, out ParseErrors))
			{
				Errors += ParseErrors;
				return null;
			}

			// Only the first Audience child is read, because the loop returns on its first pass.
			foreach (XmlNode node in rootNode.GetMatchingChildren("Audience"))
			{

				// look for a valid namespace declaration, making sure it's the right version
				string schemaTest = node.GetAttributeString("", "xmlns", "");
				string schemaPrefix = "http://ns.real.com/tools/job.";
				// These rejections return null without adding text to Errors. After the prefix,
				// "3.0" splits into "3" and "0" and passes. "4.0" fails the major-version test,
				// and "3" alone fails for having fewer than two tokens.
				if (!schemaTest.StartsWith(schemaPrefix)) return null;
				schemaTest = schemaTest.Substring(schemaPrefix.Length);
				string[] versionTokens = schemaTest.Split('.');
				if (versionTokens.Length < 2) return null;
				if (versionTokens[0] != "3") return null;

				// Templates are loaded as RA_RV with the "auto" profile, quietly and without the
				// constraint pass.
				Audience audience = new Audience(Output.OutputTypeEnum.RA_RV, "auto");
				audience.LoadedTemplateFilename = filename;
				if (audience.DeserializeFromTree(node, "auto", false, true) == false)
				{
					Errors += "Can't load audience template";
					return null;
				}

				// give audience the name of the file minus the extension
				string name = System.IO.Path.GetFileName(filename);
				string suffix = ".rpad";
				// The name read from the element is overwritten: "Web Stream.rpad" becomes "Web
				// Stream". The match is case-sensitive, so "Web.RPAD" keeps its extension.
				if (name.EndsWith(suffix))
				{
					name = name.Substring(0, name.Length - suffix.Length);
				}
				audience.Name = name;

				return audience;
			}

			Errors += "This template has no audience tag";
			return null;

		}
		public bool SerializeAudienceTemplate(string filename, out string Errors)
		{
			XmlNode rootNode = XmlNode.CreateRootElement();
			Errors = "";

			// Writes the Audience element, with template namespaces, under a fresh root element,
			// then turns the tree into text.
			this.SerializeToTree(rootNode, true);

			string result = rootNode.GenerateXML(false);
			if (result == null)
			{
				Errors += "Can't serialize audience template";
				return false;
			}

			// A write failure is reported through Errors with the exception message instead of
			// being thrown.
			try
			{
				System.IO.StreamWriter sr = new System.IO.StreamWriter(filename);
				sr.Write(result);
				sr.Close();
			}
			catch (Exception fe)
			{
				Errors += fe.Message;
				return false;
			}

			return true;
		}

		public int GetAudioBitrate()
		{
			if (this.AudioStream.Enabled == false) return 0;
			return this.AudioStream.Bitrate;
		}

		public int GetVideoBitrate()
		{
			if (this.VideoStream.Enabled == false) return 0;
			// The video figure is AvgBitrate, whatever the rate control method.
			return this.VideoStream.AvgBitrate;
		}

		public int GetTotalBitrate()
		{
			return GetVideoBitrate() + GetAudioBitrate();
		}

		public void SetAudioBirate(int bitrate)
		{
			if (this.AudioStream.Enabled == false) return;
			this.AudioStream.Bitrate = bitrate;
		}

		public void SetTargetBitrate(int bitrate)
		{
			if (this.VideoStream.Enabled == false) return;
			// Under VBR_BITRATE the target becomes the maximum bitrate; under any other method it
			// becomes the average.
			if (this.VideoStream.RateControlMethod == VideoStream.RateControlMethodEnum.VBR_BITRATE)
				this.VideoStream.MaxBitrate = bitrate;
			else
				this.VideoStream.AvgBitrate = bitrate;
		}

		public void SetVideoBitrate(int bitrate)
		{
			if (this.VideoStream.Enabled == false) return;
			// The value passed on is video plus audio. With video 200 and enabled audio 32, the
			// target set is 232; with audio disabled, it stays 200.
			SetTargetBitrate(bitrate + GetAudioBitrate());
		}


	}
}
