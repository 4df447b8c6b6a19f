using System;
using System.IO;
using System.Threading;

namespace SalesVision.Tests
{
    /// <summary>
    /// Puts the mail client stand-in (stubs/mail/xdg-open) first on PATH, with a new HOME whose
    /// outbox it writes, until disposed.
    /// </summary>
    internal sealed class Outbox : IDisposable
    {
        private readonly string path = Environment.GetEnvironmentVariable("PATH");
        private readonly string home = Environment.GetEnvironmentVariable("HOME");
        private readonly string file;

        public Outbox()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "sv-home-" + Guid.NewGuid().ToString("N"))).FullName;
            file = Path.Combine(folder, "SalesVisionOutbox.txt");
            Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/mail")) + ":" + path);
            Environment.SetEnvironmentVariable("HOME", folder);
        }

        /// <summary>What the mail client got, once it has written it (waits up to 10 s).</summary>
        public string Read()
        {
            for (int i = 0; i < 100 && !File.Exists(file); i++)
                Thread.Sleep(100);
            Thread.Sleep(100);
            return File.ReadAllText(file);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", path);
            Environment.SetEnvironmentVariable("HOME", home);
        }
    }
}
