// Part of the Android device stand-in: the start command. Launches the app and reads commands from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace AndroidDevice
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var extras = new List<string>();
            string head = null;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--extra":
                        if (i + 1 >= args.Length) return Usage();
                        extras.Add(args[++i]);
                        break;
                    case "--data":
                        if (i + 1 >= args.Length) return Usage();
                        Environment.SetEnvironmentVariable("DEVICE_DATA_DIR", Path.GetFullPath(args[++i]));
                        break;
                    case "--head":
                        if (i + 1 >= args.Length) return Usage();
                        head = Path.GetFullPath(args[++i]);
                        break;
                    case "-h":
                    case "--help":
                        Usage();
                        Console.Write(Device.Help);
                        return 0;
                    default:
                        return Usage();
                }
            }

            var device = new Device(null, head == null ? null : Assembly.LoadFrom(head));
            Console.Write(device.Start(extras.ToArray()));
            bool echo = Console.IsInputRedirected;
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var command = line.Trim();
                if (command.Length == 0) continue;
                if (echo)
                {
                    Console.WriteLine("> " + command);
                }
                if (command == "quit" || command == "exit")
                {
                    break;
                }
                Console.Write(device.Execute(command));
                Console.Out.Flush();
            }
            return 0;
        }

        static int Usage()
        {
            Console.Error.WriteLine("usage: AndroidDevice [--extra key=value ...] [--data DIR] [--head HEAD.dll]  (commands on stdin; 'help' lists them)");
            return 2;
        }
    }
}
