/*
 * Exercises the drawing panel and its shape collections: each fact builds a panel or a bare
 * collection, drives it through public members or replayed mouse clicks, and asserts on the shapes
 * that result. Every instance gets its own temporary folder from the constructor, and Dispose
 * removes it, so file round trips never meet another run's files. Drawn and AssertSame work as a
 * pair: Drawn builds a fixed drawing, and AssertSame checks a loaded panel against those same
 * values, so each save/load fact is a full round trip. ClickPanel turns world points into screen
 * clicks, and Handlers counts an event's subscribers by reflection.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SYRALIO;
using Xunit;

namespace DrawingPanel.Tests
{
    // The panel's jobs as part 004 uses them: draw through the collections, save/load, undo/redo, print image.
    public class DrawingPanelTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per test instance keeps repeated or parallel runs apart; the "N" format
        /// gives 32 hex digits with no hyphens, which is safe in a folder name.
        /// </summary>
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "dptest_" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// xUnit builds a new instance for every fact, so each fact gets an empty folder of its
        /// own.
        /// </summary>
        public DrawingPanelTests() { Directory.CreateDirectory(m_Dir); }

        /// <summary>
        /// Errors on delete (a file still held open, say) are swallowed so that cleanup never turns
        /// a passing fact into a failing one.
        /// </summary>
        public void Dispose() { try { Directory.Delete(m_Dir, true); } catch { } }

        // A panel with one line, one rectangle carrying info, one string and a job-info entry.
        private static SYRALIO.DrawingPanel Drawn()
        {
            SYRALIO.DrawingPanel dp = new SYRALIO.DrawingPanel();
            dp.Size = new Size(400, 300);
            // The job-info entry shows that data which is not a shape goes through save and load
            // as well.
            dp.JobInfo.Set("FloorList", "1,2");
            dp.Lines.Add(new PointF(0, 0), new PointF(910, 0));
            dp.Lines[0].FillColor = Color.Gray;     // a wall's fill; its pen width stays a screen width (RealWidth 0)
            dp.Rectangles.Add(new RectangleF(0, 910, 455, 455));
            dp.Rectangles[0].Layer = "SLAB";
            dp.Rectangles[0].Info.Set("Code", "S1");
            dp.Strings.Add("S1", new PointF(100, 100), 0);
            return dp;
        }

        /// <summary>
        /// Checks every value Drawn set, so it passes only when the loaded panel holds exactly one
        /// of each shape, with the same geometry, layer, info, fill colour and a RealWidth of zero.
        /// </summary>
        private static void AssertSame(SYRALIO.DrawingPanel dp)
        {
            Assert.Equal("1,2", dp.JobInfo["FloorList"].ToString());
            Assert.Single(dp.Lines);
            Assert.Equal(new PointF(910, 0), dp.Lines[0].End);
            // Colours are compared by ARGB because Color equality also compares whether a colour
            // is named, and a colour read back from a file need not be the named Color.Gray.
            Assert.Equal(Color.Gray.ToArgb(), dp.Lines[0].FillColor.ToArgb());
            Assert.Equal(0f, dp.Lines[0].RealWidth);
            Assert.Single(dp.Rectangles);
            Assert.Equal(new RectangleF(0, 910, 455, 455), dp.Rectangles[0].Rectangle);
            Assert.Equal("SLAB", dp.Rectangles[0].Layer);
            Assert.Equal("S1", dp.Rectangles[0].Info["Code"].ToString());
            Assert.Single(dp.Strings);
            Assert.Equal("S1", dp.Strings[0].Text);
        }

        [Fact]
        public void SaveXmlThenLoadGivesTheSameDrawing()
        {
            string file = Path.Combine(m_Dir, "job.xml");
            Drawn().Save(file);

            SYRALIO.DrawingPanel dp = new SYRALIO.DrawingPanel();
            dp.Load(file);
            AssertSame(dp);
        }

        [Fact]
        public void SaveZipThenLoadZipGivesTheSameDrawing()
        {
            string file = Path.Combine(m_Dir, "job.rcd");
            Drawn().SaveZip(file);
            // SaveZip must leave no tmp.xml working file beside the archive.
            Assert.False(File.Exists(Path.Combine(m_Dir, "tmp.xml")));

            SYRALIO.DrawingPanel dp = new SYRALIO.DrawingPanel();
            dp.LoadZip(file);
            AssertSame(dp);
        }

        [Fact]
        public void SaveZipOverATmpZipLeftByAnEarlierSaveGivesTheSameDrawing()
        {
            string file = Path.Combine(m_Dir, "job.rcd");
            // An empty panel's archive, copied to tmp.zip, leaves a stale tmp.zip in the folder;
            // the second SaveZip must still write the new drawing and not the old one.
            new SYRALIO.DrawingPanel().SaveZip(file);
            File.Copy(file, Path.Combine(m_Dir, "tmp.zip"));
            Drawn().SaveZip(file);

            SYRALIO.DrawingPanel dp = new SYRALIO.DrawingPanel();
            dp.LoadZip(file);
            AssertSame(dp);
        }

        [Fact]
        public void UndoAndRedoFollowTheCollectionEvents()
        {
            SYRALIO.DrawingPanel dp = new SYRALIO.DrawingPanel();
            dp.Rectangles.Add(new RectangleF(0, 910, 455, 455));
            dp.Rectangles.Remove(0);
            Assert.Empty(dp.Rectangles);

            // Add and Remove are two recorded steps: the first Undo reverses the removal (one
            // rectangle), the second reverses the add (none), and Redo replays the add with its
            // original bounds.
            dp.Undo();
            Assert.Single(dp.Rectangles);
            dp.Undo();
            Assert.Empty(dp.Rectangles);
            Assert.True(dp.CanRedo);
            dp.Redo();
            Assert.Single(dp.Rectangles);
            Assert.Equal(new RectangleF(0, 910, 455, 455), dp.Rectangles[0].Rectangle);
        }

        [Fact]
        public void GetImageHoldsTheDrawnShapes()
        {
            SYRALIO.DrawingPanel dp = new SYRALIO.DrawingPanel();
            dp.Size = new Size(400, 300);
            // Screen pixels 100 and 200 are mapped to world points, so the rectangle covers pixel
            // (150,150) at any scale; its height is lt.Y - rb.Y, the world Y of the upper screen
            // point minus that of the lower.
            PointF lt = dp.ConvertToWcs(new Point(100, 100));
            PointF rb = dp.ConvertToWcs(new Point(200, 200));
            RectangleObject r = new RectangleObject(lt, new SizeF(rb.X - lt.X, lt.Y - rb.Y), "r", Color.Red, 1, DashStyle.Solid, true, Color.Red, "SLAB");
            // The pixel is sampled before the add, so the fact can show that the red comes from
            // the shape and not from the background.
            Color before = dp.GetImage().GetPixel(150, 150);
            dp.Rectangles.Add(r);

            Bitmap img = dp.GetImage();
            Assert.Equal(dp.Size, img.Size);
            Assert.NotEqual(before.ToArgb(), Color.Red.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), img.GetPixel(150, 150).ToArgb());
        }

        // A panel whose mouse clicks can be played in world coordinates.
        private class ClickPanel : SYRALIO.DrawingPanel
        {
            public void Click(PointF wcs)
            {
                // ConvertToUcs maps the world point to panel pixels; the facts here use a left
                // mouse-up alone as one click.
                Point p = ConvertToUcs(wcs);
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            }
        }

        [Fact]
        public void DrawnRectangleOutsideMinSizeOrMaxSizeIsRefused()
        {
            ClickPanel dp = new ClickPanel();
            dp.Size = new Size(400, 300);
            dp.Mode = ModeEnum.DrawRectangle;

            // Within the default limits a rectangle is drawn by two clicks.
            dp.Click(new PointF(0, 0));
            // Under the default limits, corners (0,0) and (910,455) give a 910 × 455 rectangle,
            // and it is accepted.
            dp.Click(new PointF(910, 455));
            Assert.Single(dp.Rectangles);

            // A MaxSize of 455 × 455 refuses the 910-wide rectangle, so the count stays at one.
            dp.Rectangles.MaxSize = new SizeF(455, 455);
            dp.Click(new PointF(0, 0));
            dp.Click(new PointF(910, 455));
            Assert.Single(dp.Rectangles);

            // The first corner stays; the second is tried again against MinSize.
            dp.Rectangles.MaxSize = new SizeF(10000, 10000);
            dp.Rectangles.MinSize = new SizeF(910, 910);
            // Against the kept corner (0,0) this gives 910 × 455, which is below the 910 minimum
            // height, so it is refused.
            dp.Click(new PointF(910, 455));
            Assert.Single(dp.Rectangles);
            // This gives 910 × 910, which meets MinSize exactly and is added, so the minimum is
            // inclusive.
            dp.Click(new PointF(910, 910));
            Assert.Equal(2, dp.Rectangles.Count);
        }

        [Fact]
        public void StretchOfAPolylinesLegKeepsEveryVertex()
        {
            ClickPanel dp = new ClickPanel();
            dp.Size = new Size(400, 300);
            dp.Polylines.Add(new PolylineObject(new[] { new PointF(0, 0), new PointF(910, 0), new PointF(910, 910) }));
            dp.Mode = ModeEnum.Stretch;
            // The two clicks in Stretch mode choose what moves; Stretch(455, 0, true) then shifts
            // it 455 in X, and the expected points show the second and third vertices moved while
            // all three remain.
            dp.Click(new PointF(455, -100));
            dp.Click(new PointF(1000, 1000));
            dp.Stretch(455, 0, true);
            Assert.Equal(new[] { new PointF(0, 0), new PointF(1365, 0), new PointF(1365, 910) }, dp.Polylines[0].Points);
        }

        [Fact]
        public void CornerTrimOfTwoParallelVerticalLinesLeavesThemAsTheyWere()
        {
            ClickPanel dp = new ClickPanel();
            dp.Size = new Size(400, 300);
            dp.Lines.Add(new PointF(0, 0), new PointF(0, 910));
            dp.Lines.Add(new PointF(455, 0), new PointF(455, 910));
            dp.Mode = ModeEnum.LTrim;
            // The two parallel vertical lines have no corner to meet at, so picking both in LTrim
            // mode must leave each end where it was.
            dp.Click(new PointF(0, 455));
            dp.Click(new PointF(455, 455));
            Assert.Equal(new PointF(0, 910), dp.Lines[0].End);
            Assert.Equal(new PointF(455, 910), dp.Lines[1].End);
        }

        [Fact]
        public void CheckApplicationNameRefusesAnotherProgramsFile()
        {
            string file = Path.Combine(m_Dir, "job.xml");
            Drawn().Save(file);
            SYRALIO.DrawingPanel dp = new SYRALIO.DrawingPanel();
            // With the check on, a file saved by this program still loads.
            dp.CheckApplicationName = true;
            dp.Load(file);
            Assert.Single(dp.Rectangles);

            string other = Path.Combine(m_Dir, "other.xml");
            // The same Shift-JIS encoding is used to read and to write, so only the application
            // name differs; the pattern matches both a filled and an empty ApplicationName
            // element.
            string xml = File.ReadAllText(file, System.Text.Encoding.GetEncoding("Shift-JIS"));
            string changed = System.Text.RegularExpressions.Regex.Replace(xml, "<ApplicationName>[^<]*</ApplicationName>|<ApplicationName />", "<ApplicationName>Other</ApplicationName>");
            // Proves that the pattern matched; without this, the refusal below would test nothing.
            Assert.NotEqual(xml, changed);
            File.WriteAllText(other, changed, System.Text.Encoding.GetEncoding("Shift-JIS"));

            Assert.Throws<ApplicationException>(() => dp.Load(other));
            dp.CheckApplicationName = false;
            dp.Load(other);
            Assert.Single(dp.Rectangles);
        }

        [Fact]
        public void GetInterSectionOfTwoApartPolygonsIsEmpty()
        {
            PolygonObject a = new PolygonObject(new[] { new PointF(0, 0), new PointF(100, 0), new PointF(100, 100), new PointF(0, 100) });
            PolygonObject b = new PolygonObject(new[] { new PointF(200, 0), new PointF(300, 0), new PointF(300, 100), new PointF(200, 100) });
            // The two 100-wide squares are 100 apart and share no area, so the intersection holds
            // no points.
            Assert.Empty(a.GetInterSection(b));
        }

        [Fact]
        public void RectanglesIntersect_BothWays_WhenCrossedOrWhenOnlyOnesCornersAreInside()
        {
            // Reading Location as the top-left corner with Y growing upward: wide spans x 0..300,
            // y 0..100; tall spans x 100..200, y -100..200; big spans x 250..750, y -200..500.
            // Wide and tall cross with no corner inside the other, only wide's right corners lie
            // inside big, and tall and big are apart in X.
            RectangleObject wide = new RectangleObject(new PointF(0, 100), new SizeF(300, 100));
            RectangleObject tall = new RectangleObject(new PointF(100, 200), new SizeF(100, 300));
            RectangleObject big = new RectangleObject(new PointF(250, 500), new SizeF(500, 700));
            Assert.True(wide.IntersectsWith(tall));
            Assert.True(tall.IntersectsWith(wide));
            Assert.True(wide.IntersectsWith(big));
            Assert.True(big.IntersectsWith(wide));
            Assert.False(tall.IntersectsWith(big));
        }

        // How many handlers an object's event holds, read from the event's backing field.
        private static int Handlers(object o, string evt)
        {
            // A field-like event keeps its delegate in a private field with the event's name, and
            // that field is read here; a null value means no handler.
            Delegate d = (Delegate)o.GetType().GetField(evt, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
            return d == null ? 0 : d.GetInvocationList().Length;
        }

        [Fact]
        public void SearchResultsDoNotHookTheSharedShapes()
        {
            // Each collection's own handler is the one subscription expected, so a count of
            // exactly 1 shows that searches and name lookups, which build result collections, did
            // not hook the shared shapes a second time.
            Points points = new Points();
            points.Add(new PointF(0, 0), "P1");
            points[0].Tag = "T";
            points.SearchByTag("T");
            points.GetSameNamePoints("P1");
            Assert.Equal(1, Handlers(points[0], "DataChanged"));

            Arcs arcs = new Arcs();
            arcs.Add(new PointF(0, 0), 100, 0, 90);
            arcs.SearchByLayer(new[] { arcs[0].Layer });
            Assert.Equal(1, Handlers(arcs[0], "DataChanged"));

            Strings strings = new Strings();
            strings.Add("S1", new PointF(0, 0), 0);
            strings[0].Tag = "T";
            strings.SearchByTag("T");
            Assert.Equal(1, Handlers(strings[0], "DataChanged"));

            Lines lines = new Lines();
            lines.Add(new PointF(0, 0), new PointF(910, 0));
            lines[0].Tag = "T";
            lines.SearchByTag("T");
            Assert.Equal(1, Handlers(lines[0], "DataChanged"));

            // BaseLines builds its results as Lines, another class.
            BaseLines baseLines = new BaseLines();
            baseLines.Add(new LineObject(new PointF(0, 0), new PointF(910, 0)));
            baseLines.SearchByLayer(new[] { baseLines[0].Layer });
            Assert.Equal(1, Handlers(baseLines[0], "DataChanged"));
        }

        [Fact]
        public void ARemovedShapeNoLongerChangesItsCollection()
        {
            Points points = new Points();
            points.Add(new PointF(0, 0));
            points.Add(new PointF(10, 0));
            PointObject first = points[0], second = points[1];
            points.Remove(0);
            points.Remove(second);
            // The Changed handlers are attached only after the removals, and any event coming from
            // a removed shape would raise changes above zero.
            int changes = 0;
            points.Changed += (s, e) => changes++;
            first.X = 5;
            second.X = 5;

            Lines lines = new Lines();
            lines.Add(new PointF(0, 0), new PointF(910, 0));
            LineObject line = lines[0];
            lines.Remove(line);
            lines.Changed += (s, e) => changes++;
            line.End = new PointF(455, 0);

            // A circle replaced through the indexer is taken out as well.
            Circles circles = new Circles();
            circles.Add(new CircleObject(new PointF(0, 0), 100));
            CircleObject circle = circles[0];
            // The circle replaced through the indexer must be unhooked, just like those taken out
            // by index or by reference.
            circles[0] = new CircleObject(new PointF(0, 0), 200);
            circles.Changed += (s, e) => changes++;
            circle.Radius = 50;
            Assert.Equal(0, changes);
        }
        // Rotate re-picks Start as the left or lower end, so a turn that carries Start to the far
        // end swaps Left and Right text, as Above already did at 270 degrees.
        [Fact]
        public void RotatingADimensionWhoseEndsSwapSwapsItsTextSide()
        {
            // Builds a dimension from the origin to end with its text on the Left, turns it about
            // the origin and returns the text side it ends with. Taking positive angles as
            // counter-clockwise, (910,0) turned 270 becomes (0,-910), now the lower end, so the
            // ends swap; turned 90 it becomes (0,910), and Start keeps its place.
            Func<DimLayoutEnum, PointF, float, DimTextLocationEnum> turned = (layout, end, angle) =>
            {
                DimensionObject d = new DimensionObject(new PointF(0, 0), end, "D", layout, DimTextLocationEnum.Left, 50, 200, "");
                d.Rotate(new PointF(0, 0), angle);
                return d.TextLocation;
            };
            Assert.Equal(DimTextLocationEnum.Right, turned(DimLayoutEnum.Above, new PointF(910, 0), 270));
            Assert.Equal(DimTextLocationEnum.Right, turned(DimLayoutEnum.Below, new PointF(910, 0), 270));
            Assert.Equal(DimTextLocationEnum.Right, turned(DimLayoutEnum.Left, new PointF(0, 910), 90));
            Assert.Equal(DimTextLocationEnum.Right, turned(DimLayoutEnum.Right, new PointF(0, 910), 90));
            Assert.Equal(DimTextLocationEnum.Left, turned(DimLayoutEnum.Below, new PointF(910, 0), 90));
        }
    }
}
