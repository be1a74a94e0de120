namespace SourceWaveformServices
{
    using System;

    [System.Reflection.Obfuscation(Exclude=true)]
    public class WfmHeaderDescription
    {
        public bool SupportsTcaLicensing;                       // Shows if this file supports TCA Licensing or not
        public double SampleRate;                               // Sampling rate.
        public byte Event1Routing;                              // Event 1 port definitions.
        public byte Event2Routing;                              // Event 2 port definitions.
        public byte Event3Routing;                              // Event 3 port definitions.
        public byte Event4Routing;                              // Event 4 port definitions.
        public byte AlcHoldRouting;                             // ALC hold port definitions.
        public byte AltPowerRouting;                            // Alternate power port definitions.
        public byte PulseRouting;                               // Pulse port definitions.
        public double PeakPower;                                // Peak power level of waveform.
        public double RMS;                                      // RMS level of waveform.
        public float RuntimeScaling;                            // Scale factor for multi WFM play
        public UInt16 MarkerPolarity;                           // Inversion of Markers
        public double FrequencyOffset;                          // Frequency offset of DDS
        public byte RealtimeNoiseOnOff;                         // Activate Noise in RT-Mode
        public float NoiseCnRatioindB;                          // Carrier/Noise Ratio in dB
        public double CarrierBandwidth;                         // Carrier Bandwidth in Hz
        public double NoiseBandwidth;                           // Noise Bandwidth in Hz
        public double RealtimeNoiseCarrierRmsOverride;          // NoiseCarrier Level from DDS is ignored
        public UInt16 OptimizedforPlatform;                     // The file is optimized for a special hardware platform, see in CDF file cmDataContainerConstants.vh
        public byte DacOverflowProtectionState;                 // User information - DAC overflow protection ON ( "1" ) or OFF  ( "0" )
        public double CarrierBitRate;                           // Bitrate of RT Bit Stream Files, should be Zero if not used
        public byte NoiseCnRatioFormat;                         // Format of NoiseCnRatio - 0 = CarrierRMS / NoiseRMS, 1 = CarrierRMS / NoiseBandwidth
    }
}
