namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration
{
    /// <summary>
    /// Vector which holds the Control Packet and its configuration
    /// </summary>
    public class PhoenixControlFrameVector
    {
        #region Members
        private ConfiguredFrames m_objCntrlPacket;
        private PhoenixControlFrameConfiguration  m_objCntrlPacketConfiguration;
        #endregion

        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="p_objConfiguredCntrlPacket">configured control packet object</param>
        /// <param name="p_objCntlFrameConfiguration">control packet configuration</param>
        public PhoenixControlFrameVector(ConfiguredFrames p_objConfiguredCntrlPacket, PhoenixControlFrameConfiguration p_objCntlFrameConfiguration)
        {
            CntrlPacket = p_objConfiguredCntrlPacket;
            CntrlPacketConfiguration = p_objCntlFrameConfiguration;
        }
        #endregion 
        #region Properties
        /// <summary>
        /// Control Frame
        /// </summary>
        public ConfiguredFrames CntrlPacket
        {
            get
            {
                return m_objCntrlPacket;
            }
            set
            {
                m_objCntrlPacket = value;
            }
        }

        /// <summary>
        /// Control Frame Configuration
        /// </summary>
        public PhoenixControlFrameConfiguration CntrlPacketConfiguration
        {
            get
            {
                return m_objCntrlPacketConfiguration;
            }
            set
            {
                m_objCntrlPacketConfiguration = value;
            }
        }
        #endregion

    }
}
