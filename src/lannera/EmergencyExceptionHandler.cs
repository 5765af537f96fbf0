/*
 * Points a native crash handler at a per-run .mdmp path under Program.BaseDirectory, stamped with
 * the local time at construction.
 */
namespace lannera
{
  using System;
  using System.Globalization;
  using System.Runtime.InteropServices;

  public class EmergencyExceptionHandler
  {
    [DllImport("crashhandler.dll")]
    private static extern void SetupGlobalExceptionHandler(string crashDumpFilename);

    public EmergencyExceptionHandler()
    {
      // Invariant culture keeps the stamp's digits fixed whatever the user's locale.
      string crashFileName = string.Format("{0}producergui_{1}.mdmp", Program.BaseDirectory, DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture));
      SetupGlobalExceptionHandler(crashFileName);
    }
  }
}
