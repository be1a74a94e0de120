/*
 * Provides the one shared licence installer window, owned by the main window and bound to a
 * PhoenixLicenseInstallerSetupModel through UpdateDisplay; closing it only hides it, so the same
 * instance can be shown again.
 */
using System.Windows;

namespace PhoenixExerciserAnalyserSetup.LicenseInstallerUI
{
    /// <summary>
    /// Interaction logic for PhoenixLicenceInstallerSetupUI.xaml
    /// </summary>
    public partial class PhoenixLicenceInstallerSetupUI : Window
    {
        #region Members
        static PhoenixLicenceInstallerSetupUI Instance;
        #endregion
        #region Construction
        PhoenixLicenceInstallerSetupUI()
        {
            this.InitializeComponent();
        }

        public static PhoenixLicenceInstallerSetupUI GetInstance()
        {
            if (null == Instance)
            {
                Instance = new PhoenixLicenceInstallerSetupUI();
                Instance.Owner = Application.Current.MainWindow;
            }
            return Instance;
        }

        public void UpdateDisplay(PhoenixLicenseInstallerSetupModel p_objPhoenixLicenseInstallerSetupModel)
        {
            this.DataContext = p_objPhoenixLicenseInstallerSetupModel;
        }
        #endregion
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            this.Visibility = Visibility.Hidden;
        }
    }
}
