/*
 * Tests a Bezier surface form by building and showing it, then reaching its private fields and
 * buttons through reflection. Each test gets a fresh form from the constructor, and xUnit disposes
 * it through Dispose. Frame paints the GL control and reads its back buffer as packed RGB bytes.
 * Count applies one of the colour tests to every pixel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tao.OpenGl;
using Xunit;

namespace BezierSurface.Tests
{
    // Each test shows the form as Program.Main creates it, on the X display in DISPLAY,
    // from the program's own start folder (src/bin/Debug), and drives its frames with Refresh().
    public class BezierSurfaceFormTests : IDisposable
    {
        readonly bezierSurfaceForm form;
        readonly Control glControl;

        public BezierSurfaceFormTests()
        {
            // Set before the form is built so that relative paths, such as the rose image in
            // IconIsMadeFromTheRoseImage, resolve from src/bin/Debug.
            Environment.CurrentDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../src/bin/Debug");
            form = new bezierSurfaceForm();
            form.Show();
            glControl = (Control)Field("glControl");
        }

        public void Dispose()
        {
            form.Dispose();
        }

        object Field(string name)
        {
            // GetField returns null for an unknown or non-instance name, so GetValue then throws
            // NullReferenceException rather than returning null.
            return typeof(bezierSurfaceForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        Button Button(string name)
        {
            return (Button)Field(name);
        }

        // draws one frame and reads back its RGB pixels
        byte[] Frame()
        {
            // Refresh invalidates and paints at once, so the frame is drawn before the pixels are
            // read back on this thread.
            glControl.Refresh();
            // Three bytes per pixel: a 500 by 300 control needs 450000 bytes.
            byte[] pixels = new byte[glControl.Width * glControl.Height * 3];
            // Rows are packed with no padding. With the default alignment of 4, a width of 333
            // gives 999-byte rows padded to 1000, and the buffer would be too short.
            Gl.glPixelStorei(Gl.GL_PACK_ALIGNMENT, 1);
            Gl.glReadBuffer(Gl.GL_BACK);
            Gl.glReadPixels(0, 0, glControl.Width, glControl.Height, Gl.GL_RGB, Gl.GL_UNSIGNED_BYTE, pixels);
            return pixels;
        }

        static int Count(byte[] rgb, Func<int, int, int, bool> match)
        {
            int n = 0;
            // Steps one whole pixel at a time. The length is always a multiple of three.
            for (int i = 0; i < rgb.Length; i += 3)
                if (match(rgb[i], rgb[i + 1], rgb[i + 2])) n++;
            return n;
        }

        static bool Green(int r, int g, int b) { return g > 200 && r < 150 && b < 150; }
        static bool White(int r, int g, int b) { return r > 200 && g > 200 && b > 200; }
        /// <summary>
        /// Red needs r more than 40 above both g and b, so (120, 60, 70) counts but (120, 90, 70)
        /// does not.
        /// </summary>
        static bool Red(int r, int g, int b) { return r > g + 40 && r > b + 40; }

        [Fact]
        public void StartShowsBlackViewWithButtonsPaintedOverIt()
        {
            Assert.Equal("Bezier Surface", form.Text);
            // Every byte must be zero, so the view is pure black before any button is clicked.
            Assert.All(Frame(), value => Assert.Equal(0, value));

            Button mesh = Button("meshButton");
            using (Bitmap screen = new Bitmap(mesh.Width, mesh.Height))
            {
                using (Graphics g = Graphics.FromImage(screen))
                    g.CopyFromScreen(mesh.PointToScreen(Point.Empty), Point.Empty, mesh.Size);
                Color face = screen.GetPixel(mesh.Width / 4, mesh.Height / 2);
                Assert.True(face.GetBrightness() > 0.5, "the Mesh button is not painted: " + face);
            }
        }

        [Fact]
        public void IconIsMadeFromTheRoseImage()
        {
            using (Bitmap rose = new Bitmap("../../Images/rose12.jpg"))
            using (Bitmap icon = form.Icon.ToBitmap())
            {
                Assert.Equal(rose.Size, icon.Size);
                Assert.Equal(rose.GetPixel(8, 8).ToArgb(), icon.GetPixel(8, 8).ToArgb());
            }
        }

        [Fact]
        public void MeshDrawsGreenGridAndWhiteHull()
        {
            Button("meshButton").PerformClick();
            byte[] frame = Frame();
            Assert.True(Count(frame, Green) > 500);
            Assert.True(Count(frame, White) > 100);
        }

        [Fact]
        public void SurfaceDrawsLitRedQuadsWithoutTheMesh()
        {
            Button("surfaceButton").PerformClick();
            byte[] frame = Frame();
            Assert.Equal(0, Count(frame, Green));
            // Groups red values into buckets of 16: 200 and 207 fall in bucket 12, 215 in bucket
            // 13. Five or more buckets shows that the shading varies across the quads.
            int shades = Enumerable.Range(0, frame.Length / 3)
                .Where(i => Red(frame[3 * i], frame[3 * i + 1], frame[3 * i + 2]))
                .Select(i => frame[3 * i] / 16).Distinct().Count();
            Assert.True(shades >= 5, "red shades: " + shades);
        }

        [Fact]
        public void RotateTurnsThePictureUntilClickedAgain()
        {
            Button rotate = Button("rotateButton");
            rotate.PerformClick();
            Assert.Equal("No Rotation", rotate.Text);
            Button("meshButton").PerformClick();
            // Assert.Equal compares byte arrays element by element. Two successive frames must
            // differ while rotating and match once rotation stops.
            Assert.NotEqual(Frame(), Frame());

            rotate.PerformClick();
            Assert.Equal("Rotate", rotate.Text);
            Assert.Equal(Frame(), Frame());
        }

        [Fact]
        public void EscClosesTheProgramAndOtherKeysDoNot()
        {
            // OnKeyDown is protected, so it is called through reflection. Virtual dispatch still
            // reaches any override on the control.
            MethodInfo onKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            onKeyDown.Invoke(glControl, new object[] { new KeyEventArgs(Keys.A) });
            Assert.True(form.Visible);
            onKeyDown.Invoke(glControl, new object[] { new KeyEventArgs(Keys.Escape) });
            Assert.False(form.Visible);
        }

        [Fact]
        public void ResizeSetsTheViewportToTheNewSize()
        {
            form.ClientSize = new Size(500, 300);
            // Forces a paint so the resize has been handled before the viewport is read.
            Frame();
            int[] viewport = new int[4];
            Gl.glGetIntegerv(Gl.GL_VIEWPORT, viewport);
            Assert.Equal(new[] { 0, 0, 500, 300 }, viewport);
        }

        [Fact]
        public void ResizeTallerThanWideKeepsThePictureUpright()
        {
            form.ClientSize = new Size(300, 500);
            Frame();
            double[] projection = new double[16];
            Gl.glGetDoublev(Gl.GL_PROJECTION_MATRIX, projection);
            // Element 5 of the column-major matrix is the vertical scale. A negative value would
            // show the picture upside down.
            Assert.True(projection[5] > 0, "vertical scale: " + projection[5]);
        }

        [Fact]
        public void SurfacePassesThroughTheCornerControlPointsWithUnitNormalsEverywhere()
        {
            double[,,] ctrlPts = (double[,,])Field("ctrlPts");
            double[,,] curvePts = (double[,,])Field("curvePts");
            double[,,] normals = (double[,,])Field("normals");
            foreach (int[] corner in new[] { new[] { 0, 0 }, new[] { 0, 3 }, new[] { 3, 0 }, new[] { 3, 3 } })
                for (int axis = 0; axis < 3; axis++)
                    Assert.Equal(ctrlPts[corner[0], corner[1], axis], curvePts[corner[0] * 20 / 3, corner[1] * 20 / 3, axis], 9);
            // Covers the whole 21 by 21 grid and checks that each normal has length 1.
            for (int j = 0; j <= 20; j++)
                for (int i = 0; i <= 20; i++)
                    Assert.Equal(1.0, Math.Sqrt(normals[j, i, 0] * normals[j, i, 0] + normals[j, i, 1] * normals[j, i, 1] + normals[j, i, 2] * normals[j, i, 2]), 9);
        }
    }
}
