/*
 * Turns the predefined control-frame XML into a list of ConfiguredFrames objects.
 * GeneratePredefinedPacketsFrmXml asks the communication manager singleton for two dictionaries
 * keyed by frame: one holds each frame's field values and the other holds its arguments grouped by
 * nesting level. Each frame becomes one ConfiguredFrames built from its fields, and the arguments
 * from all its nesting levels are then merged into that frame's ArgumentsCollection.
 * ConfiguredFrames is a property bag, and assigning its ArgumentsCollection also moves the first
 * argument value into Argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.M9252A.CommunicationMgr;
using PhoenixCommonModule;
using PhoenixCommonModule.RelayCommand;

namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration
{
   public class ExampleTreeItem
   {
      #region[Constructors]

      /// <summary>
      /// The data argument is not stored or used, so every instance behaves the same.
      /// </summary>
      public ExampleTreeItem(int data)
      {
      }
      #endregion[Constructors]

      #region[Public Methods]

      /// <summary>
      /// Method to Generate Predefined Packets From XML
      /// </summary>
      public List<ConfiguredFrames> GeneratePredefinedPacketsFrmXml()
      {
         // Frames are added in the key order of the field dictionary returned by the XML reader.
         List<ConfiguredFrames> lstConfiguredFrames = new List<ConfiguredFrames>();
         Dictionary<String, Dictionary<String, Dictionary<String, String>>> dictAllArgDetails;
         Dictionary<String, Dictionary<String, String>> dictPredefinedCtrlFrames = null;
         // A failed read is shown to the user and gives null rather than an empty list, so callers
         // must check for null before iterating.
         try
         {
            dictPredefinedCtrlFrames = PhoenixCommunicationMgr.GetInstance().GetPredefinedControlFramesFrmXml("PredefinedCntrlFrames.Xml", out dictAllArgDetails);
         }
         catch (Exception e)
         {
            PhoenixCommonSupport.ShowError(e.Message);
            return null;
         }

         // Each frame key must have all eleven field entries and a matching entry in
         // dictAllArgDetails; a missing key makes the Dictionary indexer throw
         // KeyNotFoundException, and that is not caught here.
         foreach (String strFrameKey in dictPredefinedCtrlFrames.Keys)
         {
            // The payload size is passed as text and parsed inside the constructor.
            ConfiguredFrames lstConfiguredFrame = new ConfiguredFrames(dictPredefinedCtrlFrames[strFrameKey]["ID"],
                dictPredefinedCtrlFrames[strFrameKey]["Name"],
                dictPredefinedCtrlFrames[strFrameKey]["PacketConfig"],
                dictPredefinedCtrlFrames[strFrameKey]["Direction"],
                dictPredefinedCtrlFrames[strFrameKey]["PayloadSize"],
                dictPredefinedCtrlFrames[strFrameKey]["PayloadSizeType"],
                dictPredefinedCtrlFrames[strFrameKey]["Identifier"],
                dictPredefinedCtrlFrames[strFrameKey]["LogicalChannelID"],
                dictPredefinedCtrlFrames[strFrameKey]["LogicalChannelIdValue"],
                dictPredefinedCtrlFrames[strFrameKey]["Nesting"],
                dictPredefinedCtrlFrames[strFrameKey]["Packet"]);

            // The nesting levels are flattened into one dictionary, so if the same argument name
            // appears at two levels, Dictionary.Add throws ArgumentException.
            foreach (String strNestingLevel in dictAllArgDetails[strFrameKey].Keys)
            {
               foreach (String strArg in dictAllArgDetails[strFrameKey][strNestingLevel].Keys)
               {
                  String strArgValue = dictAllArgDetails[strFrameKey][strNestingLevel][strArg];
                  // The IsDefault entry is excluded from the argument collection. Adding through
                  // the getter does not run the ArgumentsCollection setter, so Argument keeps its
                  // initial "00" for frames built here.
                  if (strArg != "IsDefault")
                     lstConfiguredFrame.ArgumentsCollection.Add(strArg, strArgValue);
               }
            }

            lstConfiguredFrames.Add(lstConfiguredFrame);
         }
         return lstConfiguredFrames;
      }

      #endregion[Public Methods]
   }

   /// <summary>
   /// Holds one control frame's settings as plain get/set properties; only the ArgumentsCollection
   /// setter has a side effect.
   /// </summary>
   public class ConfiguredFrames
   {
      #region[Member Variables]
      private string m_strPacketconfigType = string.Empty;
      private string m_strFrameTitle = string.Empty;
      private string m_strFrameID = string.Empty;
      public string m_strDirection = string.Empty;
      private int m_nControlInfo;
      private int m_strPayloadSize;
      private string m_strPayloadType = string.Empty;
      private string m_strPacket = string.Empty;
      private string m_strIdentifier = string.Empty;
      /// <summary>
      /// Stays "00" until a non-empty ArgumentsCollection is assigned or Argument is set directly.
      /// </summary>
      private string m_strArgument = "00";
      /// <summary>
      /// Starts empty rather than null, so Add can be called on a new instance without assigning a
      /// collection first.
      /// </summary>
      private Dictionary<string, string> m_dictArgument = new Dictionary<string, string>();
      private string m_strLogicalChannelID = string.Empty;
      private string m_strLogicalChannelIdValue = string.Empty;
      private string m_strFrameSerialNumber = string.Empty;
      private string m_strNesting = string.Empty;
      #endregion

      #region[Construtor]

      public ConfiguredFrames(String p_strFrameId, String p_strTitle, String p_strPacketConfigType, String p_strDirection,
                              String p_strPayloadSize, String p_strPayloadType, String p_strIdentifier, String p_strLogicalChannelID,
                              String p_strLogicalChannelIdValue, String p_strNesting, String p_strPacket)
      {
         FrameID = p_strFrameId;
         Title = p_strTitle;
         PacketConfigType = p_strPacketConfigType;
         Direction = p_strDirection;
         Int32 iPayloadsize;
         // A failed TryParse leaves 0, so "64" gives a PayloadSize of 64, while "" or "abc" gives
         // 0 with no error.
         Int32.TryParse(p_strPayloadSize, out iPayloadsize);
         PayloadSize = iPayloadsize;
         PayloadType = p_strPayloadType;
         Identifier = p_strIdentifier;
         LogicalChannelID = p_strLogicalChannelID;
         LogicalChannelIdValue = p_strLogicalChannelIdValue;
         Nesting = p_strNesting;
         Packet = p_strPacket;
      }

      /// <summary>
      /// Leaves the defaults in place: empty strings, zero numbers, Argument "00" and an empty
      /// argument dictionary.
      /// </summary>
      public ConfiguredFrames()
      { 
      }

      /// <summary>
      /// The argument dictionary is copied into a new Dictionary, so later edits to either object's
      /// collection do not reach the other. A null collection stays null.
      /// </summary>
      public ConfiguredFrames(ConfiguredFrames p_Obj)
      {
         Title = p_Obj.Title;
         CntrlFrameSerialNumber = p_Obj.CntrlFrameSerialNumber;
         FrameID = p_Obj.FrameID;
         Direction = p_Obj.Direction;
         PacketConfigType = p_Obj.PacketConfigType;
         // Argument is copied first, but the ArgumentsCollection assignment below replaces it with
         // the first argument value whenever the source collection is non-empty.
         Argument = p_Obj.Argument;
         Identifier = p_Obj.Identifier;
         LogicalChannelID = p_Obj.LogicalChannelID;
         LogicalChannelIdValue = p_Obj.LogicalChannelIdValue;
         Nesting = p_Obj.Nesting;
         PayloadSize = p_Obj.PayloadSize;
         PayloadType = p_Obj.PayloadType;
         ArgumentsCollection = p_Obj.ArgumentsCollection == null ? null : new Dictionary<string, string>(p_Obj.ArgumentsCollection);
         ControlInfo = p_Obj.ControlInfo;
         Packet = p_Obj.Packet;
      }
      #endregion

      #region[Member Properties]

      /// <summary>
      /// Property to hold the ControlInfo Value
      /// </summary>
      public int ControlInfo
      {
         get
         {
            return m_nControlInfo;
         }
         set
         {
            m_nControlInfo = value;
         }
      }
      public string PacketConfigType
      {
         get
         {
            return m_strPacketconfigType;
         }
         set
         {
            m_strPacketconfigType = value;
         }
      }

      public string Title
      {
         get
         {
            return m_strFrameTitle;
         }
         set
         {
            m_strFrameTitle = value;
         }
      }

      public string FrameID
      {
         get
         {
            return m_strFrameID;
         }
         set
         {
            m_strFrameID = value;
         }
      }

      public string Direction
      {
         get
         {
            return m_strDirection;
         }
         set
         {
            m_strDirection = value;
         }
      }

      public int PayloadSize
      {
         get
         {
            return m_strPayloadSize;
         }
         set
         {
            m_strPayloadSize = value;
         }
      }

      public string PayloadType
      {
         get
         {
            return m_strPayloadType;
         }
         set
         {
            m_strPayloadType = value;
         }
      }

      public string Packet
      {
         get
         {
            return m_strPacket;
         }
         set
         {
            m_strPacket = value;
         }
      }

      public string Identifier
      {
         get
         {
            return m_strIdentifier;
         }
         set
         {
            m_strIdentifier = value;
         }
      }

      public string Argument
      {
         get
         {
            return m_strArgument;
         }
         set
         {
            m_strArgument = value;
         }
      }

      /// <summary>
      /// Callers that add entries through the getter change the dictionary directly and skip the
      /// Argument update below.
      /// </summary>
      public Dictionary<string, string> ArgumentsCollection
      {
         get
         {
            return m_dictArgument;
         }
         set
         {
            m_dictArgument = value;
            // Argument follows the first entry in enumeration order. For example, assigning
            // {"Arg1":"05","Arg2":"07"} sets Argument to "05". A null or empty collection leaves
            // Argument unchanged.
            if (ArgumentsCollection != null && ArgumentsCollection.Count > 0)
               Argument = ArgumentsCollection.First().Value;
         }
      }

      public string LogicalChannelID
      {
         get
         {
            return m_strLogicalChannelID;
         }
         set
         {
            m_strLogicalChannelID = value;
         }
      }

      public string LogicalChannelIdValue
      {
         get
         {
            return m_strLogicalChannelIdValue;
         }
         set
         {
            m_strLogicalChannelIdValue = value;
         }
      }

      public String CntrlFrameSerialNumber
      {
         get
         {
            return m_strFrameSerialNumber;
         }
         set
         {
            m_strFrameSerialNumber = value;
         }
      }

      public string Nesting
      {
         get
         {
            return m_strNesting;
         }
         set
         {
            m_strNesting = value;
         }
      }
      #endregion
   }
}
