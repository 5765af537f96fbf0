// Stand-in for the outside analytics library that EncoderControl.cs imports. Analytics is not
// rebuilt here: track records nothing and sends nothing.
using System.Collections.Generic;

namespace ZenroBex.Mixpanel
{
    public class Mixpanel
    {
        static readonly Mixpanel instance = new Mixpanel();

        public static Mixpanel getInstance()
        {
            return instance;
        }

        public void track(string eventName, Dictionary<string, string> properties)
        {
        }
    }
}
