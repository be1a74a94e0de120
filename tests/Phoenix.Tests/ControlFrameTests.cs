/*
 * Checks that the send-immediate list model and the frame editor model produce the expected driver
 * traffic, list order and packet strings. SIList gives each list test the same start on a freshly
 * opened module: Reset, a jump added by the special command, then Ping. Each test then runs the
 * model's commands and checks one of three things: the file the driver exports, a driver status,
 * or the list's titles and serial numbers. The frame editor test works on its own model and opens
 * no module.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration;
using Xunit;
using static Phoenix.Tests.DriverSession;
using static PhoenixCommonModule.PhoenixCommonSupport;

namespace Phoenix.Tests
{
    /// <summary>
    /// The send-immediate list and the frame editor over a link opened on the driver stand-in.
    /// </summary>
    public class ControlFrameTests
    {
        /// <summary>
        /// Returns the module through the out parameter so that tests can reach its active link
        /// handle for driver calls.
        /// </summary>
        private static PhoenixSendImmediateMemoryFrameConfigSetupModel SIList(out PhoenixExerciserModule p_objModule)
        {
            p_objModule = OpenModule();
            PhoenixSendImmediateMemoryFrameConfigSetupModel objSI = new PhoenixSendImmediateMemoryFrameConfigSetupModel(p_objModule);
            objSI.AddSIPacketToVectorList(new ConfiguredFrames("1", "Reset", "Predefined", "Tx", "1", "Fixed", "01", "0", "0", "0", "00010000"));
            // The jump is added between the two frames, so Ping is queued after it.
            objSI.AddSpecialSendImmediateConfig.Execute(null);
            objSI.AddSIPacketToVectorList(new ConfiguredFrames("2", "Ping", "Predefined", "Tx", "1", "Fixed", "02", "0", "0", "0", "00020000"));
            return objSI;
        }

        [Fact]
        public void SendImmediateFramesAndJumpsReachTheDriverInOrder()
        {
            PhoenixExerciserModule objModule;
            PhoenixSendImmediateMemoryFrameConfigSetupModel objSI = SIList(out objModule);

            // The frames are loaded into the driver before StartTraffic, and the status read below
            // expects send-immediate transmission to report 1 (running).
            objSI.AddControlFrames();
            objSI.StartTraffic();

            string strFile = TempFile(".txt");
            int nNet;
            // The exported file is expected to hold only the two frame packets, one per line, in
            // list order, with no line for the jump.
            Manager.ExportRXControlFramesToFile(objModule.ActiveModuleLink.LinkHandle, strFile, 0, 0, out nNet);
            Assert.Equal(new[] { "00010000", "00020000" }, File.ReadAllLines(strFile));
            int nSIRunning;
            Manager.GetStatus(objModule.ActiveModuleLink.LinkHandle, eOperationStatus.STAT_TX_SI_RUNNING_STATE, out nSIRunning);
            Assert.Equal(1, nSIRunning);
            File.Delete(strFile);
        }

        [Fact]
        public void JumpsNeverFollowJumpsAndMovesRenumber()
        {
            PhoenixExerciserModule objModule;
            PhoenixSendImmediateMemoryFrameConfigSetupModel objSI = SIList(out objModule);
            // Adding a jump is allowed here, but once a second jump is added the command turns
            // off, so no further jump can be queued straight after it.
            Assert.True(objSI.AddSpecialSendImmediateConfig.CanExecute(null));
            objSI.AddSpecialSendImmediateConfig.Execute(null);
            Assert.False(objSI.AddSpecialSendImmediateConfig.CanExecute(null));

            // Index 2 holds Ping; the expected titles after MoveUp still have a frame between the
            // two jumps.
            objSI.SelectedSIVector = objSI.lstSendImmediateVectors[2];
            objSI.SIControlFrmInstructionManipulation.Execute("MoveUp");
            Assert.Equal(new[] { "Reset", "JumpInstruction", "Ping", "JumpInstruction" }, objSI.lstSendImmediateVectors.Select(v => v.SIPacket.Title));

            // Moving Reset down from the top puts the first jump at index 0; serial numbers are
            // expected to follow the new positions, 1 to 4.
            objSI.SelectedSIVector = objSI.lstSendImmediateVectors[0];
            objSI.SIControlFrmInstructionManipulation.Execute("MoveDown");
            Assert.Equal(new[] { "JumpInstruction", "Reset", "Ping", "JumpInstruction" }, objSI.lstSendImmediateVectors.Select(v => v.SIPacket.Title));
            Assert.Equal(new[] { "1", "2", "3", "4" }, objSI.lstSendImmediateVectors.Select(v => v.SIPacket.CntrlFrameSerialNumber));
        }

        [Fact]
        public void FrameEditorBuildsThePacketFromChannelLengthAndPayload()
        {
            // The expected packet is the channel and length prefix, then the payload right-padded
            // with zeros to eight hex digits, then "0000". Channel "5" gives prefix "0A03", and
            // channel "2" gives only "04".
            PhoenixFrameEditorUIModel objEditor = new PhoenixFrameEditorUIModel();
            objEditor.LogicalChannelID = "5";
            objEditor.CLCLength = 3;
            objEditor.PacketPayload = "AB";

            Assert.Equal("0A03" + "AB000000" + "0000", objEditor.PacketContent);

            objEditor.LogicalChannelID = "2";
            objEditor.PacketPayload = "1F02";
            Assert.Equal("04" + "1F020000" + "0000", objEditor.PacketContent);
        }
    }
}
