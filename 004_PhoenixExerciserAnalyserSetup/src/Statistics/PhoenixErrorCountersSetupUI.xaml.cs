using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.Statistics
{
    /// <summary>
    /// Interaction logic for PhoenixErrorCountersSetupUI.xaml
    /// </summary>
    public partial class PhoenixErrorCountersSetupUI : UserControl
    {
        public PhoenixErrorCountersSetupUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the given model
        /// </summary>
        public void UpdateDiplsay(PhoenixErrorCountersSetupModel p_objModel)
        {
            this.DataContext = p_objModel;
        }
    }
}
