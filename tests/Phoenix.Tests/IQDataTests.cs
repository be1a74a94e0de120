/*
 * Checks the IQ Data traffic flow model on a freshly opened module. The tests write a 50-sample IQ
 * file, add it through IQSelectedFile, and check the file list, the instruction order and
 * numbering after add, move and delete, and which instruction carries a file in the serialized
 * XML.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixExerciserAnalyserSetup.IQDataConfig.IQConfig;
using Xunit;
using static Phoenix.Tests.DriverSession;
using static PhoenixCommonModule.PhoenixCommonSupport;

namespace Phoenix.Tests
{
    /// <summary>
    /// The IQ Data page's traffic flow over a link opened on the driver stand-in.
    /// </summary>
    public class IQDataTests
    {
        [Fact]
        public void AddedIQFileCountsItsPayloads()
        {
            PhoenixTrafficFlowSetupModel objFlow = new PhoenixTrafficFlowSetupModel(OpenModule(), "Data Channel 1");
            string strFile = WriteIQFile(50);

            // Setting the selected file adds it to lstSelectedIQFiles, stored under its file name,
            // and with 50 samples a positive packet count is expected.
            objFlow.IQSelectedFile = strFile;

            PhoenixIQDataFile objFile = Assert.Single(objFlow.lstSelectedIQFiles);
            Assert.Equal(Path.GetFileName(strFile), objFile.IQFileName);
            Assert.True(objFile.NumPackets > 0);
            File.Delete(strFile);
        }

        [Fact]
        public void InstructionsKeepTheirNumberingWhenAddedDeletedAndMoved()
        {
            PhoenixTrafficFlowSetupModel objFlow = new PhoenixTrafficFlowSetupModel(OpenModule(), "Data Channel 1");
            for (int i = 0; i < 3; i++)
            {
                objFlow.DataFrmInstructionManipulation.Execute("AddInstruction");
            }
            // Loop count 7 marks the first instruction; after it moves down, index 1 must carry 7,
            // so the count moves with its instruction.
            objFlow.SelectedIQInstruction = objFlow.lstInstructionModels[0];
            objFlow.SelectedIQInstruction.LoopCount = 7;
            objFlow.DataFrmInstructionManipulation.Execute("MoveDownInstruction");
            Assert.Equal(7u, objFlow.lstInstructionModels[1].LoopCount);

            objFlow.SelectedIQInstruction = objFlow.lstInstructionModels[0];
            // After the first instruction is deleted, the remaining two are renamed "1" and "2" by
            // position, and the marked one is now first.
            objFlow.DataFrmInstructionManipulation.Execute("DeleteInstruction");

            Assert.Equal(new[] { "1", "2" }, objFlow.lstInstructionModels.Select(i => i.InstructionName));
            Assert.Equal(7u, objFlow.lstInstructionModels[0].LoopCount);
        }

        [Fact]
        public void TwoInstructionsMoveAndOnlyTheOneGivenAFileSavesIt()
        {
            PhoenixTrafficFlowSetupModel objFlow = new PhoenixTrafficFlowSetupModel(OpenModule(), "Data Channel 1");
            objFlow.DataFrmInstructionManipulation.Execute("AddInstruction");
            objFlow.DataFrmInstructionManipulation.Execute("AddInstruction");
            string strFile = WriteIQFile(50);
            objFlow.IQSelectedFile = strFile;
            objFlow.SelectedIQInstruction = objFlow.lstInstructionModels[0];
            // The file is bound to the first instruction, which is then moved down, so the saved
            // XML is expected to show an empty file name first and the file name second.
            objFlow.InstructionSelectedFile = objFlow.lstSelectedIQFiles[0];

            objFlow.DataFrmInstructionManipulation.Execute("MoveDownInstruction");

            XElement xeSaved = objFlow.Serialize(false);
            Assert.Equal(new[] { "", Path.GetFileName(strFile) },
                xeSaved.Descendants("DataInstruction").Select(x => (string)x.Attribute("IQFileName")));
            File.Delete(strFile);
        }
    }
}
