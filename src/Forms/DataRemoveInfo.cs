/*
 * Shows a read-only list of data rows chosen by a comma-separated id string. The user confirms
 * with Process (OK) or leaves with Close (Cancel). The constructor only stores the database name
 * and the id string. On Load, the panels, buttons and list view are set up first, and then
 * ProcessInfo queries SQLite into mDT. The list view builds rows on demand through
 * LVX_RetrieveVirtualItem, so VirtualListSize has to match mDT's row count. The sort column and
 * direction come from the shared LVCSI settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using System.Data.SQLite;

using Classes;

namespace Forms
{
    public class DataRemoveInfo : Form
    {
        const string mPass = "DB_PASSWORD_PLACEHOLDER";
        /// <summary>
        /// Holds the query result. ProcessInfo reuses and clears it, and the item callback reads it
        /// by row index.
        /// </summary>
        private DataTable mDT = null;
        private string mDB = string.Empty;

        private string mInfo = string.Empty;

        private Classes.ListViewX mLVX = new Classes.ListViewX(true);

        private void ProcessInfo()
        {
            // An empty id string sets the result to Cancel, but the method carries on, and parts
            // becomes an empty array below.
            if (string.IsNullOrEmpty(mInfo)) { this.DialogResult = DialogResult.Cancel; }

            using (SQLiteConnection conn = new SQLiteConnection(Classes.DBInfo.DBConnection(mDB)))
            {
                conn.Open();
                using (SQLiteCommand comm = new SQLiteCommand(conn))
                {
                    List<string> ids = new List<string>();
                    string[] parts = string.IsNullOrEmpty(mInfo) ? new string[0] : mInfo.Split(',');
                    for (int i = 0; i < parts.Length; i++)
                    {
                        long id;
                        // Each part is trimmed of spaces and quotes before parsing, so "'12', 34"
                        // gives ids 12 and 34. A part that fails to parse is skipped while i still
                        // advances, so parameter names can have gaps, such as @id0 and @id2.
                        if (long.TryParse(parts[i].Trim().Trim('\'', '"'), out id))
                        {
                            ids.Add("@id" + i);
                            comm.Parameters.AddWithValue("@id" + i, id);
                        }
                    }
                    // The ids go in as parameters, so three ids produce IN (@id0, @id1, @id2). The
                    // ORDER BY column name and direction are spliced in from LVCSI, so LVCSI must
                    // name a column of the data table.
                    comm.CommandText = "SELECT [idd], [dd], [dg], [dfr], [dfd] FROM [data] WHERE [idd] IN (" + string.Join(", ", ids) + ") ORDER BY [" + Classes.LVCSI.Table[Classes.LVCSI.Column] + "] " + (Classes.LVCSI.Order == SortOrder.Ascending ? "ASC" : "DESC") + ";";
                    comm.ExecuteNonQuery();
                    if (mDT == null)
                    {
                        mDT = new DataTable();
                    }
                    else
                    {
                        mDT.Clear();
                    }
                    using (SQLiteDataAdapter sda = new SQLiteDataAdapter(comm))
                    {
                        sda.Fill(mDT);
                    }
                    // The size is reset to 0 before the new count is set. Invalidate makes the
                    // visible rows be requested again from the callback.
                    this.mLVX.VirtualListSize = 0;
                    if (mDT != null)
                    {
                        this.mLVX.VirtualListSize = mDT.Rows.Count;
                    }
                    this.mLVX.Invalidate();
                    if (this.mLVX.VirtualListSize > 0)
                    {
                        // The first row is selected only when rows exist, because Items[0] on an
                        // empty virtual list would throw.
                        this.mLVX.Items[0].Selected = true;
                    }
                }
            }
        }

        private void mPBXP_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void mPBXC_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void LoadBTN()
        {
            mPBXP.Click += new EventHandler(mPBXP_Click);
            mPBXP.Image = Forms.Properties.Resources.Process;
            mPBXP.Margin = new Padding(0);
            mPBXP.SizeMode = PictureBoxSizeMode.CenterImage;
            mPBXP.Dock = DockStyle.Fill;
            ttInfo.SetToolTip(mPBXP, "Process");
            // Process goes in column 2 and Close in column 3, the two 22-pixel columns. Column 0
            // is 45 pixels wide and column 1 holds the title.
            tlpBTN.Controls.Add(mPBXP, 2, 0);

            mPBXC.Click += new EventHandler(mPBXC_Click);
            mPBXC.Image = Forms.Properties.Resources.Close;
            mPBXC.Margin = new Padding(0);
            mPBXC.SizeMode = PictureBoxSizeMode.CenterImage;
            mPBXC.Dock = DockStyle.Fill;
            ttInfo.SetToolTip(mPBXC, "Close");
            tlpBTN.Controls.Add(mPBXC, 3, 0);
        }

        private void LVX_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // Indexes at or beyond mDT's row count leave e.Item unset.
            if (e.ItemIndex < mDT.Rows.Count)
            {
                ListViewItem lvi = new ListViewItem(mDT.Rows[e.ItemIndex]["dd"].ToString());
                lvi.SubItems.Add(mDT.Rows[e.ItemIndex]["dg"].ToString());
                lvi.SubItems.Add(mDT.Rows[e.ItemIndex]["dfr"].ToString());
                lvi.SubItems.Add(mDT.Rows[e.ItemIndex]["dfd"].ToString());
                // The idd value is read as milliseconds and converted as UTC to fill the Added
                // column. It is also kept as text in Tag.
                lvi.SubItems.Add(Classes.ConvertInfo.FromLongMilliSeconds(long.Parse(mDT.Rows[e.ItemIndex]["idd"].ToString()), DateTimeKind.Utc).ToString("yyyy-MM-dd HH:mm:ss"));
                lvi.Tag = mDT.Rows[e.ItemIndex]["idd"].ToString();
                e.Item = lvi;
            }
        }

        private void LoadLVX()
        {
            mLVX.DoubleBuffered(true);
            mLVX.Margin = new Padding(1);
            mLVX.Dock = DockStyle.Fill;
            mLVX.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            mLVX.HideSelection = false;
            mLVX.MultiSelect = false;
            mLVX.BorderStyle = BorderStyle.None;
            mLVX.Columns.Add("Data Description", 300, HorizontalAlignment.Left);
            mLVX.Columns.Add("Sets", 60, HorizontalAlignment.Right);
            mLVX.Columns.Add("ROMs", 60, HorizontalAlignment.Right);
            mLVX.Columns.Add("CHDs", 60, HorizontalAlignment.Right);
            mLVX.Columns.Add("Added", 120, HorizontalAlignment.Right);
            mLVX.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(LVX_RetrieveVirtualItem);
            tlpInfo.Controls.Add(mLVX, 0, 0);
            // Called here and again in Load after ProcessInfo, once the rows are present.
            Classes.LVCSI.AdjustColumns(mLVX);
            this.ActiveControl = mLVX;
        }

        private void LoadTLP()
        {
            tlpForm.DoubleBuffered(true);
            tlpBTN.DoubleBuffered(true);
            tlpInfo.DoubleBuffered(true);
        }

        /// <summary>
        /// Only stores its arguments. The database work waits for the Load event.
        /// </summary>
        public DataRemoveInfo(string db, string info)
        {
            InitializeComponent();
            mDB = db;
            mInfo = info;
        }

        #region Form Subs

        // Form Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        // Form Load
        private void DataRemoveInfo_Load(object sender, EventArgs e)
        {
            LoadTLP();
            LoadBTN();
            LoadLVX();
            ProcessInfo();
            Classes.LVCSI.AdjustColumns(mLVX);
        }

        #endregion

        #region Designer generated code

        // Variables 
        private System.ComponentModel.IContainer components = null;
        private ToolTip ttInfo;
        private TableLayoutPanel tlpForm;
        private TableLayoutPanel tlpBTN;
        private Label lblInfo;
        private TableLayoutPanel tlpInfo;
        private Classes.PictureBoxX mPBXP = new Classes.PictureBoxX();
        private Classes.PictureBoxX mPBXC = new Classes.PictureBoxX();

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
            this.tlpBTN = new System.Windows.Forms.TableLayoutPanel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.tlpInfo = new System.Windows.Forms.TableLayoutPanel();
            this.tlpForm.SuspendLayout();
            this.tlpBTN.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpForm
            // 
            this.tlpForm.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tlpForm.ColumnCount = 1;
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Controls.Add(this.tlpBTN, 0, 0);
            this.tlpForm.Controls.Add(this.tlpInfo, 0, 2);
            this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpForm.Location = new System.Drawing.Point(0, 0);
            this.tlpForm.Name = "tlpForm";
            this.tlpForm.RowCount = 3;
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Size = new System.Drawing.Size(600, 98);
            this.tlpForm.TabIndex = 1;
            // 
            // tlpBTN
            // 
            this.tlpBTN.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.tlpBTN.ColumnCount = 5;
            this.tlpBTN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpBTN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBTN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tlpBTN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tlpBTN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpBTN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBTN.Controls.Add(this.lblInfo, 1, 0);
            this.tlpBTN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBTN.Location = new System.Drawing.Point(0, 0);
            this.tlpBTN.Margin = new System.Windows.Forms.Padding(0);
            this.tlpBTN.Name = "tlpBTN";
            this.tlpBTN.RowCount = 1;
            this.tlpBTN.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBTN.Size = new System.Drawing.Size(600, 20);
            this.tlpBTN.TabIndex = 2;
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblInfo.Location = new System.Drawing.Point(48, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(504, 20);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Data Remove Info";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpInfo
            // 
            this.tlpInfo.BackColor = System.Drawing.SystemColors.Control;
            this.tlpInfo.ColumnCount = 1;
            this.tlpInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpInfo.Location = new System.Drawing.Point(0, 21);
            this.tlpInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tlpInfo.Name = "tlpInfo";
            this.tlpInfo.RowCount = 1;
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 87F));
            this.tlpInfo.Size = new System.Drawing.Size(600, 77);
            this.tlpInfo.TabIndex = 3;
            // 
            // DataRemoveInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 98);
            this.ControlBox = false;
            this.Controls.Add(this.tlpForm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DataRemoveInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.DataRemoveInfo_Load);
            this.tlpForm.ResumeLayout(false);
            this.tlpBTN.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
