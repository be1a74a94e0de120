/*
 * Holds one GPIO pin configuration child model and lets the user program GPIO pin data through it
 * with a bindable command. The constructor adds that child to the base model's children. Saving,
 * restoring and hardware reloads are passed to base child-handling methods under a
 * "PhoenixGPIOSettings" XML element. Building the view first fetches the child's UI into
 * GpioPinConfigUI and then hands this model to the outer view.
 */
using System;
using System.Xml.Linq;
using PhoenixCommonModule.RelayCommand;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixExerciserAnalyserSetup.GPIOConfiguration.DataPinConfiguration;
using System.Windows.Input;
using System.Windows;

namespace PhoenixExerciserAnalyserSetup.GPIOConfiguration
{
    public class PhoenixGpioSetupModel : PhoenixExerciserModelBase
    {
        private PhoenixGpioPinConfigurationSetupModel m_objGpioPinConfigSetupModel;
        private ICommand m_cmdAddGPIOPinData;
        private PhoenixGpioPinConfigurationSetupUI m_objGpioPinConfigUI;

        public PhoenixGpioSetupModel(PhoenixExerciserModule p_objExerciserModel)
            : base()
        {
            // The child is stored in the field and registered with Add in one expression, so the
            // field and the base children refer to the same instance.
            Add(m_objGpioPinConfigSetupModel =
                new PhoenixGpioPinConfigurationSetupModel(p_objExerciserModel));
        }

        public override System.Boolean IsGPOIStoped
        {
            get
            {
                return base.IsGPOIStoped;
            }
            set
            {
                base.IsGPOIStoped = value;
            }
        }
        
        public ICommand CmdAddGPIOPinData
        {
            get
            {
                // The command is built once and cached, so every binding sees the same instance;
                // its CanExecute always returns true.
                if (m_cmdAddGPIOPinData == null)
                {
                    m_cmdAddGPIOPinData = new RelayCommand(
                        param => AddGPIOPinData(),
                        param => CanAddGPIOPinData());
                }
                return m_cmdAddGPIOPinData;
            }
        }

       
        public PhoenixGpioPinConfigurationSetupUI GpioPinConfigUI
        {
            get { return m_objGpioPinConfigUI; }
            set
            {
                m_objGpioPinConfigUI = value;
                // Raising the notification lets bound views swap in a new child UI.
                OnPropertyChanged("GpioPinConfigUI");
            }
        }

        public override object GetRepresentationGui()
        {
           
            // The as cast yields null if the child returns another view type; this must run before
            // UpdateDisplay so the outer view can read GpioPinConfigUI.
            GpioPinConfigUI = m_objGpioPinConfigSetupModel.GetRepresentationGui() as PhoenixGpioPinConfigurationSetupUI;
            var uiGpio = new PhoenixGpioSetupUI();
            uiGpio.UpdateDisplay(this);
            return uiGpio;
        }

        public override void  ReloadChildModelHWConfiguration(int p_nLinkHandle, bool p)
        {
            // The boolean argument is ignored; only the link handle is passed on.
            ReloadChildFrmHWSettings(p_nLinkHandle);
        }

        public override XElement Serialize(bool p_bSerializeChildren)
        {
            // When p_bSerializeChildren is false, XElement drops the null content, leaving just
            // the Class attribute.
            XElement xe = new XElement("PhoenixGPIOSettings",
                                       new XAttribute("Class", this.GetType().Name),
                                       p_bSerializeChildren ? SerializeChildren() : null
                );
            return xe;
        }

        public override void ReInitializeModel(XElement p_xe)
        {
            // p_xe is the parent element, because the element written by Serialize is looked up as
            // its child.
            XElement objPhoenixGPIOSettingsElement = p_xe.Element("PhoenixGPIOSettings");
            if (objPhoenixGPIOSettingsElement != null)
            {
                try
                {
                    ReInitializeChildrenModels(this, objPhoenixGPIOSettingsElement);
                }
                catch (Exception ex)
                {

                    // Exceptions are shown to the user and not rethrown, so callers cannot tell
                    // that the reload failed.
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                MessageBox.Show("Cant't Reload PhoenixGPIOSettings. Did not Find PhoenixGPIOSettings Element in XML file.");

            }
        }

        #region COMMAND MEMBER METHODS

        private void AddGPIOPinData()
        {
            // The field is only assigned in the constructor, so the else branch runs only if that
            // assignment stored null.
            if (m_objGpioPinConfigSetupModel != null)
            {
                try
                {
                    m_objGpioPinConfigSetupModel.ProgramGPIOData();
                }
                catch (Exception ex)
                {

                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
               MessageBox.Show("Please select GPIO options to be set");
            }
        }

        private bool CanAddGPIOPinData()
        {
            return true;
        }

        #endregion
    }
}
