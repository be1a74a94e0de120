/*
 * Holds no state or behaviour; the class has only an empty constructor.
 */
namespace PhoenixExerciserAnalyserSetup.FrameConfiguration
{
    class PhoenixFrameConfigurationSetupModel
    {
        public PhoenixFrameConfigurationSetupModel()
        { 
        }
    }
}
