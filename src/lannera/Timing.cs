/*
 * Measures wall-clock time from construction to Stop and writes it to the console in milliseconds.
 */
namespace lannera
{
  using System;

  internal class Timing
  {
    private DateTime Started;
    private string Function;

    public Timing(string function)
    {
      this.Started = DateTime.Now;
      this.Function = function;
    }

    public void Stop()
    {
      DateTime now = DateTime.Now;
      // Ticks are 100 ns, so a 25000-tick gap prints as 2.50.
      Console.WriteLine("Timing for '{0}' is {1:f} msec", this.Function, ((now.Ticks / 10000.0) - (this.Started.Ticks / 10000.0)));
    }
  }
}
