using System;
using System.IO;
using System.Text.RegularExpressions;
using JalveVel.Core;
using JalveVel.LicenseServer;
using JalveVel.Properties;
using Serilog;

namespace JalveVel.Licensing
{
    /// <summary>
    /// Serial key activation. A key is activated once with the licence server, which issues a
    /// signed activation record (the surety) for this machine; the record is kept in the state
    /// folder and must verify for the key to count as installed.
    /// </summary>
    public sealed class SerialKeyLicensing
    {
        // Five groups of five letters or digits, separated by dashes.
        private static readonly Regex keysetPattern = new Regex("^[A-Z0-9]{5}(-[A-Z0-9]{5}){4}$", RegexOptions.CultureInvariant);

        // The base-32 alphabet keys are written in.
        private static readonly Regex base32Pattern = new Regex("^[A-Z2-7-]+$", RegexOptions.CultureInvariant);

        private SerialKeyLicensing()
        {
        }

        public static SerialKeyLicensing Instance { get; } = new SerialKeyLicensing();

        private static string suretyFilename => Path.Combine(PathResolver.ApplicationStateDir, "surety.dat");

        // Older versions kept the activation record directly in the application data root.
        private static string legacySuretyFilename => Path.Combine(PathResolver.LocalAppDataRoot, "surety.dat");

        private static LicenseServerClient server => new LicenseServerClient(LoginSettings.Default.LicenseServerAddress);

        /// <summary>
        /// The offline format check: true when the key has the shape of a JalveVel serial key.
        /// </summary>
        public static bool DoesInstallKeyMatchKeyset(string key)
        {
            return !string.IsNullOrEmpty(key) && keysetPattern.IsMatch(key);
        }

        /// <summary>
        /// The template version the activated key covers, read from a verified activation record.
        /// </summary>
        public Version LicensedVersion => readVerifiedField("Version", value => Version.TryParse(value, out Version version) ? version : null);

        public string LicensedTo => readVerifiedField("LicensedTo", value => value);

        /// <summary>
        /// Activates the key with the licence server and keeps the activation record it issues.
        /// </summary>
        public EnumValidateResult Activate(string key)
        {
            if (!DoesInstallKeyMatchKeyset(key))
                return EnumValidateResult.invalid;
            if (!base32Pattern.IsMatch(key))
                return EnumValidateResult.invalidBase32;

            ActivationAnswer answer = server.Activate(key, Licenser.MachineSid);
            switch (answer.Status)
            {
                case ActivationStatus.Valid:
                    // An answer is only as good as its record: one that doesn't verify is refused.
                    if (!LicenseServerClient.VerifySurety(answer.Surety, Licenser.MachineSid))
                    {
                        Log.Warning("Serial key activation answered valid with an activation record that does not verify");
                        return EnumValidateResult.invalid;
                    }
                    writeSurety(answer.Surety);
                    Log.Information("Serial key activated");
                    return EnumValidateResult.valid;
                case ActivationStatus.MaxActivationsExceeded:
                    return EnumValidateResult.maxExceed;
                default:
                    Log.Information("Serial key activation refused by the licence server");
                    return EnumValidateResult.invalid;
            }
        }

        /// <summary>
        /// Re-verifies the installed key with the licence server and keeps the renewed record.
        /// Throws when there is no installed key or the server does not confirm it.
        /// </summary>
        public void UpdateSurety()
        {
            string surety = readSurety();
            if (surety == null)
                throw new InvalidOperationException("No serial key is activated on this machine.");

            ActivationAnswer answer = server.Reverify(surety, Licenser.MachineSid);
            if (answer.Status != ActivationStatus.Valid || !LicenseServerClient.VerifySurety(answer.Surety, Licenser.MachineSid))
                throw new InvalidOperationException("The licence server did not confirm the serial key activated on this machine.");

            writeSurety(answer.Surety);
        }

        /// <summary>
        /// Moves an activation record kept where older versions kept it to the state folder.
        /// </summary>
        public void MigrateFromLegacySuretyIfNeeded()
        {
            try
            {
                if (File.Exists(legacySuretyFilename) && !File.Exists(suretyFilename))
                {
                    Directory.CreateDirectory(PathResolver.ApplicationStateDir);
                    File.Move(legacySuretyFilename, suretyFilename);
                    Log.Information("Serial key activation record moved to the state folder");
                }
            }
            catch (Exception exc)
            {
                Log.Error(exc, "Serial key activation record could not be migrated");
            }
        }

        internal bool HasVerifiedActivation()
        {
            string surety = readSurety();
            return surety != null && LicenseServerClient.VerifySurety(surety, Licenser.MachineSid);
        }

        private static string readSurety()
        {
            try
            {
                return File.Exists(suretyFilename) ? File.ReadAllText(suretyFilename) : null;
            }
            catch (IOException exc)
            {
                Log.Error(exc, "Serial key activation record could not be read");
                return null;
            }
        }

        private static void writeSurety(string surety)
        {
            Directory.CreateDirectory(PathResolver.ApplicationStateDir);
            File.WriteAllText(suretyFilename, surety);
        }

        // The record holds one "Name=value" line per field after its signature line.
        private T readVerifiedField<T>(string name, Func<string, T> parse) where T : class
        {
            if (!HasVerifiedActivation())
                return null;
            foreach (string line in readSurety().Split('\n'))
            {
                int equals = line.IndexOf('=');
                if (equals > 0 && line.Substring(0, equals).Trim() == name)
                    return parse(line.Substring(equals + 1).Trim());
            }
            return null;
        }
    }
}
