/*
 * Describes one IQ sample file: its full path, the file name taken from that path, the sample and
 * packet counts, and the start and end offsets. The path constructor fills only the path and name,
 * so the counts and offsets stay 0 until set. The copy constructor makes a separate duplicate of
 * all six values. Only NumSamples and NumPackets raise PropertyChanged.
 */
using System.ComponentModel;
using System.IO;

namespace PhoenixExerciserAnalyserSetup.IQDataConfiguration
{
    public class PhoenixIQDataFile : INotifyPropertyChanged
    {
        #region Public Variables

        /// <summary>
        /// This is a IQ file name.
        /// </summary>
        private string m_strIQFileName = string.Empty;

        /// <summary>
        /// This is a IQ file path
        /// </summary>
        private string m_strIQFilePath = string.Empty;

        /// <summary>
        /// This is a number of samples.
        /// </summary>
        private int m_strNumSamples = 0;

        /// <summary>
        /// This is a Number of packets.
        /// </summary>
        private int m_strNumPackets = 0;

        /// <summary>
        /// This is a Start offset.
        /// </summary>
        private uint m_strStartOffset = 0;

        /// <summary>
        /// This is a End offset.
        /// </summary>
        private uint m_strEndOffset = 0;
        
        #endregion

        #region contructors

        /// <summary>
        /// This is a data IQ file.
        /// </summary>
        /// <param name="p_strSelectedIQFilePath"></param>
        public PhoenixIQDataFile(string p_strSelectedIQFilePath)
        {
            // The path is stored exactly as given, without checking that the file exists.
            this.IQFilePath = p_strSelectedIQFilePath;
            // Only the last path segment is kept, for example "C:\data\capture.iq" becomes
            // "capture.iq". A path ending in a separator gives an empty name, and a null path
            // gives a null name. In .NET Framework, invalid path characters make this throw
            // ArgumentException.
            this.IQFileName = Path.GetFileName(p_strSelectedIQFilePath);
        }

        /// <summary>
        /// This is a empty constructor.
        /// </summary>
        public PhoenixIQDataFile()
        {

        }
        /// <summary>
        /// This is a contructor for copying the value into single point.
        /// </summary>
        /// <param name="obj"></param>
        public PhoenixIQDataFile( PhoenixIQDataFile  obj )
        {
            // All copied members are strings or value types, so the copy shares no mutable state
            // with obj. Handlers attached to obj's PropertyChanged are not carried over. A null
            // obj throws NullReferenceException on this first read.
            this.StartOffset = obj.StartOffset;
            this.EndOffset = obj.EndOffset;
            this.IQFileName = obj.IQFileName;
            this.IQFilePath = obj.IQFilePath;
            this.NumPackets = obj.NumPackets;
            this.NumSamples = obj.NumSamples ;
        }
        #endregion 

        #region Public Properties

        /// <summary>
        /// This is a IQ file name.
        /// </summary>
        public string IQFileName
        {
            get { return m_strIQFileName; }
            // Neither the name nor the path setter raises PropertyChanged, so bound views do not
            // refresh when they change.
            set { m_strIQFileName = value; }
        }

        /// <summary>
        /// This is a IQ file path.
        /// </summary>
        public string IQFilePath
        {
            get { return m_strIQFilePath; }
            set { m_strIQFilePath = value; }
        }

        /// <summary>
        /// This is a number of samples.
        /// </summary>
        public int NumSamples
        {
            get
            {
                return m_strNumSamples;
            }
            set
            {
                // The setter accepts any int, including negative values, without checking.
                m_strNumSamples = value;
                OnPropertyChanged("NumSamples");
            }
        }

        /// <summary>
        /// This is a Number of packets.
        /// </summary>
        public int NumPackets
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
        /// This is a Start offset.
        /// </summary>
        public uint StartOffset
        {
            get
            {
                return m_strStartOffset;
            }
            set
            {
                // Nothing checks that StartOffset stays at or below EndOffset. Neither offset
                // setter notifies.
                m_strStartOffset = value;
            }
        }

        /// <summary>
        /// This is a property for eNd offsete.
        /// </summary>
        public uint EndOffset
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

        /// <summary>
        /// This is a event property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // This is the same null guard as in the instruction model. Without a subscriber the
            // event is null and raising it would throw.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
