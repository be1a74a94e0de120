/*
 * Provides the one shared register test window, owned by the main window and bound to a
 * PhoenixRegisterTestModel through UpdateDisplay; closing it only hides it, so the same instance
 * can be shown again.
 */
using System.Windows;
using System.Windows.Controls;
using Agilent.M9252A.CommunicationMgr;
using PhoenixCommonModule;


namespace Agilent.M9252A.ExerciserAnalyserSetup.AboutHelp
{
    /// <summary>
    /// Interaction logic for PhoenixRegisterTestUI.xaml
    /// </summary>
    public partial class PhoenixRegisterTestUI : Window
    {
        #region Members
        static PhoenixRegisterTestUI Instance;
        #endregion
        #region Construction
        PhoenixRegisterTestUI()
        {
            this.InitializeComponent();
        }
        #region getInstance
        public static PhoenixRegisterTestUI GetInstance()
        {
            if (null == Instance)
            {
                Instance = new PhoenixRegisterTestUI();
                Instance.Owner = Application.Current.MainWindow;
            }
            return Instance;
        }
        #endregion
        public void UpdateDisplay(PhoenixRegisterTestModel p_objPhoenixRegisterTestModel)
        {
            this.DataContext = p_objPhoenixRegisterTestModel;
        }
        #endregion
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the close keeps the instance that GetInstance returns showable, since a
            // closed WPF window cannot be reopened.
            e.Cancel = true;
            this.Visibility = System.Windows.Visibility.Collapsed;
        }

    }
}
