// Stand-in for the licence client Agilent.Cdf.Api.Licensing(.Full): a licence server that always refuses. It has no
// installed features and no licences in the PC store; a check-out is refused.
using System;
using System.Collections.Generic;
using Agilent.Cdf.Api.Licensing.Full;

namespace Agilent.Cdf.Api.Licensing
{
    /// <summary>Splits a hardware-upgrade feature name of the form "base_moduleIdentifier".</summary>
    public static class AgilentLicenseModuleAgent
    {
        public static string ExtractFeatureModuleIdentifier(string p_strFeature)
        {
            int nSeparator = p_strFeature.LastIndexOf('_');
            return nSeparator < 0 ? string.Empty : p_strFeature.Substring(nSeparator + 1);
        }

        public static string ExtractFeatureBaseName(string p_strFeature)
        {
            int nSeparator = p_strFeature.LastIndexOf('_');
            return nSeparator < 0 ? p_strFeature : p_strFeature.Substring(0, nSeparator);
        }
    }

    /// <summary>The PC licence store.</summary>
    public interface ILicenseProxy
    {
        IList<AgilentLicense> InstalledHardwareUpgradeLicenses(string p_strModel, string p_strOption, string p_strModuleId);
        bool Remove(string p_strFeature, string p_strVersion, string p_strModuleId);
        string HostId();
    }
}

namespace Agilent.Cdf.Api.Licensing.Full
{
    /// <summary>A licence of the licence store.</summary>
    public class AgilentLicense
    {
        public string Feature { get; set; }
        public string Version { get; set; }
    }

    /// <summary>Who shares a checked-out licence.</summary>
    public enum CheckoutsSharedBy
    {
        None
    }

    public class LicenseServerConnectionEventArgs : EventArgs
    {
    }

    public class LicenseServerConnectionFailureException : Exception
    {
        public LicenseServerConnectionFailureException(string p_strMessage) : base(p_strMessage) { }
    }

    /// <summary>
    /// The licence provider of this process: it connects, holds no installed feature and refuses every check-out.
    /// </summary>
    public static class AgilentLicenseProvider
    {
        public delegate void LicenseRemovedCallback(AgilentLicense p_objLicense);
        public delegate void LicenseInstalledCallback(AgilentLicense p_objLicense);
        public delegate void LicenseExpiredCallback(AgilentLicense p_objLicense);
        public delegate void TimeRollbackDetectedCallback();

        private static LicenseRemovedCallback m_delRemoved;
        private static LicenseInstalledCallback m_delInstalled;
        private static LicenseExpiredCallback m_delExpired;
        private static TimeRollbackDetectedCallback m_delRollback;

        public static event EventHandler<LicenseServerConnectionEventArgs> ServerConnectionLost;
        public static event EventHandler<LicenseServerConnectionEventArgs> ServerConnectionRestored;

        public static void Init(LicenseRemovedCallback p_delRemoved, LicenseInstalledCallback p_delInstalled,
                                LicenseExpiredCallback p_delExpired, TimeRollbackDetectedCallback p_delRollback)
        {
            m_delRemoved = p_delRemoved;
            m_delInstalled = p_delInstalled;
            m_delExpired = p_delExpired;
            m_delRollback = p_delRollback;
        }

        public static void SubscribeLicenseExpiredEvent(LicenseExpiredCallback p_del) { m_delExpired += p_del; }
        public static void SubscribeLicenseInstalledEvent(LicenseInstalledCallback p_del) { m_delInstalled += p_del; }
        public static void SubscribeLicenseRemovedEvent(LicenseRemovedCallback p_del) { m_delRemoved += p_del; }
        public static void SubscribeTimeRollbackEvent(TimeRollbackDetectedCallback p_del) { m_delRollback += p_del; }
        public static void UnsubscribeLicenseExpiredEvent(LicenseExpiredCallback p_del) { m_delExpired -= p_del; }
        public static void UnsubscribeLicenseInstalledEvent(LicenseInstalledCallback p_del) { m_delInstalled -= p_del; }
        public static void UnsubscribeLicenseRemovedEvent(LicenseRemovedCallback p_del) { m_delRemoved -= p_del; }
        public static void UnsubscribeTimeRollbackEvent(TimeRollbackDetectedCallback p_del) { m_delRollback -= p_del; }

        /// <summary>The installed features: none.</summary>
        public static IEnumerable<AgilentLicense> InstalledFeatureDefinitions()
        {
            return new List<AgilentLicense>();
        }

        /// <summary>Always refused.</summary>
        public static void CheckOut(string p_strFeature, string p_strVersion, int p_nCount, CheckoutsSharedBy p_eSharedBy)
        {
            throw new System.ComponentModel.LicenseException(typeof(AgilentLicenseProvider), null, "No licence for " + p_strFeature + ".");
        }

        public static void CheckIn(string p_strFeature)
        {
        }

        public static void Finish()
        {
            m_delRemoved = null;
            m_delInstalled = null;
            m_delExpired = null;
            m_delRollback = null;
        }
    }

    /// <summary>The licence store of this PC: it holds no licence.</summary>
    public class LicenseProxy : ILicenseProxy
    {
        private static LicenseProxy m_objInstance;
        private static int m_nReferences;

        public static ILicenseProxy GetInstance()
        {
            m_nReferences++;
            return m_objInstance ?? (m_objInstance = new LicenseProxy());
        }

        public static void ReleaseInstance()
        {
            if (m_nReferences > 0 && --m_nReferences == 0)
            {
                m_objInstance = null;
            }
        }

        public IList<AgilentLicense> InstalledHardwareUpgradeLicenses(string p_strModel, string p_strOption, string p_strModuleId)
        {
            return new List<AgilentLicense>();
        }

        public bool Remove(string p_strFeature, string p_strVersion, string p_strModuleId)
        {
            return false;
        }

        public string HostId()
        {
            return Environment.MachineName;
        }
    }
}
