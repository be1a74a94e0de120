/*
 * User control whose display is refreshed by handing it a setup model, which becomes its data
 * context so the XAML bindings read their values from that model.
 */
using System.Windows;
using System.Windows.Controls;


using Agilent.Cdf.Api;

#region User Defined Namespaces
using PhoenixCommonModule;
#endregion

namespace PhoenixExerciserAnalyserSetup.VSASetup
{
    /// <summary>
    /// Interaction logic for PhoenixVsaSetupUI.xaml
    /// </summary>
    public partial class PhoenixVsaSetupUI : UserControl
    {
        #region Constructor
        public PhoenixVsaSetupUI()
        {
            InitializeComponent();
        }
        #endregion

        #region Interface
        public void UpdateDisplay(PhoenixVsaSetupModel p_objPhoenixVsaSetupModel)
        {
            // Replacing DataContext makes every binding that inherits it re-evaluate against the
            // new model, so each call fully switches what the control shows.
            DataContext = p_objPhoenixVsaSetupModel;
        }
        #endregion
    }
}
