namespace PhoenixCommonModule {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    /// <summary>
    /// A text box holding a file name and a browse button that opens the open or save dialog, as
    /// <see cref="Mode"/> says.
    /// </summary>
    public class FileSelector : UserControl {
        #region Fields
        /// <summary>
        /// File name property; binds two way by default
        /// </summary>
        public static readonly DependencyProperty FileNameProperty = DependencyProperty.Register("FileName",
            typeof(string), typeof(FileSelector),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Mode property
        /// </summary>
        public static readonly DependencyProperty ModeProperty = DependencyProperty.Register("Mode",
            typeof(FileSelectorMode), typeof(FileSelector), new PropertyMetadata(FileSelectorMode.Open));
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the text box and the browse button
        /// </summary>
        public FileSelector() {
            DockPanel dpPanel = new DockPanel();
            Button btnBrowse = new Button { Content = "...", MinWidth = 25, Margin = new Thickness(2, 0, 0, 0) };
            btnBrowse.Click += delegate { Browse(); };
            DockPanel.SetDock(btnBrowse, Dock.Right);
            TextBox txtFileName = new TextBox();
            txtFileName.SetBinding(TextBox.TextProperty, new Binding("FileName") { Source = this, Mode = BindingMode.TwoWay });
            dpPanel.Children.Add(btnBrowse);
            dpPanel.Children.Add(txtFileName);
            Content = dpPanel;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Selected file
        /// </summary>
        public string FileName {
            get { return (string)GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }

        /// <summary>
        /// Open or save dialog
        /// </summary>
        public FileSelectorMode Mode {
            get { return (FileSelectorMode)GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Shows the dialog of the mode and keeps the chosen file
        /// </summary>
        private void Browse() {
            Microsoft.Win32.FileDialog dlgFile;
            if (Mode == FileSelectorMode.Save) {
                dlgFile = new Microsoft.Win32.SaveFileDialog();
            }
            else {
                dlgFile = new Microsoft.Win32.OpenFileDialog();
            }
            dlgFile.FileName = FileName;
            if (dlgFile.ShowDialog(Window.GetWindow(this)) == true) {
                FileName = dlgFile.FileName;
            }
        }
        #endregion
    }
}
