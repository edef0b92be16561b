using System;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.WriteLine("host: the game's start is not in the build yet");
            return 0;
        }
    }
}
