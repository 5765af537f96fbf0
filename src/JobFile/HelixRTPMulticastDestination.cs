using System.Xml;
using System.Windows.Forms;
using lannera;

namespace JobFile
{
	/// <summary>
	/// HelixRTPMulticastDestination defines an RTP multicast push destination.
	/// </summary>
	public class HelixRTPMulticastDestination : Destination
	{
		/// <summary>
		/// Multicast IP address.
		/// </summary>
		public string MulticastAddress = "";
		/// <summary>
		/// Multicast port. Up to 65535.
		/// </summary>
		public int MulticastPort = 5004;
		/// <summary>
		/// The RTSP control transport
		/// </summary>
		public TransportEnum Transport = TransportEnum.UDP;
		/// <summary>
		/// Seconds between reconnects.
		/// </summary>
		public int ReconnectInterval = 30;
		/// <summary>
		/// A flag indicated whether this stream to accept re-sends of the RTP packets.
		/// </summary>
		public bool AcceptResends = true;
		/// <summary>
		/// Seconds between statastics updates.
		/// </summary>
		public int StatisticsUpdateInterval = 30;
		/// <summary>
		/// The filename for the Session Description Protocol file.
		/// </summary>
		public string SDPFilename = "";

		public int MulticastTTL = 16;
		public string EncoderAddress = "";

		/// <summary>
		/// Generate a deep copy of this class instance.
		/// </summary>
		/// <returns>A copy of this class instance.</returns>
		public override Destination Clone()
		{
			return new HelixRTPMulticastDestination()
			{
				Name = Name,
				UniqueID = UniqueID,
				Streamname = Streamname,
				MulticastAddress = MulticastAddress,
				MulticastPort = MulticastPort,
				Transport = Transport,
				ReconnectInterval = ReconnectInterval,
				AcceptResends = AcceptResends,
				StatisticsUpdateInterval = StatisticsUpdateInterval,
				SDPFilename = SDPFilename,
				MulticastTTL = MulticastTTL,
				EncoderAddress = EncoderAddress,
			};
		}

		/// <summary>
		/// Override to prevent password checking.
		/// </summary>
		/// <returns>The empty string.</returns>
		public override string GetPassword()
		{
			return "";
		}

		/// <summary>
		/// Override to prevent saving of passwords.
		/// </summary>
		/// <returns>False, indicating no passwords.</returns>
		public override bool GetSavePassword()
		{
			return false;
		}

		/// <summary>
		/// Deserializes an XmlNode to instance variables.
		/// </summary>
		/// <param name="node">The XmlNode which contains the serialization of the
		/// variables in this class.</param>
		/// <returns>A boolean indicating successful deserialization.</returns>
		override public bool DeserializeFromTree(XmlNode node)
		{
			if (!base.DeserializeFromTree(node))
				return false;
			MulticastAddress = node.GetAttributeString("", "MulticastAddress", "");
			// The address read from the file goes through ToAddress, the same conversion applied
			// on save.
			MulticastAddress = ToAddress(MulticastAddress);
			MulticastPort = node.GetAttributeInt("", "MulticastPort", 5004);
			// Odd ports are raised by one to make them even, e.g. 5005 becomes 5006.
			if ((MulticastPort & 1) == 1)		// must be an even port
				MulticastPort++;
			Transport = TextToTransport(node.GetAttributeString("", "Transport", ""));
			MulticastTTL = node.GetAttributeInt("", "MulticastTTL", 16);
			EncoderAddress = node.GetAttributeString("", "EncoderAddress", "");
			SDPFilename = node.GetAttributeString("", "SDPFilename", "");
			return true;
		}
		/// <summary>
		/// Serializes the instance variables to an XmlNode tree. For each variable a
		/// constant is used for its name.
		/// </summary>
		/// <param name="outputType">Enumerated type for the output, used in creating output files.</param>
		/// <param name="destinationsNode">Containing node for this destination.</param>
		/// <param name="forceSave">Save the password regardless of user choice.</param>
		/// <param name="format">The version of serialization to use.</param>
		/// <returns>The serialized XML.</returns>
		override public XmlNode SerializeToTree(Output.OutputTypeEnum outputType,
			XmlNode destinationsNode, bool forceSave, Top.SerializeFormat format)
		{
			XmlNode destinationNode = base.SerializeToTree(outputType, destinationsNode,
				forceSave, format);
			// This replaces whatever type the base serializer wrote, so the node is read back as
			// an RTP multicast push server.
			destinationNode.SetAttributeString("", "xsi:type", "RTPMulticastPushServer");
			destinationNode.SetAttributeString("", "MulticastAddress",
				ToAddress(MulticastAddress));
			destinationNode.SetAttributeInt("", "MulticastPort", MulticastPort);
			destinationNode.SetAttributeString("", "Transport",
				TransportToText(Transport));
			// TTL is written only when it differs from 16, the same default used on load, so
			// leaving it out round-trips unchanged.
			if (MulticastTTL != 16)
				destinationNode.SetAttributeInt("", "MulticastTTL", MulticastTTL);
			// An empty encoder address is left out; loading then defaults it back to "".
			if (EncoderAddress != "")
				destinationNode.SetAttributeString("", "EncoderAddress", EncoderAddress);
			destinationNode.SetAttributeString("", "SDPFilename", SDPFilename);
			return destinationNode;
		}

		#region ImportValuesFrom
		/// <summary>
		/// Import values from a generic destination into this one.
		/// </summary>
		/// <param name="destination">The destination to import from.</param>
		public override void ImportValuesFrom(Destination destination)
		{
			base.ImportValuesFrom(destination);
			// Each cast gives null unless the source is that type. The else-if chain means only
			// the first matching branch applies.
			HelixPushDestination hpd = destination as HelixPushDestination;
			HelixAdvancedPushDestination hapd = destination as HelixAdvancedPushDestination;
			HelixMulticastDestination hmcd = destination as HelixMulticastDestination;
			HelixPullDestination hpld = destination as HelixPullDestination;
			HelixRTPPushDestination hrpd = destination as HelixRTPPushDestination;
			HelixRTPMulticastDestination hrmcd = destination as HelixRTPMulticastDestination;
			HelixRTPRTSPDestination hrrd = destination as HelixRTPRTSPDestination;

			if (hpd != null)
			{
				MulticastAddress = hpd.Address;
				ReconnectInterval = hpd.ReconnectInterval;
				StatisticsUpdateInterval = hpd.StatisticsUpdateInterval;
				AcceptResends = hpd.AcceptResends;
			}
			else if (hapd != null)
			{
				MulticastAddress = hapd.Address;
				ReconnectInterval = hapd.ReconnectInterval;
				AcceptResends = hapd.AcceptResends;
			}
			else if (hmcd != null)
			{
				MulticastAddress = hmcd.MulticastAddress;
				ReconnectInterval = hmcd.ReconnectInterval;
			}
			else if (hpld != null)
			{
				// A pull destination has no multicast address, so its encoder address and
				// keep-alive timeout fill the address and reconnect interval.
				MulticastAddress = hpld.EncoderAddress;
				ReconnectInterval = hpld.KeepAliveTimeout;
			}
			else if (hrpd != null)
			{
				// An RTP push source supplies the most fields, including port and SDP filename. A
				// port taken from here is not made even as it is on load.
				MulticastAddress = hrpd.Address;
				MulticastPort = hrpd.Port;
				ReconnectInterval = hrpd.ReconnectInterval;
				AcceptResends = hrpd.AcceptResends;
				StatisticsUpdateInterval = hrpd.StatisticsUpdateInterval;
				SDPFilename = hrpd.SDPFilename;
			}
			else if (hrmcd != null)
			{
				// Do nothing
			}
			else if (hrrd != null)
			{
				MulticastAddress = hrrd.Address;
				MulticastPort = hrrd.Port;
				// rest of settings are not used
			}
		}
		#endregion
	}
}
