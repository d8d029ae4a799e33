using System.Reflection;
using System.Windows.Forms;

namespace Classes
{
    /// <summary>
    /// The PictureBox the dialogs use as an image button: a hand cursor, and a greyed image while
    /// it is disabled.
    /// </summary>
    public class PictureBoxX : PictureBox
    {
        public PictureBoxX()
        {
            Cursor = Cursors.Hand;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (Enabled || Image == null)
            {
                base.OnPaint(pe);
                return;
            }
            pe.Graphics.Clear(BackColor);
            ControlPaint.DrawImageDisabled(pe.Graphics, Image, (Width - Image.Width) / 2, (Height - Image.Height) / 2, BackColor);
        }
    }

    /// <summary>
    /// A ListView in details view with full-row select; virtualMode turns on virtual mode, where
    /// rows come from RetrieveVirtualItem.
    /// </summary>
    public class ListViewX : ListView
    {
        public ListViewX(bool virtualMode)
        {
            View = View.Details;
            FullRowSelect = true;
            VirtualMode = virtualMode;
            DoubleBuffered = true;
        }
    }

    public static class ControlInfo
    {
        /// <summary>
        /// Sets a control's protected DoubleBuffered property.
        /// </summary>
        public static void DoubleBuffered(this Control control, bool value)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, value, null);
        }
    }
}
