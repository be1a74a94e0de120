/*
 * Keeps the list of predefined frame templates for the control-frame setup screen. The constructor
 * fills the list from ExampleTreeItem's XML-based generator. Replacing the whole list raises a
 * property-change notification. The model can build its own UI view and serialize itself as a
 * FrameTemplateModel element. The frames list is not written into that element; only the class
 * name and, if requested, the children are.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using PhoenixExerciserAnalyserSetup.Base;

namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration
{
    /// <summary>
    /// Model to store frames loaded from XML
    /// </summary>
    public class PhoenixControlFrameTemplatesSetupModel : PhoenixExerciserModelBase
    {
        #region Members
        /// <summary>
        /// Starts empty and is replaced as soon as the constructor runs.
        /// </summary>
        private List<ConfiguredFrames> m_lstFrames = new List<ConfiguredFrames>();
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public PhoenixControlFrameTemplatesSetupModel()
        {
            ExampleTreeItem objExampleTree = new ExampleTreeItem(1);
            // Assigns through the property, so OnPropertyChanged already fires during
            // construction.
            LstFrames = objExampleTree.GeneratePredefinedPacketsFrmXml();
        }

        #endregion
        #region publicMethods

        #region Properties
        /// <summary>
        /// List of frames
        /// </summary>
        public List<ConfiguredFrames> LstFrames
        {
            get
            {
                return m_lstFrames;
            }
            set
            {
                m_lstFrames = value;
                // Only replacing the list raises this; adding or removing items in the existing
                // list raises nothing.
                OnPropertyChanged("LstFrames");
            }
        }
        #endregion
        #region ExerciserModelBase members

        #region Serialization
        /// <summary>
        /// Get the representation for GUI
        /// </summary>
        /// <returns>GUI object</returns>
        public override object GetRepresentationGui()
        {
            PhoenixControlFrameTemplatesSetupUI objPhoenixAdvancedTriggerControlUI = new PhoenixControlFrameTemplatesSetupUI();
            // The view receives this model before it is returned, so it shows the current frames.
            objPhoenixAdvancedTriggerControlUI.UpdateDisplay(this);
            return objPhoenixAdvancedTriggerControlUI;
        }

        /// <summary>
        /// Serialize
        /// </summary>
        /// <param name="p_bSerializeChildren">whether to serialize the child or not</param>
        /// <returns>XML serialization</returns>
        public override XElement Serialize(bool p_bSerializeChildren)
        {
            // When p_bSerializeChildren is false, the null content is ignored, so the element
            // carries only the Class attribute.
            return new XElement("FrameTemplateModel",
                new XAttribute("Class", GetType().Name),
                p_bSerializeChildren ? SerializeChildren() : null);
        }

        #endregion
        #endregion
        #endregion
    }
}
