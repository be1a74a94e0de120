/*
 * Code-behind for the main menu; the constructor only loads the XAML menu items, and no click
 * handlers are attached here.
 */
using System.Windows;
using System.Windows.Controls;

namespace PhoenixCommonModule
{
    /// <summary>
    /// Interaction logic for MainMenuControlSetup.xaml
    /// </summary>
    public partial class MainMenuControlSetup : UserControl
    {
        public MainMenuControlSetup()
        {
            InitializeComponent();
        }
    }
}
