/*
 * Defines single-bit flag constants. The INT_ group uses bits 0 through 26, one bit each, so any
 * of them can be combined with | in one int and tested with &. The DOUBLE_ pair starts again at
 * bit 0 and forms a separate set of flags.
 */
namespace JalnoLor
{
    internal static class TallalorDigRFEnumsInt
    {
        /// <summary>
        /// This is bit 0. Each following mask moves up one bit and the last is bit 26 (0x04000000),
        /// so bits 27 to 31 are still free for new flags.
        /// </summary>
        public const int INT_DIGITAL_UNDERFLOW_MASK = 0x00000001;
        public const int INT_WDC_VERSION_VALID_MASK = 0x00000002;
        public const int INT_WAV_DIGITAL_GAIN_MASK = 0x00000004;
        public const int INT_NCO_OFFSET_FREQ_MASK = 0x00000008;
        public const int INT_DST_OFFSET_FREQ_MASK = 0x00000010;
        public const int INT_DUC_INTERP_MASK = 0x00000020;
        public const int INT_IQ_GAIN_MASK = 0x00000040;
        public const int INT_NCO_TYPE_MASK = 0x00000080;
        public const int INT_NCO_SET_RESET_MASK = 0x00000100;
        public const int INT_CARRIER_FREQ_MASK = 0x00000200;
        public const int INT_CONFIG_NCO_MIXER_REG_MASK = 0x00000400;
        public const int INT_DUC_CYCLIC_OFFSET_MASK = 0x00000800;
        public const int INT_RF_PHASE_OFFSET_MASK = 0x00001000;
        public const int INT_WAV_TYPE_MASK = 0x00002000;
        public const int INT_WAV_SEG_NUM_MASK = 0x00004000;
        public const int INT_WAV_SEG_TYPE_MASK = 0x00008000;
        public const int INT_MODE_MASK = 0x00010000;
        public const int INT_CDMA2000_ENCODER_CONFIG_MASK = 0x00020000;
        public const int INT_WCDMA_ENCODER_CONFIG_MASK = 0x00040000;
        public const int INT_TDSCDMA_ENCODER_CONFIG_MASK = 0x00080000;
        public const int INT_TD_LTE_ENCODER_CONFIG_MASK = 0x00100000;
        public const int INT_HIGH_SPEED_DIGITAL_OUT_MASK = 0x00200000;
        public const int INT_SERIAL_DIGITAL_LOAD_SWITCH_CONFIG_MASK = 0x00400000;
        public const int INT_DIGITAL_CONFIG_MASK = 0x00800000;
        public const int INT_DA_CLOCK_SWITCH_CONFIG_MASK = 0x01000000;
        public const int INT_DAC_RESAMPLING_CLK_CONFIG_MASK = 0x02000000;
        public const int INT_RESAMPLE_CONFIG_MASK = 0x04000000;

        /// <summary>
        /// These use bits 0 and 1, the same values as INT_DIGITAL_UNDERFLOW_MASK and
        /// INT_WDC_VERSION_VALID_MASK. A single int holding flags from both groups could not tell
        /// them apart, so the two groups must not share a word.
        /// </summary>
        public const int DOUBLE_I_OFFSET_MASK = 0x00000001;
        public const int DOUBLE_Q_OFFSET_MASK = 0x00000002;
    }
}
