/*
 * Code-behind for the data viewer panel; the constructor only loads its XAML layout, and no button
 * handlers are attached here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PhoenixCommonModule
{
    /// <summary>
    /// Interaction logic for DataViewer.xaml
    /// </summary>
    public partial class DataViewer : UserControl
    {
        public DataViewer()
        {
            InitializeComponent();
        }

    }
}
