namespace PhoenixExerciserAnalyserSetup.Sequencer.SubActionsModel
{
    /// <summary>Settings of the sequencer's synchronised restart action.</summary>
    public class PhoenixSyncRestartActionSetupModel
    {
    }
}
