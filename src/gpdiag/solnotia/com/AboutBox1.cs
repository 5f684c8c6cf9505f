/*
 * Fills the about box's title, labels and description from the attributes of the executing
 * assembly, once, in the constructor after the controls exist.
 */
using System.Reflection;
using System.Windows.Forms;

namespace gpdiag.solnotia.com
{
    /// <summary>
    /// The about box: product, version, copyright, company and description, read from the
    /// assembly's attributes.
    /// </summary>
    partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            // This call must come first, because the labels set below are created here and are
            // null before it.
            InitializeComponent();
            // A product attribute of "X" gives the window title "About X".
            this.Text = "About " + AssemblyProduct;
            this.labelProductName.Text = AssemblyProduct;
            this.labelVersion.Text = "Version " + AssemblyVersion;
            this.labelCopyright.Text = AssemblyCopyright;
            this.labelCompanyName.Text = AssemblyCompany;
            this.textBoxDescription.Text = AssemblyDescription;
        }

        #region Assembly Attribute Accessors

        public string AssemblyVersion
        {
            get
            {
                // The assembly version gives all four parts, such as 1.2.0.0.
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public string AssemblyDescription
        {
            get
            {
                // Each of these getters expects its attribute to be present: without it,
                // GetCustomAttribute yields null and reading the property throws.
                return Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyDescriptionAttribute>().Description;
            }
        }

        public string AssemblyProduct
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyProductAttribute>().Product;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;
            }
        }

        public string AssemblyCompany
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyCompanyAttribute>().Company;
            }
        }
        #endregion
    }
}
