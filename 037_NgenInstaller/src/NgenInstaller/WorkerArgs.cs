/*
 * Carries the ngen command, target path, launch flag and detected framework into the worker, and
 * the path and flag back out.
 */
namespace NgenInstaller
{
    public class WorkerArgs
    { 
        public string Command { get; set; }

        public string ExePath { get; set; }

        public string arg { get; set; }

        public DotNetObject DotNetVersion { get; set; }
    }

    public class WorkerResult
    {
        public string ExePath { get; set; }

        public string arg { get; set; }
    }
}
