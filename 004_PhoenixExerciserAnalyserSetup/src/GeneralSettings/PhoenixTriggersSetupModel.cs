/*
 * Holds the trigger settings for the tx and rx directions. Each direction has a pattern string,
 * its binary form, a mask string, a display coding, a pattern-enabled flag, and start and stop
 * trigger-action flags whose setters keep them from both being true. The PhoenixTriggersSetupUI
 * edit panels write into these properties from their ValueChanged handlers. GetRepresentationGui
 * and ReInitializeModel push the coding and pattern back into the panels. Serialize writes each
 * property as a child of a "TriggersSetupModel" element, and ReInitializeModel reads the same
 * element names back, so the two lists must stay in step. Traffic start and stop have no effect
 * here.
 */
using System;
using System.Xml.Linq;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixCommonModule;
using Agilent.BRARENIA.SPT.Widgets;

namespace PhoenixExerciserAnalyserSetup.GeneralSettings
{
    public class PhoenixTriggersSetupModel : PhoenixExerciserModelBase
    {
        private PhoenixExerciserModule m_objActiveExerciserModule;
        public PhoenixTriggersSetupModel(PhoenixExerciserModule p_objPhoenixExerciserModule)
        {
            m_objActiveExerciserModule = p_objPhoenixExerciserModule;
        }
         
        /// <summary>
        /// These defaults are the same X strings the UI panels are given when they are constructed.
        /// The binary value starts as all zeros and the mask as all ones.
        /// </summary>
        private string m_strTxPattern = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
        private string m_strTxPatternBinaryValue = "00000000000000000000000000000000";
        private string m_strTxMask = "11111111111111111111111111111111";

        private string m_strRxPattern = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
        private string m_strRxPatternBinaryValue = "00000000000000000000000000000000";
        private string m_strRxMask = "11111111111111111111111111111111";

        /// <summary>
        /// The start and stop flags for one direction are linked: setting either one to true clears
        /// the other through its setter, while setting one to false leaves the other untouched, so
        /// both can be false.
        /// </summary>
        private bool m_bIsTxTriggerInActionStart = false;
        private bool m_bIsRxTriggerInActionStart=false;

        private bool m_bIsTxTriggerInActionStop = false;
        private bool m_bIsRxTriggerInActionStop = false;

        private bool m_bIsTxPatternEnabled = false;
        private bool m_bIsRxPatternEnabled = false;

        private PhoenixTriggersSetupUI m_objTriggersSetupUI;
        #region Properties

        public bool IsTxTriggerInActionStart
        {
            get { return m_bIsTxTriggerInActionStart; }
            set 
            {
                // Stop is cleared through its setter before Start is stored. That setter only
                // clears Start when it receives true, so the calls do not loop. For example, with
                // Stop true, setting Start true calls Stop = false, which stores false and raises
                // its change, and then Start is stored as true.
                if (value == true)
                    IsTxTriggerInActionStop = false;
                m_bIsTxTriggerInActionStart = value;
                OnPropertyChanged("IsTxTriggerInActionStart");
            }
        }

        public bool IsRxTriggerInActionStart
        {
            get { return m_bIsRxTriggerInActionStart; }
            set
            {
                // Same mutual exclusion as the tx pair, applied to rx.
                if (value == true)
                    IsRxTriggerInActionStop = false;
                m_bIsRxTriggerInActionStart = value;
                OnPropertyChanged("IsRxTriggerInActionStart");
            }
        }

        public bool IsTxTriggerInActionStop
        {
            get { return m_bIsTxTriggerInActionStop; }
            set 
            {
                if (value == true)
                    IsTxTriggerInActionStart = false;
                m_bIsTxTriggerInActionStop = value;
                OnPropertyChanged("IsTxTriggerInActionStop");
            }
        }

        public bool IsRxTriggerInActionStop
        {
            get { return m_bIsRxTriggerInActionStop; }
            set
            {
                if (value == true)
                    IsRxTriggerInActionStart = false;
                m_bIsRxTriggerInActionStop = value;
                OnPropertyChanged("IsRxTriggerInActionStop");
            }
        }

        public bool IsTxPatternEnabled
        {
            get { return m_bIsTxPatternEnabled; }
            set
            {
                m_bIsTxPatternEnabled = value;
                OnPropertyChanged("IsTxPatternEnabled");
            }
        }

        public bool IsRxPatternEnabled
        {
            get { return m_bIsRxPatternEnabled; }
            set
            {
                m_bIsRxPatternEnabled = value;
                OnPropertyChanged("IsRxPatternEnabled");
            }
        }

        public string TxPattern
        {
            get { return m_strTxPattern; }
            set
            {
                m_strTxPattern = value;
                OnPropertyChanged("TxPattern");
            }
        }

        public string TxPatternBinaryValue
        {
            get { return m_strTxPatternBinaryValue; }
            set
            {
                m_strTxPatternBinaryValue = value;
                OnPropertyChanged("TxPatternBinaryValue");
            }
        }

        public string TxMask
        {
            get { return m_strTxMask; }
            set
            {
                // Unlike the other setters, this raises no change notification, so bound views are
                // not told when the mask changes.
                m_strTxMask = value;
            }
        }


        public string RxPattern
        {
            get { return m_strRxPattern; }
            set
            {
                m_strRxPattern = value;
                OnPropertyChanged("RxPattern");
            }
        }

        public string RxPatternBinaryValue
        {
            get { return m_strRxPatternBinaryValue; }
            set
            {
                m_strRxPatternBinaryValue = value;
                OnPropertyChanged("RxPatternBinaryValue");
            }
        }

        public string RxMask
        {
            get { return m_strRxMask; }
            set
            {
                // Also raises no change notification, like TxMask.
                m_strRxMask = value;
            }
        }

        /// <summary>
        /// Each field holds the enum's default (zero) member until the UI handler or
        /// ReInitializeModel sets it.
        /// </summary>
        private NUMERIC_VALUE_TEXTBOX_CODING m_nTxDisplayCoding;
        private NUMERIC_VALUE_TEXTBOX_CODING m_nRxDisplayCoding;
        public NUMERIC_VALUE_TEXTBOX_CODING TxDisplayCoding
        {
            get
            {
                return m_nTxDisplayCoding;
            }
            set
            {
                m_nTxDisplayCoding = value;
                OnPropertyChanged("TxDisplayCoding");
            }
        }

        public NUMERIC_VALUE_TEXTBOX_CODING RxDisplayCoding
        {
            get
            {
                return m_nRxDisplayCoding;
            }
            set
            {
                m_nRxDisplayCoding = value;
                OnPropertyChanged("RxDisplayCoding");
            }
        }
        #endregion

        #region Methods

        public override object GetRepresentationGui()
        {            
            // A new view is built on every call, and only the latest one is kept for
            // ReInitializeModel to refresh.
            m_objTriggersSetupUI = new PhoenixTriggersSetupUI();
            
            // UpdateDisplay sets the view's DataContext to this model, which the panels'
            // ValueChanged handlers use to write values back.
            m_objTriggersSetupUI.UpdateDisplay(this);

            if (null != m_objTriggersSetupUI)
            {
                // The display coding is applied before the value, in the same order UpdateDisplay
                // uses.
                m_objTriggersSetupUI.numericTxPattern.DisplayCoding = this.TxDisplayCoding;               
                m_objTriggersSetupUI.numericRxPattern.DisplayCoding = this.RxDisplayCoding; 

                m_objTriggersSetupUI.numericTxPattern.Value = this.TxPattern;
                m_objTriggersSetupUI.numericRxPattern.Value = this.RxPattern;
            }  
            
            return m_objTriggersSetupUI;
        }

        /// <summary>
        /// Trigger settings take no action when traffic starts or stops, so both overrides are
        /// empty.
        /// </summary>
        public override void StartTraffic()
        {
           
        }

        public override void StopTraffic()
        {
            
        }

        public override XElement Serialize(bool p_bSerializeChildren)
        {
            // XElement writes booleans as "true"/"false" and enums by member name, which is what
            // Convert.ToBoolean and Enum.Parse read back. The masks are stored under TxMaskValue
            // and RxMaskValue, not under the property names. When p_bSerializeChildren is false,
            // the null content is ignored.
            XElement objTriggersSetupSetting = new XElement("TriggersSetupModel",
         new XAttribute("Class", this.GetType().Name),
         new XElement("IsTxPatternEnabled", IsTxPatternEnabled),
         new XElement("IsRxPatternEnabled", IsRxPatternEnabled),
         new XElement("TxDisplayCoding", TxDisplayCoding),
         new XElement("RxDisplayCoding", RxDisplayCoding),
         new XElement("TxPattern", TxPattern),
         new XElement("RxPattern", RxPattern),
         new XElement("TxPatternBinaryValue", TxPatternBinaryValue),
         new XElement("RxPatternBinaryValue", RxPatternBinaryValue),
         new XElement("TxMaskValue", TxMask),
         new XElement("RxMaskValue", RxMask),
         new XElement("IsTxTriggerInActionStart", IsTxTriggerInActionStart),
         new XElement("IsTxTriggerInActionStop", IsTxTriggerInActionStop),
         new XElement("IsRxTriggerInActionStart", IsRxTriggerInActionStart),
         new XElement("IsRxTriggerInActionStop", IsRxTriggerInActionStop),
         p_bSerializeChildren ? SerializeChildren() : null);

            return objTriggersSetupSetting;   
        }

        public override void ReInitializeModel(XElement p_xe)
        {
            // Expects the parent of the TriggersSetupModel element, not the element itself.
            XElement xe = p_xe.Element("TriggersSetupModel"); 
            if (null != xe)
            {
                try
                {
                    // If any child element is missing, its .Value throws NullReferenceException.
                    // The catch shows the message, and the properties assigned before the failure
                    // keep their new values.
                    IsTxPatternEnabled = System.Convert.ToBoolean(xe.Element("IsTxPatternEnabled").Value);
                    IsRxPatternEnabled = System.Convert.ToBoolean(xe.Element("IsRxPatternEnabled").Value);
                    TxPattern = xe.Element("TxPattern").Value;
                    RxPattern = xe.Element("RxPattern").Value;
                    
                    TxDisplayCoding = (NUMERIC_VALUE_TEXTBOX_CODING)System.Enum.Parse(typeof(NUMERIC_VALUE_TEXTBOX_CODING), xe.Element("TxDisplayCoding").Value);
                    RxDisplayCoding = (NUMERIC_VALUE_TEXTBOX_CODING)System.Enum.Parse(typeof(NUMERIC_VALUE_TEXTBOX_CODING), xe.Element("RxDisplayCoding").Value);

                    TxPatternBinaryValue = xe.Element("TxPatternBinaryValue").Value;
                    RxPatternBinaryValue = xe.Element("RxPatternBinaryValue").Value;

                    TxMask = xe.Element("TxMaskValue").Value;
                    RxMask = xe.Element("RxMaskValue").Value;

                    // The start and stop flags are loaded through the linked setters. For example,
                    // with saved start true and stop false, start clears stop, and the later stop
                    // = false leaves start true. If both were saved as true, the later stop
                    // assignment wins and start ends false.
                    IsTxTriggerInActionStart = System.Convert.ToBoolean(xe.Element("IsTxTriggerInActionStart").Value);
                    IsTxTriggerInActionStop = System.Convert.ToBoolean(xe.Element("IsTxTriggerInActionStop").Value);
                    IsRxTriggerInActionStart = System.Convert.ToBoolean(xe.Element("IsRxTriggerInActionStart").Value);
                    IsRxTriggerInActionStop = System.Convert.ToBoolean(xe.Element("IsRxTriggerInActionStop").Value);       

                    // Only the most recently built view is refreshed. If no view exists yet, the
                    // loaded values reach the panels when GetRepresentationGui next runs.
                    if (null != m_objTriggersSetupUI)
                    {
                        m_objTriggersSetupUI.numericTxPattern.DisplayCoding = this.TxDisplayCoding;
                        m_objTriggersSetupUI.numericRxPattern.DisplayCoding = this.RxDisplayCoding; 

                        m_objTriggersSetupUI.numericTxPattern.Value = this.TxPattern;
                        m_objTriggersSetupUI.numericRxPattern.Value = this.RxPattern;
                    }
                }
                
                catch (Exception ex)
                {
                    // Load errors are shown in a message box, not rethrown to the caller.
                    System.Windows.MessageBox.Show(ex.Message);
                }
            }
            else
            {
                System.Windows.MessageBox.Show("Cant't Reload PhoenixGeneralSettings. Did not Find TriggersSetupModel Element in XML file.");
            }
        }

        #endregion
    }
}
