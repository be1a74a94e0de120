/*
 * Builds the general-settings page from four child models (link setup, Rx settings, triggers and
 * capture), which all share one exerciser module. GetRepresentationGui asks each child for its own
 * view, stores it in a property that raises change notification, and returns a parent view bound
 * to this model, which hosts each child view in its own tab. Setting the Tx, Rx or SI stop flags
 * recomputes IsApplyEnabled, and the Apply button binds to that flag. Applying serializes this
 * model and its children and sends the XML to the hardware through the communication manager's
 * shared instance. Reloading reads the settings back from saved XML or from the hardware.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using Agilent.M9252A.CommunicationMgr;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixCommonModule;
using PhoenixCommonModule.RelayCommand;

namespace PhoenixExerciserAnalyserSetup.GeneralSettings
{
    /// <summary>
    /// The child models are registered through the base class's Add. Serialize and
    /// ReInitializeModel hold no settings of their own, so all of the content comes from the base's
    /// child helpers.
    /// </summary>
    public class PhoenixGeneralSettingsSetupModel : PhoenixExerciserModelBase
    {
        #region private members

        /// <summary>
        /// Object variable for Phoenix Exerciser Module.
        /// </summary>
        private PhoenixExerciserModule m_objActiveExerciserModule;

        /// <summary>
        /// Link Setup Model.
        /// </summary>
        private PhoenixLinkSetupModel m_objLinkSetupModel;

        /// <summary>
        /// Rx Settings Model
        /// </summary>
        private PhoenixRxSettingsSetupModel m_objRxSettingsModel;

        /// <summary>
        /// Triggers Model
        /// </summary>
        private PhoenixTriggersSetupModel m_objTriggersModel;

        /// <summary>
        /// Capture Model
        /// </summary>
        private PhoenixCaptureSetupModel m_objCaptureModel;

        /// <summary>
        /// Triggers Setup UI.
        /// </summary>
        private PhoenixTriggersSetupUI m_objTriggersSetupGui;

        /// <summary>
        /// Capture Setup UI.
        /// </summary>
        private PhoenixCaptureUI m_objCaptureSetupGui;

        /// <summary>
        /// Rx Settings Setup UI.
        /// </summary>
        private PhoenixRxSettingsSetupUI m_objRxSettingsSetupGui;

        /// <summary>
        /// Link Setup UI.
        /// </summary>
        private PhoenixLinkSetupUI m_objLinkSetupGui;

        /// <summary>
        /// Starts true, so Apply is enabled before any run state has been reported. The first set
        /// of IsTxStoped, IsRxStoped or IsSIStoped overwrites it through EnableApplyButton.
        /// </summary>
        private bool m_bIsApplyEnabled = true;

        /// <summary>
        /// Toggle between Capture and Triggers tab
        /// </summary>
        private bool m_bCaptureTab;

        /// <summary>
        /// Save/Apply Exerciser Configuration Commands
        /// </summary>
        private ICommand m_cmdSaveApplyExerciserConfig;
        #endregion private members

        #region Constructor

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        /// <param name="p_objPhoenixExerciserModule">Object of the phoenix Exerciser Module</param>
        public PhoenixGeneralSettingsSetupModel(PhoenixExerciserModule p_objPhoenixExerciserModule)
        {
            // The module is kept because CaptureTab reads its ModuleType and ApplyConfig reads its
            // PortHandle and active link.
            m_objActiveExerciserModule = p_objPhoenixExerciserModule;
            // The assignment inside Add keeps a typed reference to each child, which
            // GetRepresentationGui needs when it builds the child views.
            Add(m_objLinkSetupModel = new PhoenixLinkSetupModel(p_objPhoenixExerciserModule));
            Add(m_objRxSettingsModel = new PhoenixRxSettingsSetupModel(p_objPhoenixExerciserModule));
            Add(m_objTriggersModel = new PhoenixTriggersSetupModel(p_objPhoenixExerciserModule));
            Add(m_objCaptureModel = new PhoenixCaptureSetupModel(p_objPhoenixExerciserModule));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Get the UI representation of the General Settings Model.
        /// </summary>
        /// <returns>UI representation of the General Settings Model.</returns>
        public override object GetRepresentationGui()
        {
            // The child views are built before the parent view so that its bindings find them set.
            // An "as" cast gives null when a child returns another type, and the matching tab then
            // shows nothing. Each call replaces the views from any earlier call.
            ObjLinkSetupGui = m_objLinkSetupModel.GetRepresentationGui() as PhoenixLinkSetupUI;
            RxSettingsSetupGui = m_objRxSettingsModel.GetRepresentationGui() as PhoenixRxSettingsSetupUI;
            TriggersSetupGui = m_objTriggersModel.GetRepresentationGui() as PhoenixTriggersSetupUI;
            CaptureSetupGui = m_objCaptureModel.GetRepresentationGui() as PhoenixCaptureUI;
            // A new parent view is created on every call. UpdateDisplay makes this model its
            // DataContext so that the tab bindings resolve against these properties.
            PhoenixGeneralSettingsSetupUI l_objGenSettingsUI = new PhoenixGeneralSettingsSetupUI();
            l_objGenSettingsUI.UpdateDisplay(this);
            return l_objGenSettingsUI;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Property for the Triggers Setup UI
        /// </summary>
        public PhoenixTriggersSetupUI TriggersSetupGui
        {
            get
            {
                return m_objTriggersSetupGui;
            }
            set
            {
                // The string passed to OnPropertyChanged must match the binding path in the
                // markup. Renaming the property means changing both.
                m_objTriggersSetupGui = value;
                OnPropertyChanged("TriggersSetupGui");
            }
        }
        /// <summary>
        /// Property for the Capture Setup UI
        /// </summary>
        public PhoenixCaptureUI CaptureSetupGui
        {
            get
            {
                return m_objCaptureSetupGui;
            }
            set
            {
                m_objCaptureSetupGui = value;
                OnPropertyChanged("CaptureSetupGui");
            }
        }

        /// <summary>
        /// Propery for the Rx Settings Setup UI.
        /// </summary>
        public PhoenixRxSettingsSetupUI RxSettingsSetupGui
        {
            get
            {
                return m_objRxSettingsSetupGui;
            }
            set
            {
                m_objRxSettingsSetupGui = value;
                OnPropertyChanged("RxSettingsSetupGui");
            }
        }

        /// <summary>
        /// Property for the Link Setup UI.
        /// </summary>
        public PhoenixLinkSetupUI ObjLinkSetupGui
        {
            get
            {
                return m_objLinkSetupGui;
            }
            set
            {
                m_objLinkSetupGui = value;
                OnPropertyChanged("ObjLinkSetupGui");
            }
        }

        /// <summary>
        /// Determines whether user wants to apply configuration or not.
        /// </summary>
        public bool IsApplyEnabled 
        {
            get
            {
                return m_bIsApplyEnabled;
            }
            set
            {
                // Raising the change lets the Apply button's IsEnabled binding follow this value.
                m_bIsApplyEnabled = value;
                OnPropertyChanged("IsApplyEnabled");
            }
        }

        /// <summary>
        /// Determines whether Tx has stopped running or not.
        /// </summary>
        public override bool IsTxStoped
        {
            get
            {
                return base.IsTxStoped;
            }
            set
            {
                // The base value is stored first so that EnableApplyButton reads the new state
                // rather than the old one.
                base.IsTxStoped = value;
                EnableApplyButton();
            }
        }

        /// <summary>
        /// Determines whether Rx has stopped running or not.
        /// </summary>
        public override bool IsRxStoped
        {
            get
            {
                return base.IsRxStoped;
            }
            set
            {
                base.IsRxStoped = value;
                EnableApplyButton();
            }
        }

        /// <summary>
        /// Determines whether Si has stopped running or not.
        /// </summary>
        public override bool IsSIStoped
        {
            get
            {
                return base.IsSIStoped;
            }
            set
            {
                // This setter also recomputes the flag, but EnableApplyButton tests only Tx and
                // Rx. The SI value alone therefore never changes the result.
                base.IsSIStoped = value;
                EnableApplyButton();
            }
        }

        /// <summary>
        /// Bound to IsSelected of the Capture tab. For a SingleLinkCaptureMode module the getter forces the
        /// field to true, so the tab is selected, and a false set later is overwritten on the next
        /// read. Other module types return the last value set, which is false by default.
        /// </summary>
        public bool CaptureTab
        {
            get
            {
                if (m_objActiveExerciserModule.ModuleType == PhoenixCommonSupport.eModuleType.SingleLinkCaptureMode)
                {
                    m_bCaptureTab = true;
                }

                return m_bCaptureTab;
            }
            set
            {
                m_bCaptureTab = value;
                OnPropertyChanged("CaptureTab");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Serializes the General Settings Model to the XElement object.
        /// </summary>
        /// <param name="p_bSerializeChildren">boolean value</param>
        /// <returns>Serialized XML data</returns>
        public override XElement Serialize(bool p_bSerializeChildren)
        {
            // The element carries the runtime type name in its Class attribute. With false the
            // content argument is null, which XElement ignores, so the result is just
            // <PhoenixGeneralSettings Class="PhoenixGeneralSettingsSetupModel"/>.
            XElement l_exltPhoenixGeneralSettings = new XElement("PhoenixGeneralSettings",
                                                            new XAttribute("Class", this.GetType().Name),                                                        
                                                            p_bSerializeChildren ? this.SerializeChildren() : null);
            return l_exltPhoenixGeneralSettings;
        }

        /// <summary>
        /// Re Initialize the Data Model
        /// </summary>
        /// <param name="p_xe">XElement containing the Model specific details.</param>
        public override void ReInitializeModel(XElement p_xe)
        {
            // Looks for a direct child named PhoenixGeneralSettings. The argument must therefore
            // be the parent of what Serialize produces, not that element itself.
            XElement l_objPhoenixGeneralSettings = p_xe.Element("PhoenixGeneralSettings");
            if (l_objPhoenixGeneralSettings != null)
            {
                try
                {
                    ReInitializeChildrenModels(this, l_objPhoenixGeneralSettings);
                }
                catch (Exception l_exception)
                {
                    // Errors are shown to the user and not rethrown, so the caller cannot tell
                    // whether the reload succeeded.
                    MessageBox.Show(l_exception.Message);
                }
            }
            else
            {
                MessageBox.Show("Cant't Reload PhoenixGeneralSettings. Did not Find PhoenixGeneralSettings Element in XML file.");
            }
        }

        /// <summary>
        /// Reload the child models from the hardware settings.
        /// </summary>
        /// <param name="p_nLinkHandle">Integer Value indicating the Link Handle.</param>
        public override void ReloadChildModelHWConfiguration(int p_nLinkHandle, bool p)
        {
            // Only the link handle is forwarded, and the bool argument goes unused here.
            ReloadChildFrmHWSettings(p_nLinkHandle);
        }

        /// <summary>
        /// Apply Model settings to the hardware.
        /// </summary>
        /// <param name="p_xe">XElement representing the version data.</param>
        /// <param name="p_nLinkHandle">Link Handle</param>
        public override void ApplyModelSettings(XElement p_xe, int p_nLinkHandle)
        {
            try
            {
                // p_xe is not read. The settings are always serialized freshly with their children
                // and sent using the caller's link handle, whereas ApplyConfig uses the active
                // link's handle.
                XElement serializeData = this.Serialize(true);
                PhoenixCommunicationMgr.GetInstance().ApplySettingsToHardware(m_objActiveExerciserModule.PortHandle, p_nLinkHandle, serializeData);
            }
            catch (Exception l_exception)
            {
                // Failures, including errors from serialization, are displayed and swallowed.
                PhoenixCommonSupport.ShowError(l_exception.Message);
            }
        }

        /// <summary>
        /// Save/Apply Exerciser Confgiruation Command.
        /// </summary>
        public ICommand CommandSaveApplyExerciserConfig
        {
            get
            {
                // The command is created once and cached, so every read of the binding gets the
                // same instance. Only an execute action is supplied, and the button's enabled
                // state comes from its IsApplyEnabled binding instead.
                if (m_cmdSaveApplyExerciserConfig == null)
                {
                    m_cmdSaveApplyExerciserConfig = new RelayCommand(new Action<Object>(SaveConfiguration));
                }
                return m_cmdSaveApplyExerciserConfig;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Save or Apply Exerciser Configuration Methods.
        /// </summary>
        /// <param name="p_obj">Associated object (Button)</param>
        private void SaveConfiguration(Object p_obj)
        {
            // Dispatches on the parameter's text. The markup passes "Apply Configuration", and the
            // case labels must match it exactly. Any other string does nothing, and a null
            // parameter throws at ToString.
            switch (p_obj.ToString())
            {
                case "Save Configuration":
                    {
                        break;
                    }
                case "Apply Configuration":
                    {
                        ApplyConfig();
                        break;
                    }
            }
        }

        /// <summary>
        /// Enables the Apply Button
        /// </summary>
        private void EnableApplyButton()
        {
            // Apply is allowed only when both directions are stopped. For example, with Tx stopped
            // and Rx running, the flag becomes false and the button is disabled.
            if (IsTxStoped && IsRxStoped)
            {
                IsApplyEnabled = true;
            }
            else
            {
                IsApplyEnabled = false;
            }
        }

        /// <summary>
        /// Apply Configuration
        /// </summary>
        private void ApplyConfig()
        {
            try
            {
                XElement serializeData = this.Serialize(true);
                // A null ActiveModuleLink would throw inside the try and be reported through
                // ShowError like any hardware failure.
                PhoenixCommunicationMgr.GetInstance().ApplySettingsToHardware(m_objActiveExerciserModule.PortHandle, m_objActiveExerciserModule.ActiveModuleLink.LinkHandle, serializeData);
            }
            catch (Exception l_exception)
            {
                PhoenixCommonSupport.ShowError(l_exception.Message);
            }
        }

        #endregion
    }
}
