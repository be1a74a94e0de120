using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.Sequencer.SequencerSubModels
{
    /// <summary>
    /// Interaction logic for PhoenixSequencerSubSetupUI.xaml
    /// </summary>
    public partial class PhoenixSequencerSubSetupUI : UserControl
    {
        public PhoenixSequencerSubSetupUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the given model
        /// </summary>
        public void UpdateDisplay(PhoenixSequencerSubSetupModel p_objModel)
        {
            this.DataContext = p_objModel;
        }
    }
}
