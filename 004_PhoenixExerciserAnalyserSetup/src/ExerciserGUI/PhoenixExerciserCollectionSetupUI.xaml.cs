/*
 * A WPF user control that holds the exerciser control panel's menus, module-page buttons and
 * status grid. Its only logic is to take a collection-setup model as its data context.
 */
using PhoenixExerciserAnalyserSetup.ConnectionSetup;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Visibility = System.Windows.Visibility;
using Window = System.Windows.Window;
using RadioButton = System.Windows.Controls.RadioButton;
using ComboBox = System.Windows.Controls.ComboBox;



namespace PhoenixExerciserAnalyserSetup.ExerciserGUI
{
    /// <summary>
    /// Interaction logic for PhoenixExerciserCollectionSetupUI.xaml
    /// </summary>
    public partial class PhoenixExerciserCollectionSetupUI : UserControl
    {
        public PhoenixExerciserCollectionSetupUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Update the display.
        /// </summary>
        /// <param name="p_objPhoenixExerciserCollectionSetupModel">
        /// The model.</param>
        public void UpdateDisplay(PhoenixExerciserCollectionSetupModel
                                    p_objPhoenixExerciserCollectionSetupModel)
        {
            // Replacing the data context rebinds every binding under this control to the given
            // model at once. Passing null leaves those bindings with no source.
            this.DataContext = p_objPhoenixExerciserCollectionSetupModel;
        }

        private PhoenixExerciserCollectionSetupModel Model
        {
            get { return (PhoenixExerciserCollectionSetupModel)this.DataContext; }
        }

        private void openMenuItem_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlgOpen = new Microsoft.Win32.OpenFileDialog { Filter = "Configuration (*.xml)|*.xml" };
            if (dlgOpen.ShowDialog(Window.GetWindow(this)) == true)
            {
                Model.OpenConfiguration(dlgOpen.FileName);
            }
        }

        private void saveMenuItem_Click(object sender, RoutedEventArgs e)
        {
            Model.SaveConfiguration();
        }

        private void saveAsMenuItem_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dlgSave = new Microsoft.Win32.SaveFileDialog { Filter = "Configuration (*.xml)|*.xml" };
            if (dlgSave.ShowDialog(Window.GetWindow(this)) == true)
            {
                Model.SaveConfigurationAs(dlgSave.FileName);
            }
        }

        private void exitMenuItem_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult eAnswer = MessageBox.Show(PhoenixCommonModule.PhoenixCommonSupport.STR_MSG_SAVE_CONFIG, "Exit", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            if (eAnswer == MessageBoxResult.Cancel)
            {
                return;
            }
            if (eAnswer == MessageBoxResult.Yes)
            {
                Model.SaveConfiguration();
            }
            Model.CloseSession();
            Application.Current.Shutdown();
        }
    }
}
