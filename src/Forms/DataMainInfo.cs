/*
 * The main window of the program. It shows the [data] rows of one catalog in a virtual list backed
 * by a DataTable. The catalog, datafiles or software lists, is chosen by DFMInfo.DFT, and the DB
 * and Mode properties follow it. Insert reads files and stores them through DataFileStore. Edit,
 * Remove and Save first open their dialogs on the selected versions; Remove then deletes the
 * versions and their orphaned values, and Save writes files through DataFileWrite. Every change
 * ends by reloading the list through LoadListInfo, in the sort order held in LVCSI. Results and
 * errors appear in DataMessageInfo through ShowMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Classes;

namespace Forms
{
    /// <summary>
    /// The main window. It lists the versions stored in one catalog at a time, datafiles or
    /// software lists, and opens the dialogs that insert, edit, remove and save them.
    /// </summary>
    public class DataMainInfo : Form
    {
        private readonly SettingsInfo mSI;
        /// <summary>
        /// Holds the rows the virtual list draws; a row's index is its item index.
        /// </summary>
        private readonly DataTable mDT = new DataTable();
        /// <summary>
        /// Virtual mode: items are built on demand in LVX_RetrieveVirtualItem, not stored in the
        /// list.
        /// </summary>
        private readonly ListViewX mLVX = new ListViewX(true);
        private readonly PictureBoxX mPBXL = new PictureBoxX();

        /// <summary>
        /// Creates both catalogs when they are missing and reads the shown catalog from the
        /// settings.
        /// </summary>
        public DataMainInfo()
        {
            InitializeComponent();

            DBInfo.DBExist(DBInfo.DFC, DBMode.DF);
            DBInfo.DBExist(DBInfo.SL, DBMode.SL);

            mSI = new SettingsInfo();
            DFType dft;
            // SaveItem stores the enum's name, such as "SoftwareList", which TryParse reads back;
            // a missing or unreadable value falls back to datafiles.
            DFMInfo.DFT = Enum.TryParse(mSI.LoadStrInfo("Main_DataType", null), out dft) ? dft : DFType.DataFile;
        }

        /// <summary>
        /// All database work goes to the catalog file that matches the combo box's current choice.
        /// </summary>
        private string DB { get { return DFMInfo.DFT == DFType.SoftwareList ? DBInfo.SL : DBInfo.DFC; } }

        private DBMode Mode { get { return DFMInfo.DFT == DFType.SoftwareList ? DBMode.SL : DBMode.DF; } }

        /// <summary>
        /// Reads the [data] rows of the shown catalog in the order LVCSI names.
        /// </summary>
        private void LoadListInfo()
        {
            // The list is emptied before the table is cleared, so it does not ask for rows that
            // are no longer there.
            mLVX.VirtualListSize = 0;
            mDT.Clear();

            using (SQLiteConnection con = new SQLiteConnection(DBInfo.DBConnection(DB)))
            {
                con.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(con))
                {
                    // The ORDER BY column comes from LVCSI.Table by column index, so sorting on
                    // "Added" orders by [idd], the insert time.
                    cmd.CommandText = "SELECT [idd], [dd], [dg], [dfr], [dfd] FROM [data] ORDER BY [" + LVCSI.Table[LVCSI.Column] + "] " + (LVCSI.Order == SortOrder.Ascending ? "ASC" : "DESC") + ";";
                    using (SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd))
                    {
                        sda.Fill(mDT);
                    }
                }
            }

            // Old selected indices point into the previous order, so they are dropped.
            mLVX.SelectedIndices.Clear();
            // Setting the size makes the list ask for rows again, up to the new row count.
            mLVX.VirtualListSize = mDT.Rows.Count;
            mLVX.Invalidate();
        }

        private List<string> SelectedInfo()
        {
            List<string> ids = new List<string>();
            // Ids are taken in the order the list reports its selected indices; Edit and Save use
            // only the first.
            foreach (int i in mLVX.SelectedIndices) ids.Add(mDT.Rows[i]["idd"].ToString());
            if (ids.Count == 0) ShowMessage("Select a data entry first.");
            return ids;
        }

        private void ShowMessage(string info)
        {
            // The text reaches the dialog through DFMInfo.MSG.
            DFMInfo.MSG = info;
            // The dialog is sized to the measured text plus 40 pixels, at least 402 and no wider
            // than the screen's working area; a text 300 pixels wide gives 402.
            int width = Math.Min(Screen.FromControl(this).WorkingArea.Width, TextRenderer.MeasureText(info, Font).Width + 40);
            using (DataMessageInfo dmi = new DataMessageInfo(Math.Max(402, width)))
            {
                DlgBox.ShowDialog(dmi, this);
            }
        }

        /// <summary>
        /// Deletes the chosen versions and their [info] rows in one transaction, then the values
        /// that no stored version names any more.
        /// </summary>
        private void RemoveInfo(List<string> ids)
        {
            using (SQLiteConnection con = new SQLiteConnection(DBInfo.DBConnection(DB)))
            {
                con.Open();
                using (SQLiteTransaction trs = con.BeginTransaction())
                using (SQLiteCommand cmd = new SQLiteCommand(con))
                {
                    cmd.Parameters.Add("@idd", DbType.Int64);
                    // [info] rows go before their [data] row within one command, and all of it
                    // sits in the transaction, so a failure keeps every version.
                    cmd.CommandText = "DELETE FROM [info] WHERE [idd] = @idd; DELETE FROM [data] WHERE [idd] = @idd;";
                    foreach (string id in ids)
                    {
                        cmd.Parameters["@idd"].Value = long.Parse(id);
                        cmd.ExecuteNonQuery();
                    }
                    // The cleanup below takes no parameters, so the id parameter is removed.
                    cmd.Parameters.Clear();
                    // Any game, file, hash or list row that no remaining [info] row names is
                    // deleted, so values shared with other versions stay.
                    cmd.CommandText = "DELETE FROM [game] WHERE [idg] NOT IN (SELECT [idg] FROM [info]); " +
                                      "DELETE FROM [file] WHERE [idf] NOT IN (SELECT [idf] FROM [info]); " +
                                      "DELETE FROM [hash] WHERE [idh] NOT IN (SELECT [idh] FROM [info]);" +
                                      (Mode == DBMode.SL ? " DELETE FROM [soft] WHERE [ids] NOT IN (SELECT [ids] FROM [info]);" : "");
                    cmd.ExecuteNonQuery();
                    trs.Commit();
                }
            }
        }

        private void ProgressInfo(int percent)
        {
            lblStatus.Text = percent + "%";
            // Insert runs on the UI thread inside the click handler, so Refresh paints the
            // percentage at once rather than waiting for the message loop.
            lblStatus.Refresh();
        }

        /// <summary>
        /// Picks a datafile, or software lists through DataListInfo, and stores what is read as a
        /// new version of the shown catalog.
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            List<string> files = new List<string>();
            if (Mode == DBMode.SL)
            {
                using (DataListInfo dli = new DataListInfo(mSI))
                {
                    // The list dialog returns its chosen files as the "fp" column of DFMInfo.List.
                    if (DlgBox.ShowDialog(dli, this) != DialogResult.OK || DFMInfo.List == null) return;
                    foreach (DataRow dr in DFMInfo.List.Rows) files.Add(dr["fp"].ToString());
                }
            }
            else
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    // A stored folder that no longer exists falls back to the working folder.
                    ofd.InitialDirectory = ConvertInfo.SetPath(mSI.LoadStrInfo("InitDir_InsertData", null), true);
                    ofd.Filter = "Data Files (*.dat;*.xml)|*.dat;*.xml|All Files (*.*)|*.*";
                    ofd.Title = "Choose Data File";
                    if (DlgBox.ShowDialog(ofd, this) != DialogResult.OK) return;
                    // The chosen file's folder is saved as the starting folder for the next
                    // insert.
                    mSI.SaveItem("InitDir_InsertData", ConvertInfo.GetFilePath(ofd.FileName));
                    files.Add(ofd.FileName);
                }
            }
            // A list dialog confirmed with no rows stores nothing.
            if (files.Count == 0) return;

            string error;
            Cursor = Cursors.WaitCursor;
            bool stored = DataFileStore.Insert(DB, Mode, files, out error, ProgressInfo);
            Cursor = Cursors.Default;
            lblStatus.Text = "";

            // The list is reloaded even after a failure, which stored nothing.
            if (!stored) ShowMessage(error);
            LoadListInfo();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            List<string> ids = SelectedInfo();
            if (ids.Count == 0) return;

            using (DataEditInfo dei = new DataEditInfo(DB, ids[0]))
            {
                if (DlgBox.ShowDialog(dei, this) == DialogResult.OK) LoadListInfo();
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            List<string> ids = SelectedInfo();
            if (ids.Count == 0) return;

            // The dialog receives all selected ids joined by commas and is disposed before
            // anything is deleted.
            using (DataRemoveInfo dri = new DataRemoveInfo(DB, string.Join(",", ids)))
            {
                if (DlgBox.ShowDialog(dri, this) != DialogResult.OK) return;
            }
            RemoveInfo(ids);
            LoadListInfo();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            List<string> ids = SelectedInfo();
            if (ids.Count == 0) return;

            using (DataListSave dls = new DataListSave(mSI, DB, ids[0]))
            {
                // The save dialog fills DFMInfo.DFS, which DataFileWrite.Save reads.
                if (DlgBox.ShowDialog(dls, this) != DialogResult.OK) return;
            }

            Cursor = Cursors.WaitCursor;
            DataFileWrite.Save(DB, Mode);
            Cursor = Cursors.Default;

            List<string> info = new List<string>();
            foreach (DataRow dr in DDInfo.Data.Rows)
                info.Add(dr["ds"].ToString() == "Done" ? Path.GetFileName(dr["dp"].ToString()) : dr["dp"] + ": " + dr["ds"]);
            ShowMessage(info.Count > 0 ? "Saved: " + string.Join(" | ", info) : "Nothing to write.");
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            using (DataAbout da = new DataAbout())
            {
                DlgBox.ShowDialog(da, this);
            }
        }

        private void cboDT_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo box items are in the order of DFType, so index 1 is SoftwareList.
            DFMInfo.DFT = (DFType)cboDT.SelectedIndex;
            mSI.SaveItem("Main_DataType", DFMInfo.DFT);
            LoadListInfo();
        }

        /// <summary>
        /// Sorts by the clicked column; the same column again flips the order.
        /// </summary>
        private void LVX_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking column 1 twice gives ascending, then descending; moving to another column
            // starts over at ascending.
            if (e.Column == LVCSI.Column)
                LVCSI.Order = LVCSI.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            else
            {
                LVCSI.Column = e.Column;
                LVCSI.Order = SortOrder.Ascending;
            }
            LoadListInfo();
        }

        private void LVX_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // Requests beyond the table's rows are left without an item.
            if (e.ItemIndex < mDT.Rows.Count)
            {
                DataRow dr = mDT.Rows[e.ItemIndex];
                ListViewItem lvi = new ListViewItem(dr["dd"].ToString());
                lvi.SubItems.Add(dr["dg"].ToString());
                lvi.SubItems.Add(dr["dfr"].ToString());
                lvi.SubItems.Add(dr["dfd"].ToString());
                // The version id is a millisecond count since 1970 in UTC, shown here as local
                // time.
                lvi.SubItems.Add(ConvertInfo.FromLongMilliSeconds((long)dr["idd"], DateTimeKind.Local).ToString("yyyy-MM-dd HH:mm:ss"));
                e.Item = lvi;
            }
        }

        private void LoadLVX()
        {
            mLVX.Margin = new Padding(1);
            mLVX.Dock = DockStyle.Fill;
            mLVX.HideSelection = false;
            mLVX.BorderStyle = BorderStyle.None;
            // These five columns match LVCSI.Table in order, which ties each list column to its
            // sort column.
            mLVX.Columns.Add("Data Description", 300, HorizontalAlignment.Left);
            mLVX.Columns.Add("Sets", 60, HorizontalAlignment.Right);
            mLVX.Columns.Add("ROMs", 60, HorizontalAlignment.Right);
            mLVX.Columns.Add("CHDs", 60, HorizontalAlignment.Right);
            mLVX.Columns.Add("Added", 130, HorizontalAlignment.Right);
            mLVX.RetrieveVirtualItem += LVX_RetrieveVirtualItem;
            mLVX.ColumnClick += LVX_ColumnClick;
            // The first column takes whatever width the other four leave.
            mLVX.Resize += (s, e) => LVCSI.AdjustColumns(mLVX);
            tlpInfo.Controls.Add(mLVX, 0, 0);
            ActiveControl = mLVX;
        }

        private void LoadBTN()
        {
            mPBXL.Image = Properties.Resources.DFC32;
            mPBXL.Margin = new Padding(0);
            mPBXL.SizeMode = PictureBoxSizeMode.CenterImage;
            mPBXL.Dock = DockStyle.Fill;
            ttInfo.SetToolTip(mPBXL, "Data File Creator");
            tlpBTN.Controls.Add(mPBXL, 2, 0);
        }

        private void LoadTLP()
        {
            tlpForm.DoubleBuffered(true);
            tlpBTN.DoubleBuffered(true);
            tlpCMD.DoubleBuffered(true);
            tlpInfo.DoubleBuffered(true);
        }

        private void DataMainInfo_Load(object sender, EventArgs e)
        {
            LoadTLP();
            LoadBTN();
            LoadLVX();

            // The saved choice is shown before the handler is attached, so setting it neither
            // saves it again nor reloads twice.
            cboDT.SelectedIndex = (int)DFMInfo.DFT;
            cboDT.SelectedIndexChanged += cboDT_SelectedIndexChanged;
            LoadListInfo();
            // The widths are fitted once the list is in place, before any resize event.
            LVCSI.AdjustColumns(mLVX);
        }

        #region Form Subs

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private ToolTip ttInfo;
        private TableLayoutPanel tlpForm;
        private TableLayoutPanel tlpBTN;
        private TableLayoutPanel tlpCMD;
        private TableLayoutPanel tlpInfo;
        private Label lblInfo;
        private Label lblStatus;
        private ComboBox cboDT;

        /// <summary>
        /// Each button fills the next free cell of tlpCMD: the combo box takes column 0 at 130
        /// pixels, the five buttons columns 1 to 5 at 70, and lblStatus the rest.
        /// </summary>
        private void AddButton(string name, string text, string tip, EventHandler click)
        {
            Button btn = new Button();
            btn.Name = name;
            btn.Text = text;
            btn.Dock = DockStyle.Fill;
            btn.Margin = new Padding(2);
            btn.Click += click;
            ttInfo.SetToolTip(btn, tip);
            tlpCMD.Controls.Add(btn);
        }

        /// <summary>
        /// The empty 1-pixel rows between the bands let tlpForm's dark background show through as
        /// separator lines.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ttInfo = new ToolTip(components);
            tlpForm = new TableLayoutPanel();
            tlpBTN = new TableLayoutPanel();
            tlpCMD = new TableLayoutPanel();
            tlpInfo = new TableLayoutPanel();
            lblInfo = new Label();
            lblStatus = new Label();
            cboDT = new ComboBox();
            tlpForm.SuspendLayout();
            tlpBTN.SuspendLayout();
            tlpCMD.SuspendLayout();
            SuspendLayout();

            // tlpForm
            tlpForm.BackColor = SystemColors.ControlDarkDark;
            tlpForm.ColumnCount = 1;
            tlpForm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpForm.Controls.Add(tlpBTN, 0, 0);
            tlpForm.Controls.Add(tlpCMD, 0, 2);
            tlpForm.Controls.Add(tlpInfo, 0, 4);
            tlpForm.Dock = DockStyle.Fill;
            tlpForm.Margin = new Padding(0);
            tlpForm.Name = "tlpForm";
            tlpForm.RowCount = 5;
            tlpForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tlpForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
            tlpForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tlpForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
            tlpForm.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            // tlpBTN
            tlpBTN.BackColor = SystemColors.InactiveCaption;
            tlpBTN.ColumnCount = 3;
            tlpBTN.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpBTN.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1F));
            tlpBTN.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 42F));
            tlpBTN.Controls.Add(lblInfo, 0, 0);
            tlpBTN.Dock = DockStyle.Fill;
            tlpBTN.Margin = new Padding(0);
            tlpBTN.Name = "tlpBTN";
            tlpBTN.RowCount = 1;
            tlpBTN.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            // lblInfo
            lblInfo.Dock = DockStyle.Fill;
            lblInfo.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblInfo.ForeColor = SystemColors.ControlDarkDark;
            lblInfo.Name = "lblInfo";
            lblInfo.Text = "Data File Creator";
            lblInfo.TextAlign = ContentAlignment.MiddleCenter;

            // tlpCMD
            tlpCMD.BackColor = SystemColors.Control;
            tlpCMD.ColumnCount = 7;
            tlpCMD.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            for (int i = 0; i < 5; i++) tlpCMD.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            tlpCMD.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpCMD.Dock = DockStyle.Fill;
            tlpCMD.Margin = new Padding(0);
            tlpCMD.Name = "tlpCMD";
            tlpCMD.RowCount = 1;
            tlpCMD.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            // cboDT
            cboDT.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDT.Items.AddRange(new object[] { "Data Files", "Software Lists" });
            cboDT.Dock = DockStyle.Fill;
            cboDT.Margin = new Padding(3, 4, 3, 3);
            cboDT.Name = "cboDT";
            ttInfo.SetToolTip(cboDT, "Catalog");
            tlpCMD.Controls.Add(cboDT);

            AddButton("btnInsert", "Insert", "Insert a new version", btnInsert_Click);
            AddButton("btnEdit", "Edit", "Edit the selected version", btnEdit_Click);
            AddButton("btnRemove", "Remove", "Remove the selected versions", btnRemove_Click);
            AddButton("btnSave", "Save", "Save datafiles of the selected version", btnSave_Click);
            AddButton("btnAbout", "About", "About Data File Creator", btnAbout_Click);

            // lblStatus
            lblStatus.Dock = DockStyle.Fill;
            lblStatus.Name = "lblStatus";
            lblStatus.TextAlign = ContentAlignment.MiddleRight;
            tlpCMD.Controls.Add(lblStatus);

            // tlpInfo
            tlpInfo.BackColor = SystemColors.Control;
            tlpInfo.ColumnCount = 1;
            tlpInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpInfo.Dock = DockStyle.Fill;
            tlpInfo.Margin = new Padding(0);
            tlpInfo.Name = "tlpInfo";
            tlpInfo.RowCount = 1;
            tlpInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            // DataMainInfo
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(640, 400);
            Controls.Add(tlpForm);
            MinimumSize = new Size(560, 240);
            Name = "DataMainInfo";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Data File Creator";
            Load += DataMainInfo_Load;
            tlpForm.ResumeLayout(false);
            tlpBTN.ResumeLayout(false);
            tlpCMD.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
