// Stand-in for the host program's SPAInternal assembly: globals, logging, Win32 helpers and
// the task-field lists, with only the members that the plug-in uses. Not the host's code.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

namespace SPAInternal
{
    public enum LogType
    {
        Verbose,
        Debug
    }

    public class Log
    {
        public void WriteLogLine(LogType logType, string text)
        {
            Trace.WriteLine(logType + ": " + text);
        }
    }

    public static class Globals
    {
        public static string Author = "Belrovel";
        public static string Version = "1.0";
        public static Log Log = new Log();
    }

    public static class Win32Helper
    {
        [DllImport("user32.dll")]
        public static extern void mouse_event(long dwFlags, long dx, long dy, long cButtons, long dwExtraInfo);

        /// <summary>
        /// The folder the running program starts from.
        /// </summary>
        public static string GetSPALocation()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }

    public enum MappingRelationship
    {
        NotIdentified,
        Filter,
        FlagField,
        TextField
    }

    public class ProjectUtils
    {
        /// <summary>
        /// The task filters of the open project.
        /// </summary>
        public List<string> GetFilterList()
        {
            return new List<string> { "All Tasks", "Completed Tasks", "Critical", "Incomplete Tasks", "Milestones", "Summary Tasks" };
        }

        public static List<string> GetUserDefinableFlagFields()
        {
            return Enumerable.Range(1, 20).Select(i => "Flag" + i).ToList();
        }

        public static List<string> GetUserDefinableStringFields()
        {
            return Enumerable.Range(1, 30).Select(i => "Text" + i).ToList();
        }
    }
}
