// Stand-in for the Unity engine (UnityEngine): Debug, the log (printed to standard output).
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Debug
{
    static readonly string[] m_engine = { "System", "Microsoft", "UnityEngine", "UnityPlayer", "vp_" };

    public static bool isDebugBuild { get; set; }

    public static void Log(object message) => Console.WriteLine(message);

    // Prints the exception with the first frame of the project's own code.
    public static void LogException(Exception e)
    {
        while (e is TargetInvocationException && e.InnerException != null)
            e = e.InnerException;
        MethodBase where = new StackTrace(e).GetFrames().Select(f => f.GetMethod())
            .FirstOrDefault(m => m?.DeclaringType != null && !m_engine.Any(m.DeclaringType.FullName.StartsWith));
        Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message + (where == null ? "" : " (in " + where.DeclaringType.FullName + "." + where.Name + ")"));
    }
}
