namespace PhoenixCommonModule {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    /// <summary>
    /// Text box that raises <see cref="DoIncremental"/> while the user types: at once in
    /// <see cref="PhoenixCommonModule.IncrementalMode.Instant"/> mode, after a pause in
    /// <see cref="PhoenixCommonModule.IncrementalMode.Delayed"/> mode.
    /// </summary>
    public class TextBoxIncremental : TextBox {
        #region Fields
        /// <summary>
        /// Routed event raised on incremental input
        /// </summary>
        public static readonly RoutedEvent DoIncrementalEvent = EventManager.RegisterRoutedEvent("DoIncremental",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TextBoxIncremental));

        /// <summary>
        /// Incremental mode property
        /// </summary>
        public static readonly DependencyProperty IncrementalModeProperty = DependencyProperty.Register("IncrementalMode",
            typeof(IncrementalMode), typeof(TextBoxIncremental), new PropertyMetadata(IncrementalMode.Instant));

        /// <summary>
        /// Pause, in milliseconds, after which the delayed mode raises the event
        /// </summary>
        private const int m_nDelayMilliseconds = 500;

        private DispatcherTimer m_objDelayTimer;
        #endregion

        #region Properties
        /// <summary>
        /// Raised as the user types
        /// </summary>
        public event RoutedEventHandler DoIncremental {
            add { AddHandler(DoIncrementalEvent, value); }
            remove { RemoveHandler(DoIncrementalEvent, value); }
        }

        /// <summary>
        /// Incremental mode
        /// </summary>
        public IncrementalMode IncrementalMode {
            get { return (IncrementalMode)GetValue(IncrementalModeProperty); }
            set { SetValue(IncrementalModeProperty, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Raises the event at once or restarts the delay timer
        /// </summary>
        protected override void OnTextChanged(TextChangedEventArgs e) {
            base.OnTextChanged(e);
            if (IncrementalMode == IncrementalMode.Instant) {
                RaiseEvent(new RoutedEventArgs(DoIncrementalEvent, this));
                return;
            }
            if (m_objDelayTimer == null) {
                m_objDelayTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(m_nDelayMilliseconds) };
                m_objDelayTimer.Tick += delegate {
                    m_objDelayTimer.Stop();
                    RaiseEvent(new RoutedEventArgs(DoIncrementalEvent, this));
                };
            }
            m_objDelayTimer.Stop();
            m_objDelayTimer.Start();
        }
        #endregion
    }
}
