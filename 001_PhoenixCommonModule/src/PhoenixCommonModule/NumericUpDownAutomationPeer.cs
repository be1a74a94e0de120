/*
 * Exposes the spin box to UI Automation as a Spinner that supports the RangeValue pattern, reading
 * bounds and step sizes live from the owning control. The control calls RaiseValueChangedEvent
 * from its Value callback. Clients write through SetValue, which ends in the control's normal
 * Value coercion.
 */
using System;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Automation;

namespace PhoenixCommonModule
{
   public class NumericUpDownAutomationPeer : FrameworkElementAutomationPeer, IRangeValueProvider
  {
    public NumericUpDownAutomationPeer(NumericUpDown control)
      : base(control)
    {

    }

    protected override string GetClassNameCore()
    {
      return "NumericUpDown";
    }

    protected override AutomationControlType GetAutomationControlTypeCore()
    {
      return AutomationControlType.Spinner;
    }

    public override object GetPattern(PatternInterface patternInterface)
    {
      if (patternInterface == PatternInterface.RangeValue)
        return this;

      return base.GetPattern(patternInterface);
    }

    internal void RaiseValueChangedEvent(Decimal? oldValue, Decimal? newValue)
    {
      // Both values are converted to double, the type the RangeValue pattern reports.
      RaisePropertyChangedEvent(RangeValuePatternIdentifiers.ValueProperty, (double)oldValue.Value, (double)newValue.Value);
    }

    #region IRangeValueProvider
    bool IRangeValueProvider.IsReadOnly
    {
      get { return !IsEnabled(); }
    }

    double IRangeValueProvider.LargeChange
    {
      // LargeChange and SmallChange both report Change, the control's single step size.
      get { return (double)MyOwner.Change; }
    }

    double IRangeValueProvider.Maximum
    {
      get { return (double)MyOwner.Maximum; }
    }

    double IRangeValueProvider.Minimum
    {
      get { return (double)MyOwner.Minimum; }
    }

    /// <summary>
    /// Refuses writes while the control is disabled and throws for values outside Minimum to
    /// Maximum instead of clamping them; an accepted value is still rounded to DecimalPlaces by the
    /// Value coercion.
    /// </summary>
    void IRangeValueProvider.SetValue(double value)
    {
      if (!IsEnabled())
        throw new ArgumentException("Element Is Not Enabled");

      decimal newValue = (decimal)value;
      if (newValue < MyOwner.Minimum || newValue > MyOwner.Maximum)
        throw new ArgumentOutOfRangeException("value");

      MyOwner.Value = newValue;
    }

    double IRangeValueProvider.SmallChange
    {
      get { return (double)MyOwner.Change; }
    }

    double IRangeValueProvider.Value
    {
      get { return (double)MyOwner.Value; }
    }

    private NumericUpDown MyOwner
    {
      get { return (NumericUpDown)Owner; }
    }
    #endregion
  }
}
