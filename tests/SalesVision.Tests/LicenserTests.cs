/*
 * Starts the CalvaNo licence with the program's product name and version, each time on an empty
 * licence store. The tests check the trial status, the run limit, rejected registration codes and
 * an empty transfer result.
 */
using System;
using System.IO;
using CalvaNo;
using Xunit;
using Application = SalesVision.Globals.Application;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SalesVision.Tests
{
    /// <summary>
    /// The licence as MainForm_Load starts it, each test on a new install: the state lives in the
    /// user's application data folder, which each test points at an empty folder of its own.
    /// </summary>
    public class LicenserTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder. On Unix,
        /// .NET takes the user's application data folder from XDG_CONFIG_HOME. Parallelization is
        /// off for the assembly, so this process-wide variable is not changed under another running
        /// test.
        /// </summary>
        public LicenserTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), "sv-license-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
        }

        private static void Start()
        {
            // Each call counts as one start of the program against the run limit.
            Licenser.InitLicense(Application.AssemblyProduct, Application.AssemblyVersion, 30, 200, "333");
        }

        [Fact]
        public void NewInstallIsTrialUntilRunsPassTheLimit()
        {
            Start();
            Assert.Equal(LicenseStatus.Trial, Licenser.Status);
            // Five groups of five characters from A–Z and 2–9, joined by hyphens.
            Assert.Matches("^([A-Z2-9]{5}-){4}[A-Z2-9]{5}$", Licenser.SerialNumber);
            // Together with the first start, this makes 200 starts, all still trial; the 201st
            // start expires.
            for (int run = 2; run <= 200; run++)
                Start();
            Assert.Equal(LicenseStatus.Trial, Licenser.Status);
            Start();
            Assert.Equal(LicenseStatus.Expired, Licenser.Status);
        }

        [Fact]
        public void WrongRegistrationNumberThrowsAndStaysTrial()
        {
            Start();
            // Neither an arbitrary code nor the machine's own serial is accepted, and the next
            // start is still trial.
            Assert.Throws<InvalidCodeException>(() => Licenser.Register("AAAAA-AAAAA-AAAAA-AAAAA-AAAAA"));
            Assert.Throws<InvalidCodeException>(() => Licenser.Register(Licenser.SerialNumber));
            Start();
            Assert.Equal(LicenseStatus.Trial, Licenser.Status);
        }

        [Fact]
        public void TransferOnUnregisteredMachineGivesNothing()
        {
            Start();
            // On a machine that is not registered, the transfer returns an empty string and leaves
            // the status unchanged.
            Assert.Equal("", Licenser.TransferLicense("BBBBB-BBBBB-BBBBB-BBBBB-BBBBB"));
            Start();
            Assert.Equal(LicenseStatus.Trial, Licenser.Status);
        }
    }
}
