// Stand-in for the licence client Agilent.Cdf.Api.Licensing(.Full): a licence server that always refuses. It has no
// installed features and no licences in the PC store; a check-out is refused.
using System;
using System.Collections.Generic;

namespace Agilent.Cdf.Api.Licensing
{
    /// <summary>A licence of the licence store.</summary>
    public class AgilentLicense
    {
        public string Feature { get; set; }
        public string Version { get; set; }
    }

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
