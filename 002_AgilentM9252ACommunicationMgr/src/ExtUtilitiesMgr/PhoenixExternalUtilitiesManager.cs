/*
 * Routes XML file and VSA requests to two helper libraries through one shared manager. XML
 * reading, writing and parsing go to the PhoenixXmlParser singleton, and each call passes a fixed
 * section name where one is needed. VSA launch, data feed, visibility and close calls go to the
 * PhoenixVsaLibrary instance for the given link ID. After LaunchVsa subscribes to a link's
 * library, that library's operation events are passed on to this class's own event as
 * PhoenixVsaEventArgs. Failures surface in different ways: some methods show a message box,
 * LaunchVsa returns false, and CloseVSA rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
 


namespace Agilent.M9252A.CommunicationMgr.ExtUtilitiesMgr
{
    public class PhoenixExternalUtilitiesManager
    {
        [Serializable]
        public delegate void RefreshVsaStatsEventsDelegate(Agilent.M9252A.CommunicationMgr.EventsArgrs.PhoenixVsaEventArgs p);
        
        /// <summary>
        /// Raised by the handler below for each operationEvent from any VSA library instance that
        /// LaunchVsa has subscribed to.
        /// </summary>
        public event RefreshVsaStatsEventsDelegate operationEvent_ext;


        #region ConstructorNInitialization

        /// <summary>
        /// Created on the first GetInstance call and then returned to every later caller.
        /// </summary>
        private static PhoenixExternalUtilitiesManager m_objPhoenixExternalUtilitiesManager;

        /// <summary>
        /// Private, so callers obtain the shared instance through GetInstance.
        /// </summary>
        private PhoenixExternalUtilitiesManager()
        {

        }

        public static PhoenixExternalUtilitiesManager GetInstance()
        {
            if (m_objPhoenixExternalUtilitiesManager == null)
            {
                m_objPhoenixExternalUtilitiesManager = new PhoenixExternalUtilitiesManager();
            }
            return m_objPhoenixExternalUtilitiesManager;
        }
        #endregion

        public void LaunchExternalUtility(Agilent.M9252A.CommunicationMgr.CommonSupport.PhoenixCommMgrCommonSupport.ExternalLibrary p_ExtLibType, System.Xml.Linq.XElement p_xConfiguredData, string p_strFileName)
        {
            switch (p_ExtLibType)
            {
                case (Agilent.M9252A.CommunicationMgr.CommonSupport.PhoenixCommMgrCommonSupport.ExternalLibrary.XmlParser_FileRead):
                   
                   break;
                // When the file name is null or empty, the parser's overload without a name is
                // used, and that overload decides where the data is saved.
                case (Agilent.M9252A.CommunicationMgr.CommonSupport.PhoenixCommMgrCommonSupport.ExternalLibrary.XmlParser_FileWrite):
                    //in file write mode save the xelement data into the file
                    if (!string.IsNullOrEmpty(p_strFileName))
                    { Phoenix.Utilities.XmlParser.PhoenixXmlParser.GetInstance().SaveXmlFile(p_xConfiguredData, p_strFileName); }

                    else
                    { Phoenix.Utilities.XmlParser.PhoenixXmlParser.GetInstance().SaveXmlFile(p_xConfiguredData); }
                    break;

                case (Agilent.M9252A.CommunicationMgr.CommonSupport.PhoenixCommMgrCommonSupport.ExternalLibrary.ErrorLogging):

                    break;

                case (Agilent.M9252A.CommunicationMgr.CommonSupport.PhoenixCommMgrCommonSupport.ExternalLibrary.VsaLaunch):
                    

                    break;

            }
                
        }

        /// <summary>
        /// Returns the library's launch result. If anything throws, it returns false, and if the
        /// launch itself throws, no event subscription is made for that link.
        /// </summary>
        public bool LaunchVsa(bool p_bIsVisible, int p_nlinkID)
        {
            bool bReturn = false; 
            try
            {

                bReturn = PhoenixVsaLaunchNConfig.PhoenixVsaLibrary.GetInstance(p_nlinkID).LaunchVsa(p_bIsVisible);
                // Removing the handler before adding it means repeated launches on the same link
                // leave a single subscription, so each event is forwarded once rather than once
                // per launch.
                PhoenixVsaLaunchNConfig.PhoenixVsaLibrary.GetInstance(p_nlinkID).operationEvent -= PhoenixExternalUtilitiesManager_operationEvent;
                PhoenixVsaLaunchNConfig.PhoenixVsaLibrary.GetInstance(p_nlinkID).operationEvent += PhoenixExternalUtilitiesManager_operationEvent; 
            }
            catch(System.Exception)
            {
                bReturn = false ; 
            }
            return bReturn; 
        }

        /// <summary>
        /// Keeps only the ErrorSummary of the library's event arguments and wraps it in the type
        /// this manager exposes.
        /// </summary>
        void PhoenixExternalUtilitiesManager_operationEvent(PhoenixVsaLaunchNConfig.VsaDataEventArgs p)
        {
            // With no external subscribers the event is dropped.
            if (operationEvent_ext != null)
            {
                operationEvent_ext(new Agilent.M9252A.CommunicationMgr.EventsArgrs.PhoenixVsaEventArgs(p.ErrorSummary)); 
            }
        }

        public void InitiatedDataFeedToVsa(string p_strWfmType ,bool p_bIsStimulatedDataSource, string p_strVsaFilePath,
             Interop.JalnoLor.TallalorDigRFV4Exerciser p_objExerciser,int p_nPortHandle,
            int p_nDLCNumber, string p_strSampleFreq,string p_strCenterFreq,int p_nStartPayloadNum, int p_nNumPayload, int p_nlinkID)
        { 
            try{
                double dCenterFreqMultiplier = Convert.ToDouble(p_strCenterFreq); 
                dCenterFreqMultiplier *= 1000; 
                // A stimulated source writes IQ data to the VSA file path, and the exerciser, port
                // handle and DLC number are not used. Otherwise the data goes to the driver
                // through the exerciser, and the file path is not used.
                if (p_bIsStimulatedDataSource)
                {
                    PhoenixVsaLaunchNConfig.PhoenixVsaLibrary.GetInstance(p_nlinkID).SendIQDataToVSAFile(p_strVsaFilePath, p_nStartPayloadNum, p_nNumPayload,
                                                                  p_strWfmType, p_strSampleFreq, dCenterFreqMultiplier);
                }
                else
                {
                    PhoenixVsaLaunchNConfig.PhoenixVsaLibrary.GetInstance(p_nlinkID).SendIQDataTOVSADriver(p_objExerciser,p_nPortHandle,p_nDLCNumber,p_nStartPayloadNum, p_nNumPayload,
                          p_strWfmType, p_strSampleFreq, dCenterFreqMultiplier);
                }
            }
            catch(System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message); 
            }
        }

        /// <summary>
        /// Any failure is rethrown as a plain Exception with the original message and the
        /// original's inner exception. Callers therefore do not receive the original exception
        /// type.
        /// </summary>
        public void CloseVSA(int p_nlinkID)
        {
            try
            {
                PhoenixVsaLaunchNConfig.PhoenixVsaLibrary.GetInstance(p_nlinkID).CloseVSA();
            }
            catch(System.Exception e)
            {
                 throw new Exception(e.Message,e.InnerException);
                 
            }
        }

        /// <summary>
        /// Failures are shown to the user and not reported to the caller.
        /// </summary>
        public void InitiateVisibilityChange(bool p_bIsVsaVisible, int p_nlinkID)
        {
            try
            {
                PhoenixVsaLaunchNConfig.PhoenixVsaLibrary.GetInstance(p_nlinkID).InitiateVisibilityChange(p_bIsVsaVisible);
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message); 
            }
        }

        /// <summary>
        /// <para>To load XML file and return the XElement structure</para>
        /// </summary>
        public System.Xml.Linq.XElement LoadUserConfiguredXml(string p_strFileName)
        {
            // Stays null when reading fails, so callers receive null after the message box is
            // shown.
            System.Xml.Linq.XElement xTemp = null; 
            try
            {
               xTemp= Phoenix.Utilities.XmlParser.PhoenixXmlParser.GetInstance().ReadXmlFile(p_strFileName);
            }
            catch(System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message); 
            }
            return xTemp; 
        }

        /// <summary>
        /// Builds a root element with one child per entry, named by the key and holding the value
        /// as text. For example, {"Gain": 3} gives
        /// &lt;root&gt;&lt;Gain&gt;3&lt;/Gain&gt;&lt;/root&gt;. Keys that are not valid XML names
        /// make XElement throw, and the exception is not caught here.
        /// </summary>
        public System.Xml.Linq.XElement GetXElementFrmDict(System.Collections.Generic.Dictionary<string, int> p_dictConfigurations)
        {
            XElement xOne = new XElement("root", p_dictConfigurations.Select(kv => new XElement(kv.Key, kv.Value)));
            return xOne;
        }

        /// <summary>
        /// <para>To parse the xdocument structure and return a dictionary</para>
        /// <para>This gets the general settings for the active exerciser link</para>
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> ParseXmlGeneralSettingsForActiveExerciserLink(XElement p_xeData)
        {
            // Reads the "PhoenixGeneralSettings" section. Parser exceptions propagate to the
            // caller.
            return Phoenix.Utilities.XmlParser.PhoenixXmlParser.GetInstance().ParseXmlForActiveExerciserLink(p_xeData, "PhoenixGeneralSettings");

        }

        /// <summary>
        /// <para>To parse the xdocument structure and return a dictionary</para>
        /// <para>This gets the Control frame settings for the active exerciser link</para>
        /// </summary>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> 
            ParseControlFramesForActiveExerciserLink(XElement p_xeData)
        {
            // Reads the "SendImmediateModel" section, and the result is keyed first by frame and
            // then by setting.
            return Phoenix.Utilities.XmlParser.PhoenixXmlParser.GetInstance().ParseControlFramesForActiveExerciserLink(p_xeData, "SendImmediateModel");
        }

        /// <summary>
        /// <para>To parse the xdocument structure and return a dictionary</para>
        /// <para>This gets the Custom Frame Model- TrafficFlow settings for the active exerciser link</para>
        /// </summary>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> 
            ParseTrafficFlowIQForActiveExerciserLink(XElement p_xeData, out System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> p_dictDataChannelInstructionsA, out System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> p_dictDataChannelInstructionsB)
        {
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> p_dictDataChannelInstructionsAX = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>(); 
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> p_dictDataChannelInstructionsBX = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>(); 
           // Parses the "FrameTrafficFlowModel" section. The parser fills the two data channel
           // instruction dictionaries, which are handed to the caller's out parameters, while its
           // return value is the main result.
           System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> tempDict= 
               Phoenix.Utilities.XmlParser.PhoenixXmlParser.GetInstance()
               .ParseTrafficFlowIQForActiveExerciserLink(p_xeData, "FrameTrafficFlowModel", out p_dictDataChannelInstructionsAX, out p_dictDataChannelInstructionsBX);
           p_dictDataChannelInstructionsA = p_dictDataChannelInstructionsAX; 
           p_dictDataChannelInstructionsB = p_dictDataChannelInstructionsBX; 
            return tempDict ; 
        }

        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>
            GetPredefinedControlFramesFrmXml(string p_strFilePath, out System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>> p_dictControlFrameArgumentsCollection)
        {
            // Uses the parser's control-frame file reader and then parses the
            // "PhoenixControlFrames" section. The argument collection comes back through the out
            // parameter. Read or parse errors are not caught here, unlike in
            // LoadUserConfiguredXml.
            System.Xml.Linq.XElement xeData = Phoenix.Utilities.XmlParser.PhoenixXmlParser.GetInstance().ReadControlFramesFrmXmlFile(p_strFilePath);
            return Phoenix.Utilities.XmlParser.PhoenixXmlParser.GetInstance().ParsePredefinedControlFramesFrmXml(xeData, "PhoenixControlFrames", out p_dictControlFrameArgumentsCollection);
        }
    }
}
