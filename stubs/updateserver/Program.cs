// Stand-in for the update server that the main window's update check asks (NewMainForm.Upgrade.cs,
// upgrade() and downloadInstaller()); the real server can't be had here. It serves a folder over
// HTTP on 127.0.0.1, at the port given on its command line:
//   /          the list of version-file URLs, one a line: one for each *.ver file in the folder;
//   /NAME.ver  a version file, KEY=VALUE lines (VERSION, TYPE, LANGUAGE, INSTALLERURL,
//              RELEASENOTEURL); a relative value of a key ending in URL is served as a URL on
//              this server, so the URLs follow the port;
//   /NAME      any other file of the folder as it is (the release note, the installer).
// Usage: mono updateserver.exe PORT [FOLDER]; FOLDER defaults to files/ beside the program.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace UpdateServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: updateserver.exe PORT [FOLDER]");
                return 2;
            }
            string folder = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "files");
            string address = "http://127.0.0.1:" + int.Parse(args[0]) + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            Console.WriteLine("Serving " + folder + " at " + address);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Serve(context, folder, address);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(context.Request.Url + ": " + ex.Message);
                }
                context.Response.Close();
            }
        }

        static void Serve(HttpListenerContext context, string folder, string address)
        {
            string name = Path.GetFileName(Uri.UnescapeDataString(context.Request.Url.AbsolutePath));
            Console.WriteLine("GET /" + name);
            byte[] body;
            if (name.Length == 0)
            {
                body = Encoding.UTF8.GetBytes(string.Join("\n", Directory.GetFiles(folder, "*.ver")
                    .OrderBy(file => file, StringComparer.Ordinal)
                    .Select(file => address + Uri.EscapeDataString(Path.GetFileName(file)))) + "\n");
            }
            else if (!File.Exists(Path.Combine(folder, name)))
            {
                context.Response.StatusCode = 404;
                return;
            }
            else if (name.EndsWith(".ver", StringComparison.OrdinalIgnoreCase))
            {
                body = Encoding.UTF8.GetBytes(string.Join("\n", File.ReadAllLines(Path.Combine(folder, name))
                    .Select(line => VersionLine(line, address))) + "\n");
            }
            else
            {
                body = File.ReadAllBytes(Path.Combine(folder, name));
            }
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        static string VersionLine(string line, string address)
        {
            int pos = line.IndexOf('=');
            if (pos == -1 || !line.Substring(0, pos).EndsWith("URL"))
                return line;
            string value = line.Substring(pos + 1).Trim();
            if (value.Length == 0 || Uri.IsWellFormedUriString(value, UriKind.Absolute))
                return line;
            return line.Substring(0, pos + 1) + address + Uri.EscapeDataString(value);
        }
    }
}
