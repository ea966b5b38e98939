// Stand-in for the Gurock SmartInspect logging library: while enabled, each entry goes to
// standard error as one line.
using System;

namespace Gurock.SmartInspect
{
    public static class SiAuto
    {
        public static readonly SmartInspect Si = new SmartInspect();
        public static readonly Session Main = new Session();
    }

    public class SmartInspect
    {
        public bool Enabled { get; set; }
        public string Connections { get; set; }
    }

    public class Session
    {
        public void LogMessage(string text, params object[] args) => Write("Message", text, args);
        public void LogWarning(string text, params object[] args) => Write("Warning", text, args);
        public void LogError(string text, params object[] args) => Write("Error", text, args);
        public void LogFatal(string text, params object[] args) => Write("Fatal", text, args);

        private static void Write(string level, string text, object[] args)
        {
            if (!SiAuto.Si.Enabled) return;
            var line = args.Length > 0 ? string.Format(text, args) : text;
            Console.Error.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {level}: {line?.Replace('\n', ' ').Replace('\r', ' ')}");
        }
    }
}
