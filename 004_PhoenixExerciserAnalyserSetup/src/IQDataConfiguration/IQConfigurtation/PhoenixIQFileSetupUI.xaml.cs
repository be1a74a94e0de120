/// File          : PhoenixIQFileSetupUI.xaml.cs
/// Description   : This is the controller or code behind class for IQ Data Configuration UI
/// Revision      : 1.0.0
/// Notes         :This file contains create IQ file UI related functions
/// ---------------------------------------------------------------------------------
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using PhoenixCommonModule;

namespace PhoenixExerciserAnalyserSetup.IQDataConfiguration.IQConfigurtation
{
    /// <summary>
    /// Interaction logic for PhoenixIQFileSetupUI.xaml
    /// </summary>
    public partial class PhoenixIQFileSetupUI : System.Windows.Controls.UserControl
    {
        #region public_constructors

        /// <summary>
        /// Method name  : PhoenixIQFileSetupUI()
        /// Description  : Initializes a new instance of the <see cref="PhoenixIQFileSetupUI"/> class.
        /// </summary>
        /// <returns>void</returns>
        public PhoenixIQFileSetupUI()
        {
            InitializeComponent();
           
        }
        #endregion
        #region public_methods
        /// <summary>
        /// Method name  : UpdateDisplay()
        /// Description  : This function updates PhoenixIQFileSetup model to the UI
        /// </summary>
        /// <param name="p_objPhoenixIQFileSetupModel">PhoenixIQFileSetup State model</param>
        /// <returns>void</returns>
        public void UpdateDisplay(PhoenixIQFileSetupModel p_objPhoenixIQFileSetupModel)
        {
            this.DataContext = p_objPhoenixIQFileSetupModel;
        }
        #endregion
        #region Event Handler
        /// <summary>
        /// Method name  : subFamilyCmbBox_SelectionChanged
        /// Description  : TThis function will trigger when you will make any changes in the Subfamily change.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">The event data reports that the COMBO box  SelectionChanged event occurred.</param>
        /// <returns>void</returns>
        private void subFamilyCmbBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
        }
        /// <summary>
        /// This function  ignores the event indicated by the Handled property
        /// </summary>
        /// <param name="sender">object representing this class</param>
        /// <param name="e">Parameter LIST SELECTION CHANGE EVENT</param>
        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            e.Handled = true;
        }
        #endregion
    }
}
