// Stand-in for the HTML Help viewer (hhctrl), which this machine lacks: a plain window that names the help file
// and the topic the program asked for, and whether the file is there.
using System.IO;
using System.Windows.Forms;

namespace WindowsShim
{
    public class HelpViewer : Form
    {
        public HelpViewer(string helpFile, string topic)
        {
            Text = "Help";
            Width = 480;
            Height = 160;
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(12),
                Text = "Help file: " + helpFile + (File.Exists(helpFile) ? "" : " (not installed)") +
                       "\r\nTopic: " + (string.IsNullOrEmpty(topic) ? "(contents)" : topic),
            });
        }

        /// <summary>Opens the viewer beside the program, as HtmlHelp does, and returns its handle.</summary>
        public static int Show(string helpFile, string topic)
        {
            HelpViewer viewer = new HelpViewer(helpFile, topic);
            viewer.Show();
            return viewer.Handle.ToInt32();
        }
    }
}
