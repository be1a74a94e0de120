/*
 * Implements a numeric spin box whose nullable decimal Value is always clamped between Minimum and
 * Maximum and rounded to DecimalPlaces, with a text form, ValueString, kept in step with it. The
 * property callbacks form a chain: changing DecimalPlaces re-coerces Change, Minimum, Maximum and
 * Value in that order, and changing Minimum re-coerces Maximum and then Value. Every Value change
 * refreshes ValueString and raises a routed event and an automation notice. The Up and Down keys
 * run class-wide commands that floor or ceil the value and then step it by Change. When the
 * template supplies the text box, it filters typed characters and commits its text to Value on
 * focus loss, through ApplyTextInTextBox, or on its incremental event.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Automation.Peers;
using System.Windows.Media;
using System.Globalization;

namespace PhoenixCommonModule
{
    /// <summary>
    /// OnApplyTemplate looks this part up by name; if it is missing or of another type, keys and
    /// commands still change Value but there is no text editing.
    /// </summary>
    [TemplatePart(Name = PART_EditableTextBox, Type = typeof(TextBoxIncremental))]
    public class NumericUpDown : System.Windows.Controls.Control
    {
        internal const String PART_EditableTextBox = "PART_EditableTextBox";

        #region Constants
        private const decimal DefaultMinValue = 0m;
        private const decimal DefaultValue = 0m;
        private const decimal DefaultMaxValue = 100m;
        private const decimal DefaultChange = 1m;
        private const Int32 DefaultDecimalPlaces = 0;
        #endregion

        #region Dependency Properties
        public static readonly DependencyProperty ValueProperty;
        public static readonly DependencyProperty MinimumProperty;
        public static readonly DependencyProperty MaximumProperty;
        public static readonly DependencyProperty ChangeProperty;
        public static readonly DependencyProperty DecimalPlacesProperty;
        public static readonly DependencyProperty ValueStringProperty;
        public static readonly DependencyProperty IncrementalModeProperty;
        public static readonly DependencyProperty IsEditableProperty;
        #endregion
        #region Events
        public static readonly RoutedEvent ValueChangedEvent;
        public static readonly RoutedEvent ValueStringChangedEvent;
        private static readonly RoutedEvent IncreaseClickedEvent;
        private static readonly RoutedEvent DecreaseClickedEvent;
        #endregion

        #region Static Constructor
        /// <summary>
        /// Registers all properties, routed events, commands and the mouse class handler once for
        /// the type, so the Up/Down bindings exist before any instance is created.
        /// </summary>
        static NumericUpDown()
        {
            // Null means no number and shows as empty text; every non-null assignment passes
            // through CoerceValue, so the stored value is already clamped and rounded.
            ValueProperty = DependencyProperty.Register("Value",
              typeof(Decimal?),
              typeof(NumericUpDown),
              new FrameworkPropertyMetadata(0m,
                new PropertyChangedCallback(OnValueChanged),
                new CoerceValueCallback(CoerceValue)));

            MinimumProperty = DependencyProperty.Register("Minimum",
              typeof(Decimal),
              typeof(NumericUpDown),
              new FrameworkPropertyMetadata(0m,
                new PropertyChangedCallback(OnMinimumChanged),
                new CoerceValueCallback(CoerceMinimum)));

            MaximumProperty = DependencyProperty.Register("Maximum",
              typeof(Decimal),
              typeof(NumericUpDown),
              new FrameworkPropertyMetadata(100m,
                new PropertyChangedCallback(OnMaximumChanged),
                new CoerceValueCallback(CoerceMaximum)));

            // ValidateChange rejects zero or less, so SetValue throws for such a value; a positive
            // value is then coerced to fit DecimalPlaces.
            ChangeProperty = DependencyProperty.Register("Change",
              typeof(Decimal),
              typeof(NumericUpDown),
              new FrameworkPropertyMetadata(1m,
                new PropertyChangedCallback(OnChangeChanged),
                new CoerceValueCallback(CoerceChange)),
              new ValidateValueCallback(ValidateChange));

            // A negative count fails ValidateDecimalPlaces and SetValue throws instead of storing
            // it.
            DecimalPlacesProperty = DependencyProperty.Register("DecimalPlaces",
              typeof(Int32),
              typeof(NumericUpDown),
              new FrameworkPropertyMetadata(0,
                new PropertyChangedCallback(OnDecimalPlacesChanged)),
              new ValidateValueCallback(ValidateDecimalPlaces));
				
            // Text is validated first (empty, or parseable by Decimal.TryParse), then coerced into
            // the canonical formatted text of the clamped value.
            ValueStringProperty = DependencyProperty.RegisterAttached("ValueString",
              typeof(String),
              typeof(NumericUpDown),
              new PropertyMetadata(
                0m.ToString(CultureInfo.InvariantCulture),
                new PropertyChangedCallback(OnValueStringChanged),
                new CoerceValueCallback(CoerceValueString)),
              new ValidateValueCallback(ValidateValueString));
            
            IncrementalModeProperty = DependencyProperty.Register("IncrementalMode",
              typeof(bool),
              typeof(NumericUpDown),
              new UIPropertyMetadata((System.Windows.PropertyChangedCallback)null));

            IsEditableProperty = DependencyProperty.Register("IsEditable",
              typeof(bool),
              typeof(NumericUpDown),
              new UIPropertyMetadata(true));
           
            ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged",
              RoutingStrategy.Bubble,
              typeof(RoutedPropertyChangedEventHandler<Decimal?>),
              typeof(NumericUpDown));

            ValueStringChangedEvent = EventManager.RegisterRoutedEvent("ValueStringChanged",
              RoutingStrategy.Bubble,
              typeof(RoutedPropertyChangedEventHandler<String>),
              typeof(NumericUpDown));

            IncreaseClickedEvent = EventManager.RegisterRoutedEvent("IncreaseClicked",
              RoutingStrategy.Bubble,
              typeof(RoutedEventHandler),
              typeof(NumericUpDown));

            DecreaseClickedEvent = EventManager.RegisterRoutedEvent("DecreaseClicked",
              RoutingStrategy.Bubble,
              typeof(RoutedEventHandler),
              typeof(NumericUpDown));

            InitializeCommands();

            // Passing true means the handler also runs when an inner element has already handled
            // the press; it listens to MouseDown, so any mouse button triggers it.
            EventManager.RegisterClassHandler(typeof(NumericUpDown),
              Mouse.MouseDownEvent,
              new MouseButtonEventHandler(OnMouseLeftButtonDown), true);

            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
              typeof(NumericUpDown),
              new FrameworkPropertyMetadata(typeof(NumericUpDown)));
        }
        #endregion

        public NumericUpDown()
        {
            // Brings ValueString in line with the default Value of zero, which formats as "0" with
            // no decimal places.
            updateValueString();
        }

        #region Public Properties

        #region Value
        public Decimal? Value
        {
            get { return (Decimal?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void OnValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            NumericUpDown upDown = (NumericUpDown)obj;

            // Either side can be null when Value is cleared or first set, so each is unboxed only
            // when present.
            Decimal? oldValue = args.OldValue == null ? new Decimal?() : (decimal)args.OldValue;
            Decimal? newValue = args.NewValue == null ? new Decimal?() : (decimal)args.NewValue;

            // Update UIAutomation
            NumericUpDownAutomationPeer peer = UIElementAutomationPeer.FromElement(upDown) as NumericUpDownAutomationPeer;
            // FromElement returns only an already created peer, so null is expected when no
            // automation client has asked for one.
            if (peer != null)
            {
                peer.RaiseValueChangedEvent(oldValue, newValue);
            }

            RoutedPropertyChangedEventArgs<Decimal?> e = new RoutedPropertyChangedEventArgs<Decimal?>(oldValue, newValue, ValueChangedEvent);
            upDown.OnValueChanged(e);

            // Setting the text fires OnValueStringChanged, which writes back the parsed number;
            // that number equals the current Value, so WPF raises no further change and the cycle
            // stops.
            upDown.updateValueString();
        }

        protected virtual void OnValueChanged(RoutedPropertyChangedEventArgs<Decimal?> args)
        {
            RaiseEvent(args);
        }

        /// <summary>
        /// Null passes through unchanged; anything else goes to the overridable instance
        /// CoerceValue. TextToValue also calls this hook directly to clamp parsed text.
        /// </summary>
        private static object CoerceValue(DependencyObject element, object value)
        {
            if (value != null)
            {
                Decimal? Value = (decimal)value;
                NumericUpDown upDown = (NumericUpDown)element;
                Value = upDown.CoerceValue(Value);
                return Value;
            }

            return null;
        }

        /// <summary>
        /// Clamps before rounding; because Minimum and Maximum are themselves rounded to
        /// DecimalPlaces, the rounded result stays in range. With range 0 to 100 and one place,
        /// 123.45 becomes 100.0, and 12.25 becomes 12.2 because decimal.Round sends midpoints to
        /// the even digit.
        /// </summary>
        protected virtual Decimal? CoerceValue(Decimal? Value)
        {
            if (Value.HasValue)
            {
                Value = Math.Max(Minimum, Math.Min(Maximum, Value.Value));
                Value = decimal.Round(Value.Value, DecimalPlaces);

                return Value;
            }

            return Value;
        }

        #endregion

        #region Minimum

        public Decimal Minimum
        {
            get { return (Decimal)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        /// <summary>
        /// Maximum is re-coerced first so it rises to at least the new Minimum, and Value is then
        /// clamped against the corrected pair: with Maximum 5, setting Minimum to 10 lifts both
        /// Maximum and Value to 10.
        /// </summary>
        private static void OnMinimumChanged(DependencyObject element, DependencyPropertyChangedEventArgs args)
        {
            element.CoerceValue(MaximumProperty);
            element.CoerceValue(ValueProperty);
        }

        /// <summary>
        /// Only rounds to DecimalPlaces; Minimum is not checked against Maximum here, because
        /// CoerceMaximum does the adjusting instead.
        /// </summary>
        private static object CoerceMinimum(DependencyObject element, object value)
        {
            Decimal Minimum = (decimal)value;
            NumericUpDown upDown = (NumericUpDown)element;
            return decimal.Round(Minimum, upDown.DecimalPlaces);
        }

        #endregion

        #region Maximum

        public Decimal Maximum
        {
            get { return (Decimal)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        private static void OnMaximumChanged(DependencyObject element, DependencyPropertyChangedEventArgs args)
        {
            element.CoerceValue(ValueProperty);
        }

        /// <summary>
        /// Forces Maximum up to at least Minimum and rounds it, so Minimum 10 with a Maximum of 5
        /// yields 10.
        /// </summary>
        private static object CoerceMaximum(DependencyObject element, object value)
        {
            NumericUpDown upDown = (NumericUpDown)element;
            decimal Maximum = (decimal)value;
            return decimal.Round(Math.Max(Maximum, upDown.Minimum), upDown.DecimalPlaces);

        }
        #endregion

        #region Change

        public Decimal Change
        {
            get { return (Decimal)GetValue(ChangeProperty); }
            set { SetValue(ChangeProperty, value); }
        }

        private static bool ValidateChange(object value)
        {
            decimal Change = (decimal)value;
            return Change > 0m;
        }

        private static void OnChangeChanged(DependencyObject element, DependencyPropertyChangedEventArgs args)
        {
        }

        /// <summary>
        /// If rounding to DecimalPlaces would shrink the step, the smallest step for that precision
        /// is used instead. For example, 0.3 with zero places rounds to 0, which is smaller, so
        /// Change becomes 1; 0.25 with one place rounds to 0.2, so Change becomes 0.1; 0.7 with
        /// zero places rounds up to 1 and is kept.
        /// </summary>
        private static object CoerceChange(DependencyObject element, object value)
        {
            decimal Change = (decimal)value;
            NumericUpDown upDown = (NumericUpDown)element;
            decimal smallestAllowed = decimal.Round(Change, upDown.DecimalPlaces);

            if (smallestAllowed < Change)
                smallestAllowed = smallestForDecimalPlaces(upDown.DecimalPlaces);

            return smallestAllowed;
        }
        #endregion

        #region DecimalPlaces
        /// <summary>
        /// Divides 1 by ten once per place, giving one unit in the last kept place: 3 places give
        /// 0.001, and zero places give 1.
        /// </summary>
        private static decimal smallestForDecimalPlaces(int decimalPlaces)
        {
            if (decimalPlaces < 0)
                throw new ArgumentException("decimalPlaces");

            decimal result = 1m;

            for (int i = 0; i < decimalPlaces; i++)
                result /= 10m;

            return result;
        }

        public int DecimalPlaces
        {
            get { return (Int32)GetValue(DecimalPlacesProperty); }
            set { SetValue(DecimalPlacesProperty, value); }
        }

        /// <summary>
        /// Change and the bounds are re-rounded first so that the Value coercion after them clamps
        /// against bounds at the new precision. The text is refreshed last because its width
        /// depends on DecimalPlaces even when Value stays the same.
        /// </summary>
        private static void OnDecimalPlacesChanged(DependencyObject element, DependencyPropertyChangedEventArgs args)
        {
            NumericUpDown upDown = (NumericUpDown)element;
            upDown.CoerceValue(ChangeProperty);
            upDown.CoerceValue(MinimumProperty);
            upDown.CoerceValue(MaximumProperty);
            upDown.CoerceValue(ValueProperty);
            upDown.updateValueString();
        }

        private static bool ValidateDecimalPlaces(object value)
        {
            return ((int)value) >= 0;
        }
        #endregion

        #region ValueString
        public String ValueString
        {
            get { return (String)GetValue(ValueStringProperty); }
            set { SetValue(ValueStringProperty, value); }
        }

        /// <summary>
        /// Called from the constructor, after every Value change and after DecimalPlaces changes.
        /// </summary>
        private void updateValueString()
        {
            String s = ValueToString(Value);
            SetValue(ValueStringProperty, s);
        }

        /// <summary>
        /// Uses fixed-point format with DecimalPlaces digits, so with two places 5 becomes 5.00; a
        /// null Value gives an empty string.
        /// </summary>
        protected virtual String ValueToString(decimal? value)
        {
            if (value.HasValue)
            {
                return value.Value.ToString(String.Format("f{0}", DecimalPlaces, CultureInfo.InvariantCulture));
            }

            return String.Empty;
        }

        //value changed
        private static void OnValueStringChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            NumericUpDown upDown = (NumericUpDown)obj;

            String oldValue = (String)args.OldValue;
            String newValue = (String)args.NewValue;

            RoutedPropertyChangedEventArgs<String> e =
              new RoutedPropertyChangedEventArgs<String>(oldValue, newValue, ValueStringChangedEvent);

            upDown.OnValueStringChanged(e);

            // Writes the new text back into Value; the fallback keeps the current Value if the
            // text cannot be parsed, and the result goes through Value coercion again.
            upDown.SetValue(ValueProperty, upDown.TextToValue(newValue, upDown.Value));
        }

        //virtual property change
        protected virtual void OnValueStringChanged(RoutedPropertyChangedEventArgs<String> args)
        {
            RaiseEvent(args);
        }

        //value coersion
        private static object CoerceValueString(DependencyObject element, object value)
        {
            String s = (String)value;
            NumericUpDown upDown = (NumericUpDown)element;

            // Parsing, clamping and reformatting here keep the stored text canonical: with range 0
            // to 100 and two places, "123.456" is stored as "100.00". An empty string falls back
            // to the current Value's text, so the text stays empty only while Value is null.
            decimal? val = upDown.TextToValue(s, upDown.Value);
            val = upDown.CoerceValue(val);
            String newS = upDown.ValueToString(val);
            return newS;
        }

        //value validation
        private static bool ValidateValueString(object value)
        {
            // Null or empty text is allowed; any other text must parse as a decimal, otherwise
            // SetValue throws.
            String s = value as String;
            if (String.IsNullOrEmpty(s))
                return true;

            Decimal newValue;
            return Decimal.TryParse(s, out newValue);
        }
        #endregion
        
        #region IncrementalMode
        public bool IncrementalMode
        {
            get { return (bool)GetValue(IncrementalModeProperty); }
            set { SetValue(IncrementalModeProperty, value); }
        }
        #endregion
        #region IsEditable
        /// <summary>
        /// When false, typed characters are not filtered, and neither focus loss nor the
        /// incremental event commits text; ApplyTextInTextBox does not check it.
        /// </summary>
        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }
        #endregion
        #endregion

        #region Events
        /// <summary>
        /// Value property changed event.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<Decimal?> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        /// <summary>
        /// ValueString property changed event.
        /// </summary>
        public event RoutedPropertyChangedEventHandler<String> ValueStringChanged
        {
            add { AddHandler(ValueStringChangedEvent, value); }

            remove { RemoveHandler(ValueStringChangedEvent, value); }
        }

        /// <summary>
        /// The increase button was clicked and the Value property changed.
        /// </summary>
        public event RoutedEventHandler IncreaseClicked
        {
            add { AddHandler(IncreaseClickedEvent, value); }
            remove { RemoveHandler(IncreaseClickedEvent, value); }
        }

        /// <summary>
        /// The decrease button was clicked and the Value property changed.
        /// </summary>
        public event RoutedEventHandler DecreaseClicked
        {
            add { AddHandler(DecreaseClickedEvent, value); }
            remove { RemoveHandler(DecreaseClickedEvent, value); }
        }
        #endregion //Events


        #region Commands

        private static RoutedCommand _increaseCommand;
        private static RoutedCommand _decreaseCommand;

        /// <summary>
        /// The command for increasing the numeric value.
        /// </summary>
        public static RoutedCommand IncreaseCommand
        {
            get { return _increaseCommand; }
        }

        /// <summary>
        /// The command for decreasing the numeric value.
        /// </summary>
        public static RoutedCommand DecreaseCommand
        {
            get { return _decreaseCommand; }
        }

        /// <summary>
        /// Both commands are created once and bound for the whole class, so every instance responds
        /// to the Up and Down arrow keys while it holds focus.
        /// </summary>
        private static void InitializeCommands()
        {
            _increaseCommand = new RoutedCommand("IncreaseCommand", typeof(NumericUpDown));
            CommandManager.RegisterClassCommandBinding(
                typeof(NumericUpDown),
              new CommandBinding(_increaseCommand, new ExecutedRoutedEventHandler(OnIncreaseCommand)));
            CommandManager.RegisterClassInputBinding(typeof(NumericUpDown),
              new InputBinding(_increaseCommand, new KeyGesture(Key.Up)));

            _decreaseCommand = new RoutedCommand("DecreaseCommand", typeof(NumericUpDown));
            CommandManager.RegisterClassCommandBinding(
                typeof(NumericUpDown),
              new CommandBinding(_decreaseCommand, new ExecutedRoutedEventHandler(OnDecreaseCommand)));
            CommandManager.RegisterClassInputBinding(typeof(NumericUpDown),
              new InputBinding(_decreaseCommand, new KeyGesture(Key.Down)));
        }
        #endregion

        #region Public Static Methods

        /// <summary>
        /// The method number picks the rounding: 1 sends midpoints to even, 2 sends midpoints away
        /// from zero, 3 rounds down and 4 rounds up; any other number returns the value unchanged.
        /// </summary>
        public static decimal RoundEx(decimal exactValue, int decimals, int method)
        {
            int rounding_method = method;
            switch (rounding_method)
            {
                case 1:     // banker's rounding
                    return Math.Round(exactValue, decimals);

                case 2:     // midpoint away from zero
                    return Math.Round(exactValue, decimals, MidpointRounding.AwayFromZero);

                case 3:     // round down - floor
                    // Floor is built from away-from-zero rounding and steps back one unit in the
                    // last place if that went above: with one decimal, 2.57 rounds to 2.6, which
                    // is above, so 2.5 is returned.
                    decimal exactValue_floor = Math.Round(exactValue, decimals, MidpointRounding.AwayFromZero);
                    if (exactValue_floor > exactValue)
                    {
                        exactValue_floor = exactValue_floor - ((decimal)1 / (decimal)Math.Pow((double)10, decimals));
                    }
                    return exactValue_floor;

                case 4:     // round up - ceiling
                    // The same in reverse: with one decimal, 2.53 rounds to 2.5, which is below,
                    // so 2.6 is returned.
                    decimal exactValue_ceil = Math.Round(exactValue, decimals, MidpointRounding.AwayFromZero);
                    if (exactValue_ceil < exactValue)
                    {
                        exactValue_ceil = exactValue_ceil + ((decimal)1 / (decimal)Math.Pow((double)10, decimals));
                    }
                    return exactValue_ceil;

                default:
                    return exactValue;
            }
        }

        #endregion
        #region Private Static Methods
        private static void OnIncreaseCommand(object sender, ExecutedRoutedEventArgs e)
        {
            NumericUpDown upDown = sender as NumericUpDown;
            if (upDown != null)
            {
                upDown.OnIncrease();
            }
        }

        private static void OnDecreaseCommand(object sender, ExecutedRoutedEventArgs e)
        {
            NumericUpDown upDown = sender as NumericUpDown;
            if (upDown != null)
            {
                upDown.OnDecrease();
            }
        }
        #endregion

        #region Event Handling =======================================
        /// <summary>
        /// Floors Value to DecimalPlaces and adds Change only if the sum stays within Maximum. A
        /// step that would overshoot is skipped rather than clamped, so Value 9.8 with Change 0.5
        /// and Maximum 10 stays 9.8, and IncreaseClicked fires only when a step is taken. A null
        /// Value becomes Minimum without the event.
        /// </summary>
        protected virtual void OnIncrease()
        {
            if (Value.HasValue)
            {
                decimal rounding_value;
                rounding_value = RoundEx((decimal)Value.Value, DecimalPlaces, 3);
                if (rounding_value + Change <= Maximum)
                {
                    Value = rounding_value + Change;
                    this.RaiseEvent(new RoutedEventArgs(IncreaseClickedEvent));
                }
            }
            else
                Value = Minimum;
        }

        /// <summary>
        /// Mirrors OnIncrease: takes the ceiling, then subtracts Change only if the result is not
        /// below Minimum; a null Value also becomes Minimum.
        /// </summary>
        protected virtual void OnDecrease()
        {
            if (Value.HasValue)
            {
                decimal rounding_value;
                rounding_value = RoundEx((decimal)Value.Value, DecimalPlaces, 4);
                if (rounding_value - Change >= Minimum)
                {
                    Value = rounding_value - Change;
                    this.RaiseEvent(new RoutedEventArgs(DecreaseClickedEvent));
                }
            }
            else
                Value = Minimum;
        }

        protected override System.Windows.Automation.Peers.AutomationPeer OnCreateAutomationPeer()
        {
            return new NumericUpDownAutomationPeer(this);
        }
        #endregion

        /// <summary>
        /// Gives the control focus on a press when focus is not already inside it, so the arrow-key
        /// bindings work after a click; the event is marked handled if focusing succeeded or it was
        /// already handled.
        /// </summary>
        private static void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            NumericUpDown upDown = (NumericUpDown)sender;
            if (!upDown.IsKeyboardFocusWithin)
            {
                e.Handled = upDown.Focus() || e.Handled;
            }
        }

        public override void OnApplyTemplate()
        {
            // Call for OnApplyTemplate in the base class
            base.OnApplyTemplate();

            Object part = Template.FindName(PART_EditableTextBox, this);

            // Runs while textBox still points to the previous template's box, so that box's
            // handlers are removed before the field is replaced.
            DetachTextBoxEvents();

            if (part is TextBoxIncremental)
            {
                textBox = (TextBoxIncremental)part;
                AttachTextBoxEvents();
            }
            else
                textBox = null;
        }

        // Priate event handlers

        private TextBoxIncremental textBox;
        /// <summary>
        /// Background saved when incremental handling is attached; it is restored once incremental
        /// input is back in range.
        /// </summary>
        private Brush m_textBrush;

        private void AttachTextBoxEvents()
        {
            if (textBox == null)
                return;

            textBox.PreviewTextInput += new TextCompositionEventHandler(textBox_PreviewTextInput);
            textBox.LostFocus += new RoutedEventHandler(textBox_LostFocus);
            
            // IncrementalMode is read only here, so the incremental handler and saved brush depend
            // on its value at the time the template is applied.
            if (IncrementalMode)
            {
                m_textBrush = textBox.Background;
                textBox.DoIncremental += new RoutedEventHandler(textBox_Incremental);
            }
        }

        /// <summary>
        /// Parses without clamping so that an out-of-range entry is flagged with a Tomato
        /// background and leaves Value untouched. Text that does not parse falls back to the
        /// current Value, which is in range, so it is committed and the box is rewritten with that
        /// value.
        /// </summary>
        private void textBox_Incremental(object sender, RoutedEventArgs e)
        {
            Decimal? mouseDownValue = TextToRawValue(textBox.Text, Value);

            if (IsEditable && mouseDownValue.HasValue)
            {
                if (mouseDownValue < Minimum || mouseDownValue > Maximum)
                    textBox.Background = new SolidColorBrush(Colors.Tomato);
                else
                {
                    textBox.Background = m_textBrush;
                    Value = TextToValue(textBox.Text, Value);
                    // Rewriting the box text shows the canonical form, so "7.5" typed with two
                    // places becomes "7.50".
                    ValueString = ValueToString(Value);
                    textBox.Text = ValueString;

                }
            }
        }

        private void DetachTextBoxEvents()
        {
            if (textBox == null)
                return;

            textBox.PreviewTextInput -= textBox_PreviewTextInput;
            textBox.LostFocus -= textBox_LostFocus;
            // Removing a handler that was never added does nothing, so this is fine when
            // incremental mode was off.
            textBox.DoIncremental -= textBox_Incremental;
        }

        private void textBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true drops the typed text before it reaches the box.
            if (IsEditable)
                e.Handled = !AreCharsAccepltable(e.Text);
        }

        private void textBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (IsEditable)
            {
                // Value is set first (parsed and clamped, or kept when the text does not parse),
                // and the text is then derived from it, so the box always ends up showing the
                // stored number.
                Value = TextToValue(textBox.Text, Value);
                ValueString = ValueToString(Value);
                textBox.Text = ValueString;

            }
        }
        /// <summary>
        /// Commits pending text without waiting for focus loss; a missing box or empty text leaves
        /// everything as it was.
        /// </summary>
        public void ApplyTextInTextBox()
        {
            if ((textBox != null) && (!string.IsNullOrEmpty(textBox.Text)))
            {
                Value = TextToValue(textBox.Text, Value);
                ValueString = ValueToString(Value);
                textBox.Text = ValueString;
            }
        }

        // Additional methods for text manipualtion based on Value and ValueString properties      

        protected virtual Decimal? TextToValue(String text, Decimal? fallback)
        {
            Decimal res;
            // A parsed number is clamped and rounded through the static Value coercion, so the
            // result is always within range; unparseable text returns fallback unchanged.
            if (Decimal.TryParse(text, out res))
                return (Decimal)NumericUpDown.CoerceValue(this, res);
            else
                return fallback;
        }

        protected virtual Decimal? TextToRawValue(String text, Decimal? fallback)
        {
            Decimal res;
            // The same parse without coercion, used where an out-of-range entry must be detected
            // rather than corrected.
            if (Decimal.TryParse(text, out res))
                return res;
            else
                return fallback;
        }

        /// <summary>
        /// Characters are checked one at a time: digits and the group separator always pass, the
        /// decimal separator only when DecimalPlaces is above zero, the negative sign only when
        /// Minimum is below zero, and the positive sign only when Maximum is above zero. With
        /// Minimum 0, '-' is blocked. Position and count are not checked, so two decimal separators
        /// can be typed; the parse fallback then deals with them on commit.
        /// </summary>
        protected virtual bool AreCharsAccepltable(String text)
        {
            if (string.IsNullOrEmpty(text))
                return true;

            NumberFormatInfo numberFormatInfo = CultureInfo.CurrentCulture.NumberFormat;
            foreach (char c in text)
            {
                if (!((numberFormatInfo.NumberDecimalSeparator.Contains(new String(c, 1)) && (DecimalPlaces > 0)) ||
                      numberFormatInfo.NumberGroupSeparator.Contains(new String(c, 1)) ||
                      Char.IsDigit(c) ||
                      ((numberFormatInfo.NegativeSign.Contains(new String(c, 1))) && Minimum < 0) ||
                      ((numberFormatInfo.PositiveSign.Contains(new String(c, 1))) && Maximum > 0)))
                    return false;
            }

            return true;
        }
    } // class NumericUpDown
}
