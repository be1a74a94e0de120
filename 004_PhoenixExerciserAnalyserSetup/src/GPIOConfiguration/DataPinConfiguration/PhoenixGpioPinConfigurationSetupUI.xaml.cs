/*
 * WPF code-behind for the GPIO data-pin setup view; the XAML layout loads on construction, and
 * UpdateDisplay chooses which model its bindings show.
 */
using PhoenixCommonModule;
using System.Windows;
using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.GPIOConfiguration.DataPinConfiguration
{
    /// <summary>
    /// Interaction logic for PhoenixGpioPinConfigurationSetupUI.xaml
    /// </summary>
    public partial class PhoenixGpioPinConfigurationSetupUI : UserControl
    {
       public PhoenixGpioPinConfigurationSetupUI()
        {
            InitializeComponent();
        }
       public void UpdateDisplay(PhoenixGpioPinConfigurationSetupModel p_objPhoenixGpioPinConfigurationSetupModel)
       {
           // Each call swaps the binding source, so the view shows whichever model was passed
           // last.
           this.DataContext = p_objPhoenixGpioPinConfigurationSetupModel;
       }
   }
}
