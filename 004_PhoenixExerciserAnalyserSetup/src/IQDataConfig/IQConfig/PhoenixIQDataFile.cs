/*
 * Describes one IQ file chosen for playback: its name and path, its sample and packet counts, and
 * its start and end offsets. The path constructor builds the name from the path. The copy
 * constructor clones another instance value by value, so an instruction or loop can hold its own
 * copy. Only NumSamples and NumPackets raise PropertyChanged when set; the name, the path and the
 * offsets are plain stored values.
 */
using System.IO;
using System.ComponentModel;
using System;

namespace PhoenixExerciserAnalyserSetup.IQDataConfig.IQConfig
{
    /// <summary>
    /// Class for GUI fields for IQ file
    /// used to hold value entered in text box and combo boxes
    /// </summary>
    public class PhoenixIQDataFile : INotifyPropertyChanged
    {
        #region private member variable
        private string m_strIQFileName = string.Empty;
        private string m_strIQFilePath = string.Empty;
        /// <summary>
        /// Holds an Int32 sample count that starts at 0; the next three fields are likewise numeric
        /// and start at 0.
        /// </summary>
        private Int32 m_strNumSamples;
        private Int32 m_strNumPackets;
        private UInt32 m_strStartOffset;
        private UInt32 m_strEndOffset;

        #endregion

        #region constructor

        /// <summary>
        /// parameterised consructor to set property passed to it
        /// </summary>
        /// <param name="p_strSelectedIQFilePath">IQ file path passed to be assigned to the property</param>
        public PhoenixIQDataFile(string p_strSelectedIQFilePath)
        {
            // The path must be stored first, because the next line reads the name from IQFilePath.
            IQFilePath = p_strSelectedIQFilePath;
            // Path.GetFileName keeps the text after the last directory separator, so
            // C:\data\run1.iq gives run1.iq. A null path gives null, and under .NET Framework 4.0
            // invalid path characters throw ArgumentException.
            IQFileName = Path.GetFileName(IQFilePath);
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public PhoenixIQDataFile(){}

        /// <summary>
        /// copy constructor use to clone the object
        /// </summary>
        /// <param name="obj"> obj is the object of type PhoenixIQDataFile passed as function parameter</param>
        public PhoenixIQDataFile(PhoenixIQDataFile obj)
        {
            // Copies all six values from obj, and a null obj throws NullReferenceException here.
            // The strings are immutable, so sharing them does not tie the two objects together.
            // The two counts go through setters that raise PropertyChanged, but no handler can be
            // attached yet, so no one is notified.
            StartOffset = obj.StartOffset;
            EndOffset = obj.EndOffset;
            IQFileName = obj.IQFileName;
            IQFilePath = obj.IQFilePath;
            NumPackets = obj.NumPackets;
            NumSamples = obj.NumSamples;
        }

        #endregion

        #region public property

        /// <summary>
        /// Property for file name
        /// </summary>
        public string IQFileName
        {
            get
            {
                return m_strIQFileName;
            }

            set
            {
                m_strIQFileName = value;
            }
        }

        /// <summary>
        /// Property for file path
        /// </summary>
        public string IQFilePath
        {
            get
            {
                return m_strIQFilePath;
            }

            set
            {
                m_strIQFilePath = value;
            }
        }

        /// <summary>
        /// Property for Number of Samples within IQ file
        /// </summary>
        public Int32 NumSamples
        {
            get
            {
                return m_strNumSamples;
            }

            set
            {
                m_strNumSamples = value;
                // Raises the change event so that a bound view shows the new count, and NumPackets
                // below does the same.
                OnPropertyChanged("NumSamples");
            }
        }

        /// <summary>
        /// Property for number of packets required for the file and settings
        /// </summary>
        public Int32 NumPackets
        {
            get
            {
                return m_strNumPackets;
            }

            set
            {
                m_strNumPackets = value;
                OnPropertyChanged("NumPackets");
            }
        }

        /// <summary>
        /// Property for the Start offset it will be used when noLoop We have to write Start and End offset in IQ file
        /// </summary>
        public UInt32 StartOffset
        {
            get
            {
                return m_strStartOffset;
            }

            set
            {
                m_strStartOffset = value;
            }
        }

        /// <summary>
        /// Property for the end offset it will be used when noLoop We have to write Start and End offset in IQ file
        /// </summary>
        public UInt32 EndOffset
        {
            get
            {
                return m_strEndOffset;
            }

            set
            {
                m_strEndOffset = value;
            }
        }
        #endregion
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is attached; otherwise it passes this object and the
        /// property name to every subscriber.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
