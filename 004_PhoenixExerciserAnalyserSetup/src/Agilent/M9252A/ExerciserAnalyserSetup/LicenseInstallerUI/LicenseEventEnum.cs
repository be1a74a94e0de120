namespace Agilent.M9252A.ExerciserAnalyserSetup.LicenseInstallerUI
{
    /// <summary>
    /// Kind of a licence event carried by <see cref="LicenseEventArgs"/>
    /// </summary>
    public enum LicenseEventEnum
    {
    }
}
