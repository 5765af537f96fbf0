/*
 * Holds an RTSP-announce destination: address, even-numbered port, credentials, encoder address
 * and announce address and port. It reads these from an XML job tree, writes them back, clones
 * them and imports them from other destination kinds. The node is written with the same type
 * string as HelixRTPPushDestination, plus an EnableRTSPAnnounce flag that is always true.
 * SavePassword is not read from the tree; it is derived from whether a password was read.
 */
using System;
using System.Xml;

namespace JobFile
{
  public class HelixRTPRTSPDestination : Destination
  {
    public enum AuthenticationTypeEnum
    {
      DIGEST = 0,
      BASIC = 1
    }

    public string Address = "";
    public int Port = 5004;
    public string Username = "";
    public string Password = "";
    public bool SavePassword = true;
    public string EncoderAddress = "";
    public AuthenticationTypeEnum RTSPAnnounceAuthType;
    public string RTSPAnnounceAddress = "0";
    public int RTSPAnnouncePort = 554;

    /// <summary>
    /// Copies the base name, ID and stream name plus the address, port, credential, encoder and
    /// announce fields into a new instance.
    /// </summary>
    public override Destination Clone()
    {
      HelixRTPRTSPDestination dest = new HelixRTPRTSPDestination();

      dest.Name = Name;
      dest.UniqueID = UniqueID;
      dest.Streamname = Streamname;

      // HelixRTPRTSPDestination settings.
      dest.Address = Address;
      dest.Port = Port;
      dest.Username = Username;
      dest.Password = Password;
      dest.SavePassword = SavePassword;
      dest.EncoderAddress = EncoderAddress;
      dest.RTSPAnnounceAddress = RTSPAnnounceAddress;
      dest.RTSPAnnouncePort = RTSPAnnouncePort;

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
      if (!base.DeserializeFromTree(node)) return false;

      Address = node.GetAttributeString("", "Address", "");
      Address = ToAddress(Address);
      Port = node.GetAttributeInt("", "Port", 5004);
      // An odd port is raised to the next even number; 5005 becomes 5006.
      if ((Port & 1) == 1)
        Port++;
      Username = node.GetAttributeString("", "Username", "");
      Password = node.GetAttributeString("", "Password", "");

      // A non-empty Password counts as saved, so an empty Password gives false and any other value
      // gives true.
      SavePassword = Password != "";      

      // EncoderAddress and the announce fields are stored as read.
      EncoderAddress = node.GetAttributeString("", "EncoderAddress", "");

      RTSPAnnounceAddress = node.GetAttributeString("", "RTSPAnnounceAddress", "");
      // The current RTSPAnnouncePort, 554 unless changed, is the fallback when the attribute is
      // absent.
      RTSPAnnouncePort = node.GetAttributeInt("", "RTSPAnnouncePort", RTSPAnnouncePort);

      return true;
    }

    public override XmlNode SerializeToTree(Output.OutputTypeEnum outputType, XmlNode destinationsNode, bool forceSave, Top.SerializeFormat format)
    {
      XmlNode destNode = base.SerializeToTree(outputType, destinationsNode, forceSave, format);      

      destNode.SetAttributeString("", "xsi:type", "RTPPushServer");
      // Always marks announce as enabled.
      destNode.SetAttributeBool("", "EnableRTSPAnnounce", true);
      destNode.SetAttributeString("", "Address", Address);
      destNode.SetAttributeInt("", "Port", Port);
      // Credentials are written only with a Username, and SavePassword is never written, which
      // matches its derivation on reading.
      if (!Username.Equals(""))
      {
        destNode.SetAttributeString("", "Username", Username);
        if (SavePassword || format == Top.SerializeFormat.SDK_PREVIEW)
        {
          destNode.SetAttributeString("", "Password", Password);
        }
      }
      if (EncoderAddress != "")
      {
        destNode.SetAttributeString("", "EncoderAddress", EncoderAddress);
      }
      destNode.SetAttributeString("", "RTSPAnnounceAddress", RTSPAnnounceAddress);
      destNode.SetAttributeInt("", "RTSPAnnouncePort", RTSPAnnouncePort);

      return destNode;
    }

    /// <summary>
    /// There is no branch for this same type. Port and EncoderAddress are never imported, and only
    /// a HelixPushDestination source supplies a Username.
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
      if (push != null)
      {
        Address = push.Address;
        Username = push.Username;
        Password = push.Password;
        SavePassword = push.SavePassword;
      }
      if (advanced != null)
      {
        Address = advanced.Address;
        Password = advanced.Password;
        SavePassword = advanced.SavePassword;
      }
      if (multicast != null)
      {
        Address = multicast.MulticastAddress;
        Password = multicast.Password;
        SavePassword = multicast.SavePassword;
      }
      if (pull != null)
      {
        Address = pull.EncoderAddress;
        Password = pull.Password;
        SavePassword = pull.SavePassword;
      }
      // RTP sources carry no credentials, so only the address changes.
      if (rtp != null)
      {
        Address = rtp.Address;
      }
      if (rtpMulticast != null)
      {
        Address = rtpMulticast.MulticastAddress;
      }
    }
  }
}
