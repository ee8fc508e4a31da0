// The host program: plays the phone for the app on the Android stand-in. It starts the app, prints the
// screen after each step and reads commands from standard input (see Phone.Help).
using System;
using System.IO;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string appPath = null;
            foreach (var arg in args)
            {
                if (arg == "-h" || arg == "--help")
                {
                    Console.WriteLine("usage: Host [path/to/RendaVan.Droid.dll]   (commands on standard input; 'help' lists them)");
                    Console.WriteLine(Phone.Help);
                    return 0;
                }
                appPath = arg;
            }
            using (var phone = appPath != null ? Phone.Start(appPath) : Phone.Start())
            {
                Console.WriteLine("# commands on standard input; 'help' lists them");
                Console.WriteLine(phone.Screen());
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith("#"))
                        continue;
                    Console.WriteLine("> " + line);
                    if (line == "quit" || line == "exit")
                        break;
                    Console.WriteLine(phone.Do(line));
                }
            }
            return 0;
        }
    }
}
