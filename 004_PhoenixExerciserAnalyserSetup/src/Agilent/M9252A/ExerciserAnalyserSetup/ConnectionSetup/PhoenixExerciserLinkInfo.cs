/*
 * Holds one connection link's module number, link number, handle and display name for binding in
 * connection setup views. The two-argument constructor takes the link number first and the module
 * number second, and derives the display name from the link number. The properties are plain
 * auto-properties that never call OnPropertyChanged, so values changed after binding are not
 * announced to views.
 */
using System.ComponentModel;

namespace Agilent.M9252A.ExerciserAnalyserSetup.ConnectionSetup
{
    public class PhoenixExerciserLinkInfo : INotifyPropertyChanged
    {
        #region Constructor

        /// <summary>
        /// Default constructor for binding the control in the XAML
        /// </summary>
        public PhoenixExerciserLinkInfo()
        {
        }

        /// <summary>
        /// Constructor for programmatically initializing a link object in Exerciser Mode View UI
        /// </summary>
        /// <param name="p_nModuleID">Parent Module ID of the Link</param>
        /// <param name="p_nLinkID">Link ID</param>
        public PhoenixExerciserLinkInfo(int p_nLinkID, int p_nModuleID)
        {
            // The parameters arrive in the order link, then module, which is the reverse of the
            // order the assignments here might suggest.
            this.ModuleID = p_nModuleID;
            this.LinkID = p_nLinkID;
            // For example, link number 3 gives the name "Link 3". LinkHandle is left at 0 until it
            // is set separately.
            this.LinkName = "Link " + p_nLinkID.ToString();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Used to store the parent Module ID of a certain Link
        /// </summary>
        public int ModuleID { get; set; }

        /// <summary>
        /// Used to store the Link ID of a certain Link
        /// </summary>
        public int LinkID { get; set; }

        /// <summary>
        /// Used to Store the Link Handle
        /// </summary>        
        public int LinkHandle { get; set; }

        public string LinkName { get; set; }

       
        #endregion

        #region Events and Interface Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Nothing in this class calls this method, so PropertyChanged is raised only if a derived
        /// class calls it.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
