/*
 * Drives PhoenixCommunicationMgr end to end through the Manager and helpers of DriverSession. It
 * covers module discovery and link handles, general settings and GPIO, send-immediate and
 * main-memory frames, IQ payload programming, run control and registers, self-test events,
 * licences, XML files and handle errors. Most tests take the first handle from Open(), program the
 * link, start Tx and then read back what the link counted, received or exported. Temporary files
 * come from TempFile and are deleted at the end of the test that made them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Agilent.M9252A.CommunicationMgr.EventsArgrs;
using Xunit;
using static Phoenix.Tests.DriverSession;
using static PhoenixCommonModule.PhoenixCommonSupport;

namespace Phoenix.Tests
{
    public class CommunicationMgrTests
    {
        [Fact]
        public void ModulesAreDiscoveredInitialisedAndGiveOneHandlePerLink()
        {
            // Exactly one module must be found. Its dictionary gives Status, ModuleType and
            // SerialNumber as strings.
            Dictionary<string, Dictionary<string, string>> dictModules = Manager.GetOnlineInstrumentsInformation(false);

            Dictionary<string, string> dictModule = Assert.Single(dictModules).Value;
            Assert.Equal("Online", dictModule["Status"]);
            // Enum.Parse also accepts a number string outside the enum, so IsDefined is what
            // rejects an unknown module type.
            Assert.True(Enum.IsDefined(typeof(eModuleTypeSupportFrmHw), Enum.Parse<eModuleTypeSupportFrmHw>(dictModule["ModuleType"])));

            int nInstrumentId, nBus, nSlot;
            string strName, strSerial;
            // Module 0 is the one discovered above, so the serial number read by InitModule must
            // match the discovery entry.
            Manager.InitModule(0, eModuleType.BiLink, out nInstrumentId, out strName, out strSerial, out nBus, out nSlot);
            Assert.Equal(dictModule["SerialNumber"], strSerial);

            // A BiLink module gives one handle for link index 0 and a different one for index 1.
            // Index 2 is out of range and throws.
            int nFirst = Manager.GetLinkHandle(0, nInstrumentId, eModuleType.BiLink);
            int nSecond = Manager.GetLinkHandle(1, nInstrumentId, eModuleType.BiLink);
            Assert.NotEqual(nFirst, nSecond);
            Assert.Throws<Exception>(() => Manager.GetLinkHandle(2, nInstrumentId, eModuleType.BiLink));
        }

        [Fact]
        public void GeneralSettingsAreWrittenAndReadBack()
        {
            int nLink = Open()[0];
            // TxPatternBinaryValue and TxMaskValue are the pattern 1X1 split the way
            // NumericValueTextBox splits it: each X becomes 0 in the binary value 101 and 1 in the
            // mask 010.
            XElement xeSettings = XElement.Parse(
                "<PhoenixGeneralSettings><LinkSetupModel><LineRate>1</LineRate><TransmitMode>2</TransmitMode></LinkSetupModel>" +
                "<RxSettingsSetupModel><IsCRCDisabled>1</IsCRCDisabled><DLC3Length>12</DLC3Length></RxSettingsSetupModel>" +
                "<TriggersSetupModel><IsTxPatternEnabled>true</IsTxPatternEnabled><TxPatternBinaryValue>101</TxPatternBinaryValue>" +
                "<TxMaskValue>010</TxMaskValue><TxPattern>1X1</TxPattern><IsRxTriggerInActionStart>true</IsRxTriggerInActionStart></TriggersSetupModel>" +
                "<CaptureSettingsSetupModel><IsStoreTxDisable>1</IsStoreTxDisable><RxSkewTime>7</RxSkewTime></CaptureSettingsSetupModel></PhoenixGeneralSettings>");

            // Success is reported as true. The reads below take values from the Rx, capture and
            // link sections.
            Assert.True(Manager.ApplySettingsToHardware(0, nLink, xeSettings));

            XElement xeConfiguration = Manager.GetHardwareConfiguration(nLink);
            Assert.Equal("12", xeConfiguration.Element("DLC3Length").Value);
            Assert.Equal("1", xeConfiguration.Element("IsStoreTxDisable").Value);
            Assert.Equal("7", xeConfiguration.Element("RxSkewTime").Value);
            Assert.Equal(2, Manager.GetLinkProperty(nLink, "TransmitMode"));

            // The Rx start in-action is armed: a manual trigger in starts the capture.
            Manager.SetManualTrigger(nLink, true);
            int nRxRunning;
            Manager.GetStatus(nLink, eOperationStatus.STAT_RX_RUNNING_STATE, out nRxRunning);
            Assert.Equal(1, nRxRunning);
        }

        [Fact]
        public void GpioBanksVectorsAndRunReachTheDriver()
        {
            int nLink = Open()[0];
            // Bank B's VCC property is set to 2 and read back under the element name
            // BankBVccValue.
            Manager.SetGPIOConfiguration(nLink, new Dictionary<string, string>
                { { STR_GPIO_BANK_NUM, "KT_DIGRF_GPIO_BANK_B" }, { STR_GPIO_BANK_PINMAP, "3" }, { STR_GPIO_PROP, "KT_DIGRF_PROP_GPIO_VCC" }, { STR_GPIO_VALUE, "2" } });
            Assert.Equal("2", Manager.GetGPIOConfiguration(nLink).Element("BankBVccValue").Value);

            // Each AddGPIOData call appends a vector, at indices 0 and 1. SetGPIOData then
            // replaces the vector at index 1.
            Manager.AddGPIOData(nLink, "10", "1010", "01");
            Manager.AddGPIOData(nLink, "20", "1111", "11");
            Manager.SetGPIOData(nLink, 1, "30", "0011", "10");
            Manager.GPIOControl(nLink, "KT_DIGRF_GPIO_START");

            int nBankA, nBankB, nRunning;
            Manager.GPIOSnapshot(nLink, out nBankA, out nBankB);
            Manager.GetStatus(nLink, eOperationStatus.STAT_GPIO_RUNNING_STATE, out nRunning);
            // The expected 3 and 2 match the bank A and bank B strings of the replaced vector read
            // as binary (0011 and 10). The 1 means the GPIO run is active.
            Assert.Equal(new[] { 3, 2, 1 }, new[] { nBankA, nBankB, nRunning });

            Manager.GPIOControl(nLink, "KT_DIGRF_GPIO_STOP");
            Manager.ClearGPIOData(nLink);
            // After ClearGPIOData no vector exists at index 0, so replacing it throws.
            Assert.ThrowsAny<Exception>(() => Manager.SetGPIOData(nLink, 0, "1", "0", "0"));
        }

        [Fact]
        public void SendImmediateFramesAreSentInOrderAndJumpsCannotFollowJumps()
        {
            int nLink = Open()[0];
            // Clearing first keeps frames left by earlier calls out of the export checked below.
            Manager.ClearAllSIFrames(nLink);
            // The second packet has spaces between its bytes, and the export shows it without
            // them.
            foreach (string strPacket in new[] { "0A01020000", "0C 03 04 0000" })
            {
                Manager.AddSIFrames(nLink, new Dictionary<string, string>
                    { { "GrpStart", "1" }, { "DlcQueueNo", "0" }, { "Nesting", "0" }, { "TimeGap", "5" }, { "Packet", strPacket } });
            }
            Dictionary<string, string> dictJump = new Dictionary<string, string>
                { { "JumpInstruction", "1" }, { "DC1JumpInstruction", "0" }, { "CntrlJumpInstruction", "0" }, { "TimeGap", "0" } };
            // One jump may follow the frames, but a second jump directly after it is refused.
            Manager.AddSIJump(nLink, dictJump);
            Assert.Throws<Exception>(() => Manager.AddSIJump(nLink, dictJump));

            Manager.TxControl(nLink, eTxControl.TX_SI_CONTROL_START);

            string strFile = TempFile(".txt");
            int nNet;
            Manager.ExportRXControlFramesToFile(nLink, strFile, 0, 0, out nNet);
            // The send-immediate frames sent on Tx come back as received Rx control frames, in the
            // order they were added.
            Assert.Equal(new[] { "0A01020000", "0C03040000" }, File.ReadAllLines(strFile));
            File.Delete(strFile);
        }

        [Fact]
        public void MainMemoryFramesRunAsTheirInstructionsSayAndAreCounted()
        {
            int nLink = Open()[0];
            Manager.ClearAllFrames(nLink);
            Manager.ClearAllCLCInstructions(nLink);
            // Together with the packet-less entry that only sets a TimeGap, these calls fill
            // addresses 0 to 2, with packets 0A11 at address 0 and 0A22 at address 2.
            Manager.AddFrames(nLink, new Dictionary<string, string> { { "Packet", "0A11" } }, new Dictionary<string, string> { { "GrpStart", "1" }, { "Title", "A" } });
            Manager.AddFrames(nLink, new Dictionary<string, string>(), new Dictionary<string, string> { { "TimeGap", "40" } });
            Manager.AddFrames(nLink, new Dictionary<string, string> { { "Packet", "0A22" } }, new Dictionary<string, string>());
            // Looping addresses 0 to 2 three times sends the two packets 6 times in all. The Tx
            // capture count, the Rx control count and ClcSent all show 6, so the gap-only entry
            // adds no frame.
            Manager.AddFrameInstructions(nLink, new Dictionary<string, int> { { "StartAddress", 0 }, { "EndAddress", 2 }, { "LoopCount", 3 } });
            Manager.StartIQUpload(nLink);

            Manager.TxControl(nLink, eTxControl.TX_CONTROL_START);

            int nTx, nRx;
            Manager.GetCapturedFrameCount(nLink, "tx", out nTx);
            Manager.GetRxControlFrameCount(nLink, out nRx);
            Manager.StatisticCounterStatusSnapshot(nLink);
            Dictionary<string, string> dictCounters = Manager.StatisticCounterStatus(nLink);
            Assert.Equal(new[] { 6, 6 }, new[] { nTx, nRx });
            Assert.Equal("6", dictCounters["ClcSent"]);
            Assert.Equal("0", dictCounters["CrcErr"]);

            // After the reset, the next snapshot shows ClcSent back at 0.
            Manager.StatisticCounterStatusReset(nLink);
            Manager.StatisticCounterStatusSnapshot(nLink);
            Assert.Equal("0", Manager.StatisticCounterStatus(nLink)["ClcSent"]);

            string strFile = TempFile(".txt");
            // Read as a start of 1 and a count of 2, the export gives the frame at index 1 (0A22)
            // and then the first frame of the next loop pass (0A11).
            Manager.ExportFrameDataToFile(eAirFormatDirection.DIRECTION_TX.ToString(), nLink, strFile, 1, 2);
            Assert.Equal(new[] { "0A22", "0A11" }, File.ReadAllLines(strFile));
            File.Delete(strFile);
        }

        [Fact]
        public void IQFilesInstructionsAndLoopsAreProgrammedAndLoopedBack()
        {
            int nLink = Open()[0];
            // Both counts fit 50 sample pairs cut into payloads. At 20 pairs a payload, the
            // LTE_FDD Tx value in CommonSupportTests, 50 pairs give 3 payloads with a partial last
            // one. At a custom 10 pairs they give 5.
            string strFile = WriteIQFile(50);
            Assert.Equal(3, Manager.GetIQPayloadCountFromFile("DIRECTION_TX", "LTE_FDD", strFile));
            Assert.Equal(5, Manager.GetIQPayloadCountFromFileCustom("DIRECTION_TX", "LTE_FDD", 8, 10, strFile));

            int nStart, nEnd, nNet;
            Manager.ClearIQPayload(nLink, 0);
            // The file is loaded for DLC 2. The out values 0, 2 and 3 are the first payload index,
            // the last payload index and the payload count, matching the 3 counted above.
            Manager.ProgramIQDataFile(nLink, 0, new Dictionary<string, string>
            {
                { "Direction", "DIRECTION_TX" }, { "AirFormatFamily", "LTE_FDD" }, { "SampleFrequency", "KT_DIGRF_WFM_FREQ_LTE_1" },
                { "DLCNumber", "2" }, { "TimeUnit", "TIME_UNIT_NS" }, { "IsGsmEnabled", "False" }, { "IQFilePath", strFile },
                { "ContinousMode", "False" }, { "ScaleIQ", "10" }
            }, out nStart, out nEnd, out nNet);
            Assert.Equal(new[] { 0, 2, 3 }, new[] { nStart, nEnd, nNet });

            Manager.ClearAllDLCInstructions(nLink, 0);
            Manager.ClearAllDLCInstructionLoops(nLink, 0);
            // The instruction plays payloads 1 to 2 twice, and the loop repeats instruction 0
            // only. A loop ending at 5, beyond the single instruction, throws.
            Manager.ProgramIQInstruction(nLink, 0, new Dictionary<string, uint> { { "PayloadStartOffset", 1 }, { "PayloadEndOffset", 2 }, { "LoopCount", 2 } });
            Manager.ProgramIQLoop(nLink, 0, new Dictionary<string, uint> { { "Start", 0 }, { "End", 0 }, { "LoopCount", 4 }, { "StartTime", 0 }, { "LoopWait", 0 } });
            Assert.Throws<Exception>(() => Manager.ProgramIQLoop(nLink, 0, new Dictionary<string, uint> { { "Start", 0 }, { "End", 5 }, { "LoopCount", 1 }, { "StartTime", 0 }, { "LoopWait", 0 } }));
            Manager.ProgramIQLenPair(nLink, 1, 8, 10);

            Manager.TxControl(nLink, eTxControl.TX_CONTROL_START);

            int nPayloads;
            // The count is asked for DLC 2, the DLC the file was programmed for, with the same
            // standard and direction.
            Manager.GetIQPayloadCount(nLink, 2, "LTE_FDD", "DIRECTION_TX", out nPayloads);
            Assert.Equal(4, nPayloads);

            string strExport = TempFile(".txt");
            // Read as a start of 0 and a count of 1, the export writes a single line.
            Manager.ExportIQPayloadToFile(nLink, 2, "LTE_FDD", "DIRECTION_TX", strExport, 0, 1, out nNet);
            // Payload 1 starts with samples 20 and 4075, packed as 12-bit codes: 014 FEB.
            Assert.StartsWith("014FEB", Assert.Single(File.ReadAllLines(strExport)));
            File.Delete(strExport);
            File.Delete(strFile);
        }

        [Fact]
        public void RunControlStatusResetsVersionsAndRegisters()
        {
            int nLink = Open()[0];
            // Starting Tx and Rx must leave Tx running, the PLL state at 1 and the temperature
            // reading between 1 and 10000.
            Manager.TxControl(nLink, eTxControl.TX_CONTROL_START);
            Manager.RxControl(nLink, eRxControl.RX_CONTROL_START);
            int nTx, nRx, nPll, nTemperature, nVersion;
            Manager.GetStatus(nLink, eOperationStatus.STAT_TX_RUNNING_STATE, out nTx);
            Manager.GetStatus(nLink, eOperationStatus.STAT_PLL_STATE, out nPll);
            Manager.GetModuleStatus(nLink, eModuleStatusType.MODULE_STATUS_TEMPERATURE_K7, out nTemperature);
            Assert.Equal(new[] { 1, 1 }, new[] { nTx, nPll });
            Assert.InRange(nTemperature, 1, 10000);

            // After ReSetCRI and ResetFPGA, both Tx and Rx report 0, so the resets stop running
            // transfers.
            Manager.ReSetCRI(nLink, true);
            Manager.ResetFPGA(nLink);
            Manager.GetStatus(nLink, eOperationStatus.STAT_TX_RUNNING_STATE, out nTx);
            Manager.GetStatus(nLink, eOperationStatus.STAT_RX_RUNNING_STATE, out nRx);
            Assert.Equal(new[] { 0, 0 }, new[] { nTx, nRx });

            Manager.GetVersion(nLink, 1, out nVersion);
            Assert.NotEqual(0, nVersion);

            uint unValue;
            // A register written by address must read back unchanged.
            Manager.SetRegisterByAddr(nLink, 0x40, 0xCAFE);
            Manager.GetRegisterByAddr(nLink, 0x40, out unValue);
            Assert.Equal(0xCAFEu, unValue);
        }

        [Fact]
        public void SelfTestsReportEachCaseThroughTheStatusEvent()
        {
            int nLink = Open()[0];
            List<PhoenixStatusEventArgs> lstResults = new List<PhoenixStatusEventArgs>();
            Agilent.M9252A.CommunicationMgr.PhoenixCommunicationMgr.StatusEventsDelegate delHandler = lstResults.Add;
            // The handler is removed before the asserts, so later calls on the shared Manager add
            // no events to this list.
            Manager.UpdateStatusToGuiEvent += delHandler;

            Manager.ExecuteSelfTests(nLink, eSelfTestMode.All, null);
            Manager.ExecuteSelfTests(nLink, eSelfTestMode.Custom, new List<string> { "SELFTESTID_DDRTEST", "SELFTESTID_PHOENIX_REGREADWRITE" });
            Manager.UpdateStatusToGuiEvent -= delHandler;

            // All mode raises one event with an empty ElementName. Custom mode raises one event
            // per requested test id, in the order given.
            Assert.Equal(new[] { "", "SELFTESTID_DDRTEST", "SELFTESTID_PHOENIX_REGREADWRITE" }, lstResults.Select(r => r.ElementName));
            Assert.All(lstResults, r => Assert.Equal("Passed", r.Status));
        }

        [Fact]
        public void LicenceInstallIsRefusedAndNothingIsInstalled()
        {
            int nLink = Open()[0];

            // The refusal names the feature by its string form, the same M9252A-001-Gear2 that
            // GetStringRepresentation gives, and the installed list stays empty.
            Exception exRefusal = Assert.Throws<Exception>(() => Manager.InstallLicenses(nLink,
                new Dictionary<eFeatureList, object> { { eFeatureList.FEATURE_001_GEAR2, null } }));

            Assert.Contains("M9252A-001-Gear2", exRefusal.Message);
            Assert.Empty(Manager.GetInstalledLicense(nLink));
        }

        [Fact]
        public void ConfigurationIsSavedAndPredefinedFramesAreRead()
        {
            string strFile = TempFile(".xml");
            // SaveXmlFile writes the element as given, so loading the file reads the Module value
            // back.
            Manager.SaveXmlFile(new XElement("PhoenixExerciserModules", new XElement("Module", "1")), strFile);
            Assert.Equal("1", XElement.Load(strFile).Element("Module").Value);

            File.WriteAllText(strFile, "<Root><PhoenixControlFrames><Group><ControlPacket Title='Reset'/></Group></PhoenixControlFrames></Root>");
            Dictionary<string, Dictionary<string, Dictionary<string, string>>> dictArguments;
            // The first ControlPacket is keyed FrameProp1 and carries its Title attribute. The
            // argument dictionary is not checked.
            Assert.Equal("Reset", Manager.GetPredefinedControlFramesFrmXml(strFile, out dictArguments)["FrameProp1"]["Title"]);
            File.Delete(strFile);
        }

        [Fact]
        public void BadHandlesAndAClosedSessionAreErrors()
        {
            int nLink = Open()[0];
            // A handle 100 past a valid one is unknown, and the exception message mentions the
            // handle.
            Exception exBadHandle = Assert.Throws<Exception>(() => Manager.TxControl(nLink + 100, eTxControl.TX_CONTROL_START));
            Assert.Contains("handle", exBadHandle.Message);

            // After CloseSession, even a handle that was valid fails.
            Manager.CloseSession();
            Assert.Throws<Exception>(() => Manager.GetLinkProperty(nLink, "LineRate"));
        }
    }
}
