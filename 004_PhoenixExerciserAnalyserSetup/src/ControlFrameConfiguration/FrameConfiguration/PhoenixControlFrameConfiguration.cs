/*
 * Holds the settings for one control frame: a title, a control-or-instruction selector, a trigger
 * time type, a nesting level and position, and a time gap. Each property reads or writes its
 * backing field directly, with no range checks, so any int or uint value is kept as given.
 * PhoenixControlFrameVector pairs an instance of this class with a ConfiguredFrames packet.
 */
namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration
{
    /// <summary>
    /// Phoenix Control frame configuration
    /// </summary>
    public class PhoenixControlFrameConfiguration
    {
        #region Members
        private int m_nNesting;
        private int m_nNestingPosition;
        /// <summary>
        /// Unsigned, so a negative gap cannot be stored; assigning from an int needs an explicit
        /// cast.
        /// </summary>
        private uint m_nTimeGap;
        /// <summary>
        /// Starts empty rather than null, but the constructor overwrites it, so a null title passed
        /// in leaves Title null.
        /// </summary>
        private string m_strConfigurationTitle = string.Empty;
        /// <summary>
        /// Defaults to 1 until a caller sets another value; no other values are checked or limited.
        /// </summary>
        private int m_nControlInfo = 1;
        /// <summary>
        /// Also defaults to 1, and the setter accepts any int.
        /// </summary>
        private int m_nTimeType = 1;

        #endregion

        #region Constructor
        /// <summary>
        /// simple constructor
        /// </summary>
        /// <param name="p_strConfigurationTitle">Title</param>
        public PhoenixControlFrameConfiguration(string p_strConfigurationTitle)
        {
            // Goes through the property setter, which stores the value unchanged.
            Title = p_strConfigurationTitle;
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
        /// specifies whether Control packet or instruction
        /// </summary>
        public int ControlInfo
        {
            get
            {
                return m_nControlInfo;
            }
            set
            {
                m_nControlInfo = value;
            }
        }

        /// <summary>
        /// Trigger option
        /// </summary>
        public int TimeType
        {
            get
            {
                return m_nTimeType;
            }
            set
            {
                m_nTimeType = value;
            }
        }

        /// <summary>
        /// Nesting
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
