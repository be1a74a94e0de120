namespace SourceWaveformServices
{
    using System;

    [System.Reflection.Obfuscation(Exclude=true)]
    public class WaveformFileInfo
    {
        public bool FormatValid;         // Validity flag of wfm format
        public Int32 HeaderLength;       // anemll file header length for whole IqDataLength field
        public Int64 IqDataLength;       // IQ data length
        public Int64 MarkerLength;       // Marker data length
    }
}
