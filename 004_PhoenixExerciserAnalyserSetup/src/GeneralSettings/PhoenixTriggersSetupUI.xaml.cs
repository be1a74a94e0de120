/*
 * Hosts two NumericValueEditPanel controls, one for the tx trigger pattern and one for rx, inside
 * the FlowLayoutPanel children of wfhDate and wfhDate1. Each panel takes 32 significant bits and
 * accepts mask characters. A model is attached through UpdateDisplay, which sets DataContext and
 * copies coding and pattern into the panels. From then on, each panel's ValueChanged handler
 * copies its value, coding, binary value and mask back into the model taken from DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using Agilent.BRARENIA.SPT.Widgets;



using System.Windows.Controls.Primitives;
using PhoenixCommonModule;
using System;

namespace PhoenixExerciserAnalyserSetup.GeneralSettings
{
    /// <summary>
    /// Interaction logic for PhoenixTriggersSetupUI.xaml
    /// </summary>
    public partial class PhoenixTriggersSetupUI : UserControl
    {
        /// <summary>
        /// Public so the model can set the coding and value directly when it builds or reloads the
        /// view.
        /// </summary>
        public NumericValueEditPanel numericTxPattern;
        public NumericValueEditPanel numericRxPattern; 
        public PhoenixTriggersSetupUI()
        {
            InitializeComponent();                                 
            
            // If either host child is not a FlowLayoutPanel, the cast gives null and Add throws.
            // The message is shown and construction continues, so a panel may be left unset.
            try
            {
                System.Windows.Forms.FlowLayoutPanel txFlowPanel = this.wfhDate.Child as System.Windows.Forms.FlowLayoutPanel; 
                numericTxPattern = new NumericValueEditPanel();                
                numericTxPattern.Name = "TxPattern"; 
                numericTxPattern.SignificantBits = 32;
                numericTxPattern.SupportsMaskChars = true; 
                numericTxPattern.ShowCalculatorButton = true; 
                numericTxPattern.ShowDisplayCodingButton = false;
                numericTxPattern.Value = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
                numericTxPattern.Width = 260;
                // Subscribed before the panel is added, so edits made after construction reach the
                // model.
                numericTxPattern.ValueChanged += new System.EventHandler(numericTxPattern_ValueChanged); 
                txFlowPanel.Controls.Add(numericTxPattern);


                System.Windows.Forms.FlowLayoutPanel rxFlowPanel = this.wfhDate1.Child as System.Windows.Forms.FlowLayoutPanel; 
                numericRxPattern = new NumericValueEditPanel();                
                numericRxPattern.Name = "RxPattern"; 
                numericRxPattern.SignificantBits = 32;
                numericRxPattern.SupportsMaskChars = true;
                numericRxPattern.ShowCalculatorButton = true; 
                numericRxPattern.ShowDisplayCodingButton = false;
                numericRxPattern.Value = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
                numericRxPattern.Width = 260;
                numericRxPattern.ValueChanged += new System.EventHandler(numericRxPattern_ValueChanged); 
                rxFlowPanel.Controls.Add(numericRxPattern); 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void numericRxPattern_ValueChanged(object Sender, EventArgs args)
        {
            // Values are copied only when the sender is a NumericValueTextBox. DataContext must
            // already hold a PhoenixTriggersSetupModel, which UpdateDisplay sets.
            NumericValueTextBox numericRxPattern = Sender as NumericValueTextBox; 
            PhoenixTriggersSetupModel objTriggerSetupModel = this.DataContext as PhoenixTriggersSetupModel;
            if (numericRxPattern != null)
            {
                objTriggerSetupModel.RxPattern = numericRxPattern.Value;
                objTriggerSetupModel.RxDisplayCoding = numericRxPattern.DisplayCoding;
                objTriggerSetupModel.RxPatternBinaryValue = numericRxPattern.BinaryValue;
                // The panel's mask byte array is converted to a string, which is how the model
                // stores and serializes the mask.
                objTriggerSetupModel.RxMask = PhoenixCommonSupport.ByteArrayToString(numericRxPattern.MaskArray);
            }

        }
        public void numericTxPattern_ValueChanged(object Sender, EventArgs args)
        {
            NumericValueTextBox numericTxPattern = Sender as NumericValueTextBox; 
            PhoenixTriggersSetupModel objTriggerSetupModel = this.DataContext as PhoenixTriggersSetupModel;

            if (numericTxPattern != null)
            {
                objTriggerSetupModel.TxPattern = numericTxPattern.Value;
                objTriggerSetupModel.TxDisplayCoding = numericTxPattern.DisplayCoding;
                objTriggerSetupModel.TxPatternBinaryValue = numericTxPattern.BinaryValue;
                // Same copy as for rx: value, display coding, binary value and mask all come from
                // the panel.
                objTriggerSetupModel.TxMask = PhoenixCommonSupport.ByteArrayToString(numericTxPattern.MaskArray);
            }
        }


        public void UpdateDisplay(PhoenixTriggersSetupModel p_objPhoenixTriggersSetupModel)
        {
            // DataContext is assigned first because the ValueChanged handlers read the model from
            // it.
            this.DataContext = p_objPhoenixTriggersSetupModel;
            numericTxPattern.DisplayCoding = p_objPhoenixTriggersSetupModel.TxDisplayCoding;
            numericTxPattern.Value = p_objPhoenixTriggersSetupModel.TxPattern;

            numericRxPattern.DisplayCoding = p_objPhoenixTriggersSetupModel.RxDisplayCoding;
            numericRxPattern.Value = p_objPhoenixTriggersSetupModel.RxPattern;
        }
    }
}
