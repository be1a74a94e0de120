/*
 * Keeps each link setting of one link as an integer in a dictionary keyed by field name, with
 * typed properties in front of it. Each property passes its own name through CallerMemberName to
 * GetField and SetField, so that name is the dictionary key, and SetField raises the change
 * notification under it. Serialize writes one element per field in m_arrLinkFields order.
 * ReInitializeModel and ReloadChildModelsFrmHWSettings both feed UpdateControlsFromXml, which
 * takes each integer field it finds and leaves the rest alone.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Agilent.M9252A.CommunicationMgr;
using PhoenixCommonModule;
using PhoenixExerciserAnalyserSetup.Base;

namespace PhoenixExerciserAnalyserSetup.GeneralSettings
{
    /// <summary>
    /// Link properties of a link: clock and interface, lanes, speed, modes, transmission and sync settings.
    /// Every field is an integer on the hardware; flags are 0 or 1 and modes their enum values.
    /// </summary>
    public class PhoenixLinkSetupModel : PhoenixExerciserModelBase
    {
        #region Private Variables

        /// <summary>
        /// The link fields, in the order they are saved
        /// </summary>
        private static readonly string[] m_arrLinkFields =
        {
            PhoenixCommonSupport.STR_LINK_MODEL_REF_CLK, PhoenixCommonSupport.STR_LINK_MODEL_REF_CLK_TER,
            PhoenixCommonSupport.STR_LINK_MODEL_PROTOCOL_VERSION, PhoenixCommonSupport.STR_LINK_MODEL_DYNAMIC_TERMINATION,
            PhoenixCommonSupport.STR_LINK_MODEL_TX_DRIVE, PhoenixCommonSupport.STR_LINK_MODEL_TX_LANECNT, PhoenixCommonSupport.STR_LINK_MODEL_RX_LANECNT,
            PhoenixCommonSupport.STR_LINK_TXLANE1_POLARITY, PhoenixCommonSupport.STR_LINK_TXLANE2_POLARITY,
            PhoenixCommonSupport.STR_LINK_RXLANE1_POLARITY, PhoenixCommonSupport.STR_LINK_RXLANE2_POLARITY,
            PhoenixCommonSupport.STR_LINK_RXLANE3_POLARITY, PhoenixCommonSupport.STR_LINK_RXLANE4_POLARITY,
            PhoenixCommonSupport.STR_LINK_RX_LOGICAL_LANE0, PhoenixCommonSupport.STR_LINK_RX_LOGICAL_LANE1,
            PhoenixCommonSupport.STR_LINK_RX_LOGICAL_LANE2, PhoenixCommonSupport.STR_LINK_RX_LOGICAL_LANE3,
            PhoenixCommonSupport.STR_LINK_TX_LOGICAL_LANE0, PhoenixCommonSupport.STR_LINK_TX_LOGICAL_LANE1,
            PhoenixCommonSupport.STR_LINK_MODEL_INPUTSPEED, PhoenixCommonSupport.STR_LINK_MODEL_LINERATE,
            PhoenixCommonSupport.STR_LINK_MODEL_TX_MODE, PhoenixCommonSupport.STR_LINK_MODEL_RX_MODE,
            PhoenixCommonSupport.STR_LINK_MODEL_DIGRF_EN, PhoenixCommonSupport.STR_LINK_MODEL_REF_CLK_EN,
            PhoenixCommonSupport.STR_LINK_MODEL_TX_CONTINOUS_MODE, PhoenixCommonSupport.STR_LINK_MODEL_SYNCLENGTH,
            PhoenixCommonSupport.STR_LINK_MODEL_SYNCVALUE, PhoenixCommonSupport.STR_LINK_MODEL_PREP_LENGTH,
            PhoenixCommonSupport.STR_LINK_MODEL_EOT_CONTINOUS_MODE, PhoenixCommonSupport.STR_LINK_MODEL_DLC_TIME_DEN
        };

        private PhoenixExerciserModule m_objActiveExerciserModule;
        /// <summary>
        /// Holds one integer per name in m_arrLinkFields. The constructor adds every key up front,
        /// so later lookups and writes by those names never add or miss an entry.
        /// </summary>
        private readonly Dictionary<string, int> m_dictLinkFields = new Dictionary<string, int>();

        #endregion

        #region Constructor

        public PhoenixLinkSetupModel(PhoenixExerciserModule p_objPhoenixExerciserModule)
        {
            m_objActiveExerciserModule = p_objPhoenixExerciserModule;
            // Every field starts at 0, so each key exists before a property is read.
            foreach (string strField in m_arrLinkFields)
            {
                m_dictLinkFields[strField] = 0;
            }
            // The two modes are then set to SysBurst through their properties, which also raises
            // their change notifications.
            TransmitMode = PhoenixCommonSupport.eTransmitMode.SysBurst;
            ReceiveMode = PhoenixCommonSupport.eReceiveMode.SysBurst;
        }

        #endregion

        #region Properties

        /// <summary>
        /// GetField and SetField receive the property name, so each property needs a constant in
        /// m_arrLinkFields that holds exactly its name; otherwise GetField throws
        /// KeyNotFoundException. Bool properties read any nonzero value as true and store their
        /// value through BoolToIntConversion.
        /// </summary>
        public int ReferenceClock { get { return GetField(); } set { SetField(value); } }
        public bool ReferenceClockTermination { get { return GetField() != 0; } set { SetField(value); } }
        public int ProtocolVersion { get { return GetField(); } set { SetField(value); } }
        public bool DynamicTermination { get { return GetField() != 0; } set { SetField(value); } }
        public int TxDrive { get { return GetField(); } set { SetField(value); } }
        public int TxLaneCnt { get { return GetField(); } set { SetField(value); } }
        public int RxLaneCnt { get { return GetField(); } set { SetField(value); } }
        public bool TxLane1Polarity { get { return GetField() != 0; } set { SetField(value); } }
        public bool TxLane2Polarity { get { return GetField() != 0; } set { SetField(value); } }
        public bool RxLane1Polarity { get { return GetField() != 0; } set { SetField(value); } }
        public bool RxLane2Polarity { get { return GetField() != 0; } set { SetField(value); } }
        public bool RxLane3Polarity { get { return GetField() != 0; } set { SetField(value); } }
        public bool RxLane4Polarity { get { return GetField() != 0; } set { SetField(value); } }
        public int RxLogicalLane0 { get { return GetField(); } set { SetField(value); } }
        public int RxLogicalLane1 { get { return GetField(); } set { SetField(value); } }
        public int RxLogicalLane2 { get { return GetField(); } set { SetField(value); } }
        public int RxLogicalLane3 { get { return GetField(); } set { SetField(value); } }
        public int TxLogicalLane0 { get { return GetField(); } set { SetField(value); } }
        public int TxLogicalLane1 { get { return GetField(); } set { SetField(value); } }
        /// <summary>
        /// The enum properties cast the stored integer, so a value loaded from XML or hardware that
        /// no enum member names still comes back as that number.
        /// </summary>
        public PhoenixCommonSupport.eInputSpeed InputSpeed { get { return (PhoenixCommonSupport.eInputSpeed)GetField(); } set { SetField((int)value); } }
        public PhoenixCommonSupport.eLineRate LineRate { get { return (PhoenixCommonSupport.eLineRate)GetField(); } set { SetField((int)value); } }
        public PhoenixCommonSupport.eTransmitMode TransmitMode { get { return (PhoenixCommonSupport.eTransmitMode)GetField(); } set { SetField((int)value); } }
        public PhoenixCommonSupport.eReceiveMode ReceiveMode { get { return (PhoenixCommonSupport.eReceiveMode)GetField(); } set { SetField((int)value); } }
        public bool DigRFEn { get { return GetField() != 0; } set { SetField(value); } }
        public bool RefClkEn { get { return GetField() != 0; } set { SetField(value); } }
        public bool TransmissionContinousMode { get { return GetField() != 0; } set { SetField(value); } }
        public int SyncLength { get { return GetField(); } set { SetField(value); } }
        public int SyncValue { get { return GetField(); } set { SetField(value); } }
        public int PrepareLength { get { return GetField(); } set { SetField(value); } }
        public bool IsEOTContinousMode { get { return GetField() != 0; } set { SetField(value); } }
        public int DLCTimeDen { get { return GetField(); } set { SetField(value); } }

        #endregion

        #region Overridable Methods

        public override object GetRepresentationGui()
        {
            PhoenixLinkSetupUI objLinkSetupUI = new PhoenixLinkSetupUI();
            objLinkSetupUI.UpdateDisplay(this);
            return objLinkSetupUI;
        }

        public override XElement Serialize(bool p_bSerializeChildren)
        {
            // Each child element is named by its constant and holds the integer as text, so field
            // order and names on save follow m_arrLinkFields.
            XElement xeReturnElement = new XElement("LinkSetupModel", new XAttribute("Class", this.GetType().Name));
            foreach (string strField in m_arrLinkFields)
            {
                xeReturnElement.Add(new XElement(strField, m_dictLinkFields[strField]));
            }
            // With p_bSerializeChildren false, the null content is ignored and only the field
            // elements remain.
            xeReturnElement.Add(p_bSerializeChildren ? SerializeChildren() : null);
            return xeReturnElement;
        }

        public override void ReInitializeModel(XElement p_xe)
        {
            // This reads the LinkSetupModel child of p_xe. If p_xe has none, the null reaches
            // UpdateControlsFromXml, which shows the load error and changes no field.
            UpdateControlsFromXml(p_xe.Element("LinkSetupModel"));
        }

        /// <summary>
        /// Reloads the link fields from the hardware
        /// </summary>
        public override void ReloadChildModelsFrmHWSettings(int p_nLinkHandle)
        {
            try
            {
                // The hardware configuration element is read directly as the field container, with
                // no LinkSetupModel lookup. An exception from the driver call is shown as an
                // error, and no field is reloaded if the call fails.
                UpdateControlsFromXml(PhoenixCommunicationMgr.GetInstance().GetHardwareConfiguration(p_nLinkHandle));
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
            }
        }

        #endregion

        #region Private Methods

        private int GetField([CallerMemberName] string p_strField = null)
        {
            // The name comes from the calling property unless a caller passes it in, as
            // UpdateControlsFromXml does through SetField.
            return m_dictLinkFields[p_strField];
        }

        private void SetField(bool p_bValue, [CallerMemberName] string p_strField = null)
        {
            // The bool is stored under the same field name and raises the same notification as an
            // integer write.
            SetField(PhoenixCommonSupport.BoolToIntConversion(p_bValue), p_strField);
        }

        private void SetField(int p_nValue, [CallerMemberName] string p_strField = null)
        {
            m_dictLinkFields[p_strField] = p_nValue;
            // The notification uses the field name, which matches the property name that bindings
            // watch.
            OnPropertyChanged(p_strField);
        }

        /// <summary>
        /// Takes every link field found in the element; fields it lacks keep their values
        /// </summary>
        private void UpdateControlsFromXml(XElement p_xeLinkSetup)
        {
            // A null element shows the link-setup load error and leaves every field unchanged.
            if (p_xeLinkSetup == null)
            {
                PhoenixCommonSupport.ShowError(PhoenixCommonSupport.STR_MSG_LINK_SETUP_LOAD_FAIL);
                return;
            }
            foreach (string strField in m_arrLinkFields)
            {
                int nValue;
                XElement xeField = p_xeLinkSetup.Element(strField);
                // A field whose element is missing, or whose text is not an integer such as "abc"
                // or "1.5", is skipped and keeps its value. The text "3" is stored as 3 and raises
                // that field's change notification.
                if (xeField != null && int.TryParse(xeField.Value, out nValue))
                {
                    SetField(nValue, strField);
                }
            }
        }

        #endregion
    }
}
