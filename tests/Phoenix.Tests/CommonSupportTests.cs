/*
 * Checks the static helpers of PhoenixCommonSupport against fixed expected outputs: the IQ data
 * table for a standard and direction, the payload and burst size sums, the mapping of standard,
 * direction and frequency names onto driver enums, and small conversions. Each fact calls the
 * helpers directly and shares no state with the others.
 */
using Interop.JalnoLor;
using PhoenixCommonModule;
using Xunit;
using static PhoenixCommonModule.PhoenixCommonSupport;

namespace Phoenix.Tests
{
    public class CommonSupportTests
    {
        [Fact]
        public void IQDataTableGivesWordLengthAndPairs()
        {
            // Each row holds a standard, a direction, the expected word length in bits and the
            // expected pairs per payload. Only those two outputs are checked; the mask and default
            // outputs are ignored.
            var arrRows = new[]
            {
                (eIQAirFormatFamily.GSM_EDGE, eAirFormatDirection.DIRECTION_TX, 4, 64),
                (eIQAirFormatFamily.LTE_FDD, eAirFormatDirection.DIRECTION_TX, 12, 20),
                (eIQAirFormatFamily.WCDMA, eAirFormatDirection.DIRECTION_RX, 8, 16)
            };
            foreach (var objRow in arrRows)
            {
                int nWordLength, nPairs;
                eSampleFrequency eMask, eDefault;
                eIQAirFormatFamily eCustomMask;
                UpdateIQData(objRow.Item1, objRow.Item2, out nWordLength, out nPairs, out eMask, out eDefault, out eCustomMask);
                Assert.Equal((objRow.Item3, objRow.Item4), (nWordLength, nPairs));
            }
        }

        [Fact]
        public void PayloadSizeIsTwoWordsPerPairInBytes()
        {
            // 20 pairs of two 12-bit words make 20 × 2 × 12 = 480 bits, which is 60 bytes. These
            // are the LTE_FDD Tx values from the table above.
            Assert.Equal(60u, GetPayloadSize(12, 20));
        }

        [Fact]
        public void BurstSizeDependsOnStandardDirectionAndFrequency()
        {
            Assert.Equal(1.92, GetSampleFrequency(eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1));
            // With the same standard and frequency, Tx and Rx give different sizes. GSM_EDGE
            // paired with an LTE frequency gives 0 rather than throwing.
            Assert.Equal(14400u, GetBurstSize(eIQAirFormatFamily.LTE_FDD, eAirFormatDirection.DIRECTION_TX, eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1));
            Assert.Equal(12000u, GetBurstSize(eIQAirFormatFamily.LTE_FDD, eAirFormatDirection.DIRECTION_RX, eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1));
            Assert.Equal(0u, GetBurstSize(eIQAirFormatFamily.GSM_EDGE, eAirFormatDirection.DIRECTION_TX, eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1));
        }

        [Fact]
        public void StandardAndDirectionMapToDriverEnums()
        {
            Assert.Equal(EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_RX, GetDriverWaveformType("GSM_EDGE", "DIRECTION_RX"));
            Assert.Equal(EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TDD, GetDriverWaveformType("LTE_TDD", "DIRECTION_TX"));
            Assert.Equal(EDIGRFV4WaveformType.WAVEFORM_TYPE_TDD_SCDMA_RX, GetDriverWaveformType("SCDMA", "DIRECTION_RX"));
            Assert.Equal(EDIGRFSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_20, GetDriverSampleFrequency("KT_DIGRF_WFM_FREQ_LTE_20"));
            Assert.Equal(EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_TX, GetIQDriverWaveformType("GSM_EDGE", "DIRECTION_TX"));
            Assert.Equal(EDIGRFSampleFrequency.KT_DIGRF_WFM_FREQ_SCDMA_RX, GetDriverSampleFrequency("KT_DIGRF_WFM_FREQ_SCDMA_RX"));
        }

        [Fact]
        public void ConversionsAndFeatureNames()
        {
            Assert.Equal(1, BoolToIntConversion(true));
            Assert.False(IntToBooleanConversion(0));
            // Bytes 10 and 20 give "1020", so each byte is written as its decimal value with no
            // separator, not as hex "0A14".
            Assert.Equal("1020", ByteArrayToString(new byte[] { 10, 20 }));
            Assert.Equal("M9252A-001-Gear2", eFeatureList.FEATURE_001_GEAR2.GetStringRepresentation());
        }
    }
}
