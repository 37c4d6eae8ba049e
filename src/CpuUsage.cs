using System;
using System.Diagnostics;

namespace xrServerManager
{
    /// <summary>
    /// CPU use of one server process: the share of all processors' time that it took since the
    /// previous call, in percent.
    /// </summary>
    public class CpuUsage
    {
        private TimeSpan PrevProcessorTime;
        private DateTime PrevTime = DateTime.MinValue;
        private int PrevPid = -1;

        public int GetUsage(int pid)
        {
            TimeSpan ProcessorTime;
            using (Process Proc = Process.GetProcessById(pid))
                ProcessorTime = Proc.TotalProcessorTime;
            DateTime Now = DateTime.Now;
            int Usage = 0;
            if (pid == PrevPid && Now > PrevTime)
                Usage = (int)Math.Round((ProcessorTime - PrevProcessorTime).TotalMilliseconds * 100 /
                    ((Now - PrevTime).TotalMilliseconds * Environment.ProcessorCount));
            PrevPid = pid;
            PrevTime = Now;
            PrevProcessorTime = ProcessorTime;
            return Usage;
        }
    }
}
