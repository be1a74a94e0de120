/*
 * Shows the IQ data setup view. UpdateDisplay sets the given PhoenixIQDataSetupModel as
 * DataContext. Until it is called, bindings resolve against whatever DataContext the parent passes
 * down.
 */
using System.Windows;
using System.Windows.Controls;
using PhoenixExerciserAnalyserSetup.IQDataConfig;

namespace PhoenixExerciserAnalyserSetup.IQDataConfiguration
{
    /// <summary>
    /// Interaction logic for PhoenixIQDataSetupUI.xaml
    /// </summary>
    public partial class PhoenixIQDataSetupUI : UserControl
    {
        public PhoenixIQDataSetupUI()
        {
            InitializeComponent();
        }

        public void UpdateDisplay(PhoenixIQDataSetupModel p_objPhoenixIQDataSetupModel)
        {
            this.DataContext = p_objPhoenixIQDataSetupModel;
        }
    }
}
