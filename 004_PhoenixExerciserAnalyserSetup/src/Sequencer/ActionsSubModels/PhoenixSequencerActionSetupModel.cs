using System.Collections.ObjectModel;

namespace PhoenixModule.Sequencer.Actions
{
    /// <summary>Actions a sequencer step can take.</summary>
    public class PhoenixSequencerActionSetupModel
    {
        private readonly ObservableCollection<object> m_lstActions = new ObservableCollection<object>();

        /// <summary>The actions offered</summary>
        public ObservableCollection<object> Actions
        {
            get { return m_lstActions; }
        }
    }
}
