/*
 * Holds the settings for selecting IQ data files and exposes them to a bound view through property
 * change notifications. The traffic template type and the direction together decide the derived
 * word length, IQ pair count, sample frequency and sample frequency mask, which
 * PhoenixCommonSupport.UpdateIQData recomputes whenever either one changes or a view is built. Two
 * relay commands add the current file path to the selected file list and remove entries from it.
 * Serialize writes that list to XML, and ReInitializeModel rebuilds it from the same element and
 * attribute names.
 */
using System;
namespace PhoenixExerciserAnalyserSetup.IQDataConfiguration.IQConfigurtation
{
    /// <summary>
    /// To Inherit in Component Model of IQDataFileGeneration
    /// Technology
    /// IQDataFileGeneration
    /// </summary>
    using PhoenixExerciserAnalyserSetup.Base;
    using System.Linq;
    using System.Xml.Linq;
    using System.Collections.Generic;
    using PhoenixCommonModule;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
using PhoenixCommonModule.RelayCommand;
using System.Windows.Input;
    using System.Windows;
    using System.IO;



    public class PhoenixIQFileSetupModel : PhoenixExerciserModelBase
    {
        #region Attributes

        private PhoenixExerciserModule m_objExerciserModel;

        /// <summary>
        /// The template type starts as LTE. The derived values stay empty until a setter or
        /// GetRepresentationGui runs UpdateOverAirFormatSubFamily, because the constructor does not
        /// call it.
        /// </summary>
        PhoenixCommonSupport.eIQAirFormatFamily m_eTrafficTemplateType = PhoenixCommonSupport.eIQAirFormatFamily.LTE;

        private string m_strIQSelectedFile = string.Empty;
        private ObservableCollection<PhoenixIQDataFile> m_lstSelectedIQFiles;
        private PhoenixCommonSupport.eAirFormatDirection m_eAirFormatDirection;

        ICommand m_cmdAddSelectedIQFile;
        ICommand m_cmdDeleteIQFile;

        private string m_strPreNumSymbol = string.Empty;
        private string m_strPostNumSymbol = string.Empty;

        private eGMSKBurst m_eGMSKBurst;
        private eGMSKBurst m_ePSKBurst;

        private bool m_bIsDiscontinousTransmission;

        /// <summary>
        /// The IQ scale factor starts at 1.0 and is only stored and reported. Nothing in this class
        /// applies it to sample data.
        /// </summary>
        private decimal m_decScaleIQ = 1.0M;

        // Features.
        private bool m_bIsGsmEnabled;

        private ObservableCollection<string> m_listSubFamily = new ObservableCollection<string>();
        private Dictionary<string, PhoenixOverAirFormatsSubFamily> m_dictSubFamily = new Dictionary<string, PhoenixOverAirFormatsSubFamily>();

        private string m_strSelectedIQPairs = string.Empty;
        private string m_strSelectedIQWorldLength = string.Empty;

        /// <summary>
        /// This field is protected so that derived models can read it. It backs the virtual
        /// SampleFreqDisabledMaskForLSR property, which they may override.
        /// </summary>
        protected PhoenixCommonSupport.eSampleFrequency m_eSampleFreqDisabledMaskForLSR;

        private PhoenixCommonSupport.eSampleFrequency m_strSelectedSampleFrequency = PhoenixCommonSupport.eSampleFrequency.k125;

        #endregion

        #region Constructor
        public PhoenixIQFileSetupModel(PhoenixExerciserModule p_objExerciserModel)
        {
            m_objExerciserModel = p_objExerciserModel;
            m_lstSelectedIQFiles = new ObservableCollection<PhoenixIQDataFile>();

            Name = "PhoenixIQFileSetupModel";
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter notifies listeners before it recomputes the derived values. A handler that
        /// reacts to TrafficTemplateType therefore still sees the previous word length, pairs and
        /// frequency, and their own notifications follow straight after.
        /// </summary>
        public PhoenixCommonSupport.eIQAirFormatFamily TrafficTemplateType { get { return m_eTrafficTemplateType; }
            set 
            { 
                m_eTrafficTemplateType = value;
                OnPropertyChanged("TrafficTemplateType");
                UpdateOverAirFormatSubFamily();
            }
        }

        /// <summary>
        /// This works like TrafficTemplateType: a direction change also goes through
        /// UpdateOverAirFormatSubFamily, so both inputs always feed the same derived values.
        /// </summary>
        public PhoenixCommonSupport.eAirFormatDirection Direction { get { return m_eAirFormatDirection; }
            set 
            { 
                m_eAirFormatDirection = value;
                OnPropertyChanged("Direction");
                UpdateOverAirFormatSubFamily();
            }
        }

        #endregion


        #region Model Specific Methods

        /// <summary>
        /// Update the portion of the GUI that was specific
        /// to this component.
        /// </summary>
        /// <returns></returns>
        public override object GetRepresentationGui()
        {
            // A new view object is created on every call. The derived values are refreshed before
            // UpdateDisplay so that the new view starts from values that match the current
            // template type and direction.
            PhoenixIQFileSetupUI objPhoenixIQFileSetupUI = new PhoenixIQFileSetupUI();

            UpdateOverAirFormatSubFamily();

            objPhoenixIQFileSetupUI.UpdateDisplay(this);
            return objPhoenixIQFileSetupUI;
        }

        public string IQSelectedFile { get { return m_strIQSelectedFile; }
            set 
            { 
                m_strIQSelectedFile = value;
                OnPropertyChanged("IQSelectedFile");
            }
        }

        public ObservableCollection<PhoenixIQDataFile> lstSelectedIQFiles { get { return m_lstSelectedIQFiles; } }

        #region AddSelectedIQFile CMD

        /// <summary>
        /// The command is created lazily on first access and then reused, so every binding shares
        /// one instance. Its can-execute check always allows the add.
        /// </summary>
        public ICommand AddSelectedIQFile
        {
            get
            {
                if (m_cmdAddSelectedIQFile == null)
                {
                    m_cmdAddSelectedIQFile = new RelayCommand(
                     param => this.AddSelectedFile()
                    ,
                     param => this.CanAddSelectedFile()
                   );
                }
                return m_cmdAddSelectedIQFile;
            }
        }


        /// <summary>
        /// Method to AddSelectedFiles
        /// </summary>
        private void AddSelectedFile()
        {
            // The entry is built from whatever path is currently in IQSelectedFile, and its packet
            // and sample counts start at zero. There is no check for duplicates, so the same path
            // can be added more than once.
            PhoenixIQDataFile objIQDataFile = new PhoenixIQDataFile(IQSelectedFile);
            int numSamples = 0;
            int numPackets = 0;
            objIQDataFile.NumSamples = numSamples;
            objIQDataFile.NumPackets = numPackets;

            lstSelectedIQFiles.Add(objIQDataFile);
        }

        /// <summary>
        /// Method to Add File
        /// </summary>
        /// <returns></returns>
        private bool CanAddSelectedFile()
        {
            return true;
        }


        #endregion

        #region DeleteIQFile CMD

        /// <summary>
        /// This single command serves both delete actions. The command parameter text picks which
        /// one runs.
        /// </summary>
        public ICommand DeleteIQFile
        {
            get
            {
                if (m_cmdDeleteIQFile == null)
                {
                    m_cmdDeleteIQFile = new RelayCommand(
                     param => this.DeleteIQFiles(param)
                   );
                }
                return m_cmdDeleteIQFile;
            }
        }

        private void DeleteIQFiles(object obj)
        {
             // Only the exact strings "DeleteAllIQFiles" and "DeleteLastIQFile" do anything. Any
             // other parameter text leaves the list unchanged.
             String stmp = obj.ToString();
             if (stmp == "DeleteAllIQFiles")
                 DeleteAllIQFiles();
             else if (stmp == "DeleteLastIQFile")
                 DeleteLastIQFile();
           
        }

        /// <summary>
        /// Method to Delete Last IQ File
        /// </summary>
        private void DeleteLastIQFile()
        {
            // The count check keeps an empty list from reaching RemoveAt(-1). Only the most
            // recently added entry is removed. For example, with three files, index 2 goes.
            if (lstSelectedIQFiles.Count() > 0)
            {
                lstSelectedIQFiles.RemoveAt(lstSelectedIQFiles.Count() - 1);
            }
        }

        /// <summary>
        /// Method to Delete All IQ Files
        /// </summary>
        private void DeleteAllIQFiles()
        {
            lstSelectedIQFiles.Clear();

        }

        #endregion

        public eGMSKBurst GMSKBurst
        {
            get { return m_eGMSKBurst; }
            set
            {
                m_eGMSKBurst = value;
                OnPropertyChanged("GMSKBurst");
            }
        }

        public eGMSKBurst PSKBurst
        {
            get { return m_ePSKBurst; }
            set
            {
                m_ePSKBurst = value;
                OnPropertyChanged("PSKBurst");
            }
        }

        public string PreNumSymbol
        {
            get { return m_strPreNumSymbol; }
            set
            {
                m_strPreNumSymbol = value;
                OnPropertyChanged("PreNumSymbol");
            }
        }

        public string PostNumSymbol
        {
            get { return m_strPostNumSymbol; }
            set
            {
                m_strPostNumSymbol = value;
                OnPropertyChanged("PostNumSymbol");
            }
        }

        public bool IsDiscontinousTransmission
        {
            get { return m_bIsDiscontinousTransmission; }
            set
            {
                m_bIsDiscontinousTransmission = value;
                OnPropertyChanged("IsDiscontinousTransmission");
            }
        }

        public decimal ScaleIQ
        {
            get { return m_decScaleIQ; }
            set
            {
                m_decScaleIQ = value;
                OnPropertyChanged("ScaleIQ");
            }
        }

        public bool IsGsmEnabled
        {
            get { return m_bIsGsmEnabled; }
            set
            {
                m_bIsGsmEnabled = value;
                OnPropertyChanged("IsGsmEnabled");
            }
        }

        /// <summary>
        /// Resets the GSM feature flag to false, which also raises its change notification.
        /// </summary>
        private void UpdateSubFamilyFeatures()
        {
            IsGsmEnabled = false;
        }

        private void UpdateOverAirFormatSubFamily()
        {
            int numWordLength;
            int numIQChan;
            PhoenixCommonSupport.eSampleFrequency eSampleFreqDisabledMaskForLSR;
            PhoenixCommonSupport.eSampleFrequency eSampleFreq;
            PhoenixCommonSupport.eIQAirFormatFamily eAirFormat;

            // All five values are returned through out parameters, and only four of them are
            // copied into properties. The word length and pair count are turned into strings, so a
            // word length of 16 becomes "16". Each assignment raises its own change notification.
            PhoenixCommonSupport.UpdateIQData(TrafficTemplateType, Direction, out numWordLength, out numIQChan, out eSampleFreqDisabledMaskForLSR, out eSampleFreq, out eAirFormat);
            SelectedIQWorldLength = numWordLength.ToString();
            SelectedIQPairs = numIQChan.ToString();
            SampleFreqDisabledMaskForLSR = eSampleFreqDisabledMaskForLSR;
            SelectedSampleFrequency = eSampleFreq;
        }

        // SubFamily Properties

        public ObservableCollection<string> ListSubFamily
        {
            get { return m_listSubFamily; }
            set
            {
                m_listSubFamily = value;
                OnPropertyChanged("ListSubFamily");
            }
        }

        /// <summary>
        /// Replacing the whole dictionary raises a notification. Adding or removing keys in place
        /// does not, because Dictionary has no change events.
        /// </summary>
        public Dictionary<string, PhoenixOverAirFormatsSubFamily> OverAirFormatsSubFamily
        {
            get { return m_dictSubFamily; }
            set
            {
                m_dictSubFamily = value;
                OnPropertyChanged("OverAirFormatsSubFamily");
            }
        }

        public string SelectedIQPairs
        {
            get { return m_strSelectedIQPairs; }
            set
            {
                m_strSelectedIQPairs = value;
                OnPropertyChanged("SelectedIQPairs");
            }
        }

        public string SelectedIQWorldLength
        {
            get { return m_strSelectedIQWorldLength; }
            set
            {
                m_strSelectedIQWorldLength = value;
                OnPropertyChanged("SelectedIQWorldLength");
            }
        }

        public PhoenixCommonSupport.eSampleFrequency SelectedSampleFrequency
        {
            get { return m_strSelectedSampleFrequency; }
            set
            {
                m_strSelectedSampleFrequency = value;
                OnPropertyChanged("SelectedSampleFrequency");
            }
        }

        public virtual PhoenixCommonSupport.eSampleFrequency SampleFreqDisabledMaskForLSR
        {
            get { return m_eSampleFreqDisabledMaskForLSR; }
            set
            {
                m_eSampleFreqDisabledMaskForLSR = value;
                OnPropertyChanged("SampleFreqDisabledMaskForLSR");
            }
        }


        #endregion

        #region Serialization Methods

        /// <summary>
        /// Serializes the data specific to this model.
        /// </summary>
        /// <returns></returns>
        public override XElement Serialize(bool p_bSerializeChildren)
        {
            // When p_bSerializeChildren is false, the null content is ignored by LINQ to XML, so
            // no child element is written. ReInitializeModel looks this element up as a child of
            // the element it receives, so it must be given the parent of what this method returns.
            return new XElement("PhoenixIQFileSettings",
                new XAttribute("Class", this.GetType().Name),
                new XAttribute("IQFileName", IQSelectedFile),
                GetIQDataFileList(),
                p_bSerializeChildren ? SerializeChildren() : null);
        }

        private XElement GetIQDataFileList()
        {
            // The IQDataFileCount attribute is written for reference only. On reload the list is
            // rebuilt from the child elements, not from this count.
            XElement objIQDataFileList = new XElement("ListOfIQDataFiles",
                new XAttribute("Class", this.GetType().Name),
               new XAttribute("IQDataFileCount", lstSelectedIQFiles.Count.ToString()));

            foreach (PhoenixIQDataFile objIQDataFile in lstSelectedIQFiles)
            {
                // The four attribute names written here must match the names that
                // ReInitializeModel reads back, or a saved file cannot be restored.
                XElement objIQDataFileElem = new XElement("IQDataFile",
                    new XAttribute("IQFileName", objIQDataFile.IQFileName),
                    new XAttribute("IQFilePath", objIQDataFile.IQFilePath),
                    new XAttribute("PacketCount", objIQDataFile.NumPackets),
                    new XAttribute("SampleCount", objIQDataFile.NumSamples));

                objIQDataFileList.Add(objIQDataFileElem);
            }

            return objIQDataFileList;
        }

        /// <summary>
        /// Deserializes the data specific to this model.
        /// </summary>
        /// <param name="p_xe"></param>
        public override void ReInitializeModel(XElement p_xe)
        {

            XElement xRepresentationElement = p_xe.Element((XName)"PhoenixIQFileSettings");
            if (xRepresentationElement != null)
            {
                try
                {
                    // A missing attribute or a missing ListOfIQDataFiles element makes Value or
                    // Elements throw. The catch below reports the error, and by then the list may
                    // already be partly rebuilt.
                    IQSelectedFile = xRepresentationElement.Attribute((XName)"IQFileName").Value;

                    //Get Collection of IQDataFiles
                    IEnumerable<XElement> objElements = xRepresentationElement.Element((XName)"ListOfIQDataFiles").Elements();

                    // Clear the list
                    lstSelectedIQFiles.Clear();

                    // The list is cleared before this loop, so a reload replaces the entries
                    // rather than adding to them. If a later entry throws, only the entries read
                    // before it remain.
                    foreach (XElement objElement in objElements)
                    {
                        PhoenixIQDataFile objIQData = new PhoenixIQDataFile();
                        // An element with no attributes is still added, using the default values
                        // of PhoenixIQDataFile.
                        if (objElement.HasAttributes)
                        {
                            // The path is read first so that entries whose file is no longer on
                            // disk can be reported and skipped. As a result, only files that exist
                            // when the settings load are restored.
                            objIQData.IQFilePath = objElement.Attribute((XName)"IQFilePath").Value;
                            if (!File.Exists(objIQData.IQFilePath))
                            {
                                MessageBox.Show("File does not Exists :" + objIQData.IQFilePath);
                                continue;
                            }
                            objIQData.IQFileName = objElement.Attribute((XName)"IQFileName").Value;
                            // Convert.ToInt32 throws on text that is not numeric. The shared catch
                            // then ends the whole reload.
                            objIQData.NumPackets = Convert.ToInt32(objElement.Attribute((XName)"PacketCount").Value);
                            objIQData.NumSamples = Convert.ToInt32(objElement.Attribute((XName)"SampleCount").Value);
                        }
                        // Update to List
                        lstSelectedIQFiles.Add(objIQData);

                        // An entry whose path equals the saved IQFileName attribute is passed on
                        // to UpdateControls.
                        if (IQSelectedFile == objIQData.IQFilePath)
                        {
                            UpdateControls(objIQData);
                        }
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                MessageBox.Show("Cant't Reload PhoenixIQData. Did not Find PhoenixIQFileSettings Element in XML file.");
            }
        }

        #endregion // Serialization Methods


        private void UpdateControls(PhoenixIQDataFile file)
        {
            
        }

        /// <summary>
        /// This enum is the type of both GMSKBurst and PSKBurst. The EnumDescription text supplies
        /// the label shown for each value.
        /// </summary>
        public enum eGMSKBurst
        {
            [EnumDescription("GMSK 0")] GMSK0,
            [EnumDescription("GMSK 1")] GMSK1,
            [EnumDescription("8PSK 0")] GMSK_8PSK0,
        }
    }

    /// <summary>
    /// A plain holder for three text values that carries no change notification. Instances are
    /// stored under string keys in the model's OverAirFormatsSubFamily dictionary.
    /// </summary>
    public class PhoenixOverAirFormatsSubFamily
    {
        private string m_nIQWordLength = string.Empty;
        private string m_nIQPairs = string.Empty;
        private string m_dSamplingFrequency = string.Empty;

        public PhoenixOverAirFormatsSubFamily(string p_nIQWordLength, string p_nIQPairs, string p_dSamplingFreq)
        {
            m_nIQWordLength = p_nIQWordLength;
            m_nIQPairs = p_nIQPairs;
            m_dSamplingFrequency = p_dSamplingFreq;
        }

        public string IQWordLength
        {
            get { return m_nIQWordLength; }
            set { m_nIQWordLength = value; }
        }

        public string IQPairs
        {
            get { return m_nIQPairs; }
            set { m_nIQPairs = value; }
        }

        public string SamplingFrequency
        {
            get { return m_dSamplingFrequency; }
            set { m_dSamplingFrequency = value; }
        }

    }
}
