// The start: `dotnet run --project host` starts the app in MainMenu and reads the user's commands from
// standard input, one a line (see Session.Execute); end of input or `quit` ends it.
using System;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var session = new Session(Console.Out);
            session.Start();
            string line;
            while (!session.Ended && (line = Console.ReadLine()) != null)
                session.Execute(line);
            return 0;
        }
    }
}
