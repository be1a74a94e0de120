/*
 * Shows one GPIO bank as a labeled row of one-character text boxes, one per pin, above a matching
 * row of read-only pin names. Setting Text updates the bank label, and setting PinNumber rebuilds
 * both rows through UpdateDisplayPins. Each new box is seeded with Value and uses the read-only
 * flag copied from ReadOnly. Pin boxes accept only binary digits and backspace, and
 * GetDisplayPinData joins their text into a bit string. Value and ReadOnly must be set before
 * PinNumber, since they only affect boxes created afterwards.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


namespace PhoenixCommonModule
{
    /// <summary>
    /// Interaction logic for PhoenixGpioPinSet.xaml
    /// </summary>
    public partial class PhoenixGpioPinSet : UserControl
    {        
        /// <summary>
        /// Registered under the name Text with an empty-string default; each change copies the new
        /// string into the bank label.
        /// </summary>
        public static readonly DependencyProperty BankTextPrperty = DependencyProperty.Register("Text", typeof(string), typeof(PhoenixGpioPinSet), new FrameworkPropertyMetadata("", BankTextPrpertyChanged));
        
        /// <summary>
        /// With no explicit default it starts at 0, so no boxes exist until a different value is
        /// assigned and fires the rebuild.
        /// </summary>
        public static readonly DependencyProperty PinNumberProperty = DependencyProperty.Register("PinNumber", typeof(Int32), typeof(PhoenixGpioPinSet), new FrameworkPropertyMetadata(new PropertyChangedCallback(PinNumberPropertyChanged)));
        /// <summary>
        /// Defaults to true, but the callback runs only on a change, and it copies the value into
        /// bReadOnly rather than touching boxes that already exist.
        /// </summary>
        public static readonly DependencyProperty ReadonlyProperty = DependencyProperty.Register("ReadOnly", typeof(bool), typeof(PhoenixGpioPinSet), new FrameworkPropertyMetadata(true, new PropertyChangedCallback(ReadonlyPropertyChanged)));

        /// <summary>
        /// Read-only state given to pin boxes at creation; only ReadonlyPropertyChanged updates it.
        /// </summary>
        private bool bReadOnly = true;

        /// <summary>
        /// Text for every pin box created afterwards; boxes already shown keep their own text.
        /// </summary>
        private Int32 m_ival = 0;
        /// <summary>
        /// Zero until the first rebuild; nonzero tells UpdateDisplayPins that boxes already exist
        /// and must be removed first.
        /// </summary>
        private Int32 m_iCnt = 0;

        public string Text
        {
            get { return (string)GetValue(BankTextPrperty); }
            set { SetValue(BankTextPrperty, value); }
        }

        public Int32 PinNumber
        {
            get { return (Int32)GetValue(PinNumberProperty); }
            set { SetValue(PinNumberProperty, value); }
        }


        public bool ReadOnly
        {
            get { return (bool)GetValue(ReadonlyProperty); }
            set { SetValue(ReadonlyProperty, value); }
        }


        public PhoenixGpioPinSet()
        {
            InitializeComponent();
        }

        static void BankTextPrpertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PhoenixGpioPinSet ctrl = (PhoenixGpioPinSet)d;
            ctrl.UpdateBankNameDisplay();

        }

        void UpdateBankNameDisplay()
        {
            bankNameLbl.Content = Text;
        }

        static void PinNumberPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PhoenixGpioPinSet ctrl = (PhoenixGpioPinSet)d;
            ctrl.UpdateDisplayPins();

        }

        static void ReadonlyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PhoenixGpioPinSet ctrl = (PhoenixGpioPinSet)d;
            ctrl.UpdateEnableStatus();

        }


        void UpdateEnableStatus()
        {
            this.bReadOnly = ReadOnly;
        }
        
        public Int32 Value
        {
            set { m_ival = value; }
            get { return m_ival; }
        }


        public Int32 Counter
        {
            set { m_iCnt = value; }
            get { return m_iCnt; }

        }

        /// <summary>
        /// Adds pairs counting down from PinNumber - 1, so with PinNumber 4 both rows read P3, P2,
        /// P1, P0 from left to right.
        /// </summary>
        public void UpdateDisplayPins()
        {
            String prefix = "P";
            if (Counter != 0)
            {
                // Removes from the highest index down so lower indices stay valid; every pair
                // already shown is removed.
                for (int i = bankNamePinsStackPanel.Children.Count - 1; i >= 0; i--)
                {
                    bankNamePinsStackPanel.Children.RemoveAt(i);
                    bankNamePinsNameStackPanel.Children.RemoveAt(i);
                }

             }
            for (int z = PinNumber - 1; z >= 0; z--)
            {

                this.bankNamePinsStackPanel.Width = this.bankNamePinsStackPanel.Width + 55.0;
                this.bankNamePinsNameStackPanel.Width = this.bankNamePinsNameStackPanel.Width + 55.0;
                TextBox txt = new TextBox();
                TextBox txtName = new TextBox();
                txtName.Width = txt.Width = 30.0;
                txtName.Height = txt.Height = 25.0;
                // MaxLength 1 holds each box to a single bit character.
                txtName.MaxLength = txt.MaxLength = 1;

                txt.IsReadOnly = this.bReadOnly;
                txtName.IsReadOnly = true;
                txt.Text = this.Value.ToString();
                txtName.Text = prefix + z.ToString();
                txtName.Background = Brushes.CadetBlue;

                this.bankNamePinsStackPanel.Children.Add(txt);
                this.bankNamePinsNameStackPanel.Children.Add(txtName);

                // Only value boxes get the binary filter, since name boxes are read-only.
                txt.PreviewTextInput += new TextCompositionEventHandler(t_PreviewTextInput);
             }
            // Marks the rows as built so the next call clears them before adding new ones.
            this.Counter = 1;

        }

        /// <summary>
        /// Concatenates box texts in child order, so four pins showing 1, 0, 1, 1 under P3 to P0
        /// give "1011". An empty box adds nothing, which makes the string shorter than the pin
        /// count.
        /// </summary>
        public String GetDisplayPinData()
        {
           String ActualBitArray = "";
                foreach (UIElement uiElement in this.bankNamePinsStackPanel.Children)
                {
                    // The cast holds because only the build methods add children to this panel,
                    // and they add only TextBoxes.
                    TextBox textBox = (TextBox)uiElement;
                    ActualBitArray = ActualBitArray + textBox.Text;
                }
          
            return ActualBitArray;

        }

        /// <summary>
        /// Swaps the pair at child index PinNumber for fresh boxes seeded from Value and the
        /// current read-only flag. The parameter hides the PinNumber property, and the index must
        /// already exist in both panels.
        /// </summary>
        public void UpdateDisplayPin(int PinNumber)
        {
            String prefix = "P";
            
            // Removing before inserting at the same index keeps the child count and the positions
            // of the other pins unchanged.
            this.bankNamePinsStackPanel.Children.RemoveAt(PinNumber);
            this.bankNamePinsNameStackPanel.Children.RemoveAt(PinNumber);

            this.bankNamePinsStackPanel.Width = this.bankNamePinsStackPanel.Width + 55.0;
            this.bankNamePinsNameStackPanel.Width = this.bankNamePinsNameStackPanel.Width + 55.0;
            TextBox txt = new TextBox();
            TextBox txtName = new TextBox();
            txtName.Width = txt.Width = 30.0;
            txtName.Height = txt.Height = 25.0;
            txtName.MaxLength = txt.MaxLength = 1;

            txt.IsReadOnly = this.bReadOnly;
            txtName.IsReadOnly = true;
            txt.Text = this.Value.ToString();
            txtName.Text = prefix + (this.PinNumber - 1 - PinNumber).ToString();
            txtName.Background = Brushes.CadetBlue;

            this.bankNamePinsStackPanel.Children.Insert(PinNumber, txt);
            this.bankNamePinsNameStackPanel.Children.Insert(PinNumber, txtName);

            txt.PreviewTextInput += new TextCompositionEventHandler(t_PreviewTextInput);
        }

        /// <summary>
        /// Marks any text other than backspace, 0 or 1 as handled, which stops it from reaching the
        /// box; typing 2, for example, is dropped.
        /// </summary>
        void t_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            string availableCharacters = "\x0008" + "01";
            
            e.Handled = !availableCharacters.Contains(e.Text);
        }
    }
}
