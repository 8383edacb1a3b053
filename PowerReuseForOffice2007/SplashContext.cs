using System;
using System.Drawing;
using System.Windows.Forms;

namespace PowerReuseForOffice2007
{
    /// <summary>
    /// Shows the splash while the main window is built, then the main window; when the program was started
    /// without a project, the start dialog follows once the window is shown (PowerReuseForm.ShowStartForm).
    /// </summary>
    public class SplashContext : ApplicationContext
    {
        private Form Splash;

        public SplashContext()
        {
            Splash = new Form();
            Splash.FormBorderStyle = FormBorderStyle.None;
            Splash.StartPosition = FormStartPosition.CenterScreen;
            Splash.ShowInTaskbar = false;
            Splash.Size = new Size(420, 160);
            Splash.BackColor = Color.FromArgb(191, 219, 255);
            Label Title = new Label();
            Title.Dock = DockStyle.Fill;
            Title.TextAlign = ContentAlignment.MiddleCenter;
            Title.Font = new Font(FontFamily.GenericSansSerif, 16F, FontStyle.Bold);
            Title.Text = DataStruct.Strings.ConstVariablesStr.ProductTitle;
            Splash.Controls.Add(Title);
            Splash.Show();
            Splash.Refresh();
        }

        /// <summary>Hides the splash, so that a message box is not covered by it.</summary>
        public void SplashVisableDisable()
        {
            if (Splash != null && Splash.Visible)
                Splash.Hide();
        }

        /// <summary>Makes the main window the form of this context and shows it in place of the splash.</summary>
        public void Run(PowerReuseForm MainWindow)
        {
            MainForm = MainWindow;
            MainWindow.Shown += delegate
            {
                Splash.Close();
                if (MainWindow._IsStartForm)
                    MainWindow.BeginInvoke(new MethodInvoker(MainWindow.ShowStartForm));
            };
            MainWindow.Show();
        }
    }
}
