using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Classes
{
    /// <summary>
    /// Centres the next window that opens (a message box or dialog of AppBox, MsgBox or DlgBox)
    /// over the parent, or over the active window when the handle is zero. A timer on the UI
    /// thread watches for the new window while the modal loop runs; Dispose stops it.
    /// </summary>
    public sealed class CenterWindow : IDisposable
    {
        private readonly Form mParent;
        private readonly HashSet<Form> mOpen = new HashSet<Form>();
        private readonly Timer mTimer = new Timer();

        public CenterWindow(IntPtr parent)
        {
            Control c = parent != IntPtr.Zero ? Control.FromHandle(parent) : null;
            mParent = c != null ? c.FindForm() : Form.ActiveForm;
            if (mParent == null) return;

            foreach (Form f in Application.OpenForms) mOpen.Add(f);
            mTimer.Interval = 10;
            mTimer.Tick += Timer_Tick;
            mTimer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms)
            {
                if (mOpen.Contains(f) || !f.Visible) continue;
                mTimer.Stop();
                f.StartPosition = FormStartPosition.Manual;
                f.Left = mParent.Left + (mParent.Width - f.Width) / 2;
                f.Top = mParent.Top + (mParent.Height - f.Height) / 2;
                return;
            }
        }

        public void Dispose()
        {
            mTimer.Stop();
            mTimer.Dispose();
        }
    }
}
