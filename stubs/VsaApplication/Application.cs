// Stand-in for the signal-analysis application's .NET API (Agilent.SA.Vsa): an in-memory application that
// launches and quits; its user-input licence is never granted. Only the members PhoenixVsaLaunchNConfig uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Agilent.SA.Vsa
{
    /// <summary>A running application as the factory lists it.</summary>
    public class RunningInstance
    {
        public int TcpPort { get; internal set; }
        public int ProcessId { get; internal set; }
    }

    /// <summary>Starts or attaches to applications; keeps the ones running in this process.</summary>
    public static class ApplicationFactory
    {
        internal static readonly List<Application> m_lstRunning = new List<Application>();
        private const int m_nFirstPort = 5025;

        public static RunningInstance[] GetRunningInstances()
        {
            // Every listed instance gets the current process's id, because this stub's
            // applications live only in memory; the real factory lists running applications that
            // are each their own process with their own id.
            return m_lstRunning.ConvertAll(a => new RunningInstance { TcpPort = a.TcpPort, ProcessId = Environment.ProcessId }).ToArray();
        }

        /// <summary>Creates a new application, or attaches to the running one on the port.</summary>
        public static Application Create(bool p_bCreateNew, string p_strHost, string p_strArguments, int p_nTcpPort)
        {
            if (!p_bCreateNew)
            {
                Application objRunning = m_lstRunning.Find(a => a.TcpPort == p_nTcpPort);
                if (objRunning == null)
                {
                    throw new InvalidOperationException("No application runs on port " + p_nTcpPort);
                }
                return objRunning;
            }
            Application objApp = new Application(p_nTcpPort > 0 ? p_nTcpPort : m_nFirstPort + m_lstRunning.Count);
            m_lstRunning.Add(objApp);
            return objApp;
        }
    }

    /// <summary>The application.</summary>
    public class Application
    {
        internal Application(int p_nTcpPort)
        {
            TcpPort = p_nTcpPort;
            Hardware = new Hardware();
            Measurements = new MeasurementCollection();
            Licenses = new LicenseCollection();
            Display = new Display();
        }

        internal int TcpPort { get; private set; }
        public bool IsVisible { get; set; }
        public string Title { get; set; }
        public Hardware Hardware { get; private set; }
        public MeasurementCollection Measurements { get; private set; }
        public LicenseCollection Licenses { get; private set; }
        public Display Display { get; private set; }

        public void Quit()
        {
            ApplicationFactory.m_lstRunning.Remove(this);
        }

        /// <summary>Back to the start-up state: the default measurement and no extension.</summary>
        public void Preset()
        {
            Measurements = new MeasurementCollection();
        }
    }

    /// <summary>The licences of the application: none is installed, and a key is never accepted.</summary>
    public class LicenseCollection
    {
        public bool IsLicensed(string p_strOption)
        {
            return false;
        }

        public void Key(string p_strKey)
        {
        }
    }

    public class Hardware
    {
        public HardwareConfigurationCollection Configurations { get; } = new HardwareConfigurationCollection();
    }

    public class HardwareConfigurationCollection
    {
        private readonly Dictionary<string, HardwareConfiguration> m_dictConfigurations = new Dictionary<string, HardwareConfiguration>();

        public HardwareConfiguration this[string p_strName]
        {
            get
            {
                HardwareConfiguration objConfiguration;
                return m_dictConfigurations.TryGetValue(p_strName, out objConfiguration) ? objConfiguration : null;
            }
        }

        public HardwareConfiguration Create(string p_strName)
        {
            HardwareConfiguration objConfiguration = new HardwareConfiguration();
            m_dictConfigurations[p_strName] = objConfiguration;
            return objConfiguration;
        }
    }

    public class HardwareConfiguration
    {
        public GroupCollection Groups { get; } = new GroupCollection();
    }

    public class GroupCollection
    {
        private readonly List<Group> m_lstGroups = new List<Group>();

        public Group this[int p_nIndex] { get { return m_lstGroups[p_nIndex]; } }

        public void Clear()
        {
            m_lstGroups.Clear();
        }

        public Group Create(InstrumentId[] p_arrInstruments)
        {
            Group objGroup = new Group(p_arrInstruments);
            m_lstGroups.Add(objGroup);
            return objGroup;
        }
    }

    public class Group
    {
        internal Group(InstrumentId[] p_arrInstruments)
        {
            Instruments = Array.ConvertAll(p_arrInstruments, i => new Instrument { Model = i.Name });
            UserInput = new UserInput();
        }

        public Instrument[] Instruments { get; private set; }
        public UserInput UserInput { get; private set; }
    }

    public class Instrument
    {
        public string Model { get; internal set; }
    }

    public enum InstrumentType
    {
        Spect
    }

    public class InstrumentId
    {
        public InstrumentId(InstrumentType p_eType, string p_strName)
        {
            Name = p_strName;
        }

        public string Name { get; private set; }
    }

    public class MeasurementCollection
    {
        public Measurement SelectedItem { get; } = new Measurement();
    }

    public class Measurement
    {
        public HardwareConfiguration SelectedAnalyzer { get; set; }
        public Type MeasurementExtension { get; private set; }

        public void SetMeasurementExtension(Type p_typExtension)
        {
            MeasurementExtension = p_typExtension;
        }

        /// <summary>
        /// The body is empty here, so nothing is measured or restarted, while the real measurement
        /// starts its acquisition again.
        /// </summary>
        public void Restart()
        {
        }
    }

    /// <summary>User (streamed) input of a hardware group: it stays disabled, as its licence is never granted.</summary>
    public class UserInput
    {
        public UserInputSetup Setup { get; } = new UserInputSetup();
        public int ChannelCount { get; set; }
        public bool Enabled { get { return false; } }
        public UserInputChangeRegister UserInputChange { get; } = new UserInputChangeRegister();
        public UserInputData Data { get; } = new UserInputData();
    }

    public class UserInputSetup
    {
        public bool IsEnableChanges { get; set; }

        public void SetFrequencyParameters(bool p_bIsZoom, double p_dCenterFrequency, double p_dSampleRate)
        {
        }

        public void ApplyChanges()
        {
        }
    }

    [Flags]
    public enum UserInputChangeBits : uint
    {
        None = 0
    }

    [Flags]
    public enum StatusBits
    {
        None = 0
    }

    public class UserInputChangeRegister : INotifyPropertyChanged
    {
        private UserInputChangeBits m_eValue;

        public event PropertyChangedEventHandler PropertyChanged;

        public UserInputChangeBits Value
        {
            get { return m_eValue; }
            internal set
            {
                m_eValue = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value"));
            }
        }

        public UserInputChangeBits Mask { get; set; }
    }

    /// <summary>Data sent to the user input: with the input disabled no samples are asked for.</summary>
    public class UserInputData
    {
        public long RequestedBlockSize { get { return 0; } }
        public long RequiredSamples { get { return 0; } }
        public UserInputChannel[] Channels { get; } = { new UserInputChannel() };
    }

    public class UserInputChannel
    {
        public long RequiredSamples { get { return 0; } }

        public void ClearData()
        {
        }

        public void SendData(float[] p_arrInterleavedIQ)
        {
        }
    }

    public class Display
    {
        public Trace[] Traces { get; } = { new Trace() };
    }

    public class Trace
    {
        public string DataName { get; set; }
        public MeasurementData MeasurementData { get; } = new MeasurementData();
    }

    /// <summary>Results of a trace: none, as no data is ever measured.</summary>
    public class MeasurementData
    {
        public string[] SummaryNames { get; } = new string[0];

        public object Summary(int p_nIndex)
        {
            throw new IndexOutOfRangeException();
        }

        public string SummaryUnit(int p_nIndex)
        {
            throw new IndexOutOfRangeException();
        }
    }
}

namespace Agilent.SA.Vsa.GsmEdgeEvolution
{
    public class MeasurementExtension { }
}

namespace Agilent.SA.Vsa.Lte
{
    public class MeasurementExtension { }
}

namespace Agilent.SA.Vsa.Wcdma
{
    public class MeasurementExtension { }
}
