/*
 * Wraps the licensing library for a license installer UI. LicenseClient gets the license proxy
 * singleton, queries installed hardware-upgrade licenses for its fixed model and a module ID,
 * removes one, or reads the host ID, then releases the proxy. Each returned license is wrapped in
 * LicenseInfo, which splits the feature string into a base name and a module ID and reads a
 * subscription expiry from the version. ComErrorException carries an HRESULT code, and
 * LicenseEventArgs carries an event type and an optional feature name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Collections;
using System.Runtime.InteropServices;

using Agilent.Cdf.Api.Licensing;
using Agilent.Cdf.Api.Licensing.Full;


namespace Agilent.M9252A.ExerciserAnalyserSetup.LicenseInstallerUI
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Reflection.Obfuscation(Exclude = true)]
    public class ComErrorException : COMException
    { 
        public ComErrorException(int hresult, string descr) : base(descr, hresult)
        {
            HResult = hresult;
        }

        /// <summary>
        /// This base constructor takes no code, so HResult is assigned explicitly to keep the given
        /// code.
        /// </summary>
        public ComErrorException(int hresult, string descr, Exception inner) : base(descr, inner)
        {
            HResult = hresult;
        }

        public int HResultCode { get { return HResult; } }
    }

    internal class LicenseInfo
    {
        private AgilentLicense _License;

        public string ModuleID
        {
            get
            {
                return AgilentLicenseModuleAgent.ExtractFeatureModuleIdentifier(_License.Feature);
            }
        }

        public LicenseInfo(AgilentLicense license)
        {
            _License = license;
        }

        public string Feature
        {
            get
            { 
                return AgilentLicenseModuleAgent.ExtractFeatureBaseName(_License.Feature);
            }
        }

        public string Version
        {
            get
            {
                return _License.Version;
            }
        }

        /// <summary>
        /// Parses the version as a four-digit year, a dot, then a two-digit month and day. A
        /// non-SUS license throws InvalidCastException, and a version in any other shape makes
        /// ParseExact throw FormatException.
        /// </summary>
        public DateTime GetSUSExpDate()
        {
            if (IsSUSLicense())
            {
                return DateTime.ParseExact(_License.Version, "yyyy.MMdd", null);
            }
            else
                throw new InvalidCastException("Invalid Format for Date");
        }
        public bool IsSUSLicense()
        {
            // This is a case-sensitive match on the full feature string, not on the extracted base
            // name.
            return _License.Feature.Contains("_SUS_");
        }

    }

    internal class LicenseClient
    {
        private string Model = "M9252A"; 

        public LicenseClient()
        {
        }

        public IList<LicenseInfo> GetPhoenixLicenses(string ModuleID)
        {
            List<LicenseInfo> resultList = new List<LicenseInfo>();
            ILicenseProxy licenseProxy = null;
            try
            {
                licenseProxy = LicenseProxy.GetInstance();
            }
            catch (Exception exp)
            {
                // The failure is rethrown as a plain Exception that carries only the original
                // message.
                throw new Exception(exp.Message);
            }
            // A null module ID yields an empty list.
            if (ModuleID == null) { return resultList; }
            IList<AgilentLicense> result = licenseProxy.InstalledHardwareUpgradeLicenses(Model, null, ModuleID);

            foreach (AgilentLicense l in result)
            {
                LicenseInfo info = new LicenseInfo(l);
                resultList.Add(info);
            }
            if (licenseProxy != null)
            {
                LicenseProxy.ReleaseInstance();
            }
            return resultList; 
        }

        public bool Remove(LicenseInfo licenseInfo)
        {
            ILicenseProxy licenseProxy = LicenseProxy.GetInstance();
            // The removal key is rebuilt from the parsed base name, the version and the module ID,
            // not from the raw feature string.
            bool bResult = licenseProxy.Remove(licenseInfo.Feature, licenseInfo.Version, licenseInfo.ModuleID);
            LicenseProxy.ReleaseInstance();
            return bResult;
        }

        public static string HostId()
        {
            ILicenseProxy licenseProxy = LicenseProxy.GetInstance();
            string hostID = licenseProxy.HostId();
            LicenseProxy.ReleaseInstance();
            return hostID;

        }
    }

    public class LicenseEventArgs : EventArgs
    {
        public LicenseEventArgs(LicenseEventEnum eventType)
        {
            EventType = eventType;
        }

        public LicenseEventArgs(LicenseEventEnum eventType, string feature)
        {
            EventType = eventType;
            FeatureName = feature;
        }

        public LicenseEventEnum EventType { get; private set; }
        public string FeatureName { get; private set; }
    }

}
