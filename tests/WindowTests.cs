/*
 * Drives a real MainForm through the same entry points that the menus and events use, then checks
 * tree labels, grid binding, preview pixels and saved files. labels renders a subtree as
 * Text[ImageKey](children), so a whole tree is compared as one string, and pixel paints the
 * preview into a 100 by 100 bitmap and reads one pixel. Parallel runs are turned off because the
 * offered named colours and text styles are held in static lists that every form changes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SkinEdit.Tests
{
    /// <summary>
    /// The main window's jobs, run through the window as Program builds it.
    /// </summary>
    public class WindowTests
    {
        /// <summary>
        /// Each call writes skin.xml into a new random folder, so files saved beside one skin
        /// cannot clash with another test's files.
        /// </summary>
        internal static String writeSkin(String xml)
        {
            String dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            String path = Path.Combine(dir, "skin.xml");
            File.WriteAllText(path, xml);
            return path;
        }
        private static MainForm open(String path)
        {
            // The file is loaded first, then the form is shown so its controls behave as on screen
            // when tests select nodes.
            MainForm form = new MainForm();
            form.openFile(path);
            form.Show();
            return form;
        }
        private static String labels(TreeNode node)
        {
            return node.Text + "[" + node.ImageKey + "](" + String.Join(",", node.Nodes.Cast<TreeNode>().Select(labels)) + ")";
        }
        private static int pixel(MainForm form, int x, int y)
        {
            // drawPreview is called directly on the bitmap, so the pixel reflects the selected
            // subtree without a paint event.
            Bitmap bitmap = new Bitmap(100, 100);
            using (Graphics g = Graphics.FromImage(bitmap))
                form.drawPreview(g);
            return bitmap.GetPixel(x, y).ToArgb();
        }

        [Fact]
        public void OpenShowsTheSkinAsATreeAndSaveWritesItSoItOpensToTheSameTree()
        {
            String path = writeSkin("<?xml version=\"1.0\"?><Skin><!--c--><NamedColor name=\"wOpen\" color=\"Red\"/>" +
                "<CompositeImage name=\"ci\" size=\"10,10\"><DrawRect loc=\"1,2\" size=\"3,4\"/><Custom foo=\"bar\">text</Custom></CompositeImage></Skin>");
            MainForm form = open(path);
            String tree = labels(form.tree.Nodes[0]);
            // The expected string also shows the comment node kept as <c> with key #comment, and
            // the Custom element keyed custom in lower case.
            Assert.Equal("Skin[Skin](<c>[#comment](),wOpen[NamedColor](),ci[CompositeImage](DrawRect[DrawRect](),Custom[custom]()))", tree);
            // Saved to a second file and reopened, the skin must read as the same tree.
            form.saveFile(path + ".saved");
            Assert.Equal(tree, labels(open(path + ".saved").tree.Nodes[0]));
        }

        [Fact]
        public void SelectingANodeShowsItsElementInTheGridAndItsLabelFollowsAChange()
        {
            MainForm form = open(writeSkin("<Skin><NamedColor name=\"before\" color=\"Red\"/></Skin>"));
            TreeNode node = form.tree.Nodes[0].Nodes[0];
            form.tree.SelectedNode = node;
            Assert.Same(node.Tag, form.grid.SelectedObject);
            ((NamedColor)node.Tag).Name = "after";
            // Called directly with null arguments; the handler reads only the selected node, so
            // the label follows the changed Name.
            form.grid_PropertyValueChanged(form.grid, null);
            Assert.Equal("after", node.Text);
        }

        [Fact]
        public void OnlyTheOpenSkinsNamedColorsAndTextStylesAreOffered()
        {
            MainForm form = open(writeSkin("<Skin><NamedColor name=\"offeredA\"/><TextStyle name=\"offeredA\"/></Skin>"));
            // Opening the second skin forgets the first skin's offeredA entries. Painting then
            // runs a DrawText whose style no element defines, and removing the NamedColor forgets
            // offeredB, so no offered name may remain.
            form.openFile(writeSkin("<Skin><NamedColor name=\"offeredB\"/><DrawText textStyle=\"offeredMissing\"/></Skin>"));
            pixel(form, 0, 0);
            form.tree.SelectedNode = form.tree.Nodes[0].Nodes[0];
            form.remove_Click(null, null);
            String offered = String.Join(",", NamedColor.NamedColors.Concat<NamedElement>(TextStyle.TextStyles).Select(e => e.Name));
            Assert.DoesNotContain("offered", offered);
        }

        [Fact]
        public void PreviewDrawsTheSelectedElementWithAllUnderItButUncheckedOnes()
        {
            MainForm form = open(writeSkin("<Skin><CompositeImage name=\"p\" size=\"50,50\">" +
                "<DrawRect loc=\"10,10\" size=\"20,20\" fillColor=\"Red\"/></CompositeImage></Skin>"));
            Assert.Equal(Color.Red.ToArgb(), pixel(form, 20, 20));
            // Unchecking the rectangle's node clears its visibleOnPreview through AfterCheck, so
            // the pixel inside it is no longer red.
            form.tree.Nodes[0].Nodes[0].Nodes[0].Checked = false;
            Assert.NotEqual(Color.Red.ToArgb(), pixel(form, 20, 20));
        }

        [Fact]
        public void DraggingInThePreviewMovesTheSelectedElementAndSaveWritesItsNewPlace()
        {
            String path = writeSkin("<Skin><DrawText loc=\"10,20\" size=\"30,10\" text=\"t\"/></Skin>");
            MainForm form = open(path);
            form.tree.SelectedNode = form.tree.Nodes[0].Nodes[0];
            // A press at 5,5 and a release at 25,15 add 20,10 to loc 10,20, giving 30,30, which
            // the save must then write.
            form.preview_MouseDown(form.preview, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            form.preview_MouseUp(form.preview, new MouseEventArgs(MouseButtons.Left, 1, 25, 15, 0));
            Assert.Equal(new Point(30, 30), ((DrawText)form.tree.SelectedNode.Tag).Location);
            form.saveFile(path);
            Assert.Contains("loc=\"30,30\"", File.ReadAllText(path));
        }

        [Fact]
        public void ElementCommandsAddRemoveAndMoveAndSaveTheSkinAsItNowIs()
        {
            MainForm form = new MainForm();
            form.Show();
            // Finds the Add menu entry by its text and clicks it, as a user would.
            Action<String> add = description =>
                form.addMenu.DropDownItems.Cast<ToolStripItem>().First(item => item.Text == description).PerformClick();
            add("Composite Image");
            TreeNode composite = form.tree.SelectedNode;
            add("Rectangle");
            form.tree.SelectedNode = composite;
            add("Text");
            // Text is moved above Rectangle, removing the root is refused, and removing the second
            // child then drops the Rectangle, so only the unnamed composite with its DrawText is
            // saved.
            form.move(true);
            form.tree.SelectedNode = form.tree.Nodes[0];
            form.remove_Click(null, null);//the root stays
            form.tree.SelectedNode = form.tree.Nodes[0].Nodes[0].Nodes[1];
            form.remove_Click(null, null);
            String path = writeSkin("");
            form.saveFile(path);
            Assert.Equal("Skin[Skin]([CompositeImage](DrawText[DrawText]()))", labels(open(path).tree.Nodes[0]));
        }
    }
}
