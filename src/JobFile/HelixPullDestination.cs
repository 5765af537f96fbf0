/*
 * Holds a pull destination's encoder address, listen port, password and keep-alive timeout. It
 * reads these from an XML job tree, writes them back and copies them. The base class handles its
 * own part of the node before and after this class. ImportValuesFrom fills the fields from other
 * destination kinds, taking their reconnect interval as the keep-alive timeout.
 */
using System.Xml;

namespace JobFile
{
  public class HelixPullDestination : Destination
  {
    public string EncoderAddress = "";
    /// <summary>
    /// Matches the fallback used when EncoderListenPort is absent.
    /// </summary>
    public int EncoderListenPort = 3031;
    public string Password = "";
    public bool SavePassword = true;
    public int KeepAliveTimeout = 30;

    /// <summary>
    /// Copies the base name, ID and stream name plus the five pull fields into a new instance.
    /// </summary>
    public override Destination Clone()
    {
      HelixPullDestination dest = new HelixPullDestination();

      dest.Name = Name;
      dest.UniqueID = UniqueID;
      dest.Streamname = Streamname;

      // HelixPullDestination settings.
      dest.EncoderAddress = EncoderAddress;
      dest.EncoderListenPort = EncoderListenPort;
      dest.Password = Password;
      dest.SavePassword = SavePassword;
      dest.KeepAliveTimeout = KeepAliveTimeout;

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
      // Returns false without reading anything if the base class rejects the node.
      if (!base.DeserializeFromTree(node)) return false;

      EncoderAddress = node.GetAttributeString("", "EncoderAddress", "");
      EncoderAddress = ToAddress(EncoderAddress);
      EncoderListenPort = node.GetAttributeInt("", "EncoderListenPort", 3031);
      Password = node.GetAttributeString("", "Password", "");
      SavePassword = node.GetAttributeBool("", "SavePassword", true);
      KeepAliveTimeout = node.GetAttributeInt("", "KeepAliveTimeout", 30);

      return true;
    }

    public override XmlNode SerializeToTree(Output.OutputTypeEnum outputType, XmlNode destinationsNode, bool forceSave, Top.SerializeFormat format)
    {
      XmlNode destNode = base.SerializeToTree(outputType, destinationsNode, forceSave, format);

      destNode.SetAttributeString("", "xsi:type", "HelixPullServer");
      // EncoderAddress is skipped when empty, while EncoderListenPort is always written.
      if (EncoderAddress != "")
      {
        destNode.SetAttributeString("", "EncoderAddress", ToAddress(EncoderAddress));
      }
      destNode.SetAttributeInt("", "EncoderListenPort", EncoderListenPort);
      // Password appears only if SavePassword is set or the format is SDK_PREVIEW; otherwise a
      // reload gives an empty Password.
      if (SavePassword || format == Top.SerializeFormat.SDK_PREVIEW)
      {
        destNode.SetAttributeString("", "Password", Password);
      }
      destNode.SetAttributeBool("", "SavePassword", SavePassword);
      destNode.SetAttributeInt("", "KeepAliveTimeout", KeepAliveTimeout);

      return destNode;
    }

    /// <summary>
    /// Reconnect intervals from other types map onto KeepAliveTimeout. No branch sets
    /// EncoderListenPort, so it keeps its current value for every source.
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
        // From push-style sources, the source's encoder address fills EncoderAddress, not its
        // server address.
        EncoderAddress = push.EncoderAddress;
        Password = push.Password;
        SavePassword = push.SavePassword;
        KeepAliveTimeout = push.ReconnectInterval;
      }
      if (advanced != null)
      {
        EncoderAddress = advanced.EncoderAddress;
        Password = advanced.Password;
        SavePassword = advanced.SavePassword;
        KeepAliveTimeout = advanced.ReconnectInterval;
      }
      if (multicast != null)
      {
        EncoderAddress = multicast.EncoderAddress;
        Password = multicast.Password;
        SavePassword = multicast.SavePassword;
        KeepAliveTimeout = multicast.ReconnectInterval;
      }
      if (pull != null)
      {
        // Same type: nothing to import.
      }
      if (rtp != null)
      {
        // RTP sources carry no password, so Password and SavePassword stay unchanged.
        EncoderAddress = rtp.EncoderAddress;
        KeepAliveTimeout = rtp.ReconnectInterval;
      }
      if (rtpMulticast != null)
      {
        EncoderAddress = rtpMulticast.EncoderAddress;
        KeepAliveTimeout = rtpMulticast.ReconnectInterval;
      }
      if (rtspdest != null)
      {
        EncoderAddress = rtspdest.EncoderAddress;
        Password = rtspdest.Password;
        SavePassword = rtspdest.SavePassword;
      }
    }
  }
}
