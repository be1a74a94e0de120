/*
 * Shows the settings of one data instruction queue entry. UpdateDisplay makes the given
 * PhoenixDataInstructionQueueSetupModel the DataContext, and the view's bindings then read from
 * and write to that model.
 */
using System.Windows;
using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.IQDataConfiguration.IQConfigurtation
{
    /// <summary>
    /// Interaction logic for PhoenixDataInstructionQueueSetupUI.xaml
    /// </summary>
    public partial class PhoenixDataInstructionQueueSetupUI : UserControl
    {
        public PhoenixDataInstructionQueueSetupUI()
        {
            InitializeComponent();
        }

        public void UpdateDisplay(PhoenixDataInstructionQueueSetupModel p_objPhoenixDataInstructionQueueSetupModel)
        {
            this.DataContext = p_objPhoenixDataInstructionQueueSetupModel;
        }
    }
}
