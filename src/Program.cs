using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace EvsaNia
{
    class Program
    {
        static void Main(string[] args)
        {
            List<string> _args = new List<string>();

            foreach (string arg in args)
            {
                string new_arg = "";
                int index = Array.IndexOf(args, arg);

                new_arg = arg.Replace("%20", " ");
                new_arg = arg.Replace("%22", @"""");

                _args.Insert(index, new_arg);
            }

            // Zero or several arguments are rejected here, before _args[0] is read.
            if (_args.Count != 1)
            {
                Console.WriteLine("INVALID ARGS!");
                Environment.Exit(0);
            }

            string[] uri_split = _args[0].Split(' ');

            string mode = uri_split[0].ToString();

            // Spaces arrive escaped as %20, so the token is decoded here before it is split into
            // the scheme and its parameters.
            mode = mode.Replace("%20", " ");
            mode = mode.Replace("%22", @"""");

            string[] mode_split = mode.Split(' ');

            mode = mode_split[0].ToString();

            string ARG = mode_split.Length > 1 ? mode_split[1].ToString() : "";

            if (mode == "telrorix-prelaunch14l://")
            {
                Console.WriteLine("MODE: 2014L LAUNCH");

                // At least five tokens are needed: the scheme, -play, the game URL, the auth URL
                // and the ticket fill indexes 0 through 4.
                if (ARG == "-play" && mode_split.Length > 4)
                {
                    string GameURL = mode_split[2].ToString();
                    string AuthURL = mode_split[3].ToString();
                    string AuthTicket = mode_split[4].ToString();

                    ///FORMAT URL
                    string new_uri = "ple14l-player:// " + ARG + " " + GameURL + " " + AuthURL + " " + AuthTicket;

                    Console.WriteLine("ARG MODE: PLAY");

                    Console.WriteLine("JS URL: " + GameURL);
                    Console.WriteLine("AUTH URL: " + AuthURL);
                    Console.WriteLine("AUTH TICKET: " + AuthTicket);

                    Console.WriteLine("FULL URI: " + new_uri);

                    ProcessStartInfo PlxInfo = new ProcessStartInfo();
                    // With shell execution, the OS opens the URI with whatever program is
                    // registered for its scheme.
                    PlxInfo.UseShellExecute = true;

                    PlxInfo.FileName = new_uri;
                    Process.Start(PlxInfo);
                    // Exits straight after the launch, without waiting for the started process.
                    Environment.Exit(0);
                }
                else
                {
                    Console.WriteLine("INVALID ARG!");
                    Environment.Exit(0);
                }
            }
            else
            {
                Console.WriteLine("INVALID MODE!");
                Environment.Exit(0);
            }

            Console.ReadKey();
        }
    }
}
