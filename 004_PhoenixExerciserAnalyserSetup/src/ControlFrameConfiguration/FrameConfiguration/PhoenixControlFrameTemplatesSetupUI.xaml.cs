using System.Windows;
using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration
{
    /// <summary>
    /// Control Frame Templates UI Logic
    /// </summary>
    public partial class PhoenixControlFrameTemplatesSetupUI : UserControl
    {
        #region Private Attributes
        private Point nStartPoint;
        #endregion

        #region Public Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public PhoenixControlFrameTemplatesSetupUI()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Updates the Window based on the Phoenix Control Frame Templates Setup model.
        /// </summary>
        /// <param name="p_objPhoenixControlFrameTemplatesSetupModel">Phoenix Control Frame Templates Setup Model.</param>
        public void UpdateDisplay(PhoenixControlFrameTemplatesSetupModel p_objPhoenixControlFrameTemplatesSetupModel)
        {
            this.DataContext = p_objPhoenixControlFrameTemplatesSetupModel;
            frameTemplateTreeView.ItemsSource = p_objPhoenixControlFrameTemplatesSetupModel.LstFrames;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Records the Point where the Mouse button is pressed.
        /// </summary>
        /// <param name="sender">TreeView.</param>
        /// <param name="e">Mouse event arguments.</param>
        private void frameTemplateTreeView_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            nStartPoint = e.GetPosition(null);
        }

        /// <summary>
        /// Creates a drag and drop effect for moving frames into the command queue.
        /// </summary>
        /// <param name="sender">TreeView.</param>
        /// <param name="e">Mouse event arguments.</param>
        private void frameTemplateTreeView_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                Point point = e.GetPosition(null);
                Vector vector = nStartPoint - point;
                TreeView treeView = sender as TreeView;
                DependencyObject dependencyObject = e.OriginalSource as DependencyObject;
                if (treeView.SelectedItem != null && (System.Math.Abs(vector.X) > SystemParameters.MinimumHorizontalDragDistance || System.Math.Abs(vector.Y) > SystemParameters.MinimumVerticalDragDistance))
                {
                    DragDrop.DoDragDrop(dependencyObject, treeView.SelectedItem, DragDropEffects.Move);
                    TreeViewItem treeViewItem = treeView.ItemContainerGenerator.ContainerFromItem(treeView.SelectedItem) as TreeViewItem;
                    if (treeViewItem != null)
                    {
                        treeViewItem.IsSelected = false;
                    }
                }   
            }
        }

        /// <summary>
        /// Set the effect for the drag and drop based on the data.
        /// </summary>
        /// <param name="sender">TreeView.</param>
        /// <param name="e">Drag/Drop arguments.</param>
        private void frameTemplateTreeView_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ConfiguredFrames)))
            {
                e.Effects = DragDropEffects.Move;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Records the Point where the Mouse button is pressed.
        /// </summary>
        /// <param name="sender">Listbox.</param>
        /// <param name="e">Mouse event arguments.</param>
        private void frameConfigurations_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            nStartPoint = e.GetPosition(null);
        }

        /// <summary>
        /// Creates a drag and drop effect for moving frames into the command queue.
        /// </summary>
        /// <param name="sender">ListBox.</param>
        /// <param name="e">Mouse event arguments.</param>
        private void frameConfigurations_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                Point point = e.GetPosition(null);
                Vector vector = nStartPoint - point;
                DependencyObject dependencyObject = e.OriginalSource as DependencyObject;
                if (frameTemplateTreeView.SelectedValue != null)
                {
                    DragDrop.DoDragDrop(dependencyObject, frameTemplateTreeView.SelectedValue, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Set the effect for the drag and drop based on the data.
        /// </summary>
        /// <param name="sender">ListBox.</param>
        /// <param name="e">Drag/Drop arguments.</param>
        private void frameConfigurations_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ConfiguredFrames)))
            {
                e.Effects = DragDropEffects.Move;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }
        }
        #endregion
    }
}
