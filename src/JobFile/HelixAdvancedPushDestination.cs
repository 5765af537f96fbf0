/*
 * Holds the settings of an advanced push destination: address, port, password, transport, encoder
 * address, FEC values and resend options. It moves these settings between an XML job tree, copies
 * of itself and other destination kinds. DeserializeFromTree reads its attributes only after the
 * base class has accepted the node. SerializeToTree adds attributes to the node that the base
 * class returns. ImportValuesFrom maps the matching fields of the other Helix and RTP destination
 * types onto this one. Reading and writing use the same attribute names, except that an empty
 * EncoderAddress is also looked up under ResendListenAddress.
 */
using System.Xml;

namespace JobFile
{
  public class HelixAdvancedPushDestination : Destination
  {
    public string Address = "";
    /// <summary>
    /// Matches the fallback that DeserializeFromTree passes in, so an absent Port attribute still
    /// gives 30001.
    /// </summary>
    public int Port = 30001;
    public string Password = "";
    public bool SavePassword = true;
    public TransportEnum Transport = JobFile.Destination.TransportEnum.UDP;
    public string EncoderAddress = "";

    /// <summary>
    /// FEC values are stored and round-tripped as FECPercent and FECOffset, with no range check in
    /// this class.
    /// </summary>
    public int FecPercent = 0;
    public int FecOffset = 1;
    public int ReconnectInterval = 30;
    public bool AcceptResends = true;

    /// <summary>
    /// Copies the three base fields and every field declared here into a new instance; all of them
    /// are strings, ints, bools or an enum, so the copy holds no mutable state shared with the
    /// original.
    /// </summary>
    public override Destination Clone()
    {
      HelixAdvancedPushDestination dest = new HelixAdvancedPushDestination();

      dest.Name = Name;
      dest.UniqueID = UniqueID;
      dest.Streamname = Streamname;

      // HelixAdvancedPushDestination settings.
      dest.Address = Address;
      dest.Port = Port;
      dest.Password = Password;
      dest.SavePassword = SavePassword;
      dest.Transport = Transport;
      dest.ReconnectInterval = ReconnectInterval;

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
      // If the base class rejects the node, returns false at once and leaves every field of this
      // class unchanged.
      if (!base.DeserializeFromTree(node)) return false;

      Address = node.GetAttributeString("", "Address", "");
      Address = ToAddress(Address);
      Port = node.GetAttributeInt("", "Port", 30001);
      Password = node.GetAttributeString("", "Password", "");
      SavePassword = node.GetAttributeBool("", "SavePassword", true);

      // An absent Transport attribute reaches TextToTransport as an empty string, and
      // TextToTransport decides the resulting value.
      Transport = TextToTransport(node.GetAttributeString("", "Transport", ""));

      EncoderAddress = node.GetAttributeString("", "EncoderAddress", "");
      EncoderAddress = ToAddress(EncoderAddress);
      // ResendListenAddress is consulted only when EncoderAddress came back empty after ToAddress,
      // so a non-empty EncoderAddress always wins.
      if (EncoderAddress == "")
      {
        EncoderAddress = node.GetAttributeString("", "ResendListenAddress", "");
        EncoderAddress = ToAddress(EncoderAddress);
      }
      FecPercent = node.GetAttributeInt("", "FECPercent", 0);
      FecOffset = node.GetAttributeInt("", "FECOffset", 1);
      ReconnectInterval = node.GetAttributeInt("", "ReconnectInterval", 30);
      AcceptResends = node.GetAttributeBool("", "AcceptResends", true);

      return true;
    }

    public override XmlNode SerializeToTree(Output.OutputTypeEnum outputType, XmlNode destinationsNode, bool forceSave, Top.SerializeFormat format)
    {
      XmlNode destNode = base.SerializeToTree(outputType, destinationsNode, forceSave, format);

      destNode.SetAttributeString("", "xsi:type", "HelixAdvancedPushServer");
      destNode.SetAttributeString("", "Address", ToAddress(Address));
      destNode.SetAttributeInt("", "Port", Port);
      // Password is written only if SavePassword is set or the format is SDK_PREVIEW, but
      // SavePassword is always written. A tree saved with SavePassword false therefore reloads
      // with Password empty.
      if (SavePassword || format == Top.SerializeFormat.SDK_PREVIEW)
      {
        destNode.SetAttributeString("", "Password", Password);
      }
      destNode.SetAttributeBool("", "SavePassword", SavePassword);
      destNode.SetAttributeString("", "Transport", TransportToText(Transport));
      // An empty encoder address writes no attribute; on reading, that falls through to
      // ResendListenAddress and then to empty.
      if (EncoderAddress != "")
      {
        destNode.SetAttributeString("", "EncoderAddress", ToAddress(EncoderAddress));
      }
      destNode.SetAttributeInt("", "FECPercent", FecPercent);
      destNode.SetAttributeInt("", "FECOffset", FecOffset);
      destNode.SetAttributeInt("", "ReconnectInterval", ReconnectInterval);
      destNode.SetAttributeBool("", "AcceptResends", AcceptResends);

      return destNode;
    }

    /// <summary>
    /// After the base import runs, copies fields from whichever of the listed types the source is.
    /// A field with no counterpart keeps its current value; a HelixPullDestination source, for
    /// example, leaves Transport, FEC and AcceptResends as they were.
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
        Password = push.Password;
        SavePassword = push.SavePassword;
        Transport = push.Transport;
        ReconnectInterval = push.ReconnectInterval;
        AcceptResends = push.AcceptResends;
        FecPercent = push.FecPercent;
        FecOffset = push.FecOffset;
      }
      if (advanced != null)
      {
        // Same type: nothing to import.
      }
      if (multicast != null)
      {
        // The multicast address and port land in Address and Port, so a multicast source on 30001
        // sets Port to 30001 here.
        Address = multicast.MulticastAddress;
        Port = multicast.MulticastPort;
        Password = multicast.Password;
        SavePassword = multicast.SavePassword;
        ReconnectInterval = multicast.ReconnectInterval;
        FecPercent = multicast.FecPercent;
        FecOffset = multicast.FecOffset;
      }
      if (pull != null)
      {
        Address = pull.EncoderAddress;
        Port = pull.EncoderListenPort;
        Password = pull.Password;
        SavePassword = pull.SavePassword;
        // The pull destination's keep-alive timeout fills ReconnectInterval.
        ReconnectInterval = pull.KeepAliveTimeout;
      }
      if (rtp != null)
      {
        // RTP sources supply no port or password here, so Port, Password and SavePassword stay as
        // they were.
        Address = rtp.Address;
        ReconnectInterval = rtp.ReconnectInterval;
        AcceptResends = rtp.AcceptResends;
      }
      if (rtpMulticast != null)
      {
        Address = rtpMulticast.MulticastAddress;
        ReconnectInterval = rtpMulticast.ReconnectInterval;
        AcceptResends = rtpMulticast.AcceptResends;
      }
      if (rtspdest != null)
      {
        Address = rtspdest.Address;
        Password = rtspdest.Password;
        SavePassword = rtspdest.SavePassword;
      }
    }
  }
}
