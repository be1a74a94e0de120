/*
 * The other parts of LicenseManager, AssemblyLoadTracker and SourceWfmExplorer, and the write state of the explorer.
 */
using System;
using System.Collections;
using System.Reflection;
using Agilent.Cdf.Api.Licensing.Full;

internal partial class LicenseManager
{
    /// <summary>
    /// Reloads the installed features after a licence event.
    /// </summary>
    private void Refresh()
    {
        installedFeatures = AgilentLicenseProvider.InstalledFeatureDefinitions();
    }

    /// <summary>
    /// Names of the installed features.
    /// </summary>
    private ArrayList GetAvailableFeatures()
    {
        ArrayList features = new ArrayList();
        if (installedFeatures != null)
        {
            foreach (AgilentLicense license in installedFeatures)
            {
                features.Add(license.Feature);
            }
        }
        return features;
    }

    /// <summary>
    /// Whether the server holds a floating licence: it does when a feature is installed.
    /// </summary>
    private bool QueryServerLicense()
    {
        return GetAvailableFeatures().Count > 0;
    }
}

internal partial class AssemblyLoadTracker
{
    /// <summary>
    /// Folders of the assemblies handled, searched when an assembly cannot be resolved.
    /// </summary>
    internal static readonly System.Collections.Generic.List<string> mFolders = new System.Collections.Generic.List<string>();

    /// <summary>
    /// Makes sure this assembly's location is registered.
    /// </summary>
    public static void EnsureLoaded()
    {
        Track(typeof(AssemblyLoadTracker).Assembly);
    }

    private static void Register(string location)
    {
        string folder = System.IO.Path.GetDirectoryName(location);
        if (!string.IsNullOrEmpty(folder) && !mFolders.Contains(folder))
        {
            mFolders.Add(folder);
        }
    }
}

namespace SourceWaveformServices
{
    /// <summary>
    /// Progress of writing a waveform file.
    /// </summary>
    internal enum AcquisitionState
    {
        L2B_NOTINIT,
        L2B_INIT,
        L2B_CONTINUING,
        L2B_FINISHED,
        L2B_ERROR
    }

    public partial class SourceWfmExplorer
    {
        /// <summary>
        /// Resolves an assembly from the registered folders.
        /// </summary>
        private static Assembly anAssemblyResolveHandler(object sender, ResolveEventArgs args)
        {
            string fileName = new AssemblyName(args.Name).Name + ".dll";
            foreach (string folder in AssemblyLoadTracker.mFolders)
            {
                string path = System.IO.Path.Combine(folder, fileName);
                if (System.IO.File.Exists(path))
                {
                    return Assembly.LoadFrom(path);
                }
            }
            return null;
        }
    }
}
