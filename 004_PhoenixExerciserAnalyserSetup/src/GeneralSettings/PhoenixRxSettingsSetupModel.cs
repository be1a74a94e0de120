/*
 * Holds receive-side settings (four on/off flags and eight per-DLC length values) for a settings
 * view, and moves them to and from XML. Values arrive either from a saved scenario through
 * ReInitializeModel or from the hardware configuration of a link through
 * ReloadChildModelsFrmHWSettings, and both paths go through UpdateControlsFromXml. That method
 * assigns through the property setters, so each loaded value raises a change notification for any
 * bound view. Serialize writes the same element names that UpdateControlsFromXml reads, so its
 * output can be loaded back when it is nested inside the element handed to ReInitializeModel.
 */
using PhoenixCommonModule;
using Agilent.M9252A.CommunicationMgr;
using PhoenixExerciserAnalyserSetup.Base;
using System;
using System.Xml.Linq;
using System.Windows;

namespace PhoenixExerciserAnalyserSetup.GeneralSettings
{
    /// <summary>
    /// Overrides the base model's GUI, reload and serialize hooks for the receive settings; all
    /// state lives in the fields below.
    /// </summary>
    public class PhoenixRxSettingsSetupModel : PhoenixExerciserModelBase
    {
        #region Private Variables

        private PhoenixExerciserModule m_objActiveExerciserModule;
        private bool m_bIsCRCDisabled;
        private bool m_bIsLengthDisable;
        private bool m_bIsCRIDisabled;
        private bool m_bIsNestedFrmDisabled;
        /// <summary>
        /// Each DLC length starts at 2, the same value UpdateControlsFromXml falls back to when a
        /// length element's text is not an integer.
        /// </summary>
        private int m_nDLC0Length = 2;
        private int m_nDLC1Length = 2;
        private int m_nDLC2Length = 2;
        private int m_nDLC3Length = 2;
        private int m_nDLC4Length = 2;
        private int m_nDLC5Length = 2;
        private int m_nDLC6Length = 2;
        private int m_nDLC7Length = 2;
        #endregion
        #region Constructor
        public PhoenixRxSettingsSetupModel(PhoenixExerciserModule p_objPhoenixExerciserModule)
        {
            this.m_objActiveExerciserModule = p_objPhoenixExerciserModule;
        }
        #endregion

        #region Properties

        public bool IsCRCDisabled
        {
            get { return this.m_bIsCRCDisabled; }
            // Every setter raises OnPropertyChanged on each assignment, even when the value is
            // unchanged, so a reload from XML refreshes a bound view for all twelve properties.
            set {this.m_bIsCRCDisabled = value;OnPropertyChanged("IsCRCDisabled");}
        }

        public bool IsLengthDisable
        {
            get { return this.m_bIsLengthDisable; }
            set {this.m_bIsLengthDisable = value;OnPropertyChanged("IsLengthDisable");}
        }

        public bool IsCRIDisabled
        {
            get { return this.m_bIsCRIDisabled; }
            set {this.m_bIsCRIDisabled = value;OnPropertyChanged("IsCRIDisabled");}
        }

        public bool IsNestedFrmDisabled
        {
            get { return this.m_bIsNestedFrmDisabled; }
            set { this.m_bIsNestedFrmDisabled = value; OnPropertyChanged("IsNestedFrmDisabled"); }
        }

        public int DLC0Length
        {
            get { return this.m_nDLC0Length; }
            set { this.m_nDLC0Length = value; OnPropertyChanged("DLC0Length"); }
        }

        public int DLC1Length
        {
            get { return this.m_nDLC1Length; }
            set { this.m_nDLC1Length = value; OnPropertyChanged("DLC1Length"); }
        }

        public int DLC2Length
        {
            get { return this.m_nDLC2Length; }
            set { this.m_nDLC2Length = value; OnPropertyChanged("DLC2Length"); }
        }

        public int DLC3Length
        {
            get { return this.m_nDLC3Length; }
            set { this.m_nDLC3Length = value; OnPropertyChanged("DLC3Length"); }
        }

        public int DLC4Length
        {
            get { return this.m_nDLC4Length; }
            set { this.m_nDLC4Length = value; OnPropertyChanged("DLC4Length"); }
        }

        public int DLC5Length
        {
            get { return this.m_nDLC5Length; }
            set { this.m_nDLC5Length = value; OnPropertyChanged("DLC5Length"); }
        }

        public int DLC6Length
        {
            get { return this.m_nDLC6Length; }
            set { this.m_nDLC6Length = value; OnPropertyChanged("DLC6Length"); }
        }

        public int DLC7Length
        {
            get { return this.m_nDLC7Length; }
            set { this.m_nDLC7Length = value; OnPropertyChanged("DLC7Length"); }
        }

        #endregion

        #region Overridable Methods

        /// <summary>
        /// To get the settings UI for this model
        /// </summary>
        /// <returns></returns>
        public override object GetRepresentationGui()
        {
            PhoenixRxSettingsSetupUI objRxSettingSetupUI = new PhoenixRxSettingsSetupUI();
            // A new UI object is built on each call and filled from this model's current values
            // before it is returned.
            objRxSettingSetupUI.UpdateDisplay(this);
            return objRxSettingSetupUI;
        }

        /// <summary>
        /// To reinitialize the model during scenario load
        /// </summary>
        /// <param name="p_xe"></param>
        public override void ReInitializeModel(XElement p_xe)
        {
            // The scenario element is expected to contain an RxSettingsSetupModel child; if it
            // does not, Element returns null and UpdateControlsFromXml shows a message instead of
            // throwing.
            XElement objGetELement = p_xe.Element("RxSettingsSetupModel");
            UpdateControlsFromXml(objGetELement);
        }

        /// <summary>
        /// Reloading hardware Config
        /// </summary>
        /// <param name="p_nLinkHandle"></param>
        public override void ReloadChildModelsFrmHWSettings(int p_nLinkHandle)
        {
            try
            {
                // Unlike ReInitializeModel, the returned element is passed on as is, so it must
                // itself hold the IsCRCDisabled through DLC7Length children. If the call throws,
                // the error is shown and the model keeps its previous values.
                XElement objGetELement = PhoenixCommunicationMgr.GetInstance().GetHardwareConfiguration(p_nLinkHandle);
                UpdateControlsFromXml(objGetELement);
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
            }
        }
        #endregion


        public override XElement Serialize(bool p_bSerializeChildren)
        {
            // The Class attribute records the runtime type name. When p_bSerializeChildren is
            // false, the null content is ignored by XElement, so no extra node is added.
            XElement xeReturnElement = new XElement("RxSettingsSetupModel",
                new XAttribute("Class", this.GetType().Name),
                new XElement("IsCRCDisabled", PhoenixCommonSupport.BoolToIntConversion(this.IsCRCDisabled)),
                new XElement("IsLengthDisable", PhoenixCommonSupport.BoolToIntConversion(this.IsLengthDisable)),
                new XElement("IsCRIDisabled", PhoenixCommonSupport.BoolToIntConversion(this.IsCRIDisabled)),
                new XElement("IsNestedFrmDisabled", PhoenixCommonSupport.BoolToIntConversion(this.IsNestedFrmDisabled)),
                new XElement("DLC0Length", this.DLC0Length),
                new XElement("DLC1Length", this.DLC1Length),
                new XElement("DLC2Length", this.DLC2Length),
                new XElement("DLC3Length", this.DLC3Length),
                new XElement("DLC4Length", this.DLC4Length),
                new XElement("DLC5Length", this.DLC5Length),
                new XElement("DLC6Length", this.DLC6Length),
                new XElement("DLC7Length", this.DLC7Length),
                p_bSerializeChildren ? SerializeChildren() : null);

            return xeReturnElement;
        }

        #region Private Methods

        /// <summary>
        /// Updating the UI with Hardware config Details/LoadScript
        /// </summary>
        /// <param name="getElement"></param>
        private void UpdateControlsFromXml(XElement getElement)
        {

            // A null element here means the expected XML node was missing, which is reported to
            // the user rather than treated as an error.
            if (getElement != null)
            {
                try
                {
                    int ntemp = 0;
                    ntemp = 0;
                    // On a parse failure TryParse sets ntemp to 0, so unreadable flag text reads
                    // as false. Convert.ToBoolean turns any nonzero value into true: "1" or "5"
                    // gives true, "0" or "x" gives false. A missing child makes Element return
                    // null, and reading .Value then throws; the catch below handles it, and
                    // properties already assigned keep their new values.
                    int.TryParse(getElement.Element("IsCRCDisabled").Value, out ntemp);
                    IsCRCDisabled = Convert.ToBoolean(ntemp);
                    ntemp = 0;
                    int.TryParse(getElement.Element("IsLengthDisable").Value, out ntemp);
                    IsLengthDisable = Convert.ToBoolean(ntemp);
                    ntemp = 0;
                    int.TryParse(getElement.Element("IsCRIDisabled").Value, out ntemp);
                    IsCRIDisabled = Convert.ToBoolean(ntemp);
                    ntemp = 0;
                    int.TryParse(getElement.Element("IsNestedFrmDisabled").Value, out ntemp);
                    IsNestedFrmDisabled = Convert.ToBoolean(ntemp);
                    // TryParse writes 0 to ntemp on failure no matter what was preset, so the if
                    // is what restores the default of 2. For example, "8" gives 8, while "abc" or
                    // "" gives 2. No range check is applied, so "-3" is stored as -3.
                    ntemp = 2;
                    if (!int.TryParse(getElement.Element("DLC0Length").Value, out ntemp)) ntemp = 2;
                    DLC0Length = ntemp;
                    ntemp = 2;
                    if (!int.TryParse(getElement.Element("DLC1Length").Value, out ntemp)) ntemp = 2;
                    DLC1Length = ntemp;
                    ntemp = 2;
                    if (!int.TryParse(getElement.Element("DLC2Length").Value, out ntemp)) ntemp = 2;
                    DLC2Length = ntemp;
                    ntemp = 2;
                    if (!int.TryParse(getElement.Element("DLC3Length").Value, out ntemp)) ntemp = 2;
                    DLC3Length = ntemp;
                    ntemp = 2;
                    if (!int.TryParse(getElement.Element("DLC4Length").Value, out ntemp)) ntemp = 2;
                    DLC4Length = ntemp;
                    ntemp = 2;
                    if (!int.TryParse(getElement.Element("DLC5Length").Value, out ntemp)) ntemp = 2;
                    DLC5Length = ntemp;
                    ntemp = 2;
                    if (!int.TryParse(getElement.Element("DLC6Length").Value, out ntemp)) ntemp = 2;
                    DLC6Length = ntemp;
                    ntemp = 2;
                    if (!int.TryParse(getElement.Element("DLC7Length").Value, out ntemp)) ntemp = 2;
                    DLC7Length = ntemp;
                }
                catch (Exception ex)
                {
                    // Only the message is shown. Properties set before the failing element stay
                    // updated, and later ones keep their old values.
                    MessageBox.Show(ex.Message);
                }
            }
            else
            { MessageBox.Show("Cant't Reload PhoenixGeneralSettings. Did not Find RxSettingsSetupModel Element in XML file."); }
        }
        #endregion
    }
}
