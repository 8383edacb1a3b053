/*
 * Fills an about dialog by replacing bracketed placeholders in the designer-loaded title and label
 * texts, then shows it modally. The replacement values come from the caller and from the running
 * executable's file version info. The build label gets the full version, and the product name gets
 * major.minor. Clicking the website label opens a web address through the shell, and OK closes the
 * form.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace DataControlUtility
{
    public partial class GenericAbout : DevComponents.DotNetBar.Office2007Form
    {
        public GenericAbout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replacements act on the current texts, so a second call on the same instance finds its
        /// placeholders already replaced.
        /// </summary>
        public void ShowDialogWith(string MajorName, string MinorName, 
            string Username, string Organization, string ProductID, bool IsBeta)
        {
            this.Text = this.Text.Replace("[Minor Product Name]", MinorName);

            lbProductName.Text = lbProductName.Text.Replace("[Major Product Name]", MajorName);
            lbUsername.Text = lbUsername.Text.Replace("[Username]", Username);
            lbOrganization.Text = lbOrganization.Text.Replace("[Organization]", Organization);
            lbBuildNumber.Text = lbBuildNumber.Text.Replace("[BuildNumber]", 
                FileFullVersion(Application.ExecutablePath));
            lbProductID.Text = lbProductID.Text.Replace("[ProductID]", ProductID);

            // Both branches fill [Version] the same way. They differ only in whether [Beta]
            // becomes the word Beta or is removed.
            if (IsBeta)
            {
                lbProductName.Text = lbProductName.Text.Replace("[Version]", 
                    FileMajorVersion(Application.ExecutablePath));
                lbProductName.Text = lbProductName.Text.Replace("[Beta]", "Beta");
            }
            else
            {
                lbProductName.Text = lbProductName.Text.Replace("[Version]", 
                    FileMajorVersion(Application.ExecutablePath));
                lbProductName.Text = lbProductName.Text.Replace("[Beta]", "");
            }

            this.ShowDialog();
        }

        private string FileFullVersion(string FN)
        {
            System.Diagnostics.FileVersionInfo FVI = 
                System.Diagnostics.FileVersionInfo.GetVersionInfo(FN);
            // Commas become dots, so a version stored as 1,2,3,4 reads 1.2.3.4.
            string sFileVersion = FVI.FileVersion.Replace(",", ".");
            return sFileVersion;
        }

        private string FileMajorVersion(string FN)
        {
            System.Diagnostics.FileVersionInfo FVI =
                System.Diagnostics.FileVersionInfo.GetVersionInfo(FN);
            string sFileVersion = FVI.FileMajorPart.ToString() + "." +
                FVI.FileMinorPart.ToString();
            return sFileVersion;
        }

        private void lbWebsite_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor-site.example");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
