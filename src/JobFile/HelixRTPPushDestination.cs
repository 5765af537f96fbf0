/*
 * Holds an RTP push destination's address, even-numbered port, transport, SDP file name and
 * encoder address. When SupportAdvancedSettings is set, it also holds reconnect, resend and
 * statistics values. DeserializeFromTree and SerializeToTree both check that flag before handling
 * those three attributes. Reading and writing therefore agree only if the flag has the same value
 * on both sides. The class carries no password, and ImportValuesFrom copies address and interval
 * values from other destination kinds.
 */
using System.Xml;

namespace JobFile
{
  public class HelixRTPPushDestination : Destination
  {
    public string Address = "";
    /// <summary>
    /// Matches the fallback that DeserializeFromTree uses for Port.
    /// </summary>
    public int Port = 5004;
    public TransportEnum Transport = JobFile.Destination.TransportEnum.UDP;
    public int ReconnectInterval = 30;
    public bool AcceptResends = true;
    public int StatisticsUpdateInterval = 30;
    public string SDPFilename = "";
    public string EncoderAddress = "";
    /// <summary>
    /// Defaults to false and is set by no method in this class. While it is false, the reconnect,
    /// resend and statistics attributes are neither read nor written, and those fields keep their
    /// defaults of 30, true and 30.
    /// </summary>
    public bool SupportAdvancedSettings;

    /// <summary>
    /// SupportAdvancedSettings is not copied, so a clone keeps its default.
    /// </summary>
    public override Destination Clone()
    {
      HelixRTPPushDestination dest = new HelixRTPPushDestination();

      dest.Name = Name;
      dest.UniqueID = UniqueID;
      dest.Streamname = Streamname;

      // HelixRTPPushDestination settings.
      dest.Address = Address;
      dest.Port = Port;
      dest.Transport = Transport;
      dest.ReconnectInterval = ReconnectInterval;
      dest.AcceptResends = AcceptResends;
      dest.StatisticsUpdateInterval = StatisticsUpdateInterval;
      dest.SDPFilename = SDPFilename;
      dest.EncoderAddress = EncoderAddress;
      return dest;
    }

    /// <summary>
    /// No password is held, so this returns an empty string and GetSavePassword reports false.
    /// </summary>
    public override string GetPassword()
    {
      return "";
    }

    public override bool GetSavePassword()
    {
      return false;
    }

    public override bool DeserializeFromTree(XmlNode node)
    {
      if (!base.DeserializeFromTree(node)) return false;


      Address = node.GetAttributeString("", "Address", "");
      Address = ToAddress(Address);
      Port = node.GetAttributeInt("", "Port", 5004);
      // Forces an even port by rounding odd values up. A stored 5005 becomes 5006, while 5004 is
      // kept.
      if ((Port & 1) == 1)
        Port++;
      Transport = TextToTransport(node.GetAttributeString("", "Transport", ""));

      // Without the flag, any of these attributes present in the node are ignored.
      if(SupportAdvancedSettings)
      {
        ReconnectInterval = node.GetAttributeInt("", "ReconnectInterval", 30);
        AcceptResends = node.GetAttributeBool("", "AcceptResends", true);
        StatisticsUpdateInterval = node.GetAttributeInt("", "StatisticsUpdateInterval", 30);
      }
      SDPFilename = node.GetAttributeString("", "SDPFilename", "");
      EncoderAddress = node.GetAttributeString("", "EncoderAddress", "");
      EncoderAddress = ToAddress(EncoderAddress);
      
      return true;
    }

    public override XmlNode SerializeToTree(Output.OutputTypeEnum outputType, XmlNode destinationsNode, bool forceSave, Top.SerializeFormat format)
    {
      XmlNode destNode = base.SerializeToTree(outputType, destinationsNode, forceSave, format);      

      destNode.SetAttributeString("", "xsi:type", "RTPPushServer");
      destNode.SetAttributeString("", "Address", ToAddress(Address));
      destNode.SetAttributeInt("", "Port", Port);
      destNode.SetAttributeString("", "Transport", TransportToText(Transport));
      if (SupportAdvancedSettings)
      {
        destNode.SetAttributeInt("", "ReconnectInterval", ReconnectInterval);
        destNode.SetAttributeBool("", "AcceptResends", AcceptResends);
        destNode.SetAttributeInt("", "StatisticsUpdateInterval", StatisticsUpdateInterval);
      }
      // SDPFilename is written even when empty.
      destNode.SetAttributeString("", "SDPFilename", SDPFilename);
      if (EncoderAddress != "")
      {
        destNode.SetAttributeString("", "EncoderAddress", ToAddress(EncoderAddress));
      }

      return destNode;
    }

    /// <summary>
    /// Sources supply only address, interval and resend values; Port and Transport are never
    /// imported.
    /// </summary>
    public override void ImportValuesFrom(Destination destination)
    {
      base.ImportValuesFrom(destination);

      HelixPushDestination push = destination as HelixPushDestination;
      HelixAdvancedPushDestination advanced = destination as HelixAdvancedPushDestination;
      HelixMulticastDestination multicast = destination as HelixMulticastDestination;
      HelixPullDestination pull = destination as HelixPullDestination;
      HelixRTPPushDestination rtp = destination as HelixRTPPushDestination;
      HelixRTPMulticastDestination rtpMulticast = destination as HelixRTPMulticastDestination;
      HelixRTPRTSPDestination rtspdest = destination as HelixRTPRTSPDestination;
      if (push != null)
      {
        Address = push.Address;
        ReconnectInterval = push.ReconnectInterval;
        StatisticsUpdateInterval = push.StatisticsUpdateInterval;
        AcceptResends = push.AcceptResends;
      }
      if (advanced != null)
      {
        Address = advanced.Address;
        ReconnectInterval = advanced.ReconnectInterval;
        AcceptResends = advanced.AcceptResends;
      }
      if (multicast != null)
      {
        Address = multicast.MulticastAddress;
        ReconnectInterval = multicast.ReconnectInterval;
      }
      if (pull != null)
      {
        Address = pull.EncoderAddress;
        ReconnectInterval = pull.KeepAliveTimeout;
      }
      if (rtp != null)
      {
        // Same type: nothing to import.
      }
      if (rtpMulticast != null)
      {
        Address = rtpMulticast.MulticastAddress;
        ReconnectInterval = rtpMulticast.ReconnectInterval;
        AcceptResends = rtpMulticast.AcceptResends;
        StatisticsUpdateInterval = rtpMulticast.StatisticsUpdateInterval;
        // Only the RTP multicast source supplies an SDP file name.
        SDPFilename = rtpMulticast.SDPFilename;
      }
      if (rtspdest != null)
      {
        // The RTSP source gives just its address.
        Address = rtspdest.Address;
      }
    }
  }
}
