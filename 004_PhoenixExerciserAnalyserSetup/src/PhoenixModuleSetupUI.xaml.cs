/*
 * WPF user control that shows a PhoenixModuleSetup: UpdateDisplay makes the object the DataContext
 * for the control's XAML bindings.
 */
using System.Windows;
using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup
{
    /// <summary>
    /// Interaction logic for PhoenixModuleSetupUI.xaml
    /// </summary>
    public partial class PhoenixModuleSetupUI : UserControl
    {
        public PhoenixModuleSetupUI()
        {
            InitializeComponent();
        }

        public void UpdateDisplay(PhoenixModuleSetup p_objPhoenixModuleSetup)
        {
            // Setting DataContext points the bindings at the new object.
            DataContext = p_objPhoenixModuleSetup;
        }
    }
}
