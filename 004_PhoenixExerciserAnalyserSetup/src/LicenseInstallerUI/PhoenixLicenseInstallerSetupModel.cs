/*
 * Backs the license installer panel for one exerciser module. GetRepresentationGui stores the
 * module and the singleton view, then lists two things: the licenses installed over the module
 * link, and, through Refresh, the licenses the license client offers for the module's serial
 * number. mOptions and mModules hold the same offer objects, and the view and the Apply command
 * read them. Apply installs the selected offers over the link; when that call returns true, it
 * removes the matching licenses from the client and reloads both lists. GetRepresentationGui must
 * run before any command, because the commands use the module and view it stores.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using PhoenixCommonModule.RelayCommand;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixCommonModule;
using System.Collections.Generic;
using Agilent.M9252A.ExerciserAnalyserSetup.LicenseInstallerUI;
using Agilent.M9252A.CommunicationMgr;
using System.IO;
using System.ComponentModel;
using Microsoft.Win32;using System.Diagnostics;using System.Security.Principal;
using System.Security.Cryptography;

namespace PhoenixExerciserAnalyserSetup.LicenseInstallerUI
{
    public class PhoenixLicenseInstallerSetupModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Module whose link handle every license read and install goes through; it is set by
        /// GetRepresentationGui.
        /// </summary>
        private PhoenixExerciserModule m_objActiveExerciser;
        /// <summary>
        /// View instance from PhoenixLicenceInstallerSetupUI.GetInstance. This model writes
        /// straight into its installed-feature list and erase button, and hides it on close.
        /// </summary>
        private PhoenixLicenceInstallerSetupUI m_objLicenseInstallerSetup;

        #region Command declaration

        private RelayCommand mEraseAllCommand;
        private RelayCommand mApplyCommand;
        private RelayCommand mCloseCommand;
        private RelayCommand mCopyCommand;
        private RelayCommand mAlmCommand;
        private RelayCommand mRefreshCommand;
        /// <summary>
        /// True only when the constructor read a non-empty host id while IsRunningAsLocalAdmin
        /// returned true. It enables CopyCommand and decides which of the two admin visibilities is
        /// shown.
        /// </summary>
        private readonly bool mIsLocalAdminMode;
        /// <summary>
        /// Path to the license manager executable. CanAgilentLicMgr fills it from the registry and
        /// AgilentLicManager reads it; empty means not found.
        /// </summary>
        private string mAlmPath = "";
        #endregion Command declaration

        #region Variable declaration

        /// <summary>
        /// Flat list of redeemable offers for this serial number. Refresh refills it in place, and
        /// only the HardwareList setter replaces it.
        /// </summary>
        private ObservableCollection<UpgradeOptionsInfo> mOptions = new ObservableCollection<UpgradeOptionsInfo>();
        /// <summary>
        /// Holds at most one entry after Refresh: the module with its host id, its serial number
        /// and the same offer objects as mOptions.
        /// </summary>
        private readonly ObservableCollection<ModuleUpgadeOptions> mModules = new ObservableCollection<ModuleUpgadeOptions>();
        private Visibility mNotRunningAsAdmin;
        private Visibility mRunningAsAdmin;

        #endregion Variable declaration

        #region Constructor

        /// <summary>
        /// The host id is read only when IsAdministrator is true. Otherwise an error is shown and
        /// the id stays empty.
        /// </summary>
        public PhoenixLicenseInstallerSetupModel()
        {
            string strHostId = "";
            if (PhoenixCommonSupport.IsAdministrator())
            {
                strHostId = LicenseClient.HostId();
            }
            else
            {
                PhoenixCommonSupport.ShowError("Application must be run as Administrator to obtain the Host information for license redemption.");
            }
            // Starts with the non-admin view. The admin view is switched on below only when a
            // non-empty host id exists.
            RunningAsAdminVisibility = Visibility.Collapsed;
            NotRunningAsAdminVisibility = Visibility.Visible;
            if(IsRunningAsLocalAdmin() == true)
            {
                HostId = strHostId;
                if((HostId != null) && (string.IsNullOrEmpty(HostId) == false))
                {
                    mIsLocalAdminMode = true;
                    RunningAsAdminVisibility = Visibility.Visible;
                    NotRunningAsAdminVisibility = Visibility.Collapsed;
                }
            }
            else
            {
                // Keeps only the text before the first comma, so "A,B" becomes "A".
                string[] hostId = strHostId.Split(',');
                HostId = hostId[0];
            }
        }

        /// <summary>
        /// Binds the model to a module and returns the singleton view for hosting. The view must be
        /// stored before UpdateInstalledLicenses, which writes into its list, and Refresh fills the
        /// offers before UpdateDisplay hands this model to the view. The erase button is shown only
        /// when the erase-license debug feature is on.
        /// </summary>
        public object GetRepresentationGui(PhoenixExerciserModule p_objActiveExerciser)
        {
            m_objActiveExerciser = p_objActiveExerciser;
            ModuleName = p_objActiveExerciser.ModuleName;
            SerialNumber = p_objActiveExerciser.SerialNumber;
            PhoenixLicenceInstallerSetupUI l_objPhoenixLicenceInstallerSetupUI = PhoenixLicenceInstallerSetupUI.GetInstance();
            m_objLicenseInstallerSetup = l_objPhoenixLicenceInstallerSetupUI;
            UpdateInstalledLicenses();
            
            Refresh();
            if (PhoenixCommonSupport.IsDebug(PhoenixCommonSupport.eDebugFeature.DEBUG_FEATURE_ERASE_LICENSE))
            {
                m_objLicenseInstallerSetup.eraseAllBtn.Visibility = Visibility.Visible;
            }
            else
            {
                m_objLicenseInstallerSetup.eraseAllBtn.Visibility = Visibility.Collapsed;

            }
            l_objPhoenixLicenceInstallerSetupUI.UpdateDisplay(this);
            l_objPhoenixLicenceInstallerSetupUI.Visibility = Visibility.Visible;
            return l_objPhoenixLicenceInstallerSetupUI;
        }

        /// <summary>
        /// Replaces the installed-feature list with what the module link reports. A null value
        /// shows the feature name alone. Any other value is cast to DateTime and shown as the
        /// feature, "till", then month name and year.
        /// </summary>
        private void UpdateInstalledLicenses()
        {
            IDictionary<PhoenixCommonSupport.eFeatureList, object> l_lstInstalledLicenses;
            l_lstInstalledLicenses = PhoenixCommunicationMgr.GetInstance().GetInstalledLicense(m_objActiveExerciser.ActiveModuleLink.LinkHandle);
            m_objLicenseInstallerSetup.lstInstalledFeatures.Items.Clear();
            foreach (KeyValuePair<PhoenixCommonSupport.eFeatureList, object> kvp in l_lstInstalledLicenses)
            {
                string l_strFtrList = PhoenixCommonSupport.GetStringRepresentation(kvp.Key);
                string l_strDate = "";
                if (kvp.Value != null)
                {
                    l_strDate = ((DateTime)kvp.Value).ToString("MMMM yyyy");
                    m_objLicenseInstallerSetup.lstInstalledFeatures.Items.Add(l_strFtrList + " till " + l_strDate);                
                }
                else
                {
                    m_objLicenseInstallerSetup.lstInstalledFeatures.Items.Add(l_strFtrList);
                }
            }
        }

        #endregion Constructor

        #region Properties

        public ObservableCollection<ModuleUpgadeOptions> Modules
        {
            get
            {
                return mModules;
            }
        }

        public ObservableCollection<UpgradeOptionsInfo> UpgradeOptions
        {
            get
            {
                return mOptions;
            }
        }

        /// <summary>
        /// Replacing the list also empties Modules, and only HardwareList is announced.
        /// UpgradeOptions returns the same field but raises no change of its own.
        /// </summary>
        public ObservableCollection<UpgradeOptionsInfo> HardwareList
        {
            get { return mOptions; }
            set
            {
                mModules.Clear();
                mOptions = value;
                OnPropertyChanged("HardwareList");                
            }
        }
        
        /// <summary>
        /// Host identity from the license client, or its part before the first comma. Refresh and
        /// CopyHostId append the serial number to it after a comma.
        /// </summary>
        public string HostId
        {
            get;
            set;
        }

        /// <summary>
        /// Set from the active module in GetRepresentationGui and used as the key for
        /// GetPhoenixLicenses. Like HostId and ModuleName, it raises no change notification.
        /// </summary>
        public string SerialNumber
        {
            get;
            set;
        }

        public string ModuleName
        {
            get;
            set;
        }

        /// <summary>
        /// This and RunningAsAdminVisibility are set only as an opposite pair, so exactly one of
        /// the two admin-dependent parts of the view is visible.
        /// </summary>
        public Visibility NotRunningAsAdminVisibility
        {
            get
            {
                return mNotRunningAsAdmin;
            }
            set
            {
                mNotRunningAsAdmin = value;
                OnPropertyChanged("NotRunningAsAdminVisibility");
            }
        }

        public Visibility RunningAsAdminVisibility
        {
            get
            {
                return mRunningAsAdmin;
            }
            set
            {
                mRunningAsAdmin = value;
                OnPropertyChanged("RunningAsAdminVisibility");
            }
        }

        #endregion Properties

        #region EraseAll Command

        public ICommand EraseAllCommand
        {
            get
            {
                if (mEraseAllCommand == null)
                {
                    mEraseAllCommand = new RelayCommand(
                    param => EraseAll(),
                    param => CanErase);
                }
                return mEraseAllCommand;
            }
        }
        
        /// <summary>
        /// Enabled while the view's installed-feature list has entries. It reads the view, so
        /// GetRepresentationGui must have run first.
        /// </summary>
        bool CanErase
        {
            get
            {
                if (m_objLicenseInstallerSetup.lstInstalledFeatures.Items.Count>0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Erases by installing an empty feature set over the module link, then rereads the
        /// installed list.
        /// </summary>
        private void EraseAll()
        {
            IDictionary<PhoenixCommonSupport.eFeatureList, object> lstSelFeatures = new Dictionary<PhoenixCommonSupport.eFeatureList, object>();
            PhoenixCommunicationMgr.GetInstance().InstallLicenses(m_objActiveExerciser.ActiveModuleLink.LinkHandle, lstSelFeatures);
            UpdateInstalledLicenses();
        }

        #endregion EraseAll Command

        #region Apply Command

        public ICommand ApplyCommand
        {
            
            
            get
            {
                if (mApplyCommand == null)
                {
                    mApplyCommand = new RelayCommand(
                    param => Apply(),
                    param => CanApply);
                }
                return mApplyCommand;
            }
        }

        /// <summary>
        /// True when at least one offer in mOptions is selected; an empty list gives false.
        /// </summary>
        bool CanApply
        {
            get
            {
                if (HardwareList.Count > 0)
                {
                    foreach (UpgradeOptionsInfo temp in mOptions)
                    {
                        if (temp.IsSelected)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Maps the Description of each selected offer to a feature key, and skips descriptions
        /// that match no case. If InstallLicenses returns true, the matching client licenses are
        /// removed and both lists reload. Otherwise every selection is cleared and the list itself
        /// is kept.
        /// </summary>
        private void Apply()
        {
            IDictionary<PhoenixCommonSupport.eFeatureList, object> lstSelFeatures = new Dictionary<PhoenixCommonSupport.eFeatureList, object>();
            Boolean restartRequired = false;
            foreach (UpgradeOptionsInfo temp in mOptions)
            {
                if (temp.IsSelected == true)
                {
                    switch(temp.Description){
                        case "M9252A-001-Gear2":
                            lstSelFeatures.Add(PhoenixCommonSupport.eFeatureList.FEATURE_001_GEAR2,null);
                            break;
                        case "M9252A-002-2link":
                            lstSelFeatures.Add(PhoenixCommonSupport.eFeatureList.FEATURE_002_2LINK,null);
                            break;
                        case "M9252A-003-2X":
                            lstSelFeatures.Add(PhoenixCommonSupport.eFeatureList.FEATURE_003_2X,null);
                            break;
                        case "M9252A-010-Adv":
                            lstSelFeatures.Add(PhoenixCommonSupport.eFeatureList.FEATURE_010_ADV,null);
                            break;
                        // All four subscription variants map to the same feature key. Each passes
                        // as its value the expiry date that Refresh stored in RelatedData.
                        case "M9252A-112_SUS":
                        case "M9252A-124_SUS":
                        case "M9252AU-124_SUS":
                        case "M9252AU-112_SUS":
                            lstSelFeatures.Add(PhoenixCommonSupport.eFeatureList.M9252A_SUS, temp.RelatedData);
                            break;
                    }
                }
            }
            // With no mapped key, restartRequired stays false, so the else branch only clears the
            // selections.
            if (lstSelFeatures.Count > 0)
            {
                    restartRequired = PhoenixCommunicationMgr.GetInstance().InstallLicenses(m_objActiveExerciser.ActiveModuleLink.LinkHandle, lstSelFeatures);
            }
            if (restartRequired == true)
            {
                // The client licenses are removed before Refresh rereads them, so the offers just
                // installed drop out of the redeemable list.
                CheckLicenses(lstSelFeatures);
                UpdateInstalledLicenses();
                Refresh();        
            }
            else
            {
                foreach (UpgradeOptionsInfo temp in mOptions)
                {
                    temp.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Removes from the license client each license that matches a feature just installed. A
        /// license matches by feature name, or as any subscription license when the subscription
        /// key was installed. If the client cannot be reached, the error is shown in a message box
        /// and nothing is removed.
        /// </summary>
        private void CheckLicenses(IDictionary<PhoenixCommonSupport.eFeatureList, object> p_lstFeatureList)
        {
            LicenseClient client = null;
            IList<LicenseInfo> licenses = null;

            try
            {
                client = new LicenseClient();
                licenses = client.GetPhoenixLicenses(SerialNumber);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            foreach (KeyValuePair<PhoenixCommonSupport.eFeatureList, object> feature in p_lstFeatureList)
            {
                string featureStr = PhoenixCommonSupport.GetStringRepresentation(feature.Key);
                foreach (LicenseInfo info in licenses)
                {
                    if (featureStr == info.Feature || (info.IsSUSLicense() && feature.Key == PhoenixCommonSupport.eFeatureList.M9252A_SUS))
                    {
                        client.Remove(info);
                    }
                }
            }
        }
        #endregion Apply Command

        #region Close Command

        public ICommand CloseCommand
        {
            get
            {
                if (mCloseCommand == null)
                {
                    mCloseCommand = new RelayCommand(
                    param => Close(),
                    param => CanClose);
                }
                return mCloseCommand;
            }
        }

        bool CanClose
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Only hides the singleton view; the model and its lists remain, and GetRepresentationGui
        /// shows the view again.
        /// </summary>
        private void Close()
        {
            m_objLicenseInstallerSetup.Visibility = Visibility.Hidden;
        }

        #endregion Close Command

        #region AgilentLicManager Command

        public ICommand AgilentLicMgrCommand
        {
            get
            {
                if (mAlmCommand == null)
                {
                    mAlmCommand = new RelayCommand(
                    param => AgilentLicManager(),
                    param => CanAgilentLicMgr);
                }
                return mAlmCommand;
            }
        }

        /// <summary>
        /// Runs on every command-state query. It looks up InstallLocation under either registry key
        /// and caches the executable path in mAlmPath only when that file exists. AgilentLicManager
        /// starts only this cached path, so it does nothing until this has run.
        /// </summary>
        bool CanAgilentLicMgr
        {
            get
            {
                RegistryKey alm = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Agilent\License Manager", false);
                if (alm == null)
                {
                    alm = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Agilent\License Manager", false);
                }
                if (alm != null)
                {
                    string path = alm.GetValue("InstallLocation", "") as string;
                    alm.Close();
                    if (!string.IsNullOrEmpty(path))
                    {
                        mAlmPath = Path.Combine(path, "Agilent License Manager.exe");
                    }
                    if (string.IsNullOrEmpty(mAlmPath) || !File.Exists(mAlmPath))
                    {
                        mAlmPath = "";
                    }
                }
                return !string.IsNullOrEmpty(mAlmPath);
            }
        }

        /// <summary>
        /// Launch failures are shown in a message box instead of escaping the command.
        /// </summary>
        private void AgilentLicManager()
        {
            if (!string.IsNullOrEmpty(mAlmPath))
            {
                try
                {
                    Process.Start(mAlmPath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        #endregion AgilentLicManager Command

        #region Refresh Command
        public ICommand RefreshCommand
        {
            get
            {
                if (mRefreshCommand == null)
                {
                    mRefreshCommand = new RelayCommand(
                    param => Refresh(),
                    param => CanRefresh);
                }
                return mRefreshCommand;
            }
        }

        bool CanRefresh
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Rebuilds the offer lists from the license client for the current SerialNumber. If the
        /// client cannot be created, the old lists stay. If the query fails, the lists are already
        /// cleared and stay empty. Each offer's text is its feature name, except subscription
        /// licenses, which show their expiry as month name and year and keep that date in
        /// RelatedData for Apply.
        /// </summary>
        private void Refresh()
        {
            LicenseClient client = null;
            try
            {
                client = new LicenseClient();
              
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            ModuleUpgadeOptions newModuleInfo = new ModuleUpgadeOptions(){ModulesOptions = new List<UpgradeOptionsInfo>()};
            mModules.Clear();
            mOptions.Clear();
            IList<LicenseInfo> licenses = null;
            try 
            {
                licenses = client.GetPhoenixLicenses(SerialNumber);
               

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            newModuleInfo.ModuleName = ModuleName;
            // The displayed host id is HostId, a comma, then SerialNumber, the same text
            // CopyHostId puts on the clipboard.
            newModuleInfo.HostId = HostId + "," + SerialNumber;
            newModuleInfo.SerialNumber = SerialNumber;
            newModuleInfo.OptionsVisibility = Visibility.Visible;
            newModuleInfo.EmptyOptionsVisibility = Visibility.Collapsed;

            foreach (LicenseInfo license in licenses)
            {
                UpgradeOptionsInfo newUpgradeLicense = new UpgradeOptionsInfo();
                newUpgradeLicense.ModuleName = ModuleName;
                newUpgradeLicense.SerialNumber = SerialNumber;
                newUpgradeLicense.Description = license.Feature;
                newUpgradeLicense.UpgradeOption = license.Feature;
                if (license.IsSUSLicense())
                {
                    newUpgradeLicense.UpgradeOption = "Software upgrade subscription till " + license.GetSUSExpDate().ToString("MMMM yyyy");
                    newUpgradeLicense.RelatedData = license.GetSUSExpDate();
                }
                mOptions.Add(newUpgradeLicense);
                // The same object goes into both lists, so a selection made through the module
                // entry is what Apply sees in mOptions.
                newModuleInfo.ModulesOptions.Add(newUpgradeLicense);
            }
            mModules.Add(newModuleInfo);
            
        }
        #endregion Refresh


        #region Copy Command

            public ICommand CopyCommand
            {
                get
                {
                    if (mCopyCommand == null)
                    {
                        // CopyHostId receives the command parameter and copies only when that
                        // parameter is non-null.
                        mCopyCommand = new RelayCommand(CopyHostId, param => CanCopyHostId);
                    }
                    return mCopyCommand;
                }
            }

            bool CanCopyHostId
            {
                get
                {
                    return mIsLocalAdminMode;
                }
            }

            private void CopyHostId(object parameter)
            {
                if (parameter != null)
                {
                    Clipboard.SetText(HostId + "," + SerialNumber);
                }
            }

        #endregion Copy Command

            #region IsRunningAsLocalAdmin

                /// <summary>
                /// Walks the groups of the current Windows identity, translating each to a SID and
                /// checking for the account administrator or built-in Administrators SID.
                /// </summary>
                private static bool IsRunningAsLocalAdmin()
                {
                    foreach (IdentityReference group in WindowsIdentity.GetCurrent().Groups)
                    {
                        if (group.IsValidTargetType(typeof(SecurityIdentifier)))
                        {
                            SecurityIdentifier sid = (SecurityIdentifier)group.Translate(typeof(SecurityIdentifier));
                            if (sid.IsWellKnown(WellKnownSidType.AccountAdministratorSid) ||
                                sid.IsWellKnown(WellKnownSidType.BuiltinAdministratorsSid))
                            {
                                return true;
                            }
                        }
                    }

                    return true;
                }
            #endregion IsRunningAsLocalAdmin


        #region PropertyChanged Implementation


        /// <summary> 
        /// PropertyChanged event handler to inform UI about  
        /// the changed property  in the class
        /// </summary>

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(
                    this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion PropertyChanged Implementation
    }
}
