/*
 * Defines the network input kinds for a job, each a subclass of Input that reads its settings from
 * an XML element and writes them back. Each DeserializeFromTree first lets the base class read the
 * shared fields and returns false if that fails. It then fills its own fields from attributes,
 * using a fallback value when an attribute is absent. Each SerializeToTree lets the base class
 * produce the node, stamps xsi:type with the kind's tag, and adds its own attributes. Optional
 * attributes such as Duration, the positions, LocalInterface and Password are written only when
 * enabled or non-empty, so reading that output back gives the same enabled flags.
 */
using System;
using System.Xml;

using lannera;

namespace JobFile
{
	/// <summary>
	/// Multicast transport stream input with an address, a port, program, audio and video
	/// identifiers, and connection and no-media timing values. Field initializers give a fresh
	/// instance its values; DeserializeFromTree overwrites every one of them, using its own
	/// fallbacks for absent attributes.
	/// </summary>
	public class NetworkMulticastMPTSInput : Input
	{
		public string MulticastAddress = "225.2.2.2";
		public int MulticastPort = 5050;
		public string ProgramID = "";
		public string AudioID = "";
		public string VideoID = "";
		public string LocalInterface = "";
		public double MediaConnectionTimeout = 10;
		public double NoMediaReportingInterval = 30;
		public double NoMediaTimeout = 3600;

		/// <summary>
		/// Duration counts only when DurationEnabled is set. Reading derives the flag from a
		/// non-zero value, and writing emits Duration only when the flag is on.
		/// </summary>
		public double Duration;
		public bool DurationEnabled;


		public NetworkMulticastMPTSInput()
			: base()
		{
		}

		public override void ToInputResolutionConstraints(EncoderControl.InputProperties props)
		{
		}

		public override bool DeserializeFromTree(XmlNode inputNode)
		{
			// If the base class rejects the node, return at once; the fields of this class keep
			// whatever values they had before the call.
			if (!base.DeserializeFromTree(inputNode))
				return false;

			Duration = inputNode.GetAttributeDuration("", "Duration", 0);
			// A zero or absent Duration is treated as disabled. For example, Duration="0" leaves
			// DurationEnabled false, so serializing omits the attribute and a re-read yields 0
			// again.
			if (Duration != 0)
				DurationEnabled = true;
			else
				DurationEnabled = false;
				
				// These reads run whichever way the Duration test went; only the single else
				// statement above belongs to that branch.
				MulticastAddress = inputNode.GetAttributeString("", "MulticastAddress", "");
				MulticastPort = inputNode.GetAttributeInt("", "MulticastPort", 5050);
				ProgramID = inputNode.GetAttributeString("", "ProgramID", "");
				AudioID = inputNode.GetAttributeString("", "AudioID", "");
				VideoID = inputNode.GetAttributeString("", "VideoID", "");
				LocalInterface = inputNode.GetAttributeString("", "LocalInterface", "");
				MediaConnectionTimeout = inputNode.GetAttributeDuration("", "MediaConnectionTimeout", 10);
				NoMediaReportingInterval = inputNode.GetAttributeDuration("", "NoMediaReportingInterval", 30);
				NoMediaTimeout = inputNode.GetAttributeDuration("", "NoMediaTimeout", 3600);



			return true;
		}

		public override XmlNode SerializeToTree(XmlNode parInputsNode)
		{
			//load the base class properties
			XmlNode n = base.SerializeToTree(parInputsNode);
			// A null node from the base means there is nothing to add attributes to, so null is
			// passed straight back to the caller.
			if (n == null)
				return null;

			// The tag names this input kind in the XML. It is set after the base call so that it
			// lands on the node the base returned.
			n.SetAttributeString("", "xsi:type", "NetworkMulticastMPTSInput");

			if (DurationEnabled)
			{
				n.SetAttributeDuration("", "Duration", Duration);
			}

			n.SetAttributeString("", "MulticastAddress", MulticastAddress);
			n.SetAttributeInt("", "MulticastPort", MulticastPort);
			n.SetAttributeString("", "ProgramID", ProgramID);
			n.SetAttributeString("", "AudioID", AudioID);
			n.SetAttributeString("", "VideoID", VideoID);
			n.SetAttributeDuration("", "MediaConnectionTimeout", MediaConnectionTimeout);
			n.SetAttributeDuration("", "NoMediaReportingInterval", NoMediaReportingInterval);
			n.SetAttributeDuration("", "NoMediaTimeout", NoMediaTimeout);
			// LocalInterface is optional and is left out when empty. DeserializeFromTree turns a
			// missing attribute back into an empty string, so an empty value stays empty across a
			// round trip.
			if (LocalInterface != "")
				n.SetAttributeString("", "LocalInterface", LocalInterface);

			return n;
		}
	}

	/// <summary>
	/// URL-style network input whose Transport selects UDP, TCP or UDP multicast. It is written
	/// under the type tag NetworkURLInput, not under its class name.
	/// </summary>
	public class __NetworkURLInput : Input
	{
		public enum TransportEnum { UDP = 0, TCP = 1, UDP_MULTICAST = 2 }
		public string Address = "";
		public int Port = 5050;
		public string ProgramID = "";
		public string AudioID = "";
		public string VideoID = "";
		public double ResponseTimeout = 10;
		public double RTSPConnectionTimeout = 10;
		public double MediaConnectionTimeout = 10;
		public double ConnectionRetryInterval = 30;
		public double ConnectionRetryDuration = 3600;

		public TransportEnum Transport;

		public double Duration;
		public bool DurationEnabled;


		/// <summary>
		/// The transport given here only sets the starting value; DeserializeFromTree replaces it
		/// with whatever the Transport attribute says.
		/// </summary>
		public __NetworkURLInput(TransportEnum _transport)
			: base()
		{
			Transport = _transport;
		}

		public override void ToInputResolutionConstraints(EncoderControl.InputProperties props)
		{
		}

		public override bool DeserializeFromTree(XmlNode inputNode)
		{
			if (!base.DeserializeFromTree(inputNode))
				return false;

			Duration = inputNode.GetAttributeDuration("", "Duration", 0);
			if (Duration != 0)
				DurationEnabled = true;
			else
				DurationEnabled = false;
				
			// Matching is case-insensitive because of ToLowerInvariant. The default label shares
			// the multicast section, so a missing, empty or unknown value such as "rtp" yields
			// UDP_MULTICAST; only "udp" and "tcp" select the other two.
			switch (inputNode.GetAttributeString("", "Transport", "").ToLowerInvariant())
			{
				case "udp_multicast":
				case "udp/multicast":
				default: Transport = TransportEnum.UDP_MULTICAST; break;
				case "udp": Transport = TransportEnum.UDP; break;
				case "tcp": Transport = TransportEnum.TCP; break;
			}
			Address = inputNode.GetAttributeString("", "Address", "");
			Port = inputNode.GetAttributeInt("", "Port", 5050);
			ProgramID = inputNode.GetAttributeString("", "ProgramID", "");
			AudioID = inputNode.GetAttributeString("", "AudioID", "");
			VideoID = inputNode.GetAttributeString("", "VideoID", "");
			ResponseTimeout = inputNode.GetAttributeDuration("", "ResponseTimeout", 10);
			RTSPConnectionTimeout = inputNode.GetAttributeDuration("", "RTSPConnectionTimeout", 10);
			MediaConnectionTimeout = inputNode.GetAttributeDuration("", "MediaConnectionTimeout", 10);
			ConnectionRetryInterval = inputNode.GetAttributeDuration("", "ConnectionRetryInterval", 30);
			ConnectionRetryDuration = inputNode.GetAttributeDuration("", "ConnectionRetryDuration", 30);

			return true;
		}

		public override XmlNode SerializeToTree(XmlNode parInputsNode)
		{
			//load the base class properties
			XmlNode n = base.SerializeToTree(parInputsNode);
			if (n == null)
				return null;

			n.SetAttributeString("", "xsi:type", "NetworkURLInput");

			if (DurationEnabled)
			{
				n.SetAttributeDuration("", "Duration", Duration);
			}

			// Multicast is written as "udp/multicast", which the reader accepts alongside
			// "udp_multicast", so each defined value survives a round trip. An out-of-range enum
			// value falls to the default label and is written as "udp".
			switch (Transport)
			{
				case TransportEnum.TCP: n.SetAttributeString("", "Transport", "tcp"); break;
				case TransportEnum.UDP_MULTICAST: n.SetAttributeString("", "Transport", "udp/multicast"); break;
				default:
				case TransportEnum.UDP: n.SetAttributeString("", "Transport", "udp"); break;
			}
			n.SetAttributeString("", "Address", Address);
			n.SetAttributeInt("", "Port", Port);
			n.SetAttributeString("", "ProgramID", ProgramID);
			n.SetAttributeString("", "AudioID", AudioID);
			n.SetAttributeString("", "VideoID", VideoID);
			n.SetAttributeDuration("", "ResponseTimeout", ResponseTimeout);
			n.SetAttributeDuration("", "RTSPConnectionTimeout", RTSPConnectionTimeout);
			n.SetAttributeDuration("", "MediaConnectionTimeout", MediaConnectionTimeout);
			n.SetAttributeDuration("", "ConnectionRetryInterval", ConnectionRetryInterval);
			n.SetAttributeDuration("", "ConnectionRetryDuration", ConnectionRetryDuration);

			return n;
		}
	}

	/// <summary>
	/// RTSP client input addressed by a server Address, Port and Streamname. It has optional
	/// credentials and optional start and end positions in place of a single Duration.
	/// </summary>
	public class NetworkRTSPInput : Input
	{
		public enum TransportEnum { UDP = 0, TCP = 1 }
		public const double RTSP_ANNOUNCE_LISTEN_TIMEOUT = 3600;
		public const double MEDIA_CONNECTION_TIMEOUT = 10;
		public const double NO_MEDIA_REPORTING_TIMEOUT = 30;
		public const double NO_MEDIA_TIMEOUT = 3600;
		public const int PORT = 554;
		public const string ADDRESS = "SERVER_ADDRESS";
		public const string STREAMNAME = "STREAM";
		/// <summary>
		/// Start and end positions each have an Enabled flag that reading derives from a non-zero
		/// value; only enabled positions are written back.
		/// </summary>
		public bool StartPositionEnabled;
		public double StartPosition;
		public bool EndPositionEnabled;
		public double EndPosition;
		public TransportEnum Transport;
		public string Address = ADDRESS;
		public string Streamname = STREAMNAME;
		public int Port = PORT;
		public string Username = "";
		public string Password = "";
		public double ResponseTimeout = MEDIA_CONNECTION_TIMEOUT;
		public double RTSPConnectionTimeout = MEDIA_CONNECTION_TIMEOUT;
		public double MediaConnectionTimeout = MEDIA_CONNECTION_TIMEOUT;
		public double ConnectionRetryInterval = NO_MEDIA_REPORTING_TIMEOUT;
		public double ConnectionRetryDuration = NO_MEDIA_TIMEOUT;
		public string LocalInterface = "";
		/// <summary>
		/// SavePassword decides whether Password is written out. Reading sets it true exactly when
		/// a non-empty Password was present, so a stored password stays stored across a round trip.
		/// </summary>
		public bool SavePassword = false;

		public NetworkRTSPInput()
			: base()
		{
		}

		public override void ToInputResolutionConstraints(EncoderControl.InputProperties props)
		{
		}

		public override bool DeserializeFromTree(XmlNode inputNode)
		{
			if (!base.DeserializeFromTree(inputNode))
				return false;

			// Both positions follow the Duration rule used by the other inputs. For example, an
			// absent or "0" StartPosition gives StartPositionEnabled false, while an EndPosition
			// set on its own enables only the end.
			StartPosition = inputNode.GetAttributeDuration("", "StartPosition", 0);
			if (StartPosition != 0)
				StartPositionEnabled = true;
			else
				StartPositionEnabled = false;
			EndPosition = inputNode.GetAttributeDuration("", "EndPosition", 0);
			if (EndPosition != 0)
				EndPositionEnabled = true;
			else
				EndPositionEnabled = false;
			// Lower-casing first makes "TCP" and "tcp" equivalent.
			switch (inputNode.GetAttributeString("", "Transport", "").ToLowerInvariant())
			{
				case "udp": Transport = TransportEnum.UDP; break;
				case "tcp": Transport = TransportEnum.TCP; break;
				default: Transport = TransportEnum.UDP; break; // if empty, the default is UDP
			}
			// Address and Streamname fall back to empty strings when absent, not to the
			// SERVER_ADDRESS and STREAM values a new instance starts with.
			Address = inputNode.GetAttributeString("", "Address", "");
			Port = inputNode.GetAttributeInt("", "Port", 1);
			Streamname = inputNode.GetAttributeString("", "Streamname", "");
			Username = inputNode.GetAttributeString("", "Username", "");
			Password = inputNode.GetAttributeString("", "Password", "");
			SavePassword = (Password != "");
			ResponseTimeout = inputNode.GetAttributeDuration("", "ResponseTimeout", MEDIA_CONNECTION_TIMEOUT);
			RTSPConnectionTimeout = inputNode.GetAttributeDuration("", "RTSPConnectionTimeout", MEDIA_CONNECTION_TIMEOUT);
			MediaConnectionTimeout = inputNode.GetAttributeDuration("", "MediaConnectionTimeout", MEDIA_CONNECTION_TIMEOUT);
			ConnectionRetryInterval = inputNode.GetAttributeDuration("", "ConnectionRetryInterval", NO_MEDIA_REPORTING_TIMEOUT);
			ConnectionRetryDuration = inputNode.GetAttributeDuration("", "ConnectionRetryDuration", NO_MEDIA_TIMEOUT);
			LocalInterface = inputNode.GetAttributeString("", "LocalInterface", "");

			return true;
		}

		public override XmlNode SerializeToTree(XmlNode parInputsNode)
		{
			//load the base class properties
			XmlNode n = base.SerializeToTree(parInputsNode);
			if (n == null)
				return null;

			n.SetAttributeString("", "xsi:type", "NetworkRTSPInput");

			if (StartPositionEnabled)
			{
				n.SetAttributeDuration("", "StartPosition", StartPosition);
			}
			if (EndPositionEnabled)
			{
				n.SetAttributeDuration("", "EndPosition", EndPosition);
			}
			// UDP is written as "udp". TCP, and any value outside the enum, share the second
			// section and are written as "tcp", while reading an unrecognised string gives UDP.
			switch (Transport)
			{
				case TransportEnum.UDP: n.SetAttributeString("", "Transport", "udp"); break;
				default:
				case TransportEnum.TCP: n.SetAttributeString("", "Transport", "tcp"); break;
			}
			n.SetAttributeString("", "Address", Address);
			n.SetAttributeInt("", "Port", Port);
			n.SetAttributeString("", "Streamname", Streamname);
			n.SetAttributeString("", "Username", Username);
			// Username is always written, but Password only when SavePassword is set. With the
			// flag cleared, the password stays in memory but is absent from the XML, and reloading
			// that XML gives an empty Password with SavePassword false.
			if (SavePassword)
				n.SetAttributeString("", "Password", Password);
			n.SetAttributeDuration("", "ResponseTimeout", ResponseTimeout);
			n.SetAttributeDuration("", "RTSPConnectionTimeout", RTSPConnectionTimeout);
			n.SetAttributeDuration("", "MediaConnectionTimeout", MediaConnectionTimeout);
			n.SetAttributeDuration("", "ConnectionRetryInterval", ConnectionRetryInterval);
			n.SetAttributeDuration("", "ConnectionRetryDuration", ConnectionRetryDuration);
			if (LocalInterface != "")
				n.SetAttributeString("", "LocalInterface", LocalInterface);

			return n;
		}
	}

	/// <summary>
	/// Input described by an SDP file name plus connection and no-media timing values; it has no
	/// address or port fields of its own.
	/// </summary>
	public class NetworkSDPInput : Input
	{
		public const string SDPFILENAME = "SDP_FILENAME";
		public string SDPFilename = SDPFILENAME;
		public double MediaConnectionTimeout = 10;
		public double NoMediaReportingInterval = 30;
		public double NoMediaTimeout = 3600;
		public string LocalInterface = "";

		public double Duration;
		public bool DurationEnabled;


		public NetworkSDPInput()
			: base()
		{
		}

		public override void ToInputResolutionConstraints(EncoderControl.InputProperties props)
		{
		}

		public override bool DeserializeFromTree(XmlNode inputNode)
		{
			if (!base.DeserializeFromTree(inputNode))
				return false;

			Duration = inputNode.GetAttributeDuration("", "Duration", 0);
			if (Duration != 0)
				DurationEnabled = true;
			else
				DurationEnabled = false;
				
			// An absent SDPFilename reads as an empty string rather than the SDP_FILENAME value a
			// new instance starts with.
			SDPFilename = inputNode.GetAttributeString("", "SDPFilename", "");
			MediaConnectionTimeout = inputNode.GetAttributeDuration("", "MediaConnectionTimeout", 10);
			NoMediaReportingInterval = inputNode.GetAttributeDuration("", "NoMediaReportingInterval", 30);
			NoMediaTimeout = inputNode.GetAttributeDuration("", "NoMediaTimeout", 3600);
			LocalInterface = inputNode.GetAttributeString("", "LocalInterface", "");

			return true;
		}

		public override XmlNode SerializeToTree(XmlNode parInputsNode)
		{
			//load the base class properties
			XmlNode n = base.SerializeToTree(parInputsNode);
			if (n == null)
				return null;

			n.SetAttributeString("", "xsi:type", "NetworkSDPInput");

			if (DurationEnabled)
			{
				n.SetAttributeDuration("", "Duration", Duration);
			}

			n.SetAttributeString("", "SDPFilename", SDPFilename);
			n.SetAttributeDuration("", "MediaConnectionTimeout", MediaConnectionTimeout);
			n.SetAttributeDuration("", "NoMediaReportingInterval", NoMediaReportingInterval);
			n.SetAttributeDuration("", "NoMediaTimeout", NoMediaTimeout);
			if (LocalInterface != "")
				n.SetAttributeString("", "LocalInterface", LocalInterface);

			return n;
		}
	}

	/// <summary>
	/// Input set up by a listen address and port, a stream name, an announce-listen timeout and
	/// optional credentials. It follows the same Duration and password rules as the inputs above.
	/// </summary>
	public class NetworkRTSPAnnounceInput : Input
	{
		public const double RTSP_ANNOUNCE_LISTEN_TIMEOUT = 3600;
		public const double MEDIA_CONNECTION_TIMEOUT = 10;
		public const double NO_MEDIA_REPORTING_INTERVAL = 30;
		public const double NO_MEDIA_TIMEOUT = 3600;
		public const string ADDRESS = "ADDRESS";
		public const string STREAMNAME = "STREAM";
		public string ListenAddress = ADDRESS;
		public string Streamname = STREAMNAME;
		public int ListenPort = 1;
		public double RTSPAnnounceListenTimeout = RTSP_ANNOUNCE_LISTEN_TIMEOUT;
		public double MediaConnectionTimeout = MEDIA_CONNECTION_TIMEOUT;
		public double NoMediaReportingInterval = NO_MEDIA_REPORTING_INTERVAL;
		public double NoMediaTimeout = NO_MEDIA_TIMEOUT;
		public string Username = "";
		public string Password = "";
		public bool SavePassword = false;

		public double Duration;
		public bool DurationEnabled;

		public NetworkRTSPAnnounceInput()
			: base()
		{
		}

		public override void ToInputResolutionConstraints(EncoderControl.InputProperties props)
		{
		}

		public override bool DeserializeFromTree(XmlNode inputNode)
		{
			if (!base.DeserializeFromTree(inputNode))
				return false;

			Duration = inputNode.GetAttributeDuration("", "Duration", 0);
			if (Duration != 0)
				DurationEnabled = true;
			else
				DurationEnabled = false;
			ListenAddress = inputNode.GetAttributeString("", "ListenAddress", "");
			ListenPort = inputNode.GetAttributeInt("", "ListenPort", 1);
			Streamname = inputNode.GetAttributeString("", "Streamname", "");
			RTSPAnnounceListenTimeout = inputNode.GetAttributeDuration("", "RTSPAnnounceListenTimeout", RTSP_ANNOUNCE_LISTEN_TIMEOUT);
			MediaConnectionTimeout = inputNode.GetAttributeDuration("", "MediaConnectionTimeout", MEDIA_CONNECTION_TIMEOUT);
			NoMediaReportingInterval = inputNode.GetAttributeDuration("", "NoMediaReportingInterval", NO_MEDIA_REPORTING_INTERVAL);
			NoMediaTimeout = inputNode.GetAttributeDuration("", "NoMediaTimeout", NO_MEDIA_TIMEOUT);
			Username = inputNode.GetAttributeString("", "Username", "");
			Password = inputNode.GetAttributeString("", "Password", "");
			// As in the RTSP input, SavePassword becomes true only for a non-empty Password, which
			// lets a loaded password be written again by SerializeToTree.
			SavePassword = (Password != "");

			return true;
		}

		public override XmlNode SerializeToTree(XmlNode parInputsNode)
		{
			//load the base class properties
			XmlNode n = base.SerializeToTree(parInputsNode);
			if (n == null)
				return null;

			n.SetAttributeString("", "xsi:type", "NetworkRTSPAnnounceInput");

			if (DurationEnabled)
			{
				n.SetAttributeDuration("", "Duration", Duration);
			}

			n.SetAttributeString("", "ListenAddress", ListenAddress);
			n.SetAttributeInt("", "ListenPort", ListenPort);
			n.SetAttributeString("", "Streamname", Streamname);
			n.SetAttributeDuration("", "RTSPAnnounceListenTimeout", RTSPAnnounceListenTimeout);
			n.SetAttributeDuration("", "MediaConnectionTimeout", MediaConnectionTimeout);
			n.SetAttributeDuration("", "NoMediaReportingInterval", NoMediaReportingInterval);
			n.SetAttributeDuration("", "NoMediaTimeout", NoMediaTimeout);
			// Username is always emitted, but Password only when SavePassword is set.
			n.SetAttributeString("", "Username", Username);
			if (SavePassword)
				n.SetAttributeString("", "Password", Password);

			return n;
		}
	}

	public class NetworkSAPInput : Input
	{
		public const string SAP_ANNOUNCE_ADDRESS = "224.2.127.254";
		public const int SAP_ANNOUNCE_PORT = 9875;
		public const double SAP_ANNOUNCE_LISTEN_TIMEOUT = 3600;
		public const double RTSP_ANNOUNCE_LISTEN_TIMEOUT = 3600;
		public const double MEDIA_CONNECTION_TIMEOUT = 10;
		public const double NO_MEDIA_REPORTING_INTERVAL = 30;
		public const double NO_MEDIA_TIMEOUT = 3600;
		public const string STREAMNAME = "stream";
		public string SAPAnnounceAddress = SAP_ANNOUNCE_ADDRESS;
		public string Streamname = STREAMNAME;
		public int SAPAnnouncePort = SAP_ANNOUNCE_PORT;
		public double SAPAnnounceListenTimeout = SAP_ANNOUNCE_LISTEN_TIMEOUT;
		public double MediaConnectionTimeout = MEDIA_CONNECTION_TIMEOUT;
		public double NoMediaReportingInterval = NO_MEDIA_REPORTING_INTERVAL;
		public double NoMediaTimeout = NO_MEDIA_TIMEOUT;
		public string LocalInterface = "";

		public double Duration;
		public bool DurationEnabled;

		public NetworkSAPInput()
			: base()
		{
		}

		public override void ToInputResolutionConstraints(EncoderControl.InputProperties props)
		{
		}

		public override bool DeserializeFromTree(XmlNode inputNode)
		{
			if (!base.DeserializeFromTree(inputNode))
				return false;

			Duration = inputNode.GetAttributeDuration("", "Duration", 0);
			if (Duration != 0)
				DurationEnabled = true;
			else
				DurationEnabled = false;
			// Text attributes are read with an empty-string fallback, so a missing
			// SAPAnnounceAddress or Streamname leaves that field empty rather than at its
			// constant.
			SAPAnnounceAddress = inputNode.GetAttributeString("", "SAPAnnounceAddress", "");
			SAPAnnouncePort = inputNode.GetAttributeInt("", "SAPAnnouncePort", 1);
			Streamname = inputNode.GetAttributeString("", "Streamname", "");
			SAPAnnounceListenTimeout = inputNode.GetAttributeDuration("", "SAPAnnounceListenTimeout", SAP_ANNOUNCE_LISTEN_TIMEOUT);
			MediaConnectionTimeout = inputNode.GetAttributeDuration("", "MediaConnectionTimeout", MEDIA_CONNECTION_TIMEOUT);
			NoMediaReportingInterval = inputNode.GetAttributeDuration("", "NoMediaReportingInterval", NO_MEDIA_REPORTING_INTERVAL);
			NoMediaTimeout = inputNode.GetAttributeDuration("", "NoMediaTimeout", NO_MEDIA_TIMEOUT);
			LocalInterface = inputNode.GetAttributeString("", "LocalInterface", "");

			return true;
		}

		public override XmlNode SerializeToTree(XmlNode parInputsNode)
		{
			//load the base class properties
			XmlNode n = base.SerializeToTree(parInputsNode);
			if (n == null)
				return null;

			n.SetAttributeString("", "xsi:type", "NetworkSAPInput");

			if (DurationEnabled)
			{
				n.SetAttributeDuration("", "Duration", Duration);
			}

			n.SetAttributeString("", "SAPAnnounceAddress", SAPAnnounceAddress);
			n.SetAttributeInt("", "SAPAnnouncePort", SAPAnnouncePort);
			n.SetAttributeString("", "Streamname", Streamname);
			n.SetAttributeDuration("", "SAPAnnounceListenTimeout", SAPAnnounceListenTimeout);
			n.SetAttributeDuration("", "MediaConnectionTimeout", MediaConnectionTimeout);
			n.SetAttributeDuration("", "NoMediaReportingInterval", NoMediaReportingInterval);
			n.SetAttributeDuration("", "NoMediaTimeout", NoMediaTimeout);
			// LocalInterface follows the same omit-when-empty rule as the other network inputs, so
			// a blank value reads back blank.
			if (LocalInterface != "")
				n.SetAttributeString("", "LocalInterface", LocalInterface);

			return n;
		}
	}

}
