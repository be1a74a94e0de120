using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.FrameUpload
{
    /// <summary>
    /// Interaction logic for FrameUploadUI.xaml
    /// </summary>
    public partial class FrameUploadUI : UserControl
    {
        public FrameUploadUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the given model
        /// </summary>
        public void UpdateDisplay(FrameUploadModel p_objModel)
        {
            this.DataContext = p_objModel;
        }
    }
}
