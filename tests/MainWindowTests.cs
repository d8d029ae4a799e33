/*
 * UI tests that run the main window against throwaway catalog databases in a fresh temporary
 * working folder, seeding versions through the reader and store test helpers. Modal dialogs are
 * answered by a Windows Forms timer that waits for the dialog to become visible, inspects it and
 * clicks its picture-box button, so ConfirmNext must be armed before the click that opens the
 * dialog. Results are checked by querying the databases directly with SQLite.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Classes;
using Forms;
using Xunit;

/// <summary>
/// Drives the main window in a catalog folder of its own; run under Xvfb.
/// </summary>
public class MainWindowTests : IDisposable
{
    /// <summary>
    /// Unique per instance, and xUnit builds a new instance for each test, so no two tests share a
    /// folder.
    /// </summary>
    private readonly string mDir = Path.Combine(Path.GetTempPath(), "dfc-main-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Kept so Dispose can move the process out of mDir before deleting it.
    /// </summary>
    private readonly string mOld = Directory.GetCurrentDirectory();

    public MainWindowTests()
    {
        Directory.CreateDirectory(mDir);
        // Both the working directory and the database paths point into mDir, so files written
        // relative to the working directory, such as the saved list checked at the end of the save
        // test, land there too.
        Directory.SetCurrentDirectory(mDir);
        DBInfo.DFC = Path.Combine(mDir, "DFC", "[DFC].db");
        DBInfo.SL = Path.Combine(mDir, "DFC", "SL", "[DFC].db");
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(mOld);
        Directory.Delete(mDir, true);
    }

    /// <summary>
    /// Depth-first: each child is tested before its own children, so the first match in control
    /// order wins. It returns null when nothing matches, and a null name accepts any control of
    /// type T.
    /// </summary>
    public static T Find<T>(Control parent, string name = null) where T : Control
    {
        foreach (Control c in parent.Controls)
        {
            if (c is T && (name == null || c.Name == name)) return (T)c;
            T t = Find<T>(c, name);
            if (t != null) return t;
        }
        return null;
    }

    /// <summary>
    /// Presses the Process button of the next dialog of type T that opens, and passes it to
    /// check first.
    /// </summary>
    public static void ConfirmNext<T>(Action<T> check = null) where T : Form
    {
        // A Forms timer ticks on the UI thread, and a modal dialog keeps that thread's message
        // loop pumping, so the tick can reach the dialog while the click that opened it is still
        // blocked.
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            if (dlg == null) return;
            // Stopped before the callback, so a dialog that stays visible across ticks is handled
            // once.
            timer.Stop();
            check?.Invoke(dlg);
            // Control.OnClick is protected, so it is invoked through reflection on the first
            // PictureBoxX that Find reaches in the dialog.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find<PictureBoxX>(dlg), new object[] { EventArgs.Empty });
        };
        timer.Start();
    }

    /// <summary>
    /// Returns the [idd] of every row of [data] in ascending order; the tests use this as the list
    /// of stored versions.
    /// </summary>
    public static List<long> Versions(string db)
    {
        List<long> ids = new List<long>();
        using (SQLiteConnection con = new SQLiteConnection(DBInfo.DBConnection(db)))
        {
            con.Open();
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT [idd] FROM [data] ORDER BY [idd];", con))
            using (SQLiteDataReader r = cmd.ExecuteReader())
                while (r.Read()) ids.Add(r.GetInt64(0));
        }
        return ids;
    }

    [Fact]
    public void RemoveDeletesOnlyTheChosenRowsAndASecondStartKeepsTheRest()
    {
        // A first start with nothing stored must show an empty list.
        using (DataMainInfo first = new DataMainInfo())
        {
            first.Show();
            Assert.Equal(0, Find<ListViewX>(first).VirtualListSize);
        }
        using (ReaderTests files = new ReaderTests())
        {
            // Three versions: v2 changes a1.bin's CRC and the version line, and v3 changes only
            // the version line.
            StoreTests.Insert(DBInfo.DFC, DBMode.DF, files.Write("v1.dat", ReaderTests.NFO));
            StoreTests.Insert(DBInfo.DFC, DBMode.DF, files.Write("v2.dat", ReaderTests.NFO.Replace("1a2b3c4d", "99999999").Replace("version 1", "version 2")));
            StoreTests.Insert(DBInfo.DFC, DBMode.DF, files.Write("v3.dat", ReaderTests.NFO.Replace("version 1", "version 3")));
        }
        List<long> versions = Versions(DBInfo.DFC);

        using (DataMainInfo main = new DataMainInfo())
        {
            main.Show();
            ListViewX lvx = Find<ListViewX>(main);
            Assert.Equal(3, lvx.VirtualListSize);
            // Two of the three rows are chosen. The confirm dialog must list exactly those two,
            // and one row must be left.
            lvx.Items[0].Selected = true;
            lvx.Items[2].Selected = true;

            // Starts at -1 so that a value of 2 also proves the callback ran.
            int listed = -1;
            ConfirmNext<DataRemoveInfo>(dlg => listed = Find<ListViewX>(dlg).VirtualListSize);
            Find<Button>(main, "btnRemove").PerformClick();
            Assert.Equal(2, listed);
            Assert.Equal(1, lvx.VirtualListSize);
        }
        Assert.Equal(new[] { versions[1] }, Versions(DBInfo.DFC));
        // The count of 4 is the same for the kept version and for the whole tables, so no row of
        // the removed versions remains.
        Assert.Equal(4, StoreTests.Count(DBInfo.DFC, "SELECT COUNT(*) FROM [info] WHERE [idd] = " + versions[1] + ";"));
        Assert.Equal(4, StoreTests.Count(DBInfo.DFC, "SELECT COUNT(*) FROM [info];"));
        Assert.Equal(4, StoreTests.Count(DBInfo.DFC, "SELECT COUNT(*) FROM [hash];"));
    }

    /// <summary>
    /// Saves the version described as dd with the full and update boxes checked, and returns
    /// the main window's message.
    /// </summary>
    private static string Save(string dd)
    {
        using (DataMainInfo main = new DataMainInfo())
        {
            main.Show();
            ListViewX lvx = Find<ListViewX>(main);
            for (int i = 0; i < lvx.VirtualListSize; i++) if (lvx.Items[i].Text == dd) lvx.Items[i].Selected = true;
            // Both ConfirmNext timers run at once. The second one keeps ticking until the message
            // dialog appears, which happens after the save dialog has been confirmed.
            ConfirmNext<DataListSave>(dlg => Find<CheckBox>(dlg, "chkSDA").Checked = Find<CheckBox>(dlg, "chkSUA").Checked = true);
            string msg = null;
            // The text is read from DFMInfo.MSG while the message dialog is open.
            ConfirmNext<DataMessageInfo>(dlg => msg = DFMInfo.MSG);
            Find<Button>(main, "btnSave").PerformClick();
            return msg;
        }
    }

    [Fact]
    public void ASaveWithNoSourceVersionLeavesTheNextSaveWorking()
    {
        DBInfo.DBExist(DBInfo.DFC, DBMode.DF);
        using (ReaderTests files = new ReaderTests())
        {
            StoreTests.Insert(DBInfo.DFC, DBMode.DF, files.Write("v1.dat", ReaderTests.NFO));
            // The first save has no earlier version to build an update from. It must still report
            // the full list, and the next save must then produce the v1-to-v2 update.
            Assert.StartsWith("Saved: Test Set (v1) - Full - ROMs + CHDs.xml", Save("Test Set (v1)"));

            StoreTests.Insert(DBInfo.DFC, DBMode.DF, files.Write("v2.dat", ReaderTests.NFO.Replace("1a2b3c4d", "99999999").Replace("version 1", "version 2")));
            Assert.Contains("Test Set (v1) to Test Set (v2) - Update - ROMs + CHDs.xml", Save("Test Set (v2)"));
        }
        // Written into the working directory, which the constructor set to mDir.
        Assert.True(File.Exists(Path.Combine(mDir, "Test Set (v1) to Test Set (v2) - Update - ROMs + CHDs.xml")));
    }
}
