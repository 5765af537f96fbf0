/*
 * Static helpers for formatting and parsing durations, bitrates and sizes, cleaning filenames and
 * paths, reading a whole text file, querying free disk space through the Win32 GetDiskFreeSpaceEx
 * call, running a one-shot timer and listing local IPv4 addresses. The short form of
 * DoubleToMaskedDuration writes the nine-digit layout that MaskedDurationToDouble reads: two
 * digits each for hours, minutes and seconds, then three for milliseconds. Several helpers turn
 * failures into empty strings, zero or false instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Globalization;

namespace lannera
{
    static class Utils
    {
        /// <summary>
        /// The first out value is the free space available to the calling user; the other two are
        /// the disk's total bytes and total free bytes.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool GetDiskFreeSpaceEx(
            string lpDirectoryName,
            out ulong lpFreeBytesAvailable,
            out ulong lpTotalNumberOfBytes,
            out ulong lpTotalNumberOfFreeBytes);

        /// <summary>
        /// Trims trailing zeros after the current culture's currency decimal separator but keeps at
        /// least one digit after it: with '.', 2.000 becomes 2 and 1.500 becomes 1.5.
        /// </summary>
        public static string StripUnnecessaryDecimals(string s)
        {
            var cds = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
            if (s.EndsWith(cds + "000"))
                s = s.Replace(cds + "000", "");
            if (s.EndsWith(cds + "00"))
                s = s.Replace(cds + "00", "");
            if (s.EndsWith(cds + "0"))
                s = s.Replace(cds + "0", "");
            // Each pass drops one trailing zero until the separator sits within the last two
            // characters: 1.500 becomes 1.50, then 1.5, then stops.
            while(s.Length>0)
            {
                if (s.IndexOf(cds) == -1)
                    break;
                if (s.IndexOf(cds) >= (s.Length - 2))
                    break;
                if (s[s.Length - 1] != '0')
                    break;
                s = s.Substring(0, s.Length - 1);
            }
            return s;
        }

        /// <summary>
        /// Replaces each of the nine characters below, and any control character below a space,
        /// with '_', keeping the length: a:b?.txt becomes a_b_.txt.
        /// </summary>
        public static string _TextToValidFilename(string text)
        {
            string target = "";

            foreach (char c in text)
            {
                switch (c)
                {
                    case '*':
                    case '?':
                    case '/':
                    case '<':
                    case '>':
                    case ':':
                    case '|':
                    case '"':
                    case '\\':
                        target += '_';
                        break;
                    default:
                        if (c < ' ')
                            target += '_';
                        else
                            target += c;
                        break;
                }
            }
            return target;
        }

        /// <summary>
        /// Splits the whole seconds into hours, minutes and seconds, capping hours at 99 and taking
        /// milliseconds from the fraction. 3725.25 gives 1:2:5.250 in long form, where only
        /// milliseconds are zero-padded and leading zero units are left out, and 010205250 in short
        /// form.
        /// </summary>
        static public string DoubleToMaskedDuration(double _value, bool longFormat)
        {
            int msec = ((int)(_value * 1000)) % 1000;
            int sec = (int)_value;
            int hour = 0;
            int min = 0;
            int dummySec = 0;

            if (sec < 0)
                sec = -sec;
            dummySec = sec % 60;
            sec = sec / 60;
            min = sec % 60;
            sec = sec / 60;
            hour = sec;
            if (hour > 99)
                hour = 99;
            if (longFormat)
            {
                if (hour != 0)
                    return String.Format("{0:d}:{1:d}:{2:d}.{3:d3}", hour, min, dummySec, msec);
                else if (min != 0)
                    return String.Format("{0:d}:{1:d}.{2:d3}", min, dummySec, msec);
                else
                    return String.Format("{0:d}.{1:d3}", dummySec, msec);
            }
            else
                return String.Format("{0:d2}{1:d2}{2:d2}{3:d3}", hour, min, dummySec, msec);
        }

        static public double MaskedDurationToDouble(string value)
        {
            int hour = 0;
            int min = 0;
            int sec = 0;
            int msec = 0;

            // Under Mono a masked box's Text still holds its literals and prompts, for example
            // "01h 30m __.___s", while its TextChanged handlers run; then only the digits and
            // prompts count.
            if (Regex.IsMatch(value, "[^0-9 ]"))
                value = Regex.Replace(value, "[^0-9_]", "").Replace('_', ' ');
            // Blanks count as zeros and nine zeros are appended, so a short input fills from the
            // left: 0130 reads as 1 h 30 min, or 5400.
            value = value.Replace(" ", "0");
            value = value + "000000000";
            hour = 0;
            // Fields sit at fixed offsets 0, 2, 4 and 6; a field that fails to parse stays 0,
            // because TryParse sets it to 0.
            Int32.TryParse(value.Substring(0, 2), out hour);
            min = 0;
            Int32.TryParse(value.Substring(2, 2), out min);
            sec = 0;
            Int32.TryParse(value.Substring(4, 2), out sec);
            msec = 0;
            Int32.TryParse(value.Substring(6, 3), out msec);
            // Seconds and minutes above 59 become 59, while hours, which have two digits, are
            // taken as read: 010205250 gives 3725.25.
            if (sec >= 60)
                sec = 59;
            if (min >= 60)
                min = 59;
            return ((double)sec) + ((double)min) * 60 + ((double)hour) * 60 * 60 + ((double)msec) / 1000;
        }

        /// <summary>
        /// Returns the whole file text, or an empty string with errors set to the exception
        /// message. The reader is disposed on both paths, and an empty file can be told from a
        /// failed read only by errors.
        /// </summary>
        public static string ReadFile(string filename, out string errors)
        {
            string read = "";
            StreamReader fd = null;
            errors = "";
            try
            {
                fd = new StreamReader(filename);
                read = fd.ReadToEnd();
                fd.Dispose();
            }
            catch (Exception exc)
            {
                errors = exc.Message;
                if (fd != null)
                    fd.Dispose();
            }
            return read;
        }

        public static string BitrateToPretty(double bitrate)
        {
            string str;
            string numberText;

            int K = 1000; // The Internet and Ethernet uses base-10
            int M = K * K;
            // Values below 1000, or not a whole number of kilobits, are shown in Kbps with up to
            // two decimals: 1500 formats as 1.50 and trims to 1.5 Kbps.
            if (bitrate < K || ((bitrate % K) != 0))
            { // < 1000
              // < 1000 || not divisible by 1000
              // E.g. 856 bps -> 0.856 Kbps
                numberText = String.Format("{0:F2}", bitrate / 1000);
                for (; numberText.EndsWith("0");)
                    numberText = numberText.Substring(0, numberText.Length - 1);
                // When every decimal was a zero, as with 1000.4 formatted as 1.00, the separator
                // left behind is removed too, giving 1.
                if (numberText.EndsWith(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator))
                    numberText = numberText.Substring(0, numberText.Length - 1);
                str = "Kbps";
            }
            else if (bitrate < M || ((bitrate % M) != 0))
            { // < 1 000 000 or not divisible by 1000000 (one million)
                // Whole kilobits that are not whole megabits stay in Kbps: 1500000 gives 1500
                // Kbps, while 2000000 falls through to 2 Mbps.
                numberText = String.Format("{0:F0}", bitrate / K);
                str = "Kbps";
            }
            else
            { // 1 000 000
                numberText = String.Format("{0:F0}", bitrate / M);
                str = "Mbps";
            }
            numberText = StripUnnecessaryDecimals(numberText);
            numberText = numberText + " " + str;
            return numberText;
        }

        /// <summary>
        /// Uses binary units of 1024. Sizes below 1024 print bare without a unit, and larger ones
        /// print with up to two decimals, so 1536 gives 1.5 kB.
        /// </summary>
        public static string FileSizeToPretty(double size)
        {
            int K = 1024;
            int M = K * K;
            int G = M * K;
            if (size < K)
                return String.Format("{0}", size);
            else if (size < M)
                return String.Format("{0:0.##} kB", size / K);
            else if (size < G)
                return String.Format("{0:0.##} MB", size / M);
            else
                return String.Format("{0:0.##} GB", size / G);
        }

        public static string DurationToPretty(double _duration)
        {
            int days;
            int hours;
            int minutes;
            int secs;
            // The input is milliseconds, truncated to whole seconds, so anything under one second
            // prints 0:00 and negatives print NA.
            int duration = (int)(_duration/1000);

            if (duration < 0)
                return "NA";
            if (duration == 0)
                return "0:00";
            secs = duration % 60;
            duration = duration / 60;
            minutes = duration % 60;
            duration = duration / 60;
            hours = duration % 24;
            duration = duration / 24;
            days = duration;
            string s = String.Format("{0}:{1}:{2:d2}:{3:d2}",
                days,
                hours,
                minutes,
                secs);
            // Up to two leading zero units are dropped from days:hours:mm:ss: 3725000 ms gives
            // 1:02:05 and 65000 ms gives 01:05.
            if (s.StartsWith("0:"))
                s = s.Substring(2);
            if (s.StartsWith("0:"))
                s = s.Substring(2);
            return s;
        }

        // -- Wrap path functions to avoid throwing .NET exceptions that might surprise us...
        public static string SafeGetDirectoryName(string path)
        {
            // Only these two exception types become an empty string; any other exception still
            // propagates.
            try
            {
                return System.IO.Path.GetDirectoryName(path);
            }
            catch(ArgumentException)
            {
                return "";
            }
            catch(System.IO.PathTooLongException)
            {
                return "";
            }
        }

        public static string SafeGetFileNameWithoutExtension(string path)
        {
            try
            {
                return System.IO.Path.GetFileNameWithoutExtension(path);
            }
            catch (ArgumentException)
            {
                return "";
            }
        }

        public static bool GetDiskFreeSpace(string path, out ulong avail)
        {
            ulong retAvail;
            ulong dummy1;
            ulong dummy2;

            // On failure, avail is 0 and the result is false; SetLastError lets the caller read
            // the Win32 error through Marshal.GetLastWin32Error.
            if (!GetDiskFreeSpaceEx(path, out retAvail, out dummy1, out dummy2))
            {
                avail = 0;
                return false;
            }
            avail = retAvail;
            return true;
        }

        public static string RelativeToAbsolute(string cwd, string filename)
        {
            // && binds tighter than ||, so a leading '/' alone marks a path absolute; a drive
            // letter counts only when the name is longer than two characters, so a bare C: falls
            // to the relative case.
            if (filename.StartsWith("/") || (filename.Length > 2) && ((filename.ToLowerInvariant()[0] >= 'a') && (filename.ToLowerInvariant()[0] <= 'z')) && (filename[1] == ':'))
            { // Absolute filename (e.g. "C:\bla", or "/bla" on Unix)
                return filename;
            }
            else if (filename.Length>1 && filename[0]=='\\')
            { // Absolute filename but without drive (e.g. "\bla")
                // Takes the drive from the first two characters of cwd, which must have at least
                // two: cwd D:\work with \x\y gives D:\x\y.
                return cwd.Substring(0, 2) + filename;
            }
            else
            { // Relative filename (e.g "bla" or "aa\bb)
                // cwd D:\work with a\b gives D:\work\a\b.
                return cwd + "\\" + filename;
            }
        }

        public static string Capitalize(string s)
        {
            if (s == "")
                return "";
            // Upper-cases the first character with the current culture and lower-cases the rest
            // invariantly, so hELLO gives Hello; s must not be null.
            return s.Substring(0, 1).ToUpper() + s.Substring(1).ToLowerInvariant();
        }

        public delegate void TimerProc();
        /// <summary>
        /// Uses a Windows Forms timer, so the callback runs on the thread that pumps messages. The
        /// timer's Interval must be at least 1, so smaller values are raised to 1.
        /// </summary>
        public static void CreateOneShotTimer(int msec, TimerProc timerProc)
        {
            if (msec < 1)
                msec = 1;
            Timer T = new Timer();
            T.Interval = msec;
            T.Tick += timer_Tick;
            // The callback is kept in Tag so the shared static handler can find it.
            T.Tag = timerProc;
            T.Start();
        }

        private static void timer_Tick(object sender, EventArgs e)
        {
            // Disabling and disposing before the call makes each timer fire only once.
            Timer T = (Timer)sender;
            T.Enabled = false;
            T.Dispose();
            ((TimerProc)T.Tag)();
        }

        public static List<string> EnumerateInterfaces()
        {
            List<string> lst = new List<string>();
            NetworkInterface[] all = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface ni in all)
            {
                ni.GetIPv4Statistics();
                ni.GetIPProperties();

                // Collects each unicast address of an IPv4-capable interface whose IPv4 mask is
                // present and not 0.0.0.0.
                if (ni.Supports(NetworkInterfaceComponent.IPv4))
                {
                    foreach (var val in ni.GetIPProperties().UnicastAddresses)
                    {
                        if (val.IPv4Mask!=null && val.IPv4Mask.ToString() != "0.0.0.0")
                            lst.Add(val.Address + "");
                    }
                }
            }
            // Appended after the loop on every call, so the list is never empty; the same address
            // can also appear earlier if the loopback interface reports it.
            lst.Add("127.0.0.1");
            return lst;
        }
    }
}
