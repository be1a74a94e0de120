/*
 * Shows the send-immediate vector list of a PhoenixSendImmediateMemoryFrameConfigSetupModel and
 * passes list events on to that model. UpdateDisplay binds the model as DataContext and its
 * lstSendImmediateVectors as the list's items. The drop, selection and double-click handlers cast
 * DataContext back to that model, so UpdateDisplay must run before any of them fires.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration
{
    /// <summary>
    /// Interaction logic for PhoenixSendImmediateMemoryFrameConfigSetupUI.xaml
    /// </summary>
    public partial class PhoenixSendImmediateMemoryFrameConfigSetupUI : UserControl
    {
        public PhoenixSendImmediateMemoryFrameConfigSetupUI()
        {
            InitializeComponent();
        }

        public void UpdateDisplay(PhoenixSendImmediateMemoryFrameConfigSetupModel p_objPhoenixSendImmediateMemoryFrameConfigSetupModel)
        {
            this.DataContext = p_objPhoenixSendImmediateMemoryFrameConfigSetupModel;
            this.siFrameListBox.ItemsSource = p_objPhoenixSendImmediateMemoryFrameConfigSetupModel.lstSendImmediateVectors;
        }

        private void siFrameListBox_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ConfiguredFrames)))
            {
                // Only data offered as a ConfiguredFrames is taken; a new ConfiguredFrames built
                // from the dragged one goes to AddSIPacketToVectorList, and any other drop does
                // nothing.
                ConfiguredFrames objSIFrameToAdd = new ConfiguredFrames((ConfiguredFrames)e.Data.GetData(typeof(ConfiguredFrames)));
                ((PhoenixSendImmediateMemoryFrameConfigSetupModel)this.DataContext).AddSIPacketToVectorList(objSIFrameToAdd);
            }
        }

        private void siFrameListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PhoenixSendImmediateVector objSelectedVector = siFrameListBox.SelectedItem as PhoenixSendImmediateVector;
            // A cleared selection gives null here and leaves SelectedSIVector at the vector chosen
            // last.
            if (objSelectedVector != null)
            {
                ((PhoenixSendImmediateMemoryFrameConfigSetupModel)this.DataContext).SelectedSIVector = objSelectedVector;
            }
        }

        private void siFrameListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            PhoenixSendImmediateMemoryFrameConfigSetupModel objModel = this.DataContext as PhoenixSendImmediateMemoryFrameConfigSetupModel;
            // The editor opens only once a vector has been selected through the selection handler.
            if (objModel.SelectedSIVector != null)
            {
                objModel.LaunchSIFrameEdtiorUIOnClick();
            }
        }
    }
}
