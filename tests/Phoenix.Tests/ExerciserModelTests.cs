/*
 * Checks the link setup, main-memory frame, error counter and frame upload page models on a module
 * whose link is open on the driver. Settings and frame lists are serialized to XML, loaded into
 * new models and compared as strings. Traffic tests check the counts that the driver reports.
 * TwoInstructions builds the frame list that these tests share: a first instruction holding Reset
 * and a wait frame, with a loop count of 2, and a second instruction holding Ping.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration;
using PhoenixExerciserAnalyserSetup.FrameUpload;
using PhoenixExerciserAnalyserSetup.GeneralSettings;
using PhoenixExerciserAnalyserSetup.Statistics;
using System.IO;
using Xunit;
using static Phoenix.Tests.DriverSession;
using static PhoenixCommonModule.PhoenixCommonSupport;

namespace Phoenix.Tests
{
    /// <summary>
    /// 004's page models over a module whose active link is open on the driver stand-in. A whole link (all eight pages)
    /// cannot be built here: its pages hold WPF controls.
    /// </summary>
    public class ExerciserModelTests
    {
        [Fact]
        public void LinkSettingsAreSavedAppliedAndReadBackFromTheHardware()
        {
            PhoenixExerciserModule objModule = OpenModule();
            // Only these four settings change from their defaults; RxLane2Polarity is left alone
            // so that the read-back can show that untouched lanes stay false.
            PhoenixLinkSetupModel objLink = new PhoenixLinkSetupModel(objModule)
            {
                LineRate = eLineRate.Secondary,
                TransmitMode = eTransmitMode.Gear2,
                RxLane3Polarity = true,
                SyncLength = 12
            };
            // Wraps the serialized settings in a PhoenixGeneralSettings root, the form that both
            // the hardware apply and ReInitializeModel are given here.
            XElement xeSettings = new XElement("PhoenixGeneralSettings", objLink.Serialize(true));

            // The round trip through the driver: the settings are applied on the link handle, then
            // a fresh model reads them back from that same handle.
            Manager.ApplySettingsToHardware(objModule.PortHandle, objModule.ActiveModuleLink.LinkHandle, xeSettings);
            PhoenixLinkSetupModel objReloaded = new PhoenixLinkSetupModel(objModule);
            objReloaded.ReloadChildModelsFrmHWSettings(objModule.ActiveModuleLink.LinkHandle);

            Assert.Equal(eLineRate.Secondary, objReloaded.LineRate);
            Assert.Equal(eTransmitMode.Gear2, objReloaded.TransmitMode);
            Assert.True(objReloaded.RxLane3Polarity);
            Assert.False(objReloaded.RxLane2Polarity);
            Assert.Equal(12, objReloaded.SyncLength);

            // A third model loads the same XML without touching the hardware; comparing the
            // serialized strings checks that loading restores every saved setting.
            PhoenixLinkSetupModel objLoaded = new PhoenixLinkSetupModel(objModule);
            objLoaded.ReInitializeModel(xeSettings);
            Assert.Equal(objLink.Serialize(true).ToString(), objLoaded.Serialize(true).ToString());
        }

        /// <summary>
        /// Packets and the wait go to the instruction selected at that moment, so the first Add
        /// makes the first instruction current for Reset, the wait and the loop count.
        /// </summary>
        private static PhoenixMainMemoryFrameConfigSetupModel TwoInstructions(PhoenixExerciserModule p_objModule)
        {
            PhoenixMainMemoryFrameConfigSetupModel objFrames = new PhoenixMainMemoryFrameConfigSetupModel(p_objModule);
            objFrames.CmdControlInstruction.Execute("Add");
            objFrames.AddControlPacketToVectorList(new ConfiguredFrames("1", "Reset", "Predefined", "Tx", "1", "Fixed", "01", "0", "0", "0", "00010000"));
            objFrames.CmdControlPacket.Execute("AddWait");
            objFrames.SelectedInstruction.LoopCount = 2;
            objFrames.CmdControlInstruction.Execute("Add");
            objFrames.AddControlPacketToVectorList(new ConfiguredFrames("2", "Ping", "Predefined", "Tx", "1", "Fixed", "02", "0", "0", "0", "00020000"));
            return objFrames;
        }

        [Fact]
        public void MainMemoryFramesAndInstructionsReachTheDriver()
        {
            PhoenixExerciserModule objModule = OpenModule();
            PhoenixMainMemoryFrameConfigSetupModel objFrames = TwoInstructions(objModule);
            // The frame editor's Apply stores a packet of zeros and the time gap in a wait frame.
            PhoenixControlFrameVector objWait = objFrames.LstControlInstructions[0].LstCntrlInstructionControlVectors[1];
            objWait.CntrlPacket.Packet = "000000";
            objWait.CntrlPacketConfiguration.TimeGap = 40;

            // The driver is expected to report three transmitted frames for this list once the
            // frames are loaded and traffic is started.
            objFrames.AddControlFrames();
            objFrames.StartTraffic();

            int nTxFrames;
            Manager.GetCapturedFrameCount(objModule.ActiveModuleLink.LinkHandle, "tx", out nTxFrames);
            Assert.Equal(3, nTxFrames);
        }

        [Fact]
        public void MainMemoryListsKeepTheirNumberingAndSurviveSaveAndLoad()
        {
            PhoenixExerciserModule objModule = OpenModule();
            PhoenixMainMemoryFrameConfigSetupModel objFrames = TwoInstructions(objModule);
            // Deleting the first vector (Reset) of instruction 1 leaves the wait frame, which is
            // renumbered to serial "1".
            objFrames.SelectedInstruction = objFrames.LstControlInstructions[0];
            objFrames.SelectedCntrlFrameVector = objFrames.lstInstructionSpecificControlFrameVectorsUI[0];
            objFrames.CmdControlPacket.Execute("Delete");
            Assert.Equal("1", Assert.Single(objFrames.lstInstructionSpecificControlFrameVectorsUI).CntrlPacket.CntrlFrameSerialNumber);
            ConfiguredFrames objPing = objFrames.LstControlInstructions[1].LstCntrlInstructionControlVectors[0].CntrlPacket;
            // An argument collection and a chosen argument are set on Ping so that the save and
            // load below must carry them through.
            objPing.ArgumentsCollection = new Dictionary<string, string> { { "Low", "01" }, { "High", "02" } };
            objPing.Argument = "02";

            // ReInitializeModel reads the frame list from under a Link root, and the comparison
            // below takes that root's single child.
            XElement xeSaved = new XElement("Link", objFrames.Serialize(true));
            PhoenixMainMemoryFrameConfigSetupModel objLoaded = new PhoenixMainMemoryFrameConfigSetupModel(objModule);
            objLoaded.ReInitializeModel(xeSaved);
            // After the Reset is deleted, starting traffic on the loaded model is expected to
            // transmit one frame.
            objLoaded.StartTraffic();

            Assert.Equal(xeSaved.Elements().Single().ToString(), objLoaded.Serialize(true).ToString());
            int nTxFrames;
            Manager.GetCapturedFrameCount(objModule.ActiveModuleLink.LinkHandle, "tx", out nTxFrames);
            Assert.Equal(1, nTxFrames);
            // The instruction left after the delete is expected to be named "Instruction 1", so
            // names follow position.
            objLoaded.CmdControlInstruction.Execute("Delete");
            Assert.Equal("Instruction 1", Assert.Single(objLoaded.LstControlInstructions).InstructionName);
        }
    
        [Fact]
        public void StatisticsCountTransmittedFramesResetAndShowStatus()
        {
            PhoenixExerciserModule objModule = OpenModule();
            int nLink = objModule.ActiveModuleLink.LinkHandle;
            // The frames are loaded and TX is started through the manager directly, without the
            // page's StartTraffic.
            TwoInstructions(objModule).AddControlFrames();
            Manager.TxControl(nLink, eTxControl.TX_CONTROL_START);
            PhoenixErrorCountersSetupModel objCounters = new PhoenixErrorCountersSetupModel(objModule);

            // A snapshot reads the counters: three sent, three received and no CRC errors are
            // expected on this link.
            objCounters.TakeSnapShot.Execute(null);
            Assert.Equal(("3", "3", "0"), (objCounters.ClcSent, objCounters.ClcRcvd, objCounters.CrcRcvd));

            objCounters.CmdResetStatistics.Execute(null);
            Assert.Equal("0", objCounters.ClcSent);

            // Status refresh fills the PLL text and a temperature string that ends in " C".
            objCounters.CmdUpDateStatus.Execute(null);
            Assert.Equal("1248 MHz- PLL Locked", objCounters.PLLStatus);
            Assert.EndsWith(" C", objCounters.V6Temprature);
        }

        [Fact]
        public void FrameUploadCountsAndExportsTheCapturedFrames()
        {
            PhoenixExerciserModule objModule = OpenModule();
            FrameUploadModel objUpload = new FrameUploadModel(objModule);
            // Upload traffic is started before the frames are sent and stopped after, and the TX
            // and RX counts are expected to be 3 each.
            objUpload.StartTraffic();
            TwoInstructions(objModule).AddControlFrames();
            Manager.TxControl(objModule.ActiveModuleLink.LinkHandle, eTxControl.TX_CONTROL_START);
            objUpload.StopTraffic();
            Assert.Equal((3, 3), (objUpload.TxCount, objUpload.RxCount));

            string strFile = TempFile(".txt");
            objUpload.FrameExportFileName = strFile;
            // Exporting from frame 1 for two frames is expected to write the Reset and Ping
            // packets, one per line.
            objUpload.StartFrameNumb = "1";
            objUpload.NumbFrame = "2";
            objUpload.CmdExportData.Execute("FrameExport");

            Assert.Equal(new[] { "00010000", "00020000" }, File.ReadAllLines(strFile));
            File.Delete(strFile);
        }
    }
}
