using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.Sequencer
{
    /// <summary>
    /// Interaction logic for PhoenixSequencerSetupUI.xaml
    /// </summary>
    public partial class PhoenixSequencerSetupUI : UserControl
    {
        public PhoenixSequencerSetupUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the given model
        /// </summary>
        public void UpdateDisplay(PhoenixSequencerSetupModel p_objModel)
        {
            this.DataContext = p_objModel;
        }
    }
}
