// The device program: plays the phone (or, with --tablet, the tablet) that runs the app; reads one command a line.
using System;
using System.IO;
using System.Linq;

namespace Rennobex.Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var tablet = args.Contains("--tablet");
            var dataIndex = Array.IndexOf(args, "--data");
            var data = dataIndex >= 0 && dataIndex + 1 < args.Length ? args[dataIndex + 1] : Path.Combine(Path.GetTempPath(), "rennobex-device");
            var phone = new Phone(tablet, data);
            Console.WriteLine(phone.Launch());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit")
                {
                    break;
                }

                Console.WriteLine("> " + line.Trim());
                Console.WriteLine(phone.Execute(line));
            }

            return 0;
        }
    }
}
