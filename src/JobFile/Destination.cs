/*
 * Destination types that are read from and written to an XML job tree, and the loading and saving
 * of a single-destination template file. The abstract Destination holds the shared fields: a
 * sequential UniqueID, Name and Streamname. DeserializeDestinationTemplate parses a file, picks a
 * concrete subclass from its xsi:type attribute, lets that subclass read its own attributes, and
 * then renames the result after the file. SerializeDestinationTemplate goes the other way: it asks
 * the instance for its node, adds namespace attributes and writes the XML text to disk.
 * HelixFileDestination adds file output settings and writes only the attributes that apply to the
 * given output type.
 */
using System;
using System.Xml;

namespace JobFile
{
	public abstract class Destination
	{
		/// <summary>
		/// Static, so one counter is shared by every subclass and each construction takes the next
		/// value: the first instance gets 1, the second gets 2, and so on.
		/// </summary>
		public static int NextUniqueID = 1;

		public int UniqueID;

		/// <summary>
		/// Set only by DeserializeDestinationTemplate, to the path the instance was loaded from.
		/// </summary>
		public string LoadedTemplateFilename = null;
		public enum TransportEnum { TCP, UDP };

		public string Name = "";
		public string Streamname = "";

		public Destination()
		{
			// Any construction advances the counter, including the ones done inside Clone, even
			// when UniqueID is overwritten afterwards.
			UniqueID = NextUniqueID++;
			// Both names start as "", so here they become "Noname"; a subclass constructor body
			// such as HelixFileDestination's runs later and can replace Name.
			ConsistencyCheck();
		}

		/// <summary>
		/// Only an empty string is replaced. A null Name or Streamname does not equal "" and is
		/// left as it is.
		/// </summary>
		public void ConsistencyCheck()
		{
			if (Name == "")
				Name = "Noname";
			if (Streamname == "")
				Streamname = "Noname";
		}

        /// <summary>
        /// A missing attribute yields "", which ConsistencyCheck turns into "Noname". File
        /// destinations never read Streamname, so theirs keeps the value set by the constructor.
        /// </summary>
        public virtual bool DeserializeFromTree(XmlNode node)
        {
            Name = node.GetAttributeString("", "Name", "");
            if(!(this is HelixFileDestination))
                Streamname = node.GetAttributeString("", "Streamname", "");
            ConsistencyCheck();
            return true;
        }

		/// <summary>
		/// Creates a new "Destination" child under destinationsNode and writes Name. Subclasses
		/// call this first and then add xsi:type and their own attributes.
		/// </summary>
		public virtual XmlNode SerializeToTree(Output.OutputTypeEnum outputType, XmlNode destinationsNode, bool forceSave, Top.SerializeFormat format)
		{
			XmlNode node = destinationsNode.CreateNode("Destination");
			node.SetAttributeString("", "Name", Name);
			if(!(this is HelixFileDestination) && !(this is HelixRTPPushDestination)
               && !(this is HelixRTPMulticastDestination))
				node.SetAttributeString("", "Streamname", Streamname);

			return node;
		}

		/// <summary>
		/// Only the first "Destination" child is used, because every path inside the loop returns.
		/// On failure the method returns null and appends a message to Errors.
		/// </summary>
		public static Destination DeserializeDestinationTemplate(string filename, out string Errors)
		{
			string Error = "";
			Errors = "";
			JobFile.XmlNode root = new JobFile.XmlNode();

			if (!root.ParseFromFile(filename, out Error)) {
				Errors += Error;
				return null;
			}

			foreach (JobFile.XmlNode destinationNode in root.GetMatchingChildren("Destination")) {
				string typeValue = destinationNode.GetAttributeString("", "xsi:type", "");
				Destination newDestination = null;
				// The type match ignores case, so "FileDestination" and "filedestination" both
				// select HelixFileDestination.
				switch (typeValue.ToLowerInvariant()) {
					case "filedestination":
						newDestination = new HelixFileDestination();
						break;
					case "helixpushserver":
						newDestination = new HelixPushDestination();
						break;
                    case "helixadvancedpushserver":
                        newDestination = new HelixAdvancedPushDestination();
                        break;
                    case "helixmulticastpushserver":
                        newDestination = new HelixMulticastDestination();
                        break;
					case "helixpullserver":
						newDestination = new HelixPullDestination();
						break;
                    case "rtppushserver":
                        // One xsi:type value maps to two classes, chosen by the EnableRTSPAnnounce
                        // attribute, which defaults to false.
                        if(destinationNode.GetAttributeBool("", "EnableRTSPAnnounce", false))
                            newDestination = new HelixRTPRTSPDestination();
                        else
                            newDestination = new HelixRTPPushDestination();
						break;
					// Both multicast type names produce the same class.
					case "rtpmulticastserver":
						newDestination = new HelixRTPMulticastDestination();
						break;
					case "rtpmulticastpushserver":
						newDestination = new HelixRTPMulticastDestination();
						break;
					default:
						Errors += string.Format("Unrecognized template type (xsi:type {0})", typeValue);
						return null;
				}
				if (newDestination != null) {
					newDestination.LoadedTemplateFilename = filename;
					if (!newDestination.DeserializeFromTree(destinationNode)) {
						Errors += "Can't deserialize destination";
						return null;
					}
				}
				// For example, "C:\t\Studio.rpsd" becomes "Studio". EndsWith is case-sensitive
				// here, so "Studio.RPSD" keeps its extension.
				string name = System.IO.Path.GetFileName(filename);
				const string rpsd = ".rpsd";
				if (name.EndsWith(rpsd))
					name = name.Substring(0, name.Length - rpsd.Length);
				// This overrides the Name attribute that DeserializeFromTree just read.
				newDestination.Name = name;
				return newDestination;
			}
			Errors += "This template has no destination tag";
			return null;
		}

		/// <summary>
		/// forceSave is passed as true, so a file destination with an empty FileName still produces
		/// a node instead of null.
		/// </summary>
		public bool SerializeDestinationTemplate(Output.OutputTypeEnum outputType, string filename, Top.SerializeFormat format, out string Errors)
		{
			JobFile.XmlNode root = JobFile.XmlNode.CreateRootElement();
			Errors = "";
			XmlNode destination = SerializeToTree(outputType, root, true, format);
            destination.SetAttributeString("", "xmlns", "http://ns.real.com/tools/job.3.0");
            destination.SetAttributeString("", "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            destination.SetAttributeString("", "xsi:schemaLocation", "http://ns.real.com/tools/job.3.0 http://ns.real.com/tools/server.3.0.xsd");
			string s = root.GenerateXML(false);
			if (s == null) {
				Errors += "Can't serialize server template";
				return false;
			}
			try {
				// An existing file at this path is overwritten.
				System.IO.StreamWriter sw = new System.IO.StreamWriter(filename);
				sw.Write(s);
				sw.Close();
			} catch (Exception x) {
				Errors += x.Message;
				return false;
			}
			return true;
		}

		/// <summary>
		/// UniqueID is copied as well, so the receiver takes on the source's identity along with
		/// its names.
		/// </summary>
		public virtual void ImportValuesFrom(Destination destination)
		{
			Name = destination.Name;
			UniqueID = destination.UniqueID;
			Streamname = destination.Streamname;
		}

		/// <summary>
		/// Matching ignores case. "TCP" gives TCP, while any other text, such as "sctp", falls back
		/// to UDP. The argument must be non-null.
		/// </summary>
		public Destination.TransportEnum TextToTransport(string transport)
		{
			transport = transport.ToLowerInvariant();
			if (transport == "udp")
				return Destination.TransportEnum.UDP;
			else if (transport == "tcp")
				return Destination.TransportEnum.TCP;
			else
				return Destination.TransportEnum.UDP;
		}
		public string TransportToText(Destination.TransportEnum transport)
		{
            // Any value other than TCP is written as "udp", so the result always parses back
            // through TextToTransport.
            if (transport == Destination.TransportEnum.TCP)
                return "tcp";
            else
                return "udp";
		}

		/// <summary>
		/// Cuts the string to its first 255 characters: a 300-character input keeps characters 0 to
		/// 254.
		/// </summary>
		protected string ToAddress(string s)
		{
			if (s.Length > 255)
				s = s.Substring(0, 255);
			return s;
		}

		public abstract Destination Clone();

        public abstract string GetPassword();
        public abstract bool GetSavePassword();
	}

	/// <summary>
	/// Destination that writes to a file, with optional roll limits plus hint-track and
	/// progressive-download flags.
	/// </summary>
	public class HelixFileDestination: Destination
	{
		public string FileName = "";
		public double DestinationRollTime = 0;
		public int DestinationRollSize = 0;
		public bool ProgressiveDownload = true;
		public bool StreamingServer = true;
		public HelixFileDestination()
		{
			Name = "Output File 1";
		}

		/// <summary>
		/// The initializer runs the constructor, which consumes a new ID, and then restores the
		/// source's UniqueID.
		/// </summary>
		public override Destination Clone()
		{
			return new HelixFileDestination {
					Name = this.Name,
					UniqueID=this.UniqueID,
					Streamname = this.Streamname,
					FileName = this.FileName,
					DestinationRollTime = this.DestinationRollTime,
					DestinationRollSize = this.DestinationRollSize,
					ProgressiveDownload = this.ProgressiveDownload,
					StreamingServer = this.StreamingServer};
		}

        /// <summary>
        /// A file destination has no password: it returns an empty string and reports the password
        /// as saved.
        /// </summary>
        public override string GetPassword()
        {
            return "";
        }

        public override bool GetSavePassword()
        {
            return true;
        }

		/// <summary>
		/// The XML attribute names differ from the field names: "Filename" goes to FileName and
		/// "EnableHintTracks" goes to StreamingServer. Both flags default to true.
		/// </summary>
		public override bool DeserializeFromTree(XmlNode node)
		{
			if (!base.DeserializeFromTree(node))
				return false;
			FileName = node.GetAttributeString("", "Filename", "");
			DestinationRollTime = node.GetAttributeDuration("", "DestinationRollTime", 0);
			DestinationRollSize = node.GetAttributeInt("", "DestinationRollSize", 0);
			StreamingServer = node.GetAttributeBool("", "EnableHintTracks", true);
			ProgressiveDownload = node.GetAttributeBool("", "EnableProgressiveDownload", true);
			return true;
		}

		/// <summary>
		/// Only the base fields are copied. FileName, the roll settings and the flags keep their
		/// current values.
		/// </summary>
		public override void ImportValuesFrom(Destination destination)
		{
			base.ImportValuesFrom(destination);
		}

		public override XmlNode SerializeToTree(Output.OutputTypeEnum outputType, XmlNode destinationsNode, bool forceSave, Top.SerializeFormat format)
		{
			// Callers must handle a null result when FileName is empty and forceSave is false.
			if (FileName == "" && !forceSave) // Don't serialize the destination if the file is not specified unless forceSave is true
				return null;
			XmlNode node = base.SerializeToTree(outputType, destinationsNode, forceSave, format);
            node.SetAttributeString("", "xsi:type", "FileDestination");
			if (FileName != "")
				node.SetAttributeString("", "Filename", FileName);
			// The roll limits are written for RA_RV and for the five MP4-family types.
			if (outputType == Output.OutputTypeEnum.RA_RV ||
				outputType == Output.OutputTypeEnum.THREEGPP_R5 ||
				outputType == Output.OutputTypeEnum.THREEGPP_R6 ||
				outputType == Output.OutputTypeEnum.MP4 ||
				outputType == Output.OutputTypeEnum.ISMA1 ||
				outputType == Output.OutputTypeEnum.ISMA2) {
					node.SetAttributeDuration("", "DestinationRollTime", DestinationRollTime);
					node.SetAttributeInt("", "DestinationRollSize", DestinationRollSize);
			}
			// The hint-track and progressive-download flags are written for the MP4-family types
			// only, not for RA_RV.
			if (outputType == Output.OutputTypeEnum.THREEGPP_R5 ||
				outputType == Output.OutputTypeEnum.THREEGPP_R6 ||
				outputType == Output.OutputTypeEnum.MP4 ||
				outputType == Output.OutputTypeEnum.ISMA1 ||
				outputType == Output.OutputTypeEnum.ISMA2) {
					node.SetAttributeBool("", "EnableHintTracks", StreamingServer);
					node.SetAttributeBool("", "EnableProgressiveDownload", ProgressiveDownload);
			}
			return node;
		}
	}
}
