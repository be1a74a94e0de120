/*
 * A view for one instruction queue entry, whose fields bind to the model that UpdateDisplay
 * assigns as DataContext: the loop count is editable, while the instruction name and total time
 * gap are read-only.
 */
using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration
{
    /// <summary>
    /// Interaction logic for PhoenixControlFrameInstructionQueueSetupUI.xaml
    /// </summary>
    public partial class PhoenixControlFrameInstructionQueueSetupUI : UserControl
    {
        #region Constructor
        public PhoenixControlFrameInstructionQueueSetupUI()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Members
        public void UpdateDisplay(PhoenixControlFrameInstructionQueueSetupModel p_objPhoenixControlFrameInstructionQueueSetupModel)
        {
            this.DataContext = p_objPhoenixControlFrameInstructionQueueSetupModel;
        }
        
        #endregion
    }
}
