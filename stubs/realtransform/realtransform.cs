// Stand-in for the outside engine's media probe, libraries\realtransform.exe. The program runs it
// as "realtransform.exe -i <file>" and reads the "Stream #0 ... Video:" line that it writes to
// stderr. This stand-in hands its arguments on to ffmpeg (Debian's ffmpeg package), which writes
// that line to the same stderr, and ends with ffmpeg's exit code.
using System;
using System.Diagnostics;

namespace RealTransform
{
    static class Program
    {
        static int Main(string[] args)
        {
            string[] quoted = new string[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                quoted[i] = "\"" + args[i].Replace("\"", "\\\"") + "\"";
            }

            ProcessStartInfo info = new ProcessStartInfo("ffmpeg", "-nostdin " + string.Join(" ", quoted));
            info.UseShellExecute = false;
            try
            {
                using (Process ffmpeg = Process.Start(info))
                {
                    ffmpeg.WaitForExit();
                    return ffmpeg.ExitCode;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("realtransform: can't run ffmpeg: " + e.Message);
                return 1;
            }
        }
    }
}
