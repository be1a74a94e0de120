/*
 * Reads, writes and flattens XML configuration into string dictionaries for the caller to use. The
 * save methods write an XElement's text to disk, and the read methods load a file and return its
 * root or its PhoenixControlFrames child. The parse methods take one of those elements and walk it
 * with LINQ to XML. They copy element values or attribute name/value pairs into dictionaries, some
 * nested, and some methods hand back extra results through out parameters. Most of them build
 * their dictionaries with Dictionary.Add, so a repeated key ends the parse with an
 * ArgumentException. Callers reach all of this through the one shared instance from GetInstance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;

namespace Phoenix.Utilities.XmlParser
{
    public class PhoenixXmlParser
    {
         /// <summary>
         /// Holds the one shared parser, which stays null until GetInstance first runs.
         /// </summary>
         private static PhoenixXmlParser m_objPhoenixXmlParser;
       
        /// <summary>
        /// The constructor is private, so GetInstance is the only way to get an instance.
        /// </summary>
        private PhoenixXmlParser()
        { 
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every call after
        /// it.
        /// </summary>
        public static PhoenixXmlParser GetInstance()
        {
            if (m_objPhoenixXmlParser == null)
            {
                m_objPhoenixXmlParser = new PhoenixXmlParser();
            }
            return m_objPhoenixXmlParser;
        }

        /// <summary>
        /// Save Current Opened Module Settings as XML File
        /// </summary>
        /// <param name="p_xeData"></param>
         public void SaveXmlFile(XElement p_xeData)
        {
            string str = "M9252AConfig.xml";

            string outputString = string.Format(str, "ABC");
            // The file is written into the application's base directory under a fixed name, and
            // StreamWriter replaces any file already there.
            TextWriter textWriter = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "\\" + outputString);
            textWriter.WriteLine(p_xeData.ToString());
            textWriter.Close();

        }

        /// <summary>
        /// Writes the element to the path exactly as given, so a relative name is resolved against
        /// the process's current directory rather than the base directory.
        /// </summary>
        public void SaveXmlFile(XElement p_xeData,string p_strFileName)
        {
            string str = p_strFileName;

            string outputString = str;
            TextWriter textWriter = new StreamWriter(outputString);
            textWriter.WriteLine(p_xeData.ToString());
            textWriter.Close();

        }

        /// <summary>
        /// Load Xml file as XElement and pass as parameter to ParseXml method.
        /// </summary>
        /// <param name="p_strFileName"></param>
        /// <returns></returns>
        public XElement ReadXmlFile(string p_strFileName)
        {
            // XDocument.Load throws if the file is missing or is not well-formed XML, and no
            // exception is caught here.
            XDocument xmlDoc = XDocument.Load(p_strFileName);
            XElement rootElement = xmlDoc.Root;

            return rootElement;
        }


        /// <summary>
        /// Parsing Xml for ActiveExerciser ExerciserLink
        /// </summary>
        /// <param name="p_xeData"></param>
        /// <param name="p_strParseDescendants"></param>
        /// <returns></returns>
        public Dictionary<String, String> ParseXmlForActiveExerciserLink(XElement p_xeData, string p_strParseDescendants)
        {
            Dictionary<String, String> parameterList = null;

            // Only "PhoenixGeneralSettings" is handled, so any other value skips the switch and
            // the method returns null instead of an empty dictionary.
            switch (p_strParseDescendants)
            {
                case "PhoenixGeneralSettings":
                    {
                        parameterList = new Dictionary<string, string>();
                        
                        // The four settings sections below are merged into one flat dictionary,
                        // keyed by child element name with the element's text as value. A name
                        // that appears in two sections, or twice in one, throws on Add.
                        XElement rootElement = p_xeData;

                        // Extracting data from PhoenixGeneralSettings
                        // Set Link Setup
                        IEnumerable<XElement> descendantsSetLinkSetup = from el in rootElement.Descendants("LinkSetupModel")
                                                                        select el;
                        // Descendants searches the whole subtree, so every LinkSetupModel at any
                        // depth contributes its direct children.
                        foreach (var node in descendantsSetLinkSetup)
                        {
                            var childrenSetLinkSetup = node.Elements();
                            foreach (XElement element in childrenSetLinkSetup)
                            {
                                parameterList.Add(element.Name.ToString(), element.Value);
                            }
                        }

                        //Receiver Settings
                        IEnumerable<XElement> descendantsReceiverSettings = from el in rootElement.Descendants("RxSettingsSetupModel")
                                                                            select el;
                        foreach (var node in descendantsReceiverSettings)
                        {
                            var childrenReceiverSettings = node.Elements();
                            foreach (XElement element in childrenReceiverSettings)
                            {
                                parameterList.Add(element.Name.ToString(), element.Value);
                            }
                        }

                        //Trigger Settings
                        IEnumerable<XElement> descendantsTriggerSettings = from el in rootElement.Descendants("TriggersSetupModel")
                                                                           select el;
                        foreach (var node in descendantsTriggerSettings)
                        {
                            var childrenTriggerSettings = node.Elements();
                            foreach (XElement element in childrenTriggerSettings)
                            {
                                parameterList.Add(element.Name.ToString(), element.Value);
                            }
                        }

                        //Capture Settings
                        IEnumerable<XElement> descendantsCaptureSettings = from el in rootElement.Descendants("CaptureSettingsSetupModel")
                                                                           select el;
                        foreach (var node in descendantsCaptureSettings)
                        {
                            var childrenCaptureSettings = node.Elements();
                            foreach (XElement element in childrenCaptureSettings)
                            {
                                parameterList.Add(element.Name.ToString(), element.Value);
                            }
                        }
                    }
                    break;

            }

            return parameterList;
        }


        /// <summary>
        /// Parsing Xml for ActiveExerciser TrafficFlowIQ
        /// </summary>
        /// <param name="p_xeData"></param>
        /// <param name="p_strParseDescendants"></param>
        /// <returns></returns>
        public Dictionary<String, Dictionary<String, String>> ParseTrafficFlowIQForActiveExerciserLink(XElement p_xeData, string p_strParseDescendants, out Dictionary<String, Dictionary<String, String>> p_dictDataChannelInstructionsA, out Dictionary<String, Dictionary<String, String>> p_dictDataChannelInstructionsB)
        {
            //define local data variables
            Dictionary<String, String> dictLinkXmlData = null;
            // These stay null unless a matching data channel is found, and in that case the
            // matching out parameter is null too.
            Dictionary<String, Dictionary<String, String>> dictDataChannelInstructionsA = null;
            Dictionary<String, Dictionary<String, String>> dictDataChannelInstructionsB = null;

            // define Outer Dictionary
            Dictionary<String, Dictionary<String, String>> dictLink = new Dictionary<string, Dictionary<string, string>>();

            // Builds one attribute dictionary per data channel for the return value. The
            // instructions are split into group A (channel "Data Channel 1") and group B (any
            // other channel name).
            XElement rootElement = p_xeData;

            //Set Link Setup 
            foreach (var node1 in from el in rootElement.Descendants("PhoenixDataChannelSetup") select el)
            {
                var children = node1.Elements();
                foreach (XElement element in children)
                {
                    //define dictionary key/value pair here for each data channel
                    if (element.HasAttributes && element.Attribute("DataChannel") != null)
                    {
                        dictLinkXmlData = new Dictionary<string, string>();

                        // Each channel element creates a fresh instruction dictionary. If two
                        // elements both map to group B, for example "Data Channel 2" and "Data
                        // Channel 3", only the last one's instructions reach the out parameter.
                        if (element.Attribute("DataChannel").Value.ToString() == "Data Channel 1")
                        {
                            dictDataChannelInstructionsA = new Dictionary<string, Dictionary<String, String>>();
                        }
                        else
                        {
                            dictDataChannelInstructionsB = new Dictionary<string, Dictionary<String, String>>();
                        }
                        foreach (var attribute in element.Attributes())
                        {
                            dictLinkXmlData.Add(attribute.Name.LocalName, attribute.Value.ToString());
                        }

                        //Instructions traverse through
                        foreach (var node2 in from el in element.DescendantNodes().OfType<XElement>() where el.Attribute("InstructionNumber") != null select el)
                        {
                            // Data channel parameters defined here
                            Dictionary<String, String> dictDataChannelParameters = new Dictionary<string, string>();
                            // An instruction always has at least the InstructionNumber attribute,
                            // so this check always passes for elements chosen by the query above.
                            if (node2.HasAttributes)
                            {
                                foreach (var attribute in node2.Attributes())
                                {
                                    dictDataChannelParameters.Add(attribute.Name.LocalName, attribute.Value.ToString());
                                }

                            }
                    


                            if (element.Attribute("DataChannel").Value.ToString() == "Data Channel 1")
                            {
                                    dictDataChannelInstructionsA.Add(node2.Attribute("InstructionNumber").Value.ToString(), dictDataChannelParameters);
                            }
                            else
                            {  
                                dictDataChannelInstructionsB.Add(node2.Attribute("InstructionNumber").Value.ToString(), dictDataChannelParameters);
                            }
                            

                        }

                        // The channel name is the key, so two channel elements with the same
                        // DataChannel value throw here.
                        dictLink.Add(element.Attribute("DataChannel").Value.ToString(), dictLinkXmlData);
                    }
                }
                
            }

            // The out parameters are assigned only after the loop, so if an exception is thrown
            // mid-parse the caller gets neither the instruction groups nor the result.
            p_dictDataChannelInstructionsA = dictDataChannelInstructionsA;
            p_dictDataChannelInstructionsB = dictDataChannelInstructionsB;

            return dictLink;
        }

        /// <summary>
        /// Parsing Xml for ActiveExerciser Control Frames
        /// </summary>
        /// <param name="p_xeData"></param>
        /// <param name="p_strParseDescendants"></param>
        /// <returns></returns>
        public Dictionary<String, Dictionary<String, String>> ParseControlFramesForActiveExerciserLink(XElement p_xeData, string p_strParseDescendants)
        {
            //define local data variables  
            Dictionary<String, String> dictLinkXmlData = null;

            Dictionary<String, Dictionary<string, String>> dictFrameLibrary = new Dictionary<string, Dictionary<string, string>>();


            // The running counter spans all matched elements, so the keys are Frame1, Frame2 and
            // so on in visit order and never collide.
            int i = 0;

            // p_strParseDescendants names the elements to search under. Any element at any depth
            // with that name is used.
            foreach (var node1 in from el in p_xeData.Descendants(p_strParseDescendants) select el)
            {
                foreach (var node2 in from el in node1.DescendantNodes().OfType<XElement>() select el)
                {
                    // Because node2 is every descendant and node3 is every descendant of node2,
                    // deeper elements are visited more than once. Under node1 > A > B > C, the
                    // pairs are (A,B), (A,C) and (B,C), so C is stored twice, as Frame2 and
                    // Frame3.
                    foreach (var node3 in from el in node2.DescendantNodes().OfType<XElement>() select el)
                    {
                        i++;
                        // An element without attributes still gets an entry, with an empty
                        // dictionary.
                        dictLinkXmlData = new Dictionary<string, string>();
                        if (node3.HasAttributes)
                        {
                            foreach (var attribute in node3.Attributes())
                            {
                                dictLinkXmlData.Add(attribute.Name.LocalName, attribute.Value.ToString());

                            }

                        }

                        string valItems = "Frame" + i.ToString();
                        
                           dictFrameLibrary.Add(valItems, dictLinkXmlData);

                    }
                }
            }

            return dictFrameLibrary;
        }



        /// <summary>
        /// ReadControlFrames From predefined xml file
        /// </summary>
        /// <param name="p_strFileName"></param>
        /// <returns></returns>
        public XElement ReadControlFramesFrmXmlFile(string p_strFileName)
        {
            XDocument xmlDoc = XDocument.Load(p_strFileName);
            // Element returns only the first direct child of the root with that name, or null if
            // there is none; it does not search deeper.
            XElement rootElement = xmlDoc.Root.Element("PhoenixControlFrames");

            return rootElement;
        }

        /// <summary>
        /// Parse Predefined Control Frames to three layer dictionary.
        /// </summary>
        /// <param name="p_xeData"></param>
        /// <param name="p_strParseDescendants"></param>
        /// <param name="p_dictControlFrameArgumentsCollection"></param>
        /// <returns></returns>
        public Dictionary<String, Dictionary<string, string>> ParsePredefinedControlFramesFrmXml(XElement p_xeData, string p_strParseDescendants, out Dictionary<String, Dictionary<string, Dictionary<string, String>>> p_dictControlFrameArgumentsCollection)
        {
            // Dictionary stores the Control Packets
            Dictionary<String, Dictionary<string, String>> dictPhoenixControlFrames = new Dictionary<string, Dictionary<string, String>>();
            // Dictionary stores the Arguments
            Dictionary<String, Dictionary<string, String>> dictArgumentsCollection = null;

            

            // Arguments are grouped under the key of the ControlPacket most recently seen, so an
            // argument collection is tied to a packet by document order, not by nesting.
            Dictionary<string, Dictionary<string, Dictionary<string, string>>> dictControlFrameArgumentsCollection = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
            Dictionary<string, string> dictFrameProperties = null;
            Dictionary<string, string> dictArguments = null;
            // count numbers the ControlPackets, argumentCounter numbers the Argument elements
            // inside the current Arguments block, and argumentCount is that block's declared
            // Count.
            int count = 0;
            int argumentCounter = 0;
            string key = string.Empty;
           
            
            int argumentCount = 0;

            // Walks each direct child of the element and, below each one, every descendant element
            // in document order, so ControlPacket, Arguments and Argument are met in the order
            // they appear.
            foreach (var node1 in from el in p_xeData.Nodes().OfType<XElement>() select el)
            {
                foreach (var node2 in from el in node1.DescendantNodes().OfType<XElement>() select el)
                {
                    if (node2.Name.LocalName == "ControlPacket")
                    {
                        // The counter rises even for a packet without attributes. Such a packet is
                        // not stored, which leaves a gap in the FrameProp numbering, but later
                        // Arguments still attach to its key.
                        count++;
                        key = "FrameProp" + count.ToString();

                        dictFrameProperties = new Dictionary<string, string>();
                        if (node2.HasAttributes)
                        {
                            foreach (var attribute in node2.Attributes())
                            {
                                dictFrameProperties.Add(attribute.Name.LocalName, attribute.Value.ToString());
                                // Each attribute name and value is also echoed to the console as
                                // it is read.
                                Console.WriteLine(attribute.Name.LocalName);
                                Console.WriteLine(attribute.Value.ToString());
                            }

                            //Add control packet properties to control frame library
                            dictPhoenixControlFrames.Add(key, dictFrameProperties);
                        }


                    }
                    
                   
                    // Extract control frame arguments that might contain Default Extracted, Predefined User based on what is selected.
                    if (node2.Name.LocalName == "Arguments" && node2.HasAttributes)
                    {
                        // To extract how many arguments does the packet have
                        argumentCount = Convert.ToInt32(node2.Attribute("Count").Value.ToString());
                        
                        // This will contain the arguments for Packet
                        dictArgumentsCollection = new Dictionary<string, Dictionary<string, String>>();
                        // Resetting here restarts argument numbering at Argument1 for each
                        // Arguments block.
                        argumentCounter = 0;
                      
                        
                    }
                    // An Argument must come after an Arguments element, because the collection it
                    // is added to is created there. Each Argument also needs Name, Value and
                    // IsDefault attributes, since reading Value on a missing attribute throws.
                    if (node2.Name.LocalName == "Argument" && node2.HasAttributes)
                    {
                        // Increment the counter for each argument
                        argumentCounter++;

                        // This will contain the argument properties
                        dictArguments = new Dictionary<string, string>();
                       
                        //Variables To Hold The Name And Value Fields of the Argument
                        string argumentName = node2.Attribute("Name").Value;
                        // The argument's own name becomes the key, next to the fixed key
                        // "IsDefault". An argument named "IsDefault" therefore throws on the
                        // second Add.
                        string argumentValue = node2.Attribute("Value").Value;

                        //Add the Name and Value fields to the Dictionary
                        dictArguments.Add(argumentName, argumentValue);

                        //Add the "IsDefault" Field
                        dictArguments.Add("IsDefault", node2.Attribute("IsDefault").Value);

                        //Add the Argument To the Arguments Collection
                        dictArgumentsCollection.Add("Argument" + argumentCounter.ToString(), dictArguments);

                        
                        // This is to Check that the current Dictionary is of the same Length
                        // as the "Count" attribute of the Argument specified in XML
                        if (dictArgumentsCollection.Count() == argumentCount)
                        {
                            // The collection is stored by reference when its size first equals
                            // Count. With Count="2", it is stored after the second Argument, and a
                            // third Argument would still be added to the same stored dictionary.
                            // If fewer than Count arguments appear, it is never stored.
                            dictControlFrameArgumentsCollection.Add(key, dictArgumentsCollection);

                        }

                    }
                }
            }


            // The packet properties are returned, and the per-packet argument collections, keyed
            // by the same FrameProp keys, go out through the out parameter.
            p_dictControlFrameArgumentsCollection = dictControlFrameArgumentsCollection;
            return dictPhoenixControlFrames;
        }


      
    }
}
