namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration
{
    //This class represents a packet with Phoenix Send Immediate Vector
    public class PhoenixSendImmediateVector
    {
        #region Private members

        //Send Immediate Vector Packet
        private ConfiguredFrames m_objSIPacket;

        //Send Immediate Vector Configuration
        private PhoenixControlFrameSIConfiguration m_objSIConfiguration;

        #endregion

        #region Constructor

        public PhoenixSendImmediateVector(ConfiguredFrames p_objPacket, PhoenixControlFrameSIConfiguration p_objSIConfiguration)
        {
            SIPacket = p_objPacket;
            SIConfiguration = p_objSIConfiguration;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// read-write. Get/set Send Immediate Vector Packet
        /// </summary>
        public ConfiguredFrames SIPacket
        {
            get
            {
                return m_objSIPacket;
            }
            set
            {
                m_objSIPacket = value;
            }
        }

        /// <summary>
        /// read-write. Get/set Send Immediate Vector Configuration
        /// </summary>
        public PhoenixControlFrameSIConfiguration SIConfiguration
        {
            get
            {
                return m_objSIConfiguration;
            }
            set
            {
                m_objSIConfiguration = value;
            }
        }

        #endregion
    }
}
