// Stand-in for the encoding engine's ActiveX control (see AxHelixProducer.cs): this part lists
// the capture devices that this machine has. Audio devices are the ALSA devices that can capture
// (the "capture" lines of /proc/asound/pcm), named "<name> (hw:<card>,<device>)"; video devices
// are the V4L2 devices /dev/video*, named "<name> (/dev/videoN)" from
// /sys/class/video4linux/videoN/name. A machine without them has none. The program keeps a
// device's position in these lists as the capture input's device index.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace AxHelixProducerLib
{
    public partial class AxHelixProducer
    {
        public object GetAudioDevices()
        {
            List<object> devices = new List<object>();
            if (!File.Exists("/proc/asound/pcm"))
                return devices.ToArray();
            // For example "00-00: ALC892 Analog : ALC892 Analog : playback 1 : capture 1".
            foreach (string line in File.ReadAllLines("/proc/asound/pcm"))
            {
                Match match = Regex.Match(line, @"^(\d+)-(\d+): [^:]*: ([^:]*):");
                if (match.Success && line.Contains(": capture "))
                    devices.Add(string.Format("{0} (hw:{1},{2})", match.Groups[3].Value.Trim(), int.Parse(match.Groups[1].Value), int.Parse(match.Groups[2].Value)));
            }
            return devices.ToArray();
        }

        public object GetVideoDevices()
        {
            List<int> numbers = new List<int>();
            foreach (string path in Directory.GetFiles("/dev", "video*"))
            {
                int number;
                if (int.TryParse(Path.GetFileName(path).Substring(5), out number))
                    numbers.Add(number);
            }
            numbers.Sort();
            List<object> devices = new List<object>();
            foreach (int number in numbers)
            {
                string name = "/sys/class/video4linux/video" + number + "/name";
                devices.Add(string.Format("{0} (/dev/video{1})", File.Exists(name) ? File.ReadAllText(name).Trim() : "video" + number, number));
            }
            return devices.ToArray();
        }
    }
}
