/*
 * Edits toolbars as a tree: the roots are plain toolbar nodes, their children are ToolbarItems,
 * and the tree is loaded from Toolbars.xml beside the executable when the form is built. Selecting
 * an item copies its values into the right-hand fields, and each field's change event writes back
 * to whatever item is selected at that moment. ToXml and Read use the same attribute layout.
 */
using Notepad_X;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Toolbar_Editor_Plugin
{
    // Toolbars are root nodes, their entries ToolbarItems, kept in Toolbars.xml.
    public class Editor : Form
    {
        TreeView tree = new TreeView { Dock = DockStyle.Fill, LabelEdit = true, ImageList = new ImageList() };
        FlowLayoutPanel fields = new FlowLayoutPanel { Dock = DockStyle.Right };
        string file = Path.Combine(Application.StartupPath, "Toolbars.xml");
        /// <summary>
        /// Null when nothing is selected or the selection is a toolbar root, so the field handlers
        /// skip their writes.
        /// </summary>
        ToolbarItems Item => tree.SelectedNode as ToolbarItems;

        public Editor()
        {
            Text = "Toolbars Editor";
            Width = 700;
            var tools = new ToolStrip();
            tools.Items.Add("New toolbar", null, (s, e) => tree.Nodes.Add("New toolbar"));
            foreach (ItemsTypes itemType in Enum.GetValues(typeof(ItemsTypes)))
            {
                // A blank icon for each type, keyed by the type's name.
                tree.ImageList.Images.Add(itemType.ToString(), new System.Drawing.Bitmap(16, 16));
                tools.Items.Add("Add " + itemType, null, (s, e) =>
                {
                    // Items go only under a toolbar root (level 0) or a dropdown item. With
                    // nothing selected both checks see null, so the click does nothing.
                    if (tree.SelectedNode?.Level != 0 && Item?.ItemType != ItemsTypes.dropdown) return;
                    tree.SelectedNode.Nodes.Add(new ToolbarItems(itemType));
                    tree.SelectedNode.Expand();
                });
            }
            tools.Items.Add("Remove", null, (s, e) => tree.SelectedNode?.Remove());
            tools.Items.Add("Save", null, (s, e) => new XElement("toolbars", tree.Nodes.Cast<TreeNode>().Select(ToXml)).Save(file));

            var code = Field("Code", new TextBox());
            var image = Field("Image", new TextBox());
            var style = Field("Style", new ComboBox { DataSource = Enum.GetValues(typeof(ItemsStyles)) });
            var type = Field("Type", new ComboBox { DataSource = Enum.GetValues(typeof(ItemsTypes)) });
            code.TextChanged += (s, e) => Item?.ItemCode = code.Text;
            image.TextChanged += (s, e) => Item?.ItemImage = image.Text;
            style.SelectedIndexChanged += (s, e) => Item?.ItemStyle = (ItemsStyles)style.SelectedItem;
            type.SelectedIndexChanged += (s, e) => { Item?.ItemType = (ItemsTypes)type.SelectedItem; Item?.SetIcon(); };
            tree.AfterSelect += (s, e) =>
            {
                if (Item != null)
                {
                    code.Text = Item.ItemCode;
                    image.Text = Item.ItemImage;
                    style.SelectedItem = Item.ItemStyle;
                    type.SelectedItem = Item.ItemType;
                }
            };
            // The Fill tree comes first in the collection, so it takes whatever space is left
            // after the strip and the field panel dock.
            Controls.AddRange(new Control[] { tree, fields, tools });
            if (File.Exists(file)) Read(XElement.Load(file), tree.Nodes);
        }

        /// <summary>
        /// Names the control so that Controls.Find can locate it, and places its caption label just
        /// before it.
        /// </summary>
        T Field<T>(string name, T control) where T : Control
        {
            control.Name = name;
            fields.Controls.AddRange(new Control[] { new Label { Text = name }, control });
            return control;
        }

        static XElement ToXml(TreeNode node)
        {
            var item = node as ToolbarItems;
            // Toolbars store only their text. Items also store type and style as enum numbers and
            // write a null code or image as an empty string; a button, for example, writes
            // type="0".
            return new XElement("node", new XAttribute("text", node.Text), item == null ? null : new[] {
                new XAttribute("type", (int)item.ItemType), new XAttribute("style", (int)item.ItemStyle),
                new XAttribute("code", item.ItemCode ?? ""), new XAttribute("image", item.ItemImage ?? "") },
                node.Nodes.Cast<TreeNode>().Select(ToXml));
        }

        static void Read(XElement parent, TreeNodeCollection nodes)
        {
            foreach (var e in parent.Elements())
            {
                var text = (string)e.Attribute("text");
                // A type attribute marks an item. Such an element also needs a style attribute,
                // because casting a missing attribute to int throws.
                var node = e.Attribute("type") == null ? new TreeNode(text) : new ToolbarItems(text, (string)e.Attribute("code"),
                    (ItemsStyles)(int)e.Attribute("style"), (ItemsTypes)(int)e.Attribute("type"), (string)e.Attribute("image"));
                nodes.Add(node);
                Read(e, node.Nodes);
            }
        }
    }
}
