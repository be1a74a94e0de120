using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.GPIOConfiguration
{
    /// <summary>
    /// Interaction logic for PhoenixGpioSetupUI.xaml
    /// </summary>
    public partial class PhoenixGpioSetupUI : UserControl
    {
        public PhoenixGpioSetupUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the given model
        /// </summary>
        public void UpdateDisplay(PhoenixGpioSetupModel p_objModel)
        {
            this.DataContext = p_objModel;
        }
    }
}
