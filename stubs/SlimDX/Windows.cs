// Stand-in for SlimDX (namespace SlimDX.Windows): RenderForm is a plain Windows Forms Form of
// 800x600 client pixels; MessagePump.Run shows the form and calls the loop over and over while
// the form is open, processing window messages with Application.DoEvents between calls. It does
// no frame timing of its own and has no idle detection.
using System;
using System.Windows.Forms;

namespace SlimDX.Windows
{
    public delegate void MainLoop();

    public class RenderForm : Form
    {
        public RenderForm(string text)
        {
            Text = text;
            ClientSize = new System.Drawing.Size(800, 600);
        }
    }

    public static class MessagePump
    {
        /// <summary>Shows <paramref name="form"/> and runs <paramref name="loop"/> until the form closes.</summary>
        public static void Run(Form form, MainLoop loop)
        {
            if (form == null) throw new ArgumentNullException(nameof(form));
            if (loop == null) throw new ArgumentNullException(nameof(loop));

            bool closed = false;
            FormClosedEventHandler onClosed = (sender, e) => closed = true;
            EventHandler onDisposed = (sender, e) => closed = true;
            form.FormClosed += onClosed;
            form.Disposed += onDisposed;
            try
            {
                if (!form.Visible) form.Show();
                while (!closed && !form.IsDisposed)
                {
                    Application.DoEvents();
                    if (closed || form.IsDisposed) break;
                    loop();
                }
            }
            finally
            {
                form.FormClosed -= onClosed;
                form.Disposed -= onDisposed;
            }
        }
    }
}
