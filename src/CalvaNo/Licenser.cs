using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CalvaNo
{
    /// <summary>
    /// Keeps the licence of a product on this machine: a trial limited in days and runs, until a
    /// registration number that fits this machine's serial number is entered. The state (first run,
    /// run count, registration number) is kept encrypted through DataReadWrite in a hidden file of
    /// the user's application data folder.
    /// </summary>
    public static class Licenser
    {
        #region Fields
        private static string product;
        private static string productCode;
        private static string licenseFilePath;
        private static int trialDays;
        private static int trialRuns;
        private static DateTime firstRun;
        private static int runs;
        private static string registrationNumber = "";
        #endregion

        #region Properties
        public static LicenseStatus Status { get; private set; }

        /// <summary>
        /// The serial number of this machine, given to the seller to get a registration number.
        /// </summary>
        public static string SerialNumber { get; private set; }
        #endregion

        #region Methods
        /// <summary>
        /// Reads the licence state of the product, counts this run and sets Status.
        /// </summary>
        public static void InitLicense(string productName, string productVersion, int trialDaysCount, int trialRunsCount, string code)
        {
            product = productName;
            productCode = code;
            trialDays = trialDaysCount;
            trialRuns = trialRunsCount;
            SerialNumber = MakeCode(Environment.MachineName + productCode);
            licenseFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "." + product + productCode);
            Directory.CreateDirectory(Path.GetDirectoryName(licenseFilePath));

            string[] state = DataReadWrite.ReadData(licenseFilePath).Split(';');
            firstRun = state.Length == 3 ? new DateTime(long.Parse(state[0], CultureInfo.InvariantCulture)) : DateTime.Now;
            runs = state.Length == 3 ? int.Parse(state[1], CultureInfo.InvariantCulture) + 1 : 1;
            registrationNumber = state.Length == 3 ? state[2] : "";
            SaveState();
        }

        /// <summary>
        /// Registers this machine; throws InvalidCodeException when the number does not fit its
        /// serial number.
        /// </summary>
        public static void Register(string number)
        {
            if ((number ?? "").Trim().ToUpperInvariant() != RegistrationNumberOf(SerialNumber))
                throw new InvalidCodeException("Ο αριθμός εγγραφής (Registration Number) δεν είναι έγκυρος.");
            registrationNumber = RegistrationNumberOf(SerialNumber);
            SaveState();
        }

        /// <summary>
        /// Gives up the registration of this machine and returns the registration number of the
        /// machine with the other serial number; returns "" when this machine is not registered.
        /// </summary>
        public static string TransferLicense(string othersSerialNumber)
        {
            if (Status != LicenseStatus.Registered)
                return "";
            registrationNumber = "";
            SaveState();
            return RegistrationNumberOf((othersSerialNumber ?? "").Trim().ToUpperInvariant());
        }

        private static void SaveState()
        {
            // WriteData does not truncate the file, so the old one goes first.
            if (File.Exists(licenseFilePath))
                File.Delete(licenseFilePath);
            DataReadWrite.WriteData(licenseFilePath, firstRun.Ticks.ToString(CultureInfo.InvariantCulture) + ";" + runs.ToString(CultureInfo.InvariantCulture) + ";" + registrationNumber);
            if (registrationNumber != "" && registrationNumber == RegistrationNumberOf(SerialNumber))
                Status = LicenseStatus.Registered;
            else if (DateTime.Now < firstRun || (DateTime.Now - firstRun).TotalDays > trialDays || runs > trialRuns)
                Status = LicenseStatus.Expired;
            else
                Status = LicenseStatus.Trial;
        }

        private static string RegistrationNumberOf(string serialNumber)
        {
            return MakeCode(serialNumber + product + productCode);
        }

        /// <summary>
        /// Five groups of five letters and digits, taken from a keyed hash of the text.
        /// </summary>
        private static string MakeCode(string text)
        {
            byte[] hash = new HMACSHA256(DataReadWrite.key).ComputeHash(Encoding.UTF8.GetBytes(text));
            StringBuilder code = new StringBuilder();
            for (int i = 0; i < 25; i++)
            {
                if (i > 0 && i % 5 == 0)
                    code.Append('-');
                code.Append("ABCDEFGHJKLMNPQRSTUVWXYZ23456789"[hash[i] % 32]);
            }
            return code.ToString();
        }
        #endregion
    }
}
