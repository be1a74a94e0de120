using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Navigation;
using System.Windows.Shapes;
using System.Xml;
using System.Diagnostics;
using Agilent.M9252A.CommunicationMgr;
using System.Resources;



namespace Agilent.M9252A.ExerciserAnalyserSetup.AboutHelp
{
    /// <summary>
    /// Interaction logic for PhoenixAbout.xaml
    /// </summary>
    public partial class PhoenixAboutUI : Window
    {
        
        #region Members
        /// <summary>
        /// Sole shared window returned by GetInstance; it stays alive after the first close because
        /// Window_Closing only hides it.
        /// </summary>
        static PhoenixAboutUI Instance;
        
        /// <summary>
        //// XmlDocument parsed on startup.
        /// </summary>
        XmlDocument xmlDoc;
           
       
        /// <summary>
        /// These are the only property values I "know" about...
        /// Remember, we're trying to be generic and re-usable here
        /// </summary>
        private const string propertyNameTitle = "Title";
        /// <summary>
        /// Each of these names must equal a public instance property of the attribute type passed
        /// beside it to CalculatePropertyValue, as AssemblyDescriptionAttribute.Description does; a
        /// mismatch makes GetProperty return null and the resource fallback is used.
        /// </summary>
        private const string propertyNameDescription = "Description";
        private const string propertyNameProduct = "Product";
        private const string propertyNameCopyright = "Copyright";
        private const string propertyNameCompany = "Company";

        /// <summary>
        /// These are the resource xpath entries
        /// </summary>
        private const string xPathRoot = "ApplicationInfo/";
        /// <summary>
        /// Paths are evaluated against the resource document, so they expect an ApplicationInfo
        /// root element with child elements such as Title.
        /// </summary>
        private const string xPathTitle = xPathRoot + "Title";
        private const string xPathVersion = xPathRoot + "Version";
        private const string xPathDescription = xPathRoot + "Description";
        private const string xPathProduct = xPathRoot + "Product";
        private const string xPathCopyright = xPathRoot + "Copyright";
        private const string xPathCompany = xPathRoot + "Company";
        private const string xPathLink = xPathRoot + "Link";
        /// <summary>
        /// Selects the Uri attribute of the Link element, so GetLogicalResourceString returns its
        /// Value rather than an element's InnerText.
        /// </summary>
        private const string xPathLinkUri = xPathLink + "/@Uri";
        #endregion

        #region Constructor
        /// <summary>
        /// Private so the shared instance comes from GetInstance; InitializeComponent loads the
        /// XAML and wires okButton_Click, hyperlink_RequestNavigate and Window_Closing.
        /// </summary>
        PhoenixAboutUI()
        {
            
            this.InitializeComponent();
            
        }
        public static PhoenixAboutUI GetInstance()
        {
            // Created on the first call only; later calls return the same window even while it is
            // hidden.
            if (null == Instance)
            {
                Instance = new PhoenixAboutUI();
                // Owning it by the main window keeps it above that window and gives CenterOwner in
                // the XAML a window to center on.
                Instance.Owner = Application.Current.MainWindow;
            }
            return Instance;
        }
        public void UpdateDisplay(PhoenixAboutModel p_objPhoenixAboutSetupModel)
        {
            this.DataContext = p_objPhoenixAboutSetupModel;

        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Builds a separate window owned by parent; it is not stored in Instance, so GetInstance
        /// still creates its own.
        /// </summary>
        public PhoenixAboutUI(Window parent) : this()
        {
            this.Owner = parent;
        }
        /// <summary>
        /// Navigate to the requested URI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Empty or missing links leave the event unhandled; otherwise the URI text (absolute, or
            // relative to the working folder) is handed to the shell, which opens it with the registered program, such as the default
            // browser.
            if (e.Uri != null && !String.IsNullOrEmpty(e.Uri.OriginalString))
            {
                Process.Start(new ProcessStartInfo(e.Uri.IsAbsoluteUri ? e.Uri.AbsoluteUri : e.Uri.OriginalString) { UseShellExecute = true });
                e.Handled = true;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the value of the Title property
        /// </summary>
        public string ProductTitle
        {
            get
            {
                string appTitle = CalculatePropertyValue<AssemblyTitleAttribute>(propertyNameTitle, xPathTitle);
                if (String.IsNullOrEmpty(appTitle))
                {
                    // CodeBase is a file URI and only its last segment without extension is kept,
                    // so a path ending in Tool.exe yields "Tool".
                    appTitle = System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
                }

                return appTitle;
            }
        }
        /// <summary>
        /// Gets the value of the Version property
        /// </summary>
        public string Version
        {
            get
            {
                string appVersion = string.Empty;
                Version v = Assembly.GetExecutingAssembly().GetName().Version;
                if (null != v)
                {
                    appVersion = v.ToString();
                }
                else
                {
                    appVersion = GetLogicalResourceString(xPathVersion);
                }
                return appVersion;
            }

        }
        /// <summary>
        /// Gets the value of the Description property
        /// </summary>
        public string Description
        {
            get
            {
                return CalculatePropertyValue<AssemblyDescriptionAttribute>(propertyNameDescription, xPathDescription);
            }
        }
        /// <summary>
        /// Gets the value of the Product property
        /// </summary>
        public string Product
        {
            get
            {
                return CalculatePropertyValue<AssemblyProductAttribute>(propertyNameProduct, xPathProduct);
            }
        }
        /// <summary>
        /// Gets the value of the Copyright property
        /// </summary>
        public string Copyright
        {
            get
            {
                return CalculatePropertyValue<AssemblyCopyrightAttribute>(propertyNameCopyright, xPathCopyright);
            }
        }
        /// <summary>
        /// Returns the value of the Company property
        /// </summary>
        public string Company
        {
            get
            {
                return CalculatePropertyValue<AssemblyCompanyAttribute>(propertyNameCompany, xPathCompany);
            }
        }
        /// <summary>
        /// Returns the value of the product link
        /// </summary>
        public string LinkText
        {
            get
            {
                return GetLogicalResourceString(xPathLink);
            }
        }
        /// <summary>
        /// Returns the value of the product link Uri
        /// </summary>
        public string LinkUri
        {
            get
            {
                return GetLogicalResourceString(xPathLinkUri);
            }
        }
        #endregion
        /// <summary>
        /// Calculates the value for properties stored in the AssemblyInfo file
        /// The AssemblyInfo file is not embedded in Blend MRT projects. When
        /// the file is not present, we catch the exception and look up the value in our logical
        /// resources.
        /// </summary>
        /// <typeparam name="T">The type of the property to return</typeparam>
        /// <param name="propertyName">The name of the property</param>
        /// <param name="xpathQuery">The xpath query to find the attribute data in the app resources</param>
        /// <returns>value of the attribute</returns>
        private string CalculatePropertyValue<T>(string propertyName, string xpathQuery)
        {
            string attributeValue = string.Empty;
            // Only the first attribute of type T is used, and its value is read through the
            // property named propertyName by reflection, since T is unconstrained and its members
            // are not known at compile time.
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);
            if (attributes != null && attributes.Length > 0)
            {
                T topAttribute = (T)attributes[0];
                PropertyInfo prop = topAttribute.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
                if (null != prop)
                {
                    attributeValue = prop.GetValue(attributes[0], null) as string;
                }
            }
            
            // Example: for Product with no AssemblyProductAttribute, attributeValue is still empty
            // here, so ApplicationInfo/Product is read from the resource, which in turn gives
            // empty when no resource or node exists.
            if (attributeValue == string.Empty)
            {
                attributeValue = GetLogicalResourceString(xpathQuery);
            }

            return attributeValue;
        }
        /// <summary>
        /// Gets the logical resource XmlDocument. Override this function to specify a different
        /// XML document as the resource.
        /// </summary>
        /// <remarks>Remember to add the resource to the Application.Resources or
        /// Window.Resources</remarks>
        protected virtual XmlDocument ResourceXmlDocument
        {
            get
            {
                // TryFindResource searches this window's resources, then its parents and the
                // application resources. When none is found, xmlDoc stays null and the search
                // repeats on the next call; a found document is kept for all later ones.
                if (xmlDoc == null && this.TryFindResource("aboutProvider") is XmlDataProvider xmlDataProvider)
                {
                    xmlDoc = xmlDataProvider.Document;
                }
                
                return xmlDoc;
            }
            
        }
        /// <summary>
        /// Gets the value from a resource Xml document
        /// </summary>
        /// <param name="xpathQuery">the query specifying the requested value</param>
        /// <returns>the string value of the requested property. If the
        /// property is not an attribute, then the InnerText data is returned.</returns>
        protected virtual string GetLogicalResourceString(string xpathQuery)
        {
            string retval = string.Empty;
            XmlDocument xmlDoc = ResourceXmlDocument;
            if (null != xmlDoc)
            {
                // SelectSingleNode returns the first match or null; a null node leaves the empty
                // string as the result.
                XmlNode node = xmlDoc.SelectSingleNode(xpathQuery);
                if (null != node)
                {
                    if (node is XmlAttribute)
                    {
                        retval = node.Value;
                    }
                    else
                    {
                        retval = node.InnerText;
                    }
                }
            }
            return retval;
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // Close raises Closing, which Window_Closing cancels, so the button only hides the
            // window.
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling keeps the shared instance usable, because a closed WPF window cannot be
            // shown again and GetInstance would keep returning it.
            e.Cancel = true;
            this.Visibility = Visibility.Collapsed;
        }

    }
}
