// The host: the Unity player's part for the game. It builds the scenes, loads the one named on
// the command line (Home by default), then reads commands from standard input, one a line.
using System;

namespace Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Driver.Boot(args.Length > 0 ? args[0] : "Home");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Driver.Run(line);
            }
        }
    }
}
