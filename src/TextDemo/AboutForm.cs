/*
 * Code-behind for the version dialog. On load it shows the executing assembly's major, minor and
 * revision numbers, and the OK button closes the form.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace TextDemo
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

            string major = assembly.GetName().Version.Major.ToString();
            string minor = assembly.GetName().Version.Minor.ToString();
            string revision = assembly.GetName().Version.Revision.ToString();
            lblVersion.Text = major + "." + minor + "." + revision;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
