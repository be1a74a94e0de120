/*
 * Drives the VSA setup model against a link opened for the test: IQ data and one control frame are
 * programmed, traffic is started and stopped around the transmit commands, and both captured kinds
 * are exported to temporary files and read back.
 */
using System.Collections.Generic;
using System.IO;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixExerciserAnalyserSetup.VSASetup;
using Xunit;
using static Phoenix.Tests.DriverSession;
using static PhoenixCommonModule.PhoenixCommonSupport;

namespace Phoenix.Tests
{
    /// <summary>
    /// The VSA page over a link opened on the driver stand-in. 006 (launch, feed, visibility, close) reads the Windows
    /// registry when it is created and reports through Windows Forms message boxes, so it cannot run here.
    /// </summary>
    public class VsaTests
    {
        [Fact]
        public void IQPayloadsAndRxControlFramesAreExportedFromTheCapture()
        {
            PhoenixExerciserModule objModule = OpenModule();
            int nLinkHandle = objModule.ActiveModuleLink.LinkHandle;
            string strIQFile = WriteIQFile(40);
            int nStart, nEnd, nNet;
            Manager.ProgramIQDataFile(nLinkHandle, 0, new Dictionary<string, string>
            {
                { "Direction", "DIRECTION_TX" }, { "AirFormatFamily", "LTE_FDD" }, { "SampleFrequency", "KT_DIGRF_WFM_FREQ_LTE_1" },
                { "DLCNumber", "0" }, { "IQFilePath", strIQFile }, { "ContinousMode", "False" }, { "ScaleIQ", "10" }
            }, out nStart, out nEnd, out nNet);
            Manager.AddSIFrames(nLinkHandle, new Dictionary<string, string> { { "Packet", "0A0B" } });
            PhoenixVsaSetupModel objVsa = new PhoenixVsaSetupModel(objModule);
            // Capture is started before the transmit commands and stopped after them; the test
            // then expects two IQ payloads and one control frame from what was programmed.
            objVsa.StartTraffic();
            Manager.TxControl(nLinkHandle, eTxControl.TX_CONTROL_START);
            Manager.TxControl(nLinkHandle, eTxControl.TX_SI_CONTROL_START);
            objVsa.StopTraffic();
            Assert.Equal((2, 1), (objVsa.IQPayloadCount, objVsa.ControlFrameCount));

            // The template type and direction match those used when programming, and NumPayload
            // limits the IQ export to one payload, which the test expects as a single line.
            objVsa.VsaTrafficTemplateType = eAirFormatFamily.LTE_FDD;
            objVsa.Direction = eAirFormatDirection.DIRECTION_TX;
            objVsa.ExportFileName = TempFile(".txt");
            objVsa.NumPayload = "1";
            // The command argument picks the export: IQData writes to ExportFileName, ControlFrame
            // to ContolFrameExportFileName.
            objVsa.CmdExportData.Execute("IQData");
            objVsa.ContolFrameExportFileName = TempFile(".txt");
            objVsa.CmdExportData.Execute("ControlFrame");

            Assert.StartsWith("000FFF", Assert.Single(File.ReadAllLines(objVsa.ExportFileName)));
            Assert.Equal(new[] { "0A0B" }, File.ReadAllLines(objVsa.ContolFrameExportFileName));
            File.Delete(objVsa.ExportFileName);
            File.Delete(objVsa.ContolFrameExportFileName);
            File.Delete(strIQFile);
        }
    }
}
