/*
 * Builds a new sequencer sub-page control each time the model is asked for its view and binds this
 * model to it as the control's data.
 */
using PhoenixExerciserAnalyserSetup.Base;

namespace PhoenixExerciserAnalyserSetup.Sequencer.SequencerSubModels
{
    /// <summary>Sub model of the sequencer page.</summary>
    public class PhoenixSequencerSubSetupModel : PhoenixExerciserModelBase
    {
        public override object GetRepresentationGui()
        {
            // No control is cached, so every call returns a separate control showing the same
            // model.
            PhoenixSequencerSubSetupUI objSequencerSubSetupUI = new PhoenixSequencerSubSetupUI();
            objSequencerSubSetupUI.UpdateDisplay(this);
            return objSequencerSubSetupUI;
        }
    }
}
