// Host stand-in: only what the plug-in needs to load and run.
using Notepad_X.Plugin;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Notepad_X.Plugin
{
    public interface IPlugin
    {
        string Name { get; }
        string Author { get; }
        string Description { get; }
        string Version { get; }
        void Initialize();
        void Dispose();
    }
}

namespace Notepad_X
{
    public enum ItemsTypes { button, label, spectator, dropdown }
    public enum ItemsStyles { imageandtext, text, image }

    public static class Static { public static MainForm MainInstance; }

    public class MainForm : Form
    {
        public ImageList IconsCollection = new ImageList();
        MenuStrip menu = new MenuStrip();

        public MainForm()
        {
            menu.Items.Add(new ToolStripMenuItem("Tools", null, new ToolStripMenuItem("Options"), new ToolStripMenuItem("Plugins")) { Name = "Menu_Tools" });
            Controls.Add(menu);
        }

        public ToolStripMenuItem system_menuItem_Get(string name) => (ToolStripMenuItem)menu.Items[name];

        public static void LoadPlugins(string path)
        {
            foreach (var type in System.Reflection.Assembly.LoadFrom(path).GetTypes().Where(typeof(IPlugin).IsAssignableFrom))
            {
                var plugin = (IPlugin)Activator.CreateInstance(type);
                Console.WriteLine($"{plugin.Name} {plugin.Version} by {plugin.Author}: {plugin.Description}");
                plugin.Initialize();
            }
        }

        [STAThread]
        static void Main(string[] args)
        {
            Static.MainInstance = new MainForm();
            LoadPlugins(args[0]);
            Application.Run(Static.MainInstance);
        }
    }
}
