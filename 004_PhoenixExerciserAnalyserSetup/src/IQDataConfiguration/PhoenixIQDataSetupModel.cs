/*
 * Serves as the top-level IQ data setup model, wrapping a single PhoenixDataChannelSetupModel. It
 * builds its view by first obtaining the data channel view and storing it in a notifying property,
 * then calling UpdateDisplay on a new PhoenixIQDataSetupUI. Serialization writes a
 * PhoenixIQDataSettings element, with the children's output included when requested. Reloading
 * finds that element and hands it to ReInitializeChildrenModels, and the data channel model then
 * looks for its own PhoenixDataChannelSetup element inside it.
 */
using System;
using PhoenixExerciserAnalyserSetup.Base;
using System.Xml.Linq;
using System.Windows;
using PhoenixExerciserAnalyserSetup.IQDataConfiguration.IQConfigurtation;

namespace PhoenixExerciserAnalyserSetup.IQDataConfiguration
{
    public class PhoenixIQDataSetupModel : PhoenixExerciserModelBase
    {
        #region Members

        /// <summary>
        /// Sole child model; the view and reload paths both go through it.
        /// </summary>
        private PhoenixDataChannelSetupModel m_objDataChannelModel;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PhoenixIQDataSetupModel(PhoenixExerciserModule p_objExerciserModel)
        {
            // The exerciser module is passed down unchanged, and the data channel model forwards
            // it to both traffic flow models.
            Add(m_objDataChannelModel = new PhoenixDataChannelSetupModel(p_objExerciserModel));
        }

        #endregion

        #region Public Methods

        public override object GetRepresentationGui()
        {
            // The data channel model returns a PhoenixIQDataChannelSetupUI, so the as cast yields
            // that view; for any other type it would store null.
            IQDataChannelSetupUI = m_objDataChannelModel.GetRepresentationGui() as PhoenixIQDataChannelSetupUI;

            PhoenixIQDataSetupUI IQDataSetupUI = new PhoenixIQDataSetupUI();
            IQDataSetupUI.UpdateDisplay(this);

            return IQDataSetupUI;
        }

        #endregion

        #region Public Properties

        private PhoenixIQDataChannelSetupUI m_objIQDataChannelSetupUI;
        public PhoenixIQDataChannelSetupUI IQDataChannelSetupUI
        {
            get { return m_objIQDataChannelSetupUI; }
            set
            {
                m_objIQDataChannelSetupUI = value;
                OnPropertyChanged("IQDataChannelSetupUI");
            }
        }

        #endregion

        #region Serialization
   
        /// <summary>
        /// Serializes the Model to XML.
        /// </summary>
        /// <param name="p_bSerializeChildren"></param>
        /// <returns></returns>
        public override XElement Serialize(bool p_bSerializeChildren)
        {
            // The element name must match the one ReInitializeModel searches for; with the flag
            // false, only the Class attribute is written.
            return new XElement("PhoenixIQDataSettings", new XAttribute("Class", GetType().Name), p_bSerializeChildren ? SerializeChildren() : null);
        }

        /// <summary>
        /// Re Initializes Model
        /// </summary>
        /// <param name="p_xe"></param>
        public override void ReInitializeModel(XElement p_xe)
        {
            // As in the data channel model, p_xe must be the parent element, because only direct
            // children are searched.
            XElement xePhoenixIQData = p_xe.Element("PhoenixIQDataSettings");

            if (xePhoenixIQData != null)
            {
                //reset the model properties value
                try
                {
                    ReInitializeChildrenModels(this, xePhoenixIQData);
                }
                catch (Exception poException)
                {
                    MessageBox.Show(poException.Message);
                }
            }
            else
            {
                // When the element is missing, no child is reloaded and the models keep their
                // current values.
                MessageBox.Show("Cant't Reload PhoenixIQData. Did not Find PhoenixIQDataSettings Element in XML file.");
            }
        }

        #endregion
    }
}
