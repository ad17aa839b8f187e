/*
 * Starts socat with two linked raw pseudo-terminals, waits for both link paths, and starts
 * DeviceSim.Program on the "-sim" end. The code under test opens Path_, and Dispose kills socat.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Comm.Tests
{
    /// <summary>A socat pseudo-terminal pair with the device stand-in answering on one end.</summary>
    public sealed class SimLink : IDisposable
    {
        private readonly Process _socat;
        private static int _count;

        public SimLink(string kind)
        {
            string dir = Path.Combine(Path.GetTempPath(), "commtests-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(dir);
            // Interlocked keeps names unique when links are made from parallel tests: the first
            // "hpc" link is hpc1 and the next is hpc2.
            int n = Interlocked.Increment(ref _count);
            Path_ = Path.Combine(dir, kind + n);
            string sim = Path_ + "-sim";
            // raw with echo=0 passes bytes unchanged and sends nothing back to the writer.
            _socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Path_ + " pty,raw,echo=0,link=" + sim) { UseShellExecute = false });
            // Polls at most 100 times at 50 ms, about 5 s, for both links to appear.
            for (int i = 0; i < 100 && !(File.Exists(Path_) && File.Exists(sim)); i++) Thread.Sleep(50);
            try
            {
                // If the start throws, socat is killed before the exception is rethrown, so no
                // socat process outlives the failed constructor.
                DeviceSim.Program.Start(kind, sim);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>The program's end of the pair.</summary>
        public string Path_ { get; private set; }

        public void Dispose()
        {
            if (!_socat.HasExited) _socat.Kill();
        }
    }
}
