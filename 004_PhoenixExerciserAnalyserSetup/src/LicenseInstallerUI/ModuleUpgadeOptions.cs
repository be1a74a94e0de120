/*
 * Holds one module's name, serial number, host id and upgrade license options for display. Two
 * visibility values pick between the options list and an empty-list message.
 */
using System.Collections.Generic;
using System.Windows;

namespace PhoenixExerciserAnalyserSetup.LicenseInstallerUI
{
    public class ModuleUpgadeOptions
    {
        public string ModuleName { get; set; }
        public string SerialNumber { get; set; }
        public string HostId { get; set; }
        public Visibility OptionsVisibility { get; set; }
        public Visibility EmptyOptionsVisibility { get; set; }
        public List<UpgradeOptionsInfo> ModulesOptions { get; set; }
        /// <summary>
        /// The text is fixed and does not depend on ModulesOptions.
        /// </summary>
        public string EmptyOptionsMessageString
        {
            get
            {
                return "No upgrade licenses available";
            }
        }
    }
}
