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
    }
}
