// Stand-in for OpenTK.GLControl (OpenTK's Windows Forms GL host), which no registry here serves
// for OpenTK 2.0. A UserControl that creates an OpenTK 2.0 GraphicsContext on its own window:
// under Mono on X11 the window gets a GLX visual (through Mono's XplatUIX11, as OpenTK's own
// control does), on Windows the control's HWND is used directly. Only the members RCD calls.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace OpenTK
{
    public class GLControl : UserControl
    {
        private GraphicsMode m_Mode;
        private IGraphicsContext m_Context;
        private IWindowInfo m_Window;
        private IntPtr m_VisualInfo = IntPtr.Zero;
        private Type m_XplatUIX11 = null;

        public GLControl() : this(new GraphicsMode(new ColorFormat(8, 8, 8, 8), 24, 0, 0, ColorFormat.Empty, 2, false)) { }

        public GLControl(GraphicsMode mode)
        {
            SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = false;
            m_Mode = mode;
            Type xplat = Type.GetType("System.Windows.Forms.XplatUIX11, System.Windows.Forms");
            if (xplat != null && Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // The X11 window of the control must be created with a GLX visual: choose it and
                // hand it to Mono's X11 driver before the handle exists.
                m_XplatUIX11 = xplat;
                IntPtr display = (IntPtr)GetStatic("DisplayHandle");
                IntPtr root = (IntPtr)GetStatic("RootWindow");
                int screen = (int)GetStatic("ScreenNo");
                int[] attribs = { 4 /*GLX_RGBA*/, 5 /*GLX_DOUBLEBUFFER*/, 8, 8, 9, 8, 10, 8, 12 /*GLX_DEPTH_SIZE*/, mode.Depth, 0 };
                m_VisualInfo = glXChooseVisual(display, screen, attribs);
                if (m_VisualInfo == IntPtr.Zero) throw new GraphicsModeException("No GLX visual for the requested GraphicsMode.");
                XVisualInfo info = (XVisualInfo)Marshal.PtrToStructure(m_VisualInfo, typeof(XVisualInfo));
                m_Mode.Index = info.VisualID;
                SetStatic("CustomVisual", info.Visual);
                SetStatic("CustomColormap", XCreateColormap(display, root, info.Visual, 0));
            }
        }

        /// <summary>The GL context of this control (created with its handle).</summary>
        public IGraphicsContext Context
        {
            get { return m_Context; }
        }

        public void MakeCurrent()
        {
            m_Context.MakeCurrent(m_Window);
        }

        public void SwapBuffers()
        {
            m_Context.SwapBuffers();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            if (m_XplatUIX11 != null)
            {
                m_Window = Utilities.CreateX11WindowInfo((IntPtr)GetStatic("DisplayHandle"), (int)GetStatic("ScreenNo"),
                    Handle, (IntPtr)GetStatic("RootWindow"), m_VisualInfo);
                // Later windows of other controls get Mono's default visual again.
                SetStatic("CustomVisual", IntPtr.Zero);
                SetStatic("CustomColormap", IntPtr.Zero);
            }
            else
            {
                m_Window = Utilities.CreateWindowsWindowInfo(Handle);
            }
            m_Context = new GraphicsContext(m_Mode, m_Window);
            m_Context.MakeCurrent(m_Window);
            ((IGraphicsContextInternal)m_Context).LoadAll();
            base.OnHandleCreated(e);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (m_Context != null)
            {
                m_Context.Dispose();
                m_Context = null;
            }
            if (m_Window != null)
            {
                m_Window.Dispose();
                m_Window = null;
            }
            base.OnHandleDestroyed(e);
        }

        protected override void OnResize(EventArgs e)
        {
            if (m_Context != null) m_Context.Update(m_Window);
            base.OnResize(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // GL paints the whole client area.
        }

        private object GetStatic(string name)
        {
            return m_XplatUIX11.GetField(name, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
        }

        private void SetStatic(string name, object value)
        {
            m_XplatUIX11.GetField(name, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, value);
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct XVisualInfo
        {
            public IntPtr Visual;
            public IntPtr VisualID;
            public int Screen;
            public int Depth;
            public int Class;
            public long RedMask;
            public long GreenMask;
            public long BlueMask;
            public int ColormapSize;
            public int BitsPerRgb;
        }

        [DllImport("libGL.so.1")]
        private static extern IntPtr glXChooseVisual(IntPtr display, int screen, int[] attribList);

        [DllImport("libX11")]
        private static extern IntPtr XCreateColormap(IntPtr display, IntPtr window, IntPtr visual, int alloc);
    }
}
