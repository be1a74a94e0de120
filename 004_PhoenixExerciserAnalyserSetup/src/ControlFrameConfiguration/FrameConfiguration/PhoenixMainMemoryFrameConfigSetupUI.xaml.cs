/*
 * Hosts a tree of control frame vectors backed by a main memory frame configuration model, and
 * sends drops and clicks on that tree to the model. UpdateDisplay must run first, because every
 * handler reads the model back from DataContext. Drops add frames, clicks record the selected
 * vector in the model, and a double-click opens the editor for that selection.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Agilent.M9252A.CommunicationMgr;


namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration
{
    /// <summary>
    /// Interaction logic for PhoenixMainMemoryFrameConfigSetupUI.xaml
    /// </summary>
    public partial class PhoenixMainMemoryFrameConfigSetupUI : UserControl
    {
        public PhoenixMainMemoryFrameConfigSetupUI()
        {
            InitializeComponent();
        }

        public void UpdateDisplay(PhoenixMainMemoryFrameConfigSetupModel p_objPhoenixMainMemoryFrameConfigSetupModel)
        {
            this.DataContext = p_objPhoenixMainMemoryFrameConfigSetupModel;
            // The tree shows the model's vector list, while bindings in the markup resolve against
            // the model itself.
            this.cntrlFrameTreeView.ItemsSource = p_objPhoenixMainMemoryFrameConfigSetupModel.lstInstructionSpecificControlFrameVectorsUI;
        }


        private void cntrlFrameTreeView_Drop(object sender, DragEventArgs e) 
        {
            // Drops carrying any other payload type are ignored.
            if (e.Data.GetDataPresent(typeof(ConfiguredFrames)))
            {
                // A new frame is built from the dropped one, and its serial number is cleared
                // before the model adds it.
                ConfiguredFrames objCntrlFrameToAdd = new ConfiguredFrames((ConfiguredFrames)e.Data.GetData(typeof(ConfiguredFrames)));
                objCntrlFrameToAdd.CntrlFrameSerialNumber = string.Empty;

                ((PhoenixMainMemoryFrameConfigSetupModel)this.DataContext).AddControlPacketToVectorList(objCntrlFrameToAdd);
            }
        }

        private void cntrlFrameTreeView_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e) 
        {
            PhoenixControlFrameVector objSelectedTreeViewItem = (PhoenixControlFrameVector)(sender as TreeView).SelectedItem;
            // Right-clicking with nothing selected leaves the earlier selection in place and does
            // not show the menu.
            if(objSelectedTreeViewItem != null)
            {
                ((PhoenixMainMemoryFrameConfigSetupModel)this.DataContext).SelectedCntrlFrameVector =  objSelectedTreeViewItem;
                cntrlFrameContextMenu.Visibility = Visibility.Visible;
            }
        }

        private void cntrlFrameTreeView_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) 
        {
            PhoenixControlFrameVector objSelectedTreeViewItem = (PhoenixControlFrameVector)(sender as TreeView).SelectedItem;
            if(objSelectedTreeViewItem != null)
            {
                ((PhoenixMainMemoryFrameConfigSetupModel)this.DataContext).SelectedCntrlFrameVector = objSelectedTreeViewItem;
            }
        }

        private void cntrlFrameTreeView_MouseDoubleClick(object sender, MouseButtonEventArgs e) 
        {
            PhoenixMainMemoryFrameConfigSetupModel objCntrlFrameEditorUIModel = (this.DataContext as PhoenixMainMemoryFrameConfigSetupModel);
            // The editor opens only if a left or right click has already recorded a vector.
            if (objCntrlFrameEditorUIModel.SelectedCntrlFrameVector != null) 
            {
                objCntrlFrameEditorUIModel.LaunchFrameEdtiorUIOnClick();
            }
        }
    }
}
