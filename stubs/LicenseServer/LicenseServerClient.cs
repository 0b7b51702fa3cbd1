// Stands in for the JalveVel licence server (serial key activation and re-verification, and the
// signature check of the activation records it issues). The server can't be had here, so this
// stand-in refuses everything: every activation answers invalid and no activation record verifies.
// It never opens a connection, whatever address it is given.
using System;

namespace JalveVel.LicenseServer
{
    /// <summary>
    /// What the licence server answers to an activation request.
    /// </summary>
    public enum ActivationStatus
    {
        Valid,
        Invalid,
        MaxActivationsExceeded
    }

    public sealed class ActivationAnswer
    {
        public ActivationStatus Status { get; set; }

        /// <summary>
        /// The signed activation record the server issues for a valid key; null otherwise.
        /// </summary>
        public string Surety { get; set; }
    }

    public sealed class LicenseServerClient
    {
        public LicenseServerClient(string serverAddress)
        {
            ServerAddress = serverAddress;
        }

        public string ServerAddress { get; }

        /// <summary>
        /// Activates a serial key for a machine. The stand-in answers invalid for every key.
        /// </summary>
        public ActivationAnswer Activate(string serialKey, string machineSid)
        {
            return new ActivationAnswer { Status = ActivationStatus.Invalid };
        }

        /// <summary>
        /// Re-verifies an installed activation record online. The stand-in answers invalid.
        /// </summary>
        public ActivationAnswer Reverify(string surety, string machineSid)
        {
            return new ActivationAnswer { Status = ActivationStatus.Invalid };
        }

        /// <summary>
        /// Checks the server's signature on an activation record for this machine. The server's
        /// signing key is not available here, so no record verifies.
        /// </summary>
        public static bool VerifySurety(string surety, string machineSid)
        {
            return false;
        }
    }
}
