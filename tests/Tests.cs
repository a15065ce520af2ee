/*
 * Drives the host stub and the plug-in's editor through their WinForms objects without running a
 * message loop. One test checks plug-in loading, the plug-in's Tools menu entry, opening editors
 * and disposal. The other builds a tree by clicking the toolbar, saves it, and reads it back with
 * a fresh editor.
 */
using Notepad_X;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Toolbar_Editor_Plugin;
using Xunit;

public class Tests
{
    static void Click(Form editor, string text) =>
        editor.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();

    [Fact]
    public void HostLoadsPluginWhoseMenuItemOpensEditorsUntilDisposed()
    {
        // The stub's Tools menu already holds Options and Plugins, so the plug-in's entry is
        // expected at index 2.
        var tools = (Static.MainInstance = new MainForm()).system_menuItem_Get("Menu_Tools").DropDownItems;
        var output = new StringWriter();
        Console.SetOut(output);
        MainForm.LoadPlugins(typeof(Plugin).Assembly.Location);
        Assert.Equal("Toolbar Editor 1.0 by Example Author: Toolbar Editor Plugin", output.ToString().Trim());
        // Before the host collection has a "toolbar" icon, the entry has no image; a fresh plug-in
        // initialized after the icon is added is expected to show one.
        Assert.Null(tools[2].Image);
        Static.MainInstance.IconsCollection.Images.Add("toolbar", new System.Drawing.Bitmap(16, 16));
        var plugin = new Plugin();
        plugin.Initialize();
        var item = tools[2];
        Assert.NotNull(item.Image);
        var open = Application.OpenForms.Count;
        item.PerformClick();
        item.PerformClick();
        // Each click opens an editor after the forms counted earlier, so open + 1 is the second
        // editor.
        var latest = (Editor)Application.OpenForms[open + 1];
        plugin.Dispose();
        // The plug-in that LoadPlugins created is never disposed, so its entry remains.
        Assert.Equal(3, tools.Count);
        Assert.True(latest.IsDisposed);
    }

    [Fact]
    public void EditorEditsSavesAndReadsBackToolbars()
    {
        File.Delete(Path.Combine(Application.StartupPath, "Toolbars.xml"));
        var editor = new Editor();
        editor.Show();
        var tree = editor.Controls.OfType<TreeView>().Single();
        Click(editor, "Add button");
        Assert.Empty(tree.Nodes);
        Click(editor, "New toolbar");
        tree.SelectedNode = tree.Nodes[0];
        // Adds a button, label, spectator and dropdown in enum order, at child indices 0 to 3.
        foreach (var type in Enum.GetNames(typeof(ItemsTypes))) Click(editor, "Add " + type);
        // Turning the button into a dropdown lets it take the label added next.
        tree.SelectedNode = tree.Nodes[0].Nodes[0];
        editor.Controls.Find("Code", true)[0].Text = "copy";
        ((ComboBox)editor.Controls.Find("Type", true)[0]).SelectedItem = ItemsTypes.dropdown;
        Click(editor, "Add label");
        Assert.Equal("dropdown", tree.SelectedNode.ImageKey);
        tree.SelectedNode = tree.Nodes[0].Nodes[3];
        Click(editor, "Remove");
        Click(editor, "Save");

        var entries = new Editor().Controls.OfType<TreeView>().Single().Nodes[0].Nodes.Cast<ToolbarItems>().ToList();
        // The original dropdown at index 3 was removed, so the former button now comes first.
        Assert.Equal(new[] { "dropdown", "label", "spectator" }, entries.Select(i => i.ImageKey));
        Assert.Equal("copy", entries[0].ItemCode);
        Assert.Equal("New label", entries[0].Nodes[0].Text);
    }
}
