/*
 * Capture-settings view that shows the PhoenixCaptureSetupModel given to UpdateDisplay by making
 * that model its DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.GeneralSettings
{
    public partial class PhoenixCaptureUI : UserControl 
    {
     
        #region Constructor
        public PhoenixCaptureUI()
        {
            InitializeComponent();
        }
        #endregion Constructor

        #region Public Methods
        public void UpdateDisplay(PhoenixCaptureSetupModel p_objPhoenixCaptureSetupModel)
        {
            this.DataContext = p_objPhoenixCaptureSetupModel;
        }
        #endregion  Public Methods

    }
}
