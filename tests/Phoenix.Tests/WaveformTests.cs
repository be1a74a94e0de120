/*
 * Checks the signal inserter's payload packing from ASCII sample files and the waveform explorer's
 * return codes around its initialise and finish calls. The explorer's state lasts between calls,
 * so each explorer test first calls Finish to start uninitialised, and the assertions then trace
 * which calls succeed before and after Initialize.
 */
using System.Collections.Generic;
using System.IO;
using Phoenix.Utilities.SignalInserterWrapper;
using SourceWaveformServices;
using Xunit;
using static Phoenix.Tests.DriverSession;

namespace Phoenix.Tests
{
    /// <summary>
    /// 005's signal inserter and 010's waveform services; the licence stand-in refuses every check-out.
    /// </summary>
    public class WaveformTests
    {
        private static Dictionary<string, string> Settings(string p_strFile, string p_strScale)
        {
            return new Dictionary<string, string>
            {
                { "IQFilePath", p_strFile }, { "IQPair", "2" }, { "IQWord", "4" }, { "IsGsmEnabled", "False" },
                { "ContinousMode", "False" }, { "ScaleIQ", p_strScale }
            };
        }

        /// <summary>
        /// FrameworkGenerate takes its results by ref, so the outputs are cleared first and passed
        /// through.
        /// </summary>
        private static void Generate(Dictionary<string, string> p_dictSettings, out string p_strPayload, out int p_nSamples, out int p_nPackets)
        {
            p_strPayload = null;
            p_nSamples = 0;
            p_nPackets = 0;
            new PhoenixSignalInserterWrapper().FrameworkGenerate(p_dictSettings, ref p_strPayload, ref p_nSamples, ref p_nPackets);
        }

        [Fact]
        public void AsciiSamplesArePackedIntoPacketsOfIQPairs()
        {
            string strFile = TempFile(".txt");
            File.WriteAllLines(strFile, new[] { "1\t2", "3\t4", "5\t6" });

            string strPayload;
            int nSamples, nPackets;
            Generate(Settings(strFile, "1.0"), out strPayload, out nSamples, out nPackets);
            // Three tab-separated pairs fill two packets of two pairs each; the last packet is
            // padded with zeros, giving 1234 then 5600.
            Assert.Equal((3, 2), (nSamples, nPackets));
            Assert.Equal("1234" + "5600", strPayload);

            Generate(Settings(strFile, "2.0"), out strPayload, out nSamples, out nPackets);
            // A scale of 2.0 doubles every value before it is written in hex: 1 to 6 become 2, 4,
            // 6, 8, A (10) and C (12).
            Assert.Equal("2468" + "AC00", strPayload);

            // A trailing line break adds no sample, so the payload is unchanged.
            File.AppendAllText(strFile, "\n");
            Generate(Settings(strFile, "1.0"), out strPayload, out nSamples, out nPackets);
            Assert.Equal("1234" + "5600", strPayload);
            File.Delete(strFile);
        }

        [Fact]
        public void WfmFileStopsAtTheLicenceRefusal()
        {
            SourceWfmExplorer.Finish(true);
            string strFile = TempFile(".wfm");
            File.WriteAllBytes(strFile, new byte[64]);

            string strPayload;
            int nSamples, nPackets;
            Generate(Settings(strFile, "1.0"), out strPayload, out nSamples, out nPackets);

            // The zeroed 64-byte file yields an empty payload and zero counts, and Finish then
            // returning true shows the generate path initialised the explorer and left it so.
            Assert.Equal((string.Empty, 0, 0), (strPayload, nSamples, nPackets));
            Assert.True(SourceWfmExplorer.Finish(true));
            File.Delete(strFile);
        }

        [Fact]
        public void ReadingStopsAtTheRefusalWithTheExplorersCodes()
        {
            SourceWfmExplorer.Finish(true);
            WaveformFileInfo objInfo = new WaveformFileInfo();
            byte[] arrHeader = null;
            Assert.Equal(-1, SourceWfmExplorer.Analyse("none.wfm", objInfo, null, ref arrHeader));
            Assert.Equal(-2, SourceWfmExplorer.GetDecipherIQData(new byte[4]));

            // Initialize succeeds only once; a second call while initialised returns false, just
            // as Finish returns true only for the first of two calls.
            Assert.True(SourceWfmExplorer.Initialize(AcclLicenseType.NodeLockOnlyLicense, 9));
            Assert.False(SourceWfmExplorer.Initialize(AcclLicenseType.NodeLockOnlyLicense, 9));
            string strFile = TempFile(".wfm");
            File.WriteAllBytes(strFile, new byte[64]);

            // After initialising, the zeroed file returns -3 and leaves the info marked invalid
            // with a length of -1, while a missing file and empty arrays return -1.
            Assert.Equal(-3, SourceWfmExplorer.Analyse(strFile, objInfo, new WfmHeaderDescription(), ref arrHeader));
            Assert.False(objInfo.FormatValid);
            Assert.Equal(-1L, objInfo.IqDataLength);
            Assert.Equal(-1, SourceWfmExplorer.Analyse(strFile + ".missing", objInfo, null, ref arrHeader));
            Assert.Equal(-3, SourceWfmExplorer.GetDecipherIQData(new short[4], new short[4]));
            Assert.Equal(-1, SourceWfmExplorer.GetDecipherIQData(new double[0], new double[0]));
            Assert.Equal(-3, SourceWfmExplorer.GetDecipherMarker(new byte[4]));

            Assert.True(SourceWfmExplorer.Finish(true));
            Assert.False(SourceWfmExplorer.Finish(true));
            File.Delete(strFile);
        }

        [Fact]
        public void WritingIsRefusedAndTheWriteStateFollows()
        {
            SourceWfmExplorer.Finish(true);
            string strFile = TempFile(".wfm");
            Assert.Equal(-2, SourceWfmExplorer.InitWaveformHeader(strFile, new byte[0][]));

            SourceWfmExplorer.Initialize(AcclLicenseType.NodeLockFloatingLicense, 9);
            File.WriteAllText(strFile, "old");
            // With the explorer initialised, header creation returns -22 and the existing file is
            // gone afterwards; the later append calls return -3 for matching double arrays and -1
            // for a byte array of length 3 or a null first array.
            Assert.Equal(-22, SourceWfmExplorer.InitWaveformHeader(strFile, new byte[1][] { new byte[4] }));
            Assert.False(File.Exists(strFile));
            Assert.Equal(-3, SourceWfmExplorer.SetWaveformInfo("SampleRate", "1e6"));
            Assert.Equal(-3, SourceWfmExplorer.AppendWaveformData(new double[2], new double[2], null, true));
            Assert.Equal(-1, SourceWfmExplorer.AppendWaveformData(new byte[3], null, true));
            Assert.Equal(-1, SourceWfmExplorer.AppendWaveformData(null, new double[2], null, true));
            Assert.True(SourceWfmExplorer.Finish(true));
        }
    }
}
