/*
 * Checks the model classes directly, without the window: load result codes, finding images, round
 * trips of text values and attributes, drawing, parsing of sizes, points and colours, and
 * reordering of children. Skin files come from WindowTests.writeSkin, so each one sits in its own
 * temporary folder.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using Xunit;

namespace SkinEdit.Tests
{
    /// <summary>
    /// The rules of the model that the window's jobs rest on.
    /// </summary>
    public class ModelTests
    {
        [Fact]
        public void LoadTellsABadXmlFileFromAFileThatIsNoSkin()
        {
            // An unclosed root is not well-formed XML and gives BAD_XML_FILE, while well-formed
            // XML with another root gives NOT_VALID_SKIN.
            Assert.Equal(Skin.BAD_XML_FILE, new Skin().load(WindowTests.writeSkin("<Skin>")));
            Assert.Equal(Skin.NOT_VALID_SKIN, new Skin().load(WindowTests.writeSkin("<?xml version=\"1.0\"?><Other/>")));
        }

        [Fact]
        public void ImagesAreFoundBesideTheSkin()
        {
            String path = WindowTests.writeSkin("<Skin><DrawImage loc=\"0,0\" filename=\"pic.png\"/></Skin>");
            // The 7 by 5 bitmap is written next to skin.xml and referred to by its bare file name;
            // the element's Size is taken from that image.
            new Bitmap(7, 5).Save(Path.Combine(Path.GetDirectoryName(path), "pic.png"), ImageFormat.Png);
            Skin skin = new Skin();
            Assert.Equal(Skin.SUCCESS, skin.load(path));
            Assert.Equal(new Size(7, 5), ((DrawImage)skin.getInternalElements()[0]).Size);
        }

        [Fact]
        public void AnElementsValueIsItsOwnTextOnly()
        {
            String path = WindowTests.writeSkin("<Skin><CompositeImage name=\"b\" size=\"10,10\"><Custom foo=\"bar\">text</Custom></CompositeImage></Skin>");
            Skin skin = new Skin();
            // After a save and a reload, the composite's Value stays empty although its child
            // holds text, so values are not gathered from descendants.
            skin.load(path);
            skin.save(path);
            skin = new Skin();
            skin.load(path);
            SkinElement composite = skin.getInternalElements()[0];
            Assert.Equal("", composite.Value);
            Assert.Equal("text", composite.getInternalElements()[0].Value);
        }

        [Fact]
        public void SaveWritesNoAlignOrPlaceThatTheElementNeverHad()
        {
            // The DrawText had no align and the SpecialElement only a name, so after the round
            // trip neither gains an attribute.
            String path = WindowTests.writeSkin("<Skin><DrawText text=\"t\" textStyle=\"s\"/><SpecialElement name=\"e\"/></Skin>");
            Skin skin = new Skin();
            skin.load(path);
            skin.save(path);
            XmlDocument saved = new XmlDocument();
            saved.Load(path);
            Assert.Null(saved.DocumentElement.ChildNodes[0].Attributes["align"]);
            Assert.Equal(1, saved.DocumentElement.ChildNodes[1].Attributes.Count);
        }

        [Fact]
        public void ARoundedRectangleWithNoRadiusIsDrawn()
        {
            // Only a size and a fill are given, and with no radius the fill must still cover the
            // centre pixel.
            DrawRoundedRect rect = new DrawRoundedRect();
            rect.AddProperty("size", "10,10");
            rect.AddProperty("fillColor", "Yellow");
            Bitmap bitmap = new Bitmap(10, 10);
            using (Graphics g = Graphics.FromImage(bitmap))
                rect.draw(g);
            Assert.Equal(Color.Yellow.ToArgb(), bitmap.GetPixel(5, 5).ToArgb());
        }

        [Fact]
        public void SizesAndPointsParseFromNumberPairsAndFallBackToZero()
        {
            // A size with one number falls back to 0,0, while a bad half such as x becomes 0 and
            // the good half is kept, giving 8,0.
            DrawRect rect = new DrawRect();
            rect.AddProperty("loc", "3,4");
            rect.AddProperty("size", "5");
            Assert.Equal(new Point(3, 4), rect.Location);
            Assert.Equal(new Size(0, 0), rect.Size);
            CompositeImage composite = new CompositeImage();
            composite.AddProperty("size", "8,x");
            Assert.Equal(new Size(8, 0), composite.Size);
            // A line's Size is the span between its points, 11-1 by 22-2, which gives 10 by 20.
            // point2 is written back unchanged.
            DrawLine line = new DrawLine();
            line.AddProperty("point1", "1,2");
            line.AddProperty("point2", "11,22");
            Assert.Equal(new Size(10, 20), line.Size);
            Assert.Equal("11,22", line.toXML(new XmlDocument()).Attributes["point2"].Value);
        }

        [Fact]
        public void ColoursParseAsSolidGradientOrNamedAndFallBackToBlack()
        {
            // Hex colours are printed by their known names, so #FF0000 and #0000FF come back as
            // Red and Blue.
            SpecialColor gradient = new SpecialColor("Vertical:#FF0000-#0000FF");
            Assert.Equal(SpecialColor.ColorType.Gradient, gradient.Type);
            Assert.Equal("Vertical:Red-Blue", gradient.ToString());
            // Once this NamedColor has a name and a colour, a SpecialColor built from that name
            // takes the named type and yields a solid Lime brush.
            NamedColor named = new NamedColor();
            named.AddProperty("name", "colourTestLime");
            named.AddProperty("color", "Lime");
            SpecialColor byName = new SpecialColor("colourTestLime");
            Assert.Equal(SpecialColor.ColorType.NamedColor, byName.Type);
            Assert.Equal(Color.Lime.ToArgb(), ((SolidBrush)byName.getBrush(new Rectangle(0, 0, 1, 1))).Color.ToArgb());
            // Text that is neither a colour nor a known name falls back to black.
            Assert.Equal(Color.Black, new SpecialColor("no such colour").Color1);
            SpecialColor unnamed = new SpecialColor("Yellow");
            unnamed.Type = SpecialColor.ColorType.NamedColor;//no named colour to take: it stays solid
            Assert.Equal("Yellow", unnamed.ToString());
        }

        [Fact]
        public void MovingTheFirstUpOrTheLastDownChangesNothing()
        {
            // Moving the first child up and the last child down must leave the order as first,
            // last.
            SkinElement parent = new SkinElement("p"), first = new SkinElement("a"), last = new SkinElement("b");
            parent.addElement(first);
            parent.addElement(last);
            parent.moveUp(first);
            parent.moveDown(last);
            Assert.Equal(new[] { first, last }, parent.getInternalElements());
        }
    }
}
