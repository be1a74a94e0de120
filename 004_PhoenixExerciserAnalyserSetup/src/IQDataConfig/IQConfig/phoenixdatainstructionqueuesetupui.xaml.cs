/*
 * Shows one instruction queue's settings: after construction, UpdateDisplay hands the view a
 * PhoenixDataInstructionQueueSetupModel, and the child controls read from it through the inherited
 * DataContext.
 */
using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.IQDataConfig.IQConfig
{
    /// <summary>
    /// Interaction logic for PhoenixDataInstructionQueueSetupUI.xaml
    /// </summary>
    public partial class PhoenixDataInstructionQueueSetupUI : UserControl
    {
        public PhoenixDataInstructionQueueSetupUI()
        {
            // Loads the XAML and creates the named labels, text boxes and combo box, which exist
            // only after this call.
            InitializeComponent();
        }

        /// <summary>
        /// using this method to set the model to the Data context and display the values as per the instance
        /// </summary>
        /// <param name="p_objPhoenixDataInstructionQueueSetupModel">instance of the model</param>
        public void UpdateDisplay(PhoenixDataInstructionQueueSetupModel p_objPhoenixDataInstructionQueueSetupModel)
        {
            // Replacing the DataContext rebinds every child to the new model at once, and passing
            // null leaves the bindings with no source.
            this.DataContext = p_objPhoenixDataInstructionQueueSetupModel;
        }
    }
}
