namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration
{
    /// <summary>
    /// Phoenix Control frame configuration
    /// </summary>
    public class PhoenixControlFrameSIConfiguration
    {
        #region Members
        private bool m_bIsSpecialConfiguration;
        private int m_nGrpStartHandle;
        private int m_nGrpEnding;
        private int m_nDlcInstructionFlowCntrl;
        private bool m_bIsControlIntructionFlowCntrl;
        private bool m_bIsDC0InstructionChecked;
        private bool m_bIsDC1InstructionChecked;
        private int m_nDlcQueue;
        private int m_nJumpInstruction;
        private int m_nDC1JumpInstrunctionNo;
        private int m_nCntrlJumpInstruction;
        private int m_nNesting;
        private int m_nNestingPosition;
        private uint m_nTimeGap;
        private string m_strConfigurationTitle = string.Empty;
        private int m_nControlInfo = 1;
        #endregion

        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="p_strConfigName">configuration name</param>
        /// <param name="p_bIsSpecialConfiguration">whether this is a special configuration</param>
        public PhoenixControlFrameSIConfiguration(string p_strConfigName, bool p_bIsSpecialConfiguration)
        {
            Title = p_strConfigName;
            IsSpecialConfiguration = p_bIsSpecialConfiguration;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Configuration Title
        /// </summary>
        public string Title
        {
            get
            {
                return m_strConfigurationTitle;
            }
            set
            {
                m_strConfigurationTitle = value;
            }
        }

        /// <summary>
        /// specifies whether this is a special configuration
        /// </summary>
        public bool IsSpecialConfiguration
        {
            get
            {
                return m_bIsSpecialConfiguration;
            }
            set
            {
                m_bIsSpecialConfiguration = value;
            }
        }

        /// <summary>
        /// specifies whether Control packet or instruction
        /// </summary>
        public int ControlInfo
        {
            get { return m_nControlInfo; }
            set { m_nControlInfo = value; }
        }

        /// <summary>
        /// It denotes that the frame can be grouped or not.
        /// If the bit is set, the current frame may be 
        /// successfully grouped with the preceding frame 
        /// This is applicable only for Control Packets.
        /// </summary>
        public int GrpStartHandle
        {
            get
            {
                return m_nGrpStartHandle;
            }
            set
            {
                m_nGrpStartHandle = value;
            }
        }

        /// <summary>
        /// It denotes that the frame can be grouped or not.
        /// If the bit is set, the current frame may be 
        /// successfully grouped with the following frame. 
        /// This is applicable only for Control Packets.
        /// </summary>
        public int GrpEnding
        {
            get
            {
                return m_nGrpEnding;
            }
            set
            {
                m_nGrpEnding = value;
            }
        }

        /// <summary>
        /// Dlc instruction flow control attribute
        /// </summary>
        public int DlcInstructionFlowCntrl
        {
            get
            {
                return m_nDlcInstructionFlowCntrl;
            }
            set
            {
                m_nDlcInstructionFlowCntrl = value;
            }
        }

        /// <summary>
        /// Control Insruction Flow control field is disabled 
        /// if the packet is Control Packet
        /// </summary>
        public bool IsControlIntructionFlowCntrl
        {
            get
            {
                return m_bIsControlIntructionFlowCntrl;
            }
            set
            {
                m_bIsControlIntructionFlowCntrl = value;
            }
        }

        /// <summary>
        /// This radio button is enabled only when the packet is 
        /// instruction type and DlcAttribute field indicates that
        /// DLC is enabled.
        /// </summary>
        public bool IsDC0InstructionChecked
        {
            get
            {
                return m_bIsDC0InstructionChecked;
            }
            set
            {
                m_bIsDC0InstructionChecked = value;
            }
        }

        /// <summary>
        /// Last & Valid Queue -- Valid queue is DLC1.
        /// This radio button is Enabled only when the packet is instruction type 
        /// and DlcAttribute field indicates that DLC is enabled.
        /// </summary>
        public bool IsDC1InstructionChecked
        {
            get
            {
                return m_bIsDC1InstructionChecked;
            }
            set
            {
                m_bIsDC1InstructionChecked = value;
            }
        }

        /// <summary>
        /// Dlc Queue
        /// </summary>
        public int DlcQueue
        {
            get
            {
                return m_nDlcQueue;
            }
            set
            {
                m_nDlcQueue = value;
            }
        }

        /// <summary>
        /// Jump Instruction
        /// </summary>
        public int JumpInstruction
        {
            get
            {
                return m_nJumpInstruction;
            }
            set
            {
                m_nJumpInstruction = value;
            }
        }

        /// <summary>
        /// DC1 Jump Instruction No
        /// </summary>
        public int DC1JumpInstrunctionNo
        {
            get
            {
                return m_nDC1JumpInstrunctionNo;
            }
            set
            {
                m_nDC1JumpInstrunctionNo = value;
            }
        }

        /// <summary>
        /// Cntrl Jump Instruction
        /// </summary>
        public int CntrlJumpInstruction
        {
            get
            {
                return m_nCntrlJumpInstruction;
            }
            set
            {
                m_nCntrlJumpInstruction = value;
            }
        }

        /// <summary>
        /// nNesting
        /// </summary>
        public int Nesting
        {
            get
            {
                return m_nNesting;
            }
            set
            {
                m_nNesting = value;
            }
        }

        /// <summary>
        /// NestingPosition
        /// </summary>
        public int NestingPosition
        {
            get
            {
                return m_nNestingPosition;
            }
            set
            {
                m_nNestingPosition = value;
            }
        }

        /// <summary>
        /// Time Gap
        /// </summary>
        public uint TimeGap
        {
            get
            {
                return m_nTimeGap;
            }
            set
            {
                m_nTimeGap = value;
            }
        }
        #endregion
    }
}
