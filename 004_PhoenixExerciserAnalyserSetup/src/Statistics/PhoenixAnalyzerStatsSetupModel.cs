/*
 * Builds the analyzer statistics setup screen by wrapping an error counters setup model created
 * for the given exerciser. GetRepresentationGui first asks that inner model for its UI and stores
 * it in ObjStatisticsSetupGui, which raises a change notification. Only then does it hand this
 * model to a new PhoenixAnalyzerSetupUI through UpdateDisplay, so the display can read the inner
 * UI from this model.
 */
using PhoenixExerciserAnalyserSetup.Base;


namespace PhoenixExerciserAnalyserSetup.Statistics
{
    /// <summary>
    /// This class defines the functionality for PhoenixAnalyzerStatsSetupModel 
    /// </summary>
    public class PhoenixAnalyzerStatsSetupModel : PhoenixExerciserModelBase
    {
        /// <summary>
        /// Statistics setup model
        /// </summary>
        private PhoenixErrorCountersSetupModel m_objStatsSetupModel;
        
        /// <summary>
        /// m_objStatisticsSetupGui
        /// </summary>
        private PhoenixErrorCountersSetupUI m_objStatisticsSetupGui;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="p_ExerciserModel">Associated Exerciser</param>
        public PhoenixAnalyzerStatsSetupModel(PhoenixExerciserModule p_ExerciserModel)
        {
            // The inner model is kept in the field for GetRepresentationGui and is also passed to
            // the inherited Add.
            Add(m_objStatsSetupModel = new PhoenixErrorCountersSetupModel(p_ExerciserModel));
        }

        /// <summary>
        /// Get UI representation
        /// </summary>
        /// <returns>UI object</returns>
        public override object GetRepresentationGui()
        {
            PhoenixAnalyzerSetupUI lObjUi = new PhoenixAnalyzerSetupUI();
            
            // The as cast leaves the property null when the inner model returns any other object
            // type.
            ObjStatisticsSetupGui = m_objStatsSetupModel.GetRepresentationGui() as PhoenixErrorCountersSetupUI;

            lObjUi.UpdateDisplay(this);

            return lObjUi;
        }

        /// <summary>
        /// ObjStatisticsSetupGui
        /// </summary>
        public PhoenixErrorCountersSetupUI ObjStatisticsSetupGui
        {
            get
            {
                return m_objStatisticsSetupGui;
            }
            set
            {
                m_objStatisticsSetupGui = value;
                OnPropertyChanged("ObjStatisticsSetupGui");
            }
        }


        /// <summary>
        /// Testing
        /// </summary>
        private string m_strTesting = string.Empty;
        public string StrTesting
        {
            get
            {
                return m_strTesting;
            }

            set
            {
                m_strTesting = value;
                OnPropertyChanged("StrTesting");
            }
        }
    }
}
