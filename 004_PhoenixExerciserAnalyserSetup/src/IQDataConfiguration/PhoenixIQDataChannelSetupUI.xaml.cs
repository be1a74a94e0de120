/*
 * Shows the data channel setup view. UpdateDisplay sets the given PhoenixDataChannelSetupModel as
 * DataContext, so every binding in the view resolves against that model.
 */
using System.Windows;
using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.IQDataConfiguration
{
    /// <summary>
    /// Interaction logic for PhoenixIQDataChannelSetupUI.xaml
    /// </summary>
    public partial class PhoenixIQDataChannelSetupUI : UserControl
    {
        public PhoenixIQDataChannelSetupUI()
        {
            InitializeComponent();
        }

        public void UpdateDisplay(PhoenixDataChannelSetupModel p_objPhoenixDataChannelSetupModel)
        {
            this.DataContext = p_objPhoenixDataChannelSetupModel;
        }
    }
}
