// Stand-in for Tao.Platform.Windows' SimpleOpenGlControl, whose WGL calls need Windows.
// It makes the same kind of OpenGL context with GLX (Tao.Platform.X11) on the control's own
// X window, on the display that Mono's Windows Forms has open. Only what the program uses.
using System;
using System.Reflection;
using System.Windows.Forms;
using Tao.Platform.X11;

namespace Tao.Platform.Windows
{
    public class SimpleOpenGlControl : UserControl
    {
        IntPtr display, context;

        public byte AccumBits { get; set; }
        /// <summary>
        /// Only DepthBits is requested; ColorBits, AccumBits and StencilBits are ignored here,
        /// unlike Tao, which puts them into its pixel format.
        /// </summary>
        public byte ColorBits { get; set; }
        public byte DepthBits { get; set; }
        public byte StencilBits { get; set; }
        public bool AutoCheckErrors { get; set; }
        public bool AutoFinish { get; set; }
        public bool AutoMakeCurrent { get; set; }
        public bool AutoSwapBuffers { get; set; }

        /// <summary>
        /// Creates an RGBA, double-buffered context with DepthBits of depth and makes it current
        /// </summary>
        public void InitializeContexts()
        {
            Type x11 = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            display = (IntPtr)x11.GetField("DisplayHandle", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            int screen = (int)x11.GetField("ScreenNo", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            IntPtr visual = Glx.glXChooseVisual(display, screen,
                new int[] { Glx.GLX_RGBA, Glx.GLX_DOUBLEBUFFER, Glx.GLX_DEPTH_SIZE, DepthBits, 0 });
            context = Glx.glXCreateContext(display, visual, IntPtr.Zero, true);
            Glx.glXMakeCurrent(display, Handle, context);
        }

        //the picture covers the whole control
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (AutoMakeCurrent) Glx.glXMakeCurrent(display, Handle, context);
            base.OnPaint(e);
            if (AutoSwapBuffers) Glx.glXSwapBuffers(display, Handle);

            //Mono serves this control's paints first: let the form's other controls paint too
            foreach (Control sibling in Parent.Controls)
                if (sibling != this) sibling.Update();
        }
    }
}
