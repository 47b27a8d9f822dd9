// Plain stand-in for the suite's tools: the settings window of a tool's configuration command. It
// shows the tool's settings object in a PropertyGrid; OK saves the settings, Cancel leaves them.
using System.Windows.Forms;

namespace JalleZa.Revit.Tools.Common
{
    public class SettingsDialog : Form
    {
        public SettingsDialog(string title, object settings)
        {
            Text = title;
            Width = 480;
            Height = 520;
            StartPosition = FormStartPosition.CenterScreen;
            Grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = settings };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(Grid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public PropertyGrid Grid { get; }

        /// <summary>Shows the tool's settings; OK saves them. True when the user chose OK.</summary>
        public static bool Edit<T>(string tool, string title) where T : class, new()
            => Edit(ToolSettings.Load<T>(tool), title, settings => ToolSettings.Save(tool, settings));

        /// <summary>Shows the settings; OK saves them as given. True when the user chose OK.</summary>
        public static bool Edit<T>(T settings, string title, Action<T> save)
        {
            using (SettingsDialog dialog = new SettingsDialog(title, settings))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
            }

            save(settings);
            return true;
        }
    }
}
