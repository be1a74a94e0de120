/*
 * Keeps one exerciser's capture settings: two Tx disable flags and Tx/Rx skew times, which start
 * at 2. Each setter raises a property-changed notification. Serialize writes the values as XML,
 * with the flags stored as integers. ReInitializeModel loads them from a saved settings element,
 * and ReloadChildModelsFrmHWSettings loads them from the hardware configuration of a link. Both
 * loaders go through UpdateControlsFromXml.
 */
using System;
using System.Windows;
using System.Xml.Linq;
using Agilent.M9252A.CommunicationMgr;
using PhoenixCommonModule;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixExerciserAnalyserSetup.LicenseInstallerUI;

namespace PhoenixExerciserAnalyserSetup.GeneralSettings
{
    public class PhoenixCaptureSetupModel : PhoenixExerciserModelBase
    {        
        private PhoenixExerciserModule m_objActiveExerciserModule;

        private bool m_bIsStoreTxDisable = false;
        private bool m_bIsTxCaptureDisable = false;

        /// <summary>
        /// The starting value of 2 is the same fallback UpdateControlsFromXml uses when a skew
        /// value does not parse.
        /// </summary>
        private int m_nTxSkewTime = 2;
        private int m_nRxSkewTime = 2;

        public PhoenixCaptureSetupModel(PhoenixExerciserModule p_objPhoenixExerciserModule)
        {
            m_objActiveExerciserModule = p_objPhoenixExerciserModule;
        }


        public override object GetRepresentationGui()
        {
            PhoenixCaptureUI captureUi = new PhoenixCaptureUI();           
            // The new view gets this model so it can show the current values.
            captureUi.UpdateDisplay(this);
            return captureUi;
        }

        public bool IsStoreTxDisable 
        {
            get { return this.m_bIsStoreTxDisable; }
            set 
            {
                this.m_bIsStoreTxDisable = value;
                OnPropertyChanged("IsStoreTxDisable");
            }
        }

        public bool IsTxCaptureDisable
        {
            get { return this.m_bIsTxCaptureDisable; }
            set
            {
                this.m_bIsTxCaptureDisable = value;
                OnPropertyChanged("IsTxCaptureDisable");
            }
        }

        public int TxSkewTime
        {
            get { return this.m_nTxSkewTime; }
            set
            {
                this.m_nTxSkewTime = value;
                OnPropertyChanged("TxSkewTime");
            }
        }

        public int RxSkewTime
        {
            get { return this.m_nRxSkewTime; }
            set
            {
                this.m_nRxSkewTime = value;
                OnPropertyChanged("RxSkewTime");
            }
        }

        public override XElement Serialize(bool p_bSerializeChildren)
        {
            // The root name must match the one ReInitializeModel looks up. When
            // p_bSerializeChildren is false the null content is skipped, so no child element is
            // added.
            XElement captureXml = new XElement("CaptureSettingsSetupModel",
                new XAttribute("Class", this.GetType().Name),
                new XElement("IsStoreTxDisable", PhoenixCommonSupport.BoolToIntConversion(IsStoreTxDisable)),
                new XElement("IsTxCaptureDisable", PhoenixCommonSupport.BoolToIntConversion(IsTxCaptureDisable)),
                new XElement("TxSkewTime", TxSkewTime),
                new XElement("RxSkewTime", RxSkewTime),
                (p_bSerializeChildren) ? SerializeChildren() : null
            );
            return captureXml;
        }
        public override void ReInitializeModel(XElement p_xe)
        {
            // If the saved XML has no such child, getElement is null and every setting keeps its
            // current value.
            XElement getElement = p_xe.Element("CaptureSettingsSetupModel");
            
            UpdateControlsFromXml(getElement);
        }

        public override void ReloadChildModelsFrmHWSettings(int p_nLinkHandle)
        {            
            try
            {
                // This element is passed as is, so the hardware configuration must hold the
                // setting elements directly under it.
                XElement getElement = PhoenixCommunicationMgr.GetInstance().GetHardwareConfiguration(p_nLinkHandle);
                UpdateControlsFromXml(getElement);               
            }
            catch(Exception ex)
            {
                // A failure here is reported and leaves the settings unchanged.
                PhoenixCommonSupport.ShowError(ex.Message);
            }
        }

        private void UpdateControlsFromXml(XElement getElement)
        {
            int nValue = 0;
            if (getElement != null)
            {
                try
                {
                    nValue = 0;
                    // A failed TryParse leaves 0, so "abc" reads as false, while any nonzero value
                    // such as "5" reads as true. A missing element throws, and the catch below
                    // reports it.
                    int.TryParse(getElement.Element("IsStoreTxDisable").Value, out nValue);
                    IsStoreTxDisable = Convert.ToBoolean(nValue);

                    nValue = 0;
                    int.TryParse(getElement.Element("IsTxCaptureDisable").Value, out nValue);
                    IsTxCaptureDisable = Convert.ToBoolean(nValue);

                    nValue = 2;
                    // TryParse overwrites the preset 2 with 0 on failure, so the branch puts 2
                    // back. For example, an empty value gives 2.
                    if (!int.TryParse(getElement.Element("TxSkewTime").Value, out nValue))
                        nValue = 2;
                    TxSkewTime = nValue;

                    nValue = 2;
                    if (!int.TryParse(getElement.Element("RxSkewTime").Value, out nValue))
                        nValue = 2;
                    RxSkewTime = nValue;
                }
                catch (Exception ex)
                {
                    // Settings assigned before the failing element keep their new values, and the
                    // later ones stay as they were.
                    MessageBox.Show(ex.Message);
                }
            }
        }
    }
}
