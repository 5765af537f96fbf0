/*
 * Carries one encoder event's severity, timestamp and message, which the constructor sets as
 * public fields.
 */
using System;
using System.Windows.Forms;

namespace lannera
{
 public class EncoderEventArgs
 {
  public enum EventTypeEnum { WARNING, ERROR, INFO};
  public EventTypeEnum Type;
  public DateTime TimeStamp;
  public string Message;
  public EncoderEventArgs (EventTypeEnum type, DateTime timeStamp, string message)
  {
   Type = type;
   TimeStamp = timeStamp;
   Message = message;
  }
 }
}
