/*
 * WPF code-behind for the control-frame setup view; UpdateDisplay supplies the model that its XAML
 * bindings read.
 */
using PhoenixCommonModule;
using System.Windows;
using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration
{
    /// <summary>
    /// Interaction logic for PhoenixControlFramesSetpUI.xaml
    /// </summary>
    public partial class PhoenixControlFramesSetpUI : UserControl
    {
        public PhoenixControlFramesSetpUI()
        {
            InitializeComponent();
        }
        public void UpdateDisplay(PhoenixControlFramesSetupModel p_objPhoenixControlFramesSetupModel)
        {
            // Setting DataContext rebinds the view to this model; a null argument leaves the
            // bindings with no source.
            this.DataContext = p_objPhoenixControlFramesSetupModel;
        }
    }
}
