using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.Statistics
{
    /// <summary>
    /// Interaction logic for PhoenixAnalyzerSetupUI.xaml
    /// </summary>
    public partial class PhoenixAnalyzerSetupUI : UserControl
    {
        public PhoenixAnalyzerSetupUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the given model
        /// </summary>
        public void UpdateDisplay(PhoenixAnalyzerStatsSetupModel p_objModel)
        {
            this.DataContext = p_objModel;
        }
    }
}
