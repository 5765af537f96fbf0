/*
 * Holds a push destination's server address, HTTP port, credentials, transport, reconnect and
 * statistics intervals, encoder address, resend flag and FEC values. It reads these from an XML
 * job tree, writes them back, clones them and imports them from other destination kinds.
 * Credentials are written only when a username is set. When reading, an empty EncoderAddress falls
 * back to the ResendListenAddress attribute.
 */
using System;
using System.Xml;

namespace JobFile
{
  public class HelixPushDestination : Destination
  {
    public string Address = "";
    /// <summary>
    /// Matches the fallback that DeserializeFromTree uses for HTTPPort.
    /// </summary>
    public int HTTPPort = 80;
    /// <summary>
    /// Gates credential output: with an empty Username, SerializeToTree writes none of Username,
    /// Password or SavePassword.
    /// </summary>
    public string Username = "";
    public string Password = "";
    public bool SavePassword = true;
    public TransportEnum Transport = JobFile.Destination.TransportEnum.UDP;
    public int ReconnectInterval = 30;
    public int StatisticsUpdateInterval = 30;
    public string EncoderAddress = "";
    public bool AcceptResends = true;

    public int FecPercent = 0;
    public int FecOffset = 1;

    /// <summary>
    /// Copies the three base fields and all twelve fields declared here into a new instance.
    /// </summary>
    public override Destination Clone()
    {
      HelixPushDestination dest = new HelixPushDestination();

      dest.Name = Name;
      dest.UniqueID = UniqueID;
      dest.Streamname = Streamname;

      // HelixPushDestination settings.
      dest.Address = Address;
      dest.HTTPPort = HTTPPort;
      dest.Username = Username;
      dest.Password = Password;
      dest.SavePassword = SavePassword;
      dest.Transport = Transport;
      dest.ReconnectInterval = ReconnectInterval;
      dest.StatisticsUpdateInterval = StatisticsUpdateInterval;
      dest.EncoderAddress = EncoderAddress;
      dest.AcceptResends = AcceptResends;
      dest.FecPercent = FecPercent;
      dest.FecOffset = FecOffset;
      return dest;
    }

    public override string GetPassword()
    {
      return Password;
    }

    public override bool GetSavePassword()
    {
      return SavePassword;
    }

    public override bool DeserializeFromTree(XmlNode node)
    {
      // A base failure returns false before any field of this class is read.
      if (!base.DeserializeFromTree(node)) return false;

      Address = node.GetAttributeString("", "Address", "");
      Address = ToAddress(Address);
      HTTPPort = node.GetAttributeInt("", "HTTPPort", 80);
      Username = node.GetAttributeString("", "Username", "");
      Password = node.GetAttributeString("", "Password", "");
      SavePassword = node.GetAttributeBool("", "SavePassword", true);

      // A missing Transport attribute is passed to TextToTransport as an empty string.
      Transport = TextToTransport(node.GetAttributeString("", "Transport", ""));
      ReconnectInterval = node.GetAttributeInt("", "ReconnectInterval", 30);
      StatisticsUpdateInterval = node.GetAttributeInt("", "StatisticsUpdateInterval", 30);
      EncoderAddress = node.GetAttributeString("", "EncoderAddress", "");
      EncoderAddress = ToAddress(EncoderAddress);
      // ResendListenAddress is read only if EncoderAddress was empty after ToAddress.
      if (EncoderAddress == "")
      {
        EncoderAddress = node.GetAttributeString("", "ResendListenAddress", "");
        EncoderAddress = ToAddress(EncoderAddress);
      }
      AcceptResends = node.GetAttributeBool("", "AcceptResends", true);
      FecPercent = node.GetAttributeInt("", "FECPercent", 0);
      FecOffset = node.GetAttributeInt("", "FECOffset", 1);


      return true;
    }

    public override XmlNode SerializeToTree(Output.OutputTypeEnum outputType, XmlNode destinationsNode, bool forceSave, Top.SerializeFormat format)
    {
      XmlNode destNode = base.SerializeToTree(outputType, destinationsNode, forceSave, format);      

      destNode.SetAttributeString("", "xsi:type", "HelixPushServer");
      // Address and EncoderAddress are written as stored; values loaded by DeserializeFromTree
      // have already passed through ToAddress.
      destNode.SetAttributeString("", "Address", Address);
      destNode.SetAttributeInt("", "HTTPPort", HTTPPort);
      // With Username empty and SavePassword false, none of the three attributes is written. On
      // reload, SavePassword then takes its fallback of true and Password becomes empty.
      if (!Username.Equals(""))
      {
        destNode.SetAttributeString("", "Username", Username);
        // Even with a username, Password is written only when SavePassword is set or the format is
        // SDK_PREVIEW.
        if (SavePassword || format == Top.SerializeFormat.SDK_PREVIEW)
        {
          destNode.SetAttributeString("", "Password", Password);
        }
        destNode.SetAttributeBool("", "SavePassword", SavePassword);
      }
      destNode.SetAttributeString("", "Transport", TransportToText(Transport));
      destNode.SetAttributeInt("", "ReconnectInterval", ReconnectInterval);
      destNode.SetAttributeInt("", "StatisticsUpdateInterval", StatisticsUpdateInterval);
      if (EncoderAddress != "")
      {
        destNode.SetAttributeString("", "EncoderAddress", EncoderAddress);
      }
      destNode.SetAttributeBool("", "AcceptResends", AcceptResends);
      destNode.SetAttributeInt("", "FECPercent", FecPercent);
      destNode.SetAttributeInt("", "FECOffset", FecOffset);
     
      return destNode;
    }

    /// <summary>
    /// There is no branch for this same type, so a HelixPushDestination source changes only what
    /// the base import changes. For other sources, fields without a counterpart keep their values.
    /// </summary>
    public override void ImportValuesFrom(Destination destination)
    {
      base.ImportValuesFrom(destination);

      HelixAdvancedPushDestination advanced = destination as HelixAdvancedPushDestination;
      HelixMulticastDestination multicast = destination as HelixMulticastDestination;
      HelixPullDestination pull = destination as HelixPullDestination;
      HelixRTPPushDestination rtp = destination as HelixRTPPushDestination;
      HelixRTPMulticastDestination rtpMulticast = destination as HelixRTPMulticastDestination;
      HelixRTPRTSPDestination rtspdest = destination as HelixRTPRTSPDestination;
      // HTTPPort is not taken from the advanced source's Port.
      if (advanced != null)
      {
        Address = advanced.Address;
        Password = advanced.Password;
        SavePassword = advanced.SavePassword;
        Transport = advanced.Transport;
        ReconnectInterval = advanced.ReconnectInterval;
        AcceptResends = advanced.AcceptResends;
        FecPercent = advanced.FecPercent;
        FecOffset = advanced.FecOffset;
      }
      if (multicast != null)
      {
        Address = multicast.MulticastAddress;
        Password = multicast.Password;
        SavePassword = multicast.SavePassword;
        ReconnectInterval = multicast.ReconnectInterval;
        FecPercent = multicast.FecPercent;
        FecOffset = multicast.FecOffset;
      }
      if (pull != null)
      {
        // A pull source's encoder address becomes the server address, and its keep-alive timeout
        // becomes ReconnectInterval.
        Address = pull.EncoderAddress;
        Password = pull.Password;
        SavePassword = pull.SavePassword;
        ReconnectInterval = pull.KeepAliveTimeout;
      }
      if (rtp != null)
      {
        // RTP sources also supply StatisticsUpdateInterval, which no Helix source here sets.
        Address = rtp.Address;
        ReconnectInterval = rtp.ReconnectInterval;
        StatisticsUpdateInterval = rtp.StatisticsUpdateInterval;
        AcceptResends = rtp.AcceptResends;
      }
      if (rtpMulticast != null)
      {
        Address = rtpMulticast.MulticastAddress;
        ReconnectInterval = rtpMulticast.ReconnectInterval;
        StatisticsUpdateInterval = rtpMulticast.StatisticsUpdateInterval;
        AcceptResends = rtpMulticast.AcceptResends;
      }
      // Only the RTSP source supplies a Username in this method.
      if (rtspdest != null)
      {
        Address = rtspdest.Address;
        Username = rtspdest.Username;
        Password = rtspdest.Password;
        SavePassword = rtspdest.SavePassword;
      }
    }
  }
}
