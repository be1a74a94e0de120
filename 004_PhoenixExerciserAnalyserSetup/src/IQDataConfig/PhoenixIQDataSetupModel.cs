/*
 * Wraps one child, a PhoenixDataChannelSetupModel, which the constructor registers through Add.
 * Because it is registered, SerializeChildren and ReInitializeChildrenModels carry its settings.
 * GetRepresentationGui first builds the child's view into IQDataChannelSetupU and then builds this
 * model's own view. Serialize writes only a "PhoenixIQDataSetting" element with a Class attribute
 * plus the children. ReInitializeModel finds that element under the given parent and passes it to
 * the children.
 */
using System;
using System.Xml.Linq;
using System.Windows;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixExerciserAnalyserSetup.IQDataConfig.IQConfig;
using PhoenixExerciserAnalyserSetup.IQDataConfiguration;

namespace PhoenixExerciserAnalyserSetup.IQDataConfig
{
    public class PhoenixIQDataSetupModel : PhoenixExerciserModelBase
    {        
        private PhoenixDataChannelSetupModel m_objDataChannelModel;
        private PhoenixIQDataChannelSetupUI m_objIQDataChannelSetupUI;
        
        public PhoenixIQDataSetupModel(PhoenixExerciserModule p_objExerciserModel)
        {
            // Assigning inside the Add call also keeps a typed reference to the child for
            // GetRepresentationGui.
            this.Add(m_objDataChannelModel = new PhoenixDataChannelSetupModel(p_objExerciserModel));
        }

        public override object GetRepresentationGui()
        {
            // The child's view is built before this view, so the property is already set when
            // UpdateDisplay binds. The as cast yields null if the child returns another type.
            IQDataChannelSetupU = m_objDataChannelModel.GetRepresentationGui() as PhoenixIQDataChannelSetupUI; 

            PhoenixIQDataSetupUI objPhoenixIQDataSetupUI = new PhoenixIQDataSetupUI();
            objPhoenixIQDataSetupUI.UpdateDisplay(this);            
            return objPhoenixIQDataSetupUI;
        }

        #region properties

        public PhoenixIQDataChannelSetupUI IQDataChannelSetupU
        {
            get
            {
                return m_objIQDataChannelSetupUI;
            }
            set
            {
                m_objIQDataChannelSetupUI = value;
                OnPropertyChanged("IQDataChannelSetupU");
            }
        }
        #endregion
        #region Methods

        public override XElement Serialize(bool p_bSerializeChildren)
        {
            XElement objIQDataSetupSetting = new XElement("PhoenixIQDataSetting",
                        new XAttribute("Class", this.GetType().Name),p_bSerializeChildren ? SerializeChildren() : null);

            return objIQDataSetupSetting;
        }

        public override void ReInitializeModel(XElement p_xe)
        {
            XElement objIQDataSetupSetting = p_xe.Element("PhoenixIQDataSetting");
            if (null != objIQDataSetupSetting)
            {
                try
                {
                    // Exceptions from reloading the children are shown in a message box instead of
                    // being rethrown.
                    ReInitializeChildrenModels(this, objIQDataSetupSetting); 
                }                
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                MessageBox.Show("Cant't Reload PhoenixIQData. Did not Find PhoenixIQDataSettings Element in XML file.");
            }
        }

        #endregion
    }
}
