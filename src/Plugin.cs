/*
 * Adds a "Toolbars Editor" entry to the host's Tools menu and opens a new Editor window on each
 * click. Dispose takes the entry out of the menu and disposes the last Editor opened, since only
 * that one is kept in myEditor. Initialize must run before Dispose, because Dispose removes the
 * _menuItem instance that Initialize created.
 */
using System.Windows.Forms;
using Notepad_X.Plugin;
using Notepad_X;
namespace Toolbar_Editor_Plugin
{
    public class Plugin : IPlugin
    {
        #region IPlugin Members
        public string Name
        {
            get { return "Toolbar Editor"; }
        }

        public string Author
        {
            get { return "Example Author"; }
        }

        public string Description
        {
            get { return "Toolbar Editor Plugin"; }
        }

        public string Version
        {
            get { return "1.0"; }
        }

        Editor myEditor;
        ToolStripMenuItem _menuItem;
        public void Initialize()
        {
            _menuItem = new ToolStripMenuItem("Toolbars Editor");
            // The image is set only when the host's icon collection has a "toolbar" key, so
            // without it the entry shows only text.
            if (Static.MainInstance.IconsCollection.Images.ContainsKey("toolbar"))
            {
                _menuItem.Image = Static.MainInstance.IconsCollection.Images["toolbar"];
            }
            _menuItem.Click += _menuItem_Click;
            // Inserted at position 2 of the Tools drop-down; Dispose removes this same instance.
            Static.MainInstance.system_menuItem_Get("Menu_Tools").DropDownItems.Insert(2, _menuItem);
        }
        void _menuItem_Click(object sender, System.EventArgs e)
        {
            myEditor = new Editor();
            myEditor.Show();
        }

        public void Dispose()
        {
            Static.MainInstance.system_menuItem_Get("Menu_Tools").DropDownItems.Remove(_menuItem);
            if (myEditor != null) myEditor.Dispose();
            myEditor = null;
        }
        #endregion IPlugin Members
    }
}
