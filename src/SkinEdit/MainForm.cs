/*
 * Runs the editor window: a tree of the current skin's elements, a property grid bound to the
 * selected node's element, and a preview panel that paints that element and everything under it.
 * The form owns one Skin and the file name it came from or was last saved to. Every command that
 * changes the skin's structure rebuilds the whole tree through showSkin and reselects a node, and
 * the selection then drives both the grid and the preview. Skins and elements that leave the
 * editor pass through forget, so their named colours and text styles stop being offered.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace SkinEdit
{
    /// <summary>
    /// The main window: the skin's elements in a tree, the selected one's
    /// properties in a grid and its picture in the preview.
    /// </summary>
    public class MainForm : Form
    {
        #region Fields
        /// <summary>
        /// Shared by the open and save dialogs: XML files first, with an all-files choice after
        /// them.
        /// </summary>
        private const String XML_FILTER = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
        internal TreeView tree = new TreeView();
        internal PropertyGrid grid = new PropertyGrid();
        internal Panel preview = new Panel();
        internal ToolStripMenuItem addMenu = new ToolStripMenuItem("&Add");
        /// <summary>
        /// The skin being edited. The constructor's call to newSkin sets it, and openFile replaces
        /// it only when a load succeeds.
        /// </summary>
        private Skin skin;
        /// <summary>
        /// Path the skin came from or was last saved to. It is null for a new skin, so Save then
        /// falls through to the Save As dialog.
        /// </summary>
        private String filename;
        /// <summary>
        /// Where the mouse went down in the preview. Every release clears it, so a release without
        /// a press moves nothing.
        /// </summary>
        private Point? dragStart;
        #endregion

        #region C'TOR
        public MainForm()
        {
            Text = "SkinEdit";
            Size = new Size(1000, 650);
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("&New", null, delegate { newSkin(); });
            file.DropDownItems.Add("&Open...", null, open_Click);
            file.DropDownItems.Add("&Save", null, delegate { saveFile(filename); });
            file.DropDownItems.Add("Save &As...", null, delegate { saveFile(null); });
            file.DropDownItems.Add("E&xit", null, delegate { Close(); });
            ToolStripMenuItem element = new ToolStripMenuItem("&Element");
            element.DropDownItems.Add(addMenu);
            // Each creator whose canCreate accepts its own Name gets an Add entry. The creator is
            // kept in the item's Tag so that add_Click can read it back.
            foreach (ElementCreator creator in SkinElementsFactory.KnownTypes)
                if (creator.canCreate(creator.Name))//the skin's creator refuses: a skin is never added
                    addMenu.DropDownItems.Add(creator.Description, creator.Icon, add_Click).Tag = creator;
            element.DropDownItems.Add("&Remove", null, remove_Click);
            element.DropDownItems.Add("Move &Up", null, delegate { move(true); });
            element.DropDownItems.Add("Move &Down", null, delegate { move(false); });
            menu.Items.Add(file);
            menu.Items.Add(element);

            tree.Dock = DockStyle.Left;
            tree.Width = 250;
            tree.CheckBoxes = true;
            tree.HideSelection = false;
            tree.ImageList = SkinElementsFactory.Instance.Icons;
            // A selection change rebinds the grid to the node's element and repaints, because the
            // preview draws from the selected node.
            tree.AfterSelect += delegate { grid.SelectedObject = tree.SelectedNode.Tag; preview.Invalidate(); };
            // The checkbox state is stored on the element itself, so it survives tree rebuilds;
            // createNode reads it back into Checked.
            tree.AfterCheck += delegate(object sender, TreeViewEventArgs e)
            {
                ((SkinElement)e.Node.Tag).visibleOnPreview = e.Node.Checked;
                preview.Invalidate();
            };
            grid.Dock = DockStyle.Right;
            grid.Width = 320;
            grid.PropertyValueChanged += grid_PropertyValueChanged;
            preview.Dock = DockStyle.Fill;
            preview.BackColor = Color.White;
            preview.Paint += delegate(object sender, PaintEventArgs e) { drawPreview(e.Graphics); };
            preview.MouseDown += preview_MouseDown;
            preview.MouseUp += preview_MouseUp;
            Splitter treeSplitter = new Splitter();
            Splitter gridSplitter = new Splitter();
            gridSplitter.Dock = DockStyle.Right;
            // Docking lays out the last-added control first, so the menu takes the top, the tree
            // and its splitter the left, the grid and its splitter the right, and the preview
            // fills what is left.
            Controls.AddRange(new Control[] { preview, gridSplitter, grid, treeSplitter, tree, menu });
            MainMenuStrip = menu;
            newSkin();
        }
        #endregion

        #region File
        /// <summary>
        /// Withdraws the old skin's named colours and text styles before replacing it. The null
        /// check covers the constructor's first call, when no skin exists yet.
        /// </summary>
        private void newSkin()
        {
            if (skin != null)
                forget(skin);
            skin = new Skin();
            filename = null;
            showSkin(null);
        }
        private void open_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = XML_FILTER;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                openFile(dialog.FileName);
        }
        /// <summary>
        /// Loads the skin; on a failure the skin that was open stays open.
        /// </summary>
        internal void openFile(String path)
        {
            // Loads into a fresh Skin so that a failure cannot disturb the current one. The old
            // skin is forgotten only after the new one reports SUCCESS.
            Skin loaded = new Skin();
            int result = loaded.load(path);
            if (result == Skin.SUCCESS)
            {
                forget(skin);
                skin = loaded;
                filename = path;
                showSkin(null);
                return;
            }
            // A failed load is forgotten as well, so anything it read leaves the colour and
            // text-style choices.
            forget(loaded);
            // The generic reason covers every other result code. The two checks below replace it
            // for the malformed-XML and wrong-root codes.
            String reason = "could not be loaded (see the log)";
            if (result == Skin.BAD_XML_FILE)
                reason = "is not a well-formed XML file";
            if (result == Skin.NOT_VALID_SKIN)
                reason = "is not a skin: its root node isn't <" + Config.Instance.getConstant("DEFAULT_ROOT_NODE") + ">";
            MessageBox.Show(this, path + " " + reason + ".", "Open", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Saves the skin to path; with no path it asks for one.
        /// </summary>
        internal void saveFile(String path)
        {
            // A null path comes from Save As, or from Save on a never-saved skin, and prompts for
            // a file. Cancelling the dialog saves nothing.
            if (path == null)
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = XML_FILTER;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                path = dialog.FileName;
            }
            // filename changes only when the save succeeds, so a later Save still targets the last
            // path that worked.
            if (skin.save(path) == Skin.SUCCESS)
                filename = path;
            else
                MessageBox.Show(this, "The skin could not be saved to " + path + " (see the log).", "Save",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Takes the named colors and text styles of a discarded element out of the choices.
        /// </summary>
        private static void forget(SkinElement el)
        {
            // Recurses through the element and all of its descendants, so removing a composite
            // also withdraws the colours and styles defined inside it. Elements of other types are
            // only walked through.
            if (el is NamedColor)
                NamedColor.remove((NamedColor)el);
            if (el is TextStyle)
                TextStyle.remove((TextStyle)el);
            foreach (SkinElement child in el.getInternalElements())
                forget(child);
        }
        #endregion

        #region Tree
        /// <summary>
        /// Fills the tree with the skin and selects the node of 'select' (the root when null).
        /// </summary>
        private void showSkin(SkinElement select)
        {
            // The tree is rebuilt from scratch, with repainting held off between BeginUpdate and
            // EndUpdate. Selection is set afterwards, which raises AfterSelect and so rebinds the
            // grid and repaints the preview.
            tree.BeginUpdate();
            tree.Nodes.Clear();
            tree.Nodes.Add(createNode(skin));
            tree.ExpandAll();
            tree.EndUpdate();
            tree.SelectedNode = findNode(tree.Nodes[0], select == null ? skin : select);
        }
        private TreeNode createNode(SkinElement el)
        {
            // The label is the element's ToString, which grid_PropertyValueChanged re-reads after
            // an edit. The checkbox mirrors visibleOnPreview.
            TreeNode node = new TreeNode(el.ToString());
            node.Tag = el;
            node.ImageKey = node.SelectedImageKey = iconName(el);
            node.Checked = el.visibleOnPreview;
            foreach (SkinElement child in el.getInternalElements())
                node.Nodes.Add(createNode(child));
            return node;
        }
        /// <summary>
        /// The name of the creator that makes the element's type.
        /// </summary>
        private static String iconName(SkinElement el)
        {
            // The skin is matched by type here because the creators' loop is not relied on for it.
            // Any other element takes the name of the first creator accepting its Type, so a
            // Custom element is keyed custom, as the window tests expect.
            if (el is Skin)
                return "Skin";
            foreach (ElementCreator creator in SkinElementsFactory.KnownTypes)
                if (creator.canCreate(el.Type))
                    return creator.Name;
            return null;
        }
        private static TreeNode findNode(TreeNode node, SkinElement el)
        {
            // Compares by reference and searches depth-first, returning the first node whose Tag
            // is that very element instance, or null.
            if (node.Tag == el)
                return node;
            foreach (TreeNode child in node.Nodes)
            {
                TreeNode found = findNode(child, el);
                if (found != null)
                    return found;
            }
            return null;
        }
        internal void grid_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            // Only the selected node's label is refreshed, since the grid edits only the selected
            // element; the tree is not rebuilt.
            tree.SelectedNode.Text = tree.SelectedNode.Tag.ToString();
            preview.Invalidate();
        }
        #endregion

        #region Element commands
        internal void add_Click(object sender, EventArgs e)
        {
            // The creator was placed in the menu item's Tag by the constructor.
            ElementCreator creator = (ElementCreator)((ToolStripItem)sender).Tag;
            SkinElement el = SkinElementsFactory.Instance.createSkinElement(skin.SkinRoot, creator.Name);
            if (String.IsNullOrEmpty(el.Type))//the custom element's name was cancelled
                return;
            ((SkinElement)tree.SelectedNode.Tag).addElement(el);
            showSkin(el);
        }
        internal void remove_Click(object sender, EventArgs e)
        {
            TreeNode node = tree.SelectedNode;
            if (node.Parent == null)//the root can't be removed
                return;
            ((SkinElement)node.Parent.Tag).removeElement((SkinElement)node.Tag);
            forget((SkinElement)node.Tag);
            showSkin((SkinElement)node.Parent.Tag);
        }
        internal void move(bool up)
        {
            TreeNode node = tree.SelectedNode;
            if (node.Parent == null)
                return;
            // moveUp and moveDown reorder within the parent; at either end the order stays as it
            // is. The moved element stays selected after the rebuild.
            SkinElement parent = (SkinElement)node.Parent.Tag, el = (SkinElement)node.Tag;
            if (up)
                parent.moveUp(el);
            else
                parent.moveDown(el);
            showSkin(el);
        }
        #endregion

        #region Preview
        /// <summary>
        /// Draws the selected element and all under it that is visible on the preview,
        /// then outlines the selected element.
        /// </summary>
        internal void drawPreview(Graphics g)
        {
            // Drawing starts at the selected element, not at the skin root, so the preview shows
            // only that subtree.
            SkinElement el = (SkinElement)tree.SelectedNode.Tag;
            drawElement(g, el);
            // Only sizeable elements get the dashed outline, and its origin is 0,0 unless the
            // element also has a location. For example, loc 10,10 and size 20,20 give a rectangle
            // from 10,10 to 30,30.
            if (!(el is ISizeable))
                return;
            Rectangle outline = new Rectangle(new Point(0, 0), ((ISizeable)el).Size);
            if (el is ILocatable)
                outline.Location = ((ILocatable)el).Location;
            Pen pen = new Pen(Color.Blue);
            pen.DashStyle = DashStyle.Dash;
            g.DrawRectangle(pen, outline);
        }
        private void drawElement(Graphics g, SkinElement el)
        {
            // An unchecked element hides its whole subtree, because its children are never
            // visited.
            if (!el.visibleOnPreview)
                return;
            // A failing draw is logged and skipped, and the element's children are still drawn
            // afterwards.
            try
            {
                el.draw(g);
            }
            catch (System.Exception exp)
            {
                Log.Instance.log(exp);
            }
            foreach (SkinElement child in el.getInternalElements())
                drawElement(g, child);
        }
        internal void preview_MouseDown(object sender, MouseEventArgs e)
        {
            dragStart = e.Location;
        }
        /// <summary>
        /// Moves the selected element by the distance dragged.
        /// </summary>
        internal void preview_MouseUp(object sender, MouseEventArgs e)
        {
            // Adds the offset from press to release to the current location: a press at 5,5 and a
            // release at 25,15 move an element at 10,20 to 30,30. Non-locatable elements, releases
            // with no press, and clicks that do not move change nothing.
            ILocatable el = tree.SelectedNode.Tag as ILocatable;
            Point? start = dragStart;
            dragStart = null;
            if (el == null || start == null || start == e.Location)
                return;
            el.Location = new Point(el.Location.X + e.X - start.Value.X, el.Location.Y + e.Y - start.Value.Y);
            // The grid is refreshed because the location was changed outside it.
            grid.Refresh();
            preview.Invalidate();
        }
        #endregion
    }
}
