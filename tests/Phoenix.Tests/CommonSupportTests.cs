using Interop.JalnoLor;
using PhoenixCommonModule;
using Xunit;
using static PhoenixCommonModule.PhoenixCommonSupport;

namespace Phoenix.Tests
{
    public class CommonSupportTests
    {
        [Theory]
        [InlineData(eIQAirFormatFamily.GSM_EDGE, eAirFormatDirection.DIRECTION_TX, 4, 64)]
        [InlineData(eIQAirFormatFamily.LTE_FDD, eAirFormatDirection.DIRECTION_TX, 12, 20)]
        [InlineData(eIQAirFormatFamily.WCDMA, eAirFormatDirection.DIRECTION_RX, 8, 16)]
        public void IQDataTableGivesWordLengthAndPairs(eIQAirFormatFamily p_eStandard, eAirFormatDirection p_eDirection, int p_nWordLength, int p_nPairs)
        {
            int nWordLength, nPairs;
            eSampleFrequency eMask, eDefault;
            eIQAirFormatFamily eCustomMask;

            UpdateIQData(p_eStandard, p_eDirection, out nWordLength, out nPairs, out eMask, out eDefault, out eCustomMask);

            Assert.Equal(p_nWordLength, nWordLength);
            Assert.Equal(p_nPairs, nPairs);
            Assert.True(eMask.HasFlag(eDefault));
        }

        [Fact]
        public void PayloadSizeIsTwoWordsPerPairInBytes()
        {
            Assert.Equal(60u, GetPayloadSize(12, 20));
        }

        [Fact]
        public void BurstSizeDependsOnStandardDirectionAndFrequency()
        {
            Assert.Equal(1.92, GetSampleFrequency(eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1));
            Assert.Equal(14400u, GetBurstSize(eIQAirFormatFamily.LTE_FDD, eAirFormatDirection.DIRECTION_TX, eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1));
            Assert.Equal(12000u, GetBurstSize(eIQAirFormatFamily.LTE_FDD, eAirFormatDirection.DIRECTION_RX, eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1));
            Assert.Equal(0u, GetBurstSize(eIQAirFormatFamily.GSM_EDGE, eAirFormatDirection.DIRECTION_TX, eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1));
        }

        [Fact]
        public void StandardAndDirectionMapToDriverEnums()
        {
            Assert.Equal(EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_RX, GetDriverWaveformType("GSM_EDGE", "DIRECTION_RX"));
            Assert.Equal(EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_TDD, GetDriverWaveformType("LTE_TDD", "DIRECTION_TX"));
            Assert.Equal(EDIGRFSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_20, GetDriverSampleFrequency("KT_DIGRF_WFM_FREQ_LTE_20"));
        }

        [Fact]
        public void ConversionsAndFeatureNames()
        {
            Assert.Equal(1, BoolToIntConversion(true));
            Assert.False(IntToBooleanConversion(0));
            Assert.Equal("1020", ByteArrayToString(new byte[] { 10, 20 }));
            Assert.Equal("M9252A-001-Gear2", eFeatureList.FEATURE_001_GEAR2.GetStringRepresentation());
        }
    }
}
