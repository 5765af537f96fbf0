/*
 * Holds a multicast push destination's address, port, TTL, password, FEC values, reconnect
 * interval and encoder address. It reads these from an XML job tree, writes them back and copies
 * them. DeserializeFromTree and SerializeToTree both run the base class first and then handle only
 * the attributes of this class. ImportValuesFrom fills the fields from other Helix and RTP
 * destination kinds, mapping their server or encoder address onto MulticastAddress.
 */
using System.Xml;

namespace JobFile
{
  public class HelixMulticastDestination : Destination
  {
    public string MulticastAddress = "";
    public int MulticastPort = 30001;
    public string Password = "";
    public bool SavePassword = true;
    /// <summary>
    /// Same default as the fallback used when MulticastTTL is absent from the tree.
    /// </summary>
    public int MulticastTTL = 16;

    public int FecPercent = 0;
    public int FecOffset = 1;
    public int ReconnectInterval = 30;
    public string EncoderAddress = "";

    /// <summary>
    /// Returns a new instance carrying the base name, ID and stream name plus every multicast
    /// field.
    /// </summary>
    public override Destination Clone()
    {
      HelixMulticastDestination dest = new HelixMulticastDestination();

      dest.Name = Name;
      dest.UniqueID = UniqueID;
      dest.Streamname = Streamname;

      // HelixMulticastDestination settings.
      dest.MulticastAddress = MulticastAddress;
      dest.MulticastPort = MulticastPort;
      dest.Password = Password;
      dest.SavePassword = SavePassword;
      dest.MulticastTTL = MulticastTTL;

      dest.FecPercent = FecPercent;
      dest.FecOffset = FecOffset;
      dest.ReconnectInterval = ReconnectInterval;
      dest.EncoderAddress = EncoderAddress;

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
      // A base failure returns false before any field of this class is touched.
      if (!base.DeserializeFromTree(node)) return false;

      MulticastAddress = node.GetAttributeString("", "MulticastAddress", "");
      // The address is passed through ToAddress here and again when written out.
      MulticastAddress = ToAddress(MulticastAddress);      
      MulticastPort = node.GetAttributeInt("", "MulticastPort", 30001);
      Password = node.GetAttributeString("", "Password", "");
      SavePassword = node.GetAttributeBool("", "SavePassword", true);
      MulticastTTL = node.GetAttributeInt("", "MulticastTTL", 16);
      FecPercent = node.GetAttributeInt("", "FECPercent", 0);
      FecOffset = node.GetAttributeInt("", "FECOffset", 1);
      ReconnectInterval = node.GetAttributeInt("", "ReconnectInterval", 30);

      // Unlike the push types, an empty EncoderAddress here has no ResendListenAddress fallback.
      EncoderAddress = node.GetAttributeString("", "EncoderAddress", "");
      EncoderAddress = ToAddress(EncoderAddress);

      return true;
    }

    public override XmlNode SerializeToTree(Output.OutputTypeEnum outputType, XmlNode destinationsNode, bool forceSave, Top.SerializeFormat format)
    {
      XmlNode destNode = base.SerializeToTree(outputType, destinationsNode, forceSave, format);      

      // Tags the node with the multicast push server type string.
      destNode.SetAttributeString("", "xsi:type", "HelixMulticastPushServer");
      destNode.SetAttributeString("", "MulticastAddress", ToAddress(MulticastAddress));
      destNode.SetAttributeInt("", "MulticastPort", MulticastPort);
      // Password appears only when SavePassword is set or the format is SDK_PREVIEW; SavePassword
      // is written either way.
      if (SavePassword || format == Top.SerializeFormat.SDK_PREVIEW)
      {
        destNode.SetAttributeString("", "Password", Password);
      }
      destNode.SetAttributeBool("", "SavePassword", SavePassword);
      destNode.SetAttributeInt("", "MulticastTTL", MulticastTTL);
      destNode.SetAttributeInt("", "FECPercent", FecPercent);
      destNode.SetAttributeInt("", "FECOffset", FecOffset);
      destNode.SetAttributeInt("", "ReconnectInterval", ReconnectInterval);
      // The EncoderAddress attribute is omitted when empty; reading it back then yields an empty
      // string.
      if (EncoderAddress != "")
      {
        destNode.SetAttributeString("", "EncoderAddress", ToAddress(EncoderAddress));
      }

      return destNode;
    }

    /// <summary>
    /// Only address, password, reconnect and FEC values are carried across. No branch sets
    /// MulticastPort or MulticastTTL, so both keep their current values whatever the source.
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
        MulticastAddress = push.Address;
        Password = push.Password;
        SavePassword = push.SavePassword;
        ReconnectInterval = push.ReconnectInterval;
        FecPercent = push.FecPercent;
        FecOffset = push.FecOffset;
      }
      if (advanced != null)
      {
        // From an advanced push source, only address, credentials and FEC values are taken;
        // ReconnectInterval is left as it was.
        MulticastAddress = advanced.Address;
        Password = advanced.Password;
        SavePassword = advanced.SavePassword;
        FecPercent = advanced.FecPercent;
        FecOffset = advanced.FecOffset;
      }
      if (multicast != null)
      {
        // Same type: nothing to import.
      }
      if (pull != null)
      {
        // A pull source's encoder address becomes the multicast address, and its keep-alive
        // timeout becomes ReconnectInterval.
        MulticastAddress = pull.EncoderAddress;
        Password = pull.Password;
        SavePassword = pull.SavePassword;
        ReconnectInterval = pull.KeepAliveTimeout;
      }
      if (rtp != null)
      {
        MulticastAddress = rtp.Address;
        ReconnectInterval = rtp.ReconnectInterval;
      }
      if (rtpMulticast != null)
      {
        MulticastAddress = rtpMulticast.MulticastAddress;
        ReconnectInterval = rtpMulticast.ReconnectInterval;
      }
      // The RTSP source supplies address and credentials but no reconnect or FEC values.
      if (rtspdest != null)
      {
        MulticastAddress = rtspdest.Address;
        Password = rtspdest.Password;
        SavePassword = rtspdest.SavePassword;
      }
    }
  }
}
