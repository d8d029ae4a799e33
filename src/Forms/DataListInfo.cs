/*
 * Lets the user pick SoftwareList XML files, or collects every file under a folder, and shows
 * their paths in a virtual list view backed by the shared DFMInfo.List table. The paths are sorted
 * with DFMComparer and stored as rows holding a millisecond write-time id and the full path. The
 * list view then pulls each visible row's path on demand by index. On load the form builds its
 * buttons and list, then opens the file dialog at once; cancelling that dialog closes the form
 * with Cancel, while the Process and Close images end it with OK or Cancel.
 */
namespace Forms
{
  using Classes;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data;
  using System.Drawing;
  using System.IO;
  using System.Linq;
  using System.Windows.Forms;

  public class DataListInfo : Form
  {
    // Controls
    private IContainer components = null;
    private ToolTip ttInfo;
    private TableLayoutPanel tlpForm;
    private TableLayoutPanel tlpBTN;
    private Label lblInfo;
    private FolderBrowserDialog fbdInfo;
    private OpenFileDialog ofdInfo;
    private TableLayoutPanel tlpInfo;

    // Classes
    private SettingsInfo mSI;
    private ListViewX mLVX = new ListViewX(true);
    private PictureBoxX mPBXP = new PictureBoxX();
    private PictureBoxX mPBXC = new PictureBoxX();

    /// <summary>
    /// Walks the folder tree breadth-first with a queue, yielding each folder's files after queuing
    /// its subfolders. The iterator is lazy, so errors appear only while the caller enumerates. A
    /// folder that cannot be listed is reported in a message box and skipped, and the walk goes on
    /// with the rest.
    /// </summary>
    private IEnumerable<string> ListFiles(string path)
    {
      Queue<string> queue = new Queue<string>();
      queue.Enqueue(path);

      while (queue.Count > 0)
      {
        path = queue.Dequeue();

        try
        {
          foreach (string sub_dir in Directory.GetDirectories(path))
          {
            queue.Enqueue(sub_dir);
          }
        }

        catch (Exception e)
        {
          MsgBox.Show(this, e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        string[] files = null;

        try
        {
          files = Directory.GetFiles(path);
        }

        catch (Exception e)
        {
          MsgBox.Show(this, e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        if (files != null)
        {
          for (int i = 0; i < files.Length; i++)
          {
            yield return files[i];
          }
        }
      }
    }

    /// <summary>
    /// Builds one row per path: id holds the file's UTC last write time in milliseconds and fp
    /// holds the path. The round trip through yyyy-MM-dd HH:mm:ss.fff text drops ticks below one
    /// millisecond, so 10:15:30.1234567 becomes 10:15:30.123, and the parsed value is passed on
    /// with DateTimeKind.Utc.
    /// </summary>
    private DataTable ConvertToDataTable(IEnumerable<string> files)
    {
      using (DataTable mDT = new DataTable())
      {
        using (DataColumn mDCI = new DataColumn("id", typeof(long)))
        {
          using (DataColumn mDCF = new DataColumn("fp"))
          {
            mDT.Columns.Add(mDCI);
            mDT.Columns.Add(mDCF);

            DataRow dr;

            // ToArray forces the whole lazy enumeration, including any folder walk and its error
            // boxes, before sorting.
            string[] sorted = files.ToArray();
            Array.Sort(sorted, new DFMComparer());

            foreach (string file in sorted)
            {
              dr = mDT.NewRow();

              dr[mDCI] = ConvertInfo.ToLongMilliSeconds(DateTime.Parse(File.GetLastWriteTimeUtc(file)
                .ToString("yyyy-MM-dd HH:mm:ss.fff")), DateTimeKind.Utc);

              dr[mDCF] = file;

              mDT.Rows.Add(dr);
            }
          }
        }

        return mDT;
      }
    }

    /// <summary>
    /// Resets the virtual list to zero rows first so no stale index is requested. Unless clear is
    /// set, DFMInfo.List is replaced by a copy of its default view, which fixes any view sort or
    /// filter into row order so that RetrieveVirtualItem's indices match what is shown. The row
    /// count then sizes the list.
    /// </summary>
    private void LoadListInfo(bool clear = false)
    {
      mLVX.VirtualListSize = 0;

      if (!clear && DFMInfo.List != null)
      {
        using (DataView dv = DFMInfo.List.DefaultView)
        {
          DFMInfo.List = dv.ToTable();
        }

        mLVX.VirtualListSize = DFMInfo.List.Rows.Count;
      }

      mLVX.Invalidate();
    }

    private void ListDirInfo(string path)
    {
      Cursor = Cursors.WaitCursor;

      DFMInfo.List = ConvertToDataTable(ListFiles(path));

      LoadListInfo();

      Cursor = Cursors.Default;
    }

    /// <summary>
    /// Opens a multi-select XML dialog starting from the folder stored under section. On OK with at
    /// least one file, the chosen files become the new list and the folder taken from the first
    /// file is saved under section for next time. Cancelling sets DialogResult, which closes this
    /// modal form with Cancel.
    /// </summary>
    private void ProcessInsertListInfo(string section, string info)
    {
      string file_path = mSI.LoadStrInfo(section, null);

      ofdInfo.InitialDirectory = ConvertInfo.SetPath(file_path, true);

      ofdInfo.FileName = "";
      ofdInfo.Filter = "SoftwareList XML Files (*.xml)|*.xml";
      ofdInfo.Title = info;
      ofdInfo.Multiselect = true;

      if (DlgBox.ShowDialog(ofdInfo) == DialogResult.OK)
      {
        if (ofdInfo.FileNames.Length > 0)
        {
          file_path = ConvertInfo.GetFilePath(ofdInfo.FileNames[0]);
          DFMInfo.List = ConvertToDataTable(ofdInfo.FileNames);
          LoadListInfo();
          mSI.SaveItem(section, file_path);
        }
      }
      else
      {
        DialogResult = DialogResult.Cancel;
      }
    }

    private void mPBXP_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.OK;
    }

    private void mPBXC_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Puts the Process and Close images in the two 22-pixel columns right of the title label;
    /// Process closes the form with OK and Close with Cancel.
    /// </summary>
    private void LoadButtonInfo()
    {
      mPBXP.Click += mPBXP_Click;
      mPBXP.Image = Properties.Resources.Process;
      mPBXP.Margin = Padding.Empty;
      mPBXP.SizeMode = PictureBoxSizeMode.CenterImage;
      mPBXP.Dock = DockStyle.Fill;
      ttInfo.SetToolTip(mPBXP, "Process");
      tlpBTN.Controls.Add(mPBXP, 2, 0);

      mPBXC.Click += mPBXC_Click;
      mPBXC.Image = Properties.Resources.Close;
      mPBXC.Margin = Padding.Empty;
      mPBXC.SizeMode = PictureBoxSizeMode.CenterImage;
      mPBXC.Dock = DockStyle.Fill;
      ttInfo.SetToolTip(mPBXC, "Close");
      tlpBTN.Controls.Add(mPBXC, 3, 0);
    }

    private void mLVX_ColumnClick(object sender, ColumnClickEventArgs e)
    {
      if(e.Column == 0)
      {
        Console.WriteLine(mLVX.Columns[e.Column].Name);
      }
    }

    /// <summary>
    /// Fills only the path column from the row at the requested index; the bounds check skips
    /// indexes beyond the current table.
    /// </summary>
    private void mLVX_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
    {
      if (e.ItemIndex < DFMInfo.List.Rows.Count)
      {
        ListViewItem lvi = new ListViewItem(DFMInfo.List.Rows[e.ItemIndex]["fp"].ToString());

        e.Item = lvi;
      }
    }

    private void LoadListViewInfo()
    {
      mLVX.Margin = new Padding(1);
      mLVX.Dock = DockStyle.Fill;
      mLVX.HeaderStyle = ColumnHeaderStyle.Nonclickable;
      mLVX.BorderStyle = BorderStyle.None;

      mLVX.Columns.Add("Software List File Path", 578, HorizontalAlignment.Left);

      mLVX.RetrieveVirtualItem += mLVX_RetrieveVirtualItem;

      tlpInfo.Controls.Add(mLVX, 0, 0);
    }

    private void LoadTLP()
    {
      // DoubleBuffered TableLayoutPanel

      tlpForm.DoubleBuffered(true);
      tlpBTN.DoubleBuffered(true);
      tlpInfo.DoubleBuffered(true);
    }

    /// <summary>
    /// The list view and its RetrieveVirtualItem handler must exist before the dialog runs, because
    /// choosing files immediately sizes and redraws that list.
    /// </summary>
    private void DataListInfo_Load(object sender, EventArgs e)
    {
      LoadTLP();
      LoadButtonInfo();
      LoadListViewInfo();

      ProcessInsertListInfo("InitDir_RemoveData", "Choose Data File(s)");
    }

    /// <summary>
    /// si is read and written on Load to remember the dialog's starting folder.
    /// </summary>
    public DataListInfo(SettingsInfo si)
    {
      InitializeComponent();
      mSI = si;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out a 20-pixel title bar, a 1-pixel empty row whose dark background shows as a divider,
    /// and the list area below; with no control box, the image buttons are the only way to close
    /// the form.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      ttInfo = new ToolTip(components);
      tlpForm = new TableLayoutPanel();
      tlpBTN = new TableLayoutPanel();
      lblInfo = new Label();
      tlpInfo = new TableLayoutPanel();
      fbdInfo = new FolderBrowserDialog();
      ofdInfo = new OpenFileDialog();
      tlpForm.SuspendLayout();
      tlpBTN.SuspendLayout();
      SuspendLayout();

      // tlpForm
      tlpForm.BackColor = SystemColors.ControlDarkDark;
      tlpForm.ColumnCount = 1;
      tlpForm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlpForm.Controls.Add(tlpBTN, 0, 0);
      tlpForm.Controls.Add(tlpInfo, 0, 2);
      tlpForm.Dock = DockStyle.Fill;
      tlpForm.Location = new Point(0, 0);
      tlpForm.Name = "tlpForm";
      tlpForm.RowCount = 3;
      tlpForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      tlpForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
      tlpForm.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tlpForm.Size = new Size(600, 200);
      tlpForm.TabIndex = 1;

      // tlpBTN
      tlpBTN.BackColor = SystemColors.InactiveCaption;
      tlpBTN.ColumnCount = 5;
      tlpBTN.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 45F));
      tlpBTN.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlpBTN.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 22F));
      tlpBTN.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 22F));
      tlpBTN.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1F));
      tlpBTN.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      tlpBTN.Controls.Add(lblInfo, 1, 0);
      tlpBTN.Dock = DockStyle.Fill;
      tlpBTN.Location = new Point(0, 0);
      tlpBTN.Margin = new Padding(0);
      tlpBTN.Name = "tlpBTN";
      tlpBTN.RowCount = 1;
      tlpBTN.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tlpBTN.Size = new Size(600, 20);
      tlpBTN.TabIndex = 2;

      // lblInfo
      lblInfo.BackColor = SystemColors.InactiveCaption;
      lblInfo.Dock = DockStyle.Fill;
      lblInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      lblInfo.ForeColor = SystemColors.ControlDarkDark;
      lblInfo.Location = new Point(48, 0);
      lblInfo.Name = "lblInfo";
      lblInfo.Size = new Size(504, 20);
      lblInfo.TabIndex = 0;
      lblInfo.Text = "Data Software List Info";
      lblInfo.TextAlign = ContentAlignment.MiddleCenter;

      // tlpInfo
      tlpInfo.BackColor = SystemColors.Control;
      tlpInfo.ColumnCount = 1;
      tlpInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlpInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      tlpInfo.Dock = DockStyle.Fill;
      tlpInfo.Location = new Point(0, 21);
      tlpInfo.Margin = new Padding(0);
      tlpInfo.Name = "tlpInfo";
      tlpInfo.RowCount = 1;
      tlpInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tlpInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 179F));
      tlpInfo.Size = new Size(600, 179);
      tlpInfo.TabIndex = 3;

      // DataListInfo
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(600, 200);
      ControlBox = false;
      Controls.Add(tlpForm);
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      Name = "DataListInfo";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Load += DataListInfo_Load;
      tlpForm.ResumeLayout(false);
      tlpBTN.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
