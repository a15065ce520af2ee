/*
 * A tree node that holds one toolbar entry's type, code, display style and image name, and takes
 * its tree icon from the type. Two constructors take the full values, one of them fixing the type
 * to button, and the third builds a blank placeholder of a given type.
 */
using Notepad_X;
using System.Windows.Forms;

namespace Toolbar_Editor_Plugin
{
    public class ToolbarItems : TreeNode
    {
        public ItemsTypes ItemType;
        /// <summary>
        /// ItemCode and ItemImage are null on nodes built by the type-only constructor.
        /// </summary>
        public string ItemCode;
        public ItemsStyles ItemStyle;
        public string ItemImage;

        public ToolbarItems(string pText, string pCode, ItemsStyles pStyle, string pImage)
        {
            Text = pText;
            ItemCode = pCode;
            ItemStyle = pStyle;
            ItemType = ItemsTypes.button;
            ItemImage = pImage;
            SetIcon();
        }

        public ToolbarItems(string pText, string pCode, ItemsStyles pStyle, ItemsTypes pType, string pImage)
        {
            Text = pText;
            ItemCode = pCode;
            ItemStyle = pStyle;
            ItemType = pType;
            ItemImage = pImage;
            SetIcon();
        }

        /// <summary>
        /// Builds a placeholder with no code or image and the image-and-text style, and takes its
        /// caption from the type; a type missing from the switch leaves Text unset.
        /// </summary>
        public ToolbarItems(ItemsTypes pType)
        {
            ItemType = pType;
            ItemCode = null;
            ItemStyle = ItemsStyles.imageandtext;
            ItemImage = null;

            switch (ItemType)
            {
                case ItemsTypes.button:
                    Text = "New button";
                    break;
                case ItemsTypes.label:
                    Text = "New label";
                    break;
                case ItemsTypes.spectator:
                    Text = "Seperator";
                    break;
                case ItemsTypes.dropdown:
                    Text = "New dropdown";
                    break;
            }

            SetIcon();
        }

        /// <summary>
        /// Sets ImageKey and SelectedImageKey together, so the icon stays the same when the node is
        /// selected. The keys are looked up in the owning TreeView's ImageList, and a type missing
        /// from the switch leaves both keys as they were. Call it again after changing ItemType.
        /// </summary>
        public void SetIcon()
        {
            switch (ItemType)
            {
                case ItemsTypes.button:
                    ImageKey = SelectedImageKey = "button";
                    break;
                case ItemsTypes.label:
                    ImageKey = SelectedImageKey = "label";
                    break;
                case ItemsTypes.spectator:
                    ImageKey = SelectedImageKey = "spectator";
                    break;
                case ItemsTypes.dropdown:
                    ImageKey = SelectedImageKey = "dropdown";
                    break;
            }
        }
    }
}
