/*
 * Hosts the IQ data and instruction queue setup view. Its controls get their values through data
 * binding once UpdateDisplay sets a PhoenixTrafficFlowSetupModel as the DataContext. Besides that,
 * the code-behind only stops selection changes from bubbling further.
 */
using System.Windows;
using System.Windows.Controls;
using PhoenixExerciserAnalyserSetup.IQDataConfiguration;

namespace PhoenixExerciserAnalyserSetup.IQDataConfig.IQConfig
{
    /// <summary>
    /// Interaction logic for PhoenixTrafficFlowSetupUI.xaml
    /// </summary>
    public partial class PhoenixTrafficFlowSetupUI : UserControl
    {
        public PhoenixTrafficFlowSetupUI()
        {
            InitializeComponent();
        }

        public void UpdateDisplay(PhoenixTrafficFlowSetupModel p_objPhoenixTrafficFlowSetupModel)
        {
            // Child elements inherit the DataContext, so one call rebinds the whole view, and a
            // later call switches it to another model.
            this.DataContext = p_objPhoenixTrafficFlowSetupModel;
        }

        private void IqFileCmbBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a bubbling routed event. Marking it handled keeps this selection
            // from reaching SelectionChanged handlers on enclosing elements.
            e.Handled = true;
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
        }

        private void dlcNumberCmbBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
        }

        private void iqPairsTxtBox_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

    }
}
