/*
 * Shows one data channel's setup: UpdateDisplay sets the PhoenixDataChannelSetupModel passed to it
 * as the DataContext, so the child controls take that model as their binding source.
 */
using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.IQDataConfig.IQConfig
{
    /// <summary>
    /// Interaction logic for PhoenixIQDataChannelSetupUI.xaml
    /// </summary>
    public partial class PhoenixIQDataChannelSetupUI : UserControl
    {
        public PhoenixIQDataChannelSetupUI()
        {
            // Builds the two channel labels and the apply button from the XAML, so this call must
            // run before any of them is used.
            InitializeComponent();
        }

        /// <summary>
        /// using this method to set the model to the Data context and display the values as per the instance
        /// </summary>
        /// <param name="p_objPhoenixDataChannelSetupModel">instance of the model</param>
        public void UpdateDisplay(PhoenixDataChannelSetupModel p_objPhoenixDataChannelSetupModel)
        {            
            // Each call replaces the whole binding source, so the view always shows the model
            // passed most recently.
            this.DataContext = p_objPhoenixDataChannelSetupModel;
        }
    }
}
