// Stand-in for the pattern-entry controls Agilent.BRARENIA.SPT.Widgets: a WinForms text box for a bit pattern whose
// characters are '0', '1' and, where mask characters are allowed, 'X' (don't care). Only the members 004 uses.
using System;
using System.Linq;
using System.Windows.Forms;

namespace Agilent.BRARENIA.SPT.Widgets
{
    /// <summary>How the pattern is shown.</summary>
    public enum NUMERIC_VALUE_TEXTBOX_CODING
    {
        Binary,
        Hexadecimal
    }

    /// <summary>Text box holding a pattern of SignificantBits bits, most significant first.</summary>
    public class NumericValueTextBox : TextBox
    {
        private string m_strValue = string.Empty;

        public event EventHandler ValueChanged;

        public int SignificantBits { get; set; } = 32;
        public bool SupportsMaskChars { get; set; }
        public NUMERIC_VALUE_TEXTBOX_CODING DisplayCoding { get; set; }

        /// <summary>The pattern; a longer text keeps its last SignificantBits characters, a shorter one is padded with '0'.</summary>
        public string Value
        {
            get { return m_strValue; }
            set
            {
                string strBits = new string((value ?? string.Empty).ToUpperInvariant()
                    .Where(c => c == '0' || c == '1' || (SupportsMaskChars && c == 'X')).ToArray());
                strBits = strBits.Length > SignificantBits ? strBits.Substring(strBits.Length - SignificantBits) : strBits.PadLeft(SignificantBits, '0');
                if (strBits == m_strValue)
                {
                    return;
                }
                m_strValue = strBits;
                Text = strBits;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The pattern with each don't-care bit as '0'.</summary>
        public string BinaryValue
        {
            get { return m_strValue.Replace('X', '0'); }
        }

        /// <summary>One byte a bit: 1 for a don't-care bit, else 0.</summary>
        public byte[] MaskArray
        {
            get { return m_strValue.Select(c => (byte)(c == 'X' ? 1 : 0)).ToArray(); }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Value = Text;
        }
    }

    /// <summary>The pattern text box with its calculator and coding buttons (not shown by this stand-in).</summary>
    public class NumericValueEditPanel : NumericValueTextBox
    {
        public bool ShowCalculatorButton { get; set; }
        public bool ShowDisplayCodingButton { get; set; }
    }
}
