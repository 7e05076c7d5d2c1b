// A plain stand-in for 3ds Max's ManagedServices.MaxscriptSDK: 3ds Max is not rebuilt, so a
// command is written to standard output, one line, instead of being run.
using System;

namespace ManagedServices
{
    public static class MaxscriptSDK
    {
        public enum ScriptSource
        {
            NotSpecified = 0
        }

        public static bool ExecuteMaxscriptCommand(string command, ScriptSource source)
        {
            Console.WriteLine(command);
            return true;
        }
    }
}
