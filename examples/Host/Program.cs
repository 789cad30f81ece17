// The host: the Unity player's part for the game. It builds the scenes, loads the one named on
// the command line, then reads commands from standard input, one a line, and runs frames.
using System;

namespace Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
        }
    }
}
