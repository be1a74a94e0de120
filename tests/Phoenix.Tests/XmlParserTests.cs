/*
 * Checks the XML parser's save and read round trip and how it flattens configuration elements into
 * dictionaries keyed by element names, attributes or generated counters. Each test takes its
 * parser from GetInstance and builds its own XML inline or in a temporary file, deleting the file
 * at the end.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Phoenix.Utilities.XmlParser;
using Xunit;

namespace Phoenix.Tests
{
    public class XmlParserTests
    {
        private readonly PhoenixXmlParser m_objParser = PhoenixXmlParser.GetInstance();

        [Fact]
        public void SavedConfigurationReadsBack()
        {
            string strFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            XElement xeConfig = new XElement("PhoenixModule", new XElement("LinkSetupModel", new XElement("LineRate", "Primary")));

            m_objParser.SaveXmlFile(xeConfig, strFile);

            // The round trip is judged by the serialised text, so element order and values must
            // survive saving and reading.
            Assert.Equal(xeConfig.ToString(), m_objParser.ReadXmlFile(strFile).ToString());
            File.Delete(strFile);
        }

        [Fact]
        public void GeneralSettingsFlattenIntoOneDictionary()
        {
            XElement xeSettings = XElement.Parse(
                "<PhoenixGeneralSettings><LinkSetupModel><LineRate>Primary</LineRate></LinkSetupModel>" +
                "<RxSettingsSetupModel><RxMode>Gear1</RxMode></RxSettingsSetupModel>" +
                "<TriggersSetupModel><TriggerPattern>XXXX</TriggerPattern></TriggersSetupModel>" +
                "<CaptureSettingsSetupModel><CaptureCount>10</CaptureCount></CaptureSettingsSetupModel></PhoenixGeneralSettings>");

            Dictionary<string, string> dictSettings = m_objParser.ParseXmlForActiveExerciserLink(xeSettings, "PhoenixGeneralSettings");

            // Leaf elements from all four sections land in one dictionary in document order, keyed
            // by their element names; a root name that does not match the requested one yields
            // null instead of an empty dictionary.
            Assert.Equal(new[] { "LineRate", "RxMode", "TriggerPattern", "CaptureCount" }, dictSettings.Keys);
            Assert.Equal("10", dictSettings["CaptureCount"]);
            Assert.Null(m_objParser.ParseXmlForActiveExerciserLink(xeSettings, "Other"));
        }

        [Fact]
        public void TrafficFlowSplitsInstructionsPerDataChannel()
        {
            XElement xeFlow = XElement.Parse(
                "<Link><PhoenixDataChannelSetup>" +
                "<Channel DataChannel='Data Channel 1' DLC='DLC_0'><Instruction InstructionNumber='1' File='a.txt'/><Instruction InstructionNumber='2' File='b.txt'/></Channel>" +
                "<Channel DataChannel='Data Channel 2' DLC='DLC_1'><Instruction InstructionNumber='1' File='c.txt'/></Channel>" +
                "</PhoenixDataChannelSetup></Link>");

            Dictionary<string, Dictionary<string, string>> dictA, dictB;
            Dictionary<string, Dictionary<string, string>> dictLink = m_objParser.ParseTrafficFlowIQForActiveExerciserLink(xeFlow, "", out dictA, out dictB);

            // The returned dictionary is keyed by each channel's DataChannel attribute and holds
            // its attributes; the first channel's instructions come back in dictA and the second's
            // in dictB, keyed by InstructionNumber.
            Assert.Equal("DLC_1", dictLink["Data Channel 2"]["DLC"]);
            Assert.Equal(2, dictA.Count);
            Assert.Equal("b.txt", dictA["2"]["File"]);
            Assert.Equal("c.txt", Assert.Single(dictB).Value["File"]);
        }

        [Fact]
        public void ControlFramesAreNumberedInOrder()
        {
            XElement xeFrames = XElement.Parse(
                "<Link><MainMemory><Instruction><Frame Payload='01'/><Frame Payload='02'/></Instruction>" +
                "<Instruction><Frame Payload='03'/></Instruction></MainMemory></Link>");

            Dictionary<string, Dictionary<string, string>> dictFrames = m_objParser.ParseControlFramesForActiveExerciserLink(xeFrames, "MainMemory");

            // Numbering runs across Instruction elements rather than restarting in each, so the
            // third frame, alone in the second instruction, is Frame3.
            Assert.Equal("01", dictFrames["Frame1"]["Payload"]);
            Assert.Equal("02", dictFrames["Frame2"]["Payload"]);
            Assert.Equal("03", dictFrames["Frame3"]["Payload"]);
        }

        [Fact]
        public void PredefinedFramesKeepTheirArguments()
        {
            string strFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            File.WriteAllText(strFile,
                "<Root><PhoenixControlFrames><Group>" +
                "<ControlPacket Title='Reset' Payload='10'><Arguments Count='2'><Argument Name='A' Value='1' IsDefault='true'/><Argument Name='B' Value='2' IsDefault='false'/></Arguments></ControlPacket>" +
                "<ControlPacket Title='Ping' Payload='20'/>" +
                "</Group></PhoenixControlFrames></Root>");

            Dictionary<string, Dictionary<string, Dictionary<string, string>>> dictArguments;
            Dictionary<string, Dictionary<string, string>> dictFrames = m_objParser.ParsePredefinedControlFramesFrmXml(
                m_objParser.ReadControlFramesFrmXmlFile(strFile), "", out dictArguments);

            // Control packets are numbered FrameProp1, FrameProp2 in order; arguments are numbered
            // ArgumentN under their packet, each mapping the argument's Name to its Value
            // alongside IsDefault, and a packet without arguments has no entry.
            Assert.Equal("Ping", dictFrames["FrameProp2"]["Title"]);
            Assert.Equal("2", dictArguments["FrameProp1"]["Argument2"]["B"]);
            Assert.Equal("false", dictArguments["FrameProp1"]["Argument2"]["IsDefault"]);
            Assert.False(dictArguments.ContainsKey("FrameProp2"));
            File.Delete(strFile);
        }
    }
}
