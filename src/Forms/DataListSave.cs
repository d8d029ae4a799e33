/*
 * Lets the user pick a source row and a target row from the database's data table, choose which
 * save, update and rollback steps to run, and choose a save folder. On load it places two image
 * buttons, restores the checkbox states and the last source id from settings, then fills both
 * combo boxes. Each combo box is filled by excluding the other's current id, so the source list
 * never offers the chosen target and the reverse. Both buttons persist the settings and drop the
 * tables. Process also copies every choice into the shared DFMInfo.DFS record and ends with OK.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using Classes;
using Forms.Properties;

namespace Forms
{
    public partial class DataListSave : Form
    {
        /// <summary>
        /// Settings store read and written under the "SDI_List_" keys.
        /// </summary>
        private SettingsInfo mSI;
        /// <summary>
        /// Backs cboDS (mDTS) and cboDT (mDTT); set by LoadComboBox and set to null by ClearInfo.
        /// </summary>
        private DataTable mDTS;
        private DataTable mDTT;
        /// <summary>
        /// Process button; CHKInfo enables it only while at least one checkbox is checked.
        /// </summary>
        private readonly PictureBoxX mPBXP = new PictureBoxX();
        private readonly PictureBoxX mPBXC = new PictureBoxX();
        private string mDB;
        /// <summary>
        /// Current source id as a string; "0" when the source list has no rows.
        /// </summary>
        private string mIDS;
        private string mIDT;
        /// <summary>
        /// id is the initial target; the initial source is restored from settings in LoadCBO when
        /// the form loads.
        /// </summary>
        public DataListSave(SettingsInfo si, string db, string id)
        {
            InitializeComponent();

            mSI = si;
            mDB = db;
            mIDT = id;
        }

        /// <summary>
        /// Opens the folder browser at the path stored under section. On OK it stores the qualified
        /// new path and returns true; on cancel the setting is left unchanged and false is
        /// returned.
        /// </summary>
        private bool ProcessSaveFolder(string section, string info)
        {
            var loc = mSI.LoadStrInfo(section, null);
            fbdInfo.RootFolder = Environment.SpecialFolder.Desktop;
            fbdInfo.SelectedPath = ConvertInfo.SetPath(loc, true);
            fbdInfo.ShowNewFolderButton = true;
            fbdInfo.Description = info + ":";
            if (DlgBox.ShowDialog(fbdInfo) == DialogResult.OK)
            {
                loc = ConvertInfo.QualifyPath(fbdInfo.SelectedPath);
                mSI.SaveItem(section, loc);
                return true;
            }

            return false;
        }

        private void LBL_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, lblDSF.DisplayRectangle, Color.Gray, ButtonBorderStyle.Solid);
        }

        private void LoadLBL()
        {
            // Shows the stored folder, or the result of SetPath on "" when none has been saved;
            // Process later reads this text as the folder.
            lblDSF.Text = ConvertInfo.SetPath(mSI.LoadStrInfo("SDI_List_DataFolder", ""), true);
        }

        private void lblDSF_Click(object sender, EventArgs e)
        {
            if (ProcessSaveFolder("SDI_List_DataFolder", "Choose Save Data Folder")) LoadLBL();
        }

        private void ClearInfo()
        {
            // Needs both tables to have been set by LoadComboBox.
            mDTS.Clear();
            mDTT.Clear();
            mDTS = null;
            mDTT = null;
        }

        private void SaveSettings()
        {
            mSI.SaveItem("SDI_List_DataSource", cboDS.SelectedValue);
            mSI.SaveItem("SDI_List_CheckedSDA", chkSDA.Checked);
            mSI.SaveItem("SDI_List_CheckedSDR", chkSDR.Checked);
            mSI.SaveItem("SDI_List_CheckedSDD", chkSDD.Checked);
            mSI.SaveItem("SDI_List_CheckedSDI", chkSDI.Checked);
            mSI.SaveItem("SDI_List_CheckedSUA", chkSUA.Checked);
            mSI.SaveItem("SDI_List_CheckedSUR", chkSUR.Checked);
            mSI.SaveItem("SDI_List_CheckedSUD", chkSUD.Checked);
            mSI.SaveItem("SDI_List_CheckedSUI", chkSUI.Checked);
            mSI.SaveItem("SDI_List_CheckedSRA", chkSRA.Checked);
            mSI.SaveItem("SDI_List_CheckedSRR", chkSRR.Checked);
            mSI.SaveItem("SDI_List_CheckedSRD", chkSRD.Checked);
            mSI.SaveItem("SDI_List_CheckedSRI", chkSRI.Checked);
            // Runs last, after cboDS.SelectedValue has been read, because clearing mDTS empties
            // the combo box's data source.
            ClearInfo();
        }

        private void mPBXP_Click(object sender, EventArgs e)
        {
            SaveSettings();

            DDInfo.Create();
            // The dialog's choices are handed on only through DFMInfo.DFS, after DDInfo.Create has
            // run.
            DFMInfo.DFS.Process = DFProcess.LSave;

            DFMInfo.DFS.ID1 = mIDT; // Data Target
            DFMInfo.DFS.ID2 = mIDS; // Data Source
            DFMInfo.DFS.Folder = lblDSF.Text;

            DFMInfo.DFS.SDA = chkSDA.Checked;
            DFMInfo.DFS.SDR = chkSDR.Checked;
            DFMInfo.DFS.SDD = chkSDD.Checked;
            DFMInfo.DFS.SDI = chkSDI.Checked;

            DFMInfo.DFS.SUA = chkSUA.Checked;
            DFMInfo.DFS.SUR = chkSUR.Checked;
            DFMInfo.DFS.SUD = chkSUD.Checked;
            DFMInfo.DFS.SUI = chkSUI.Checked;

            DFMInfo.DFS.SRA = chkSRA.Checked;
            DFMInfo.DFS.SRR = chkSRR.Checked;
            DFMInfo.DFS.SRD = chkSRD.Checked;
            DFMInfo.DFS.SRI = chkSRI.Checked;

            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        private void mPBXC_Click(object sender, EventArgs e)
        {
            SaveSettings();
            DialogResult = DialogResult.Cancel;
        }

        private void LoadBTN()
        {
            // The buttons are created with the form but wired and placed here, in the two 22-pixel
            // columns (2 and 3) of tlpBTN.
            mPBXP.Click += mPBXP_Click;
            mPBXP.Image = Resources.Process;
            mPBXP.Margin = new Padding(0);
            mPBXP.SizeMode = PictureBoxSizeMode.CenterImage;
            mPBXP.Dock = DockStyle.Fill;
            ttInfo.SetToolTip(mPBXP, "Process");
            tlpBTN.Controls.Add(mPBXP, 2, 0);

            mPBXC.Click += mPBXC_Click;
            mPBXC.Image = Resources.Close;
            mPBXC.Margin = new Padding(0);
            mPBXC.SizeMode = PictureBoxSizeMode.CenterImage;
            mPBXC.Dock = DockStyle.Fill;
            ttInfo.SetToolTip(mPBXC, "Close");
            tlpBTN.Controls.Add(mPBXC, 3, 0);
        }

        private void LoadTLP()
        {
            tlpBTN.DoubleBuffered(true);
            tlpForm.DoubleBuffered(true);
            tlpData.DoubleBuffered(true);
            tlpInfo.DoubleBuffered(true);
            tlpDS.DoubleBuffered(true);
            tlpDT.DoubleBuffered(true);
            tlpSA.DoubleBuffered(true);
            tlpSU.DoubleBuffered(true);
            tlpSR.DoubleBuffered(true);
        }

        private void CHKInfo()
        {
            // With all twelve boxes unchecked, Process is disabled; checking any one box enables
            // it.
            mPBXP.Enabled =
                chkSDA.Checked || chkSDR.Checked || chkSDD.Checked || chkSDI.Checked ||
                chkSUA.Checked || chkSUR.Checked || chkSUD.Checked || chkSUI.Checked ||
                chkSRA.Checked || chkSRR.Checked || chkSRD.Checked ||
                chkSRI.Checked;
        }

        private void CHK_Click(object sender, EventArgs e)
        {
            CHKInfo();
        }

        private void LoadCHK()
        {
            // The Info boxes still get their stored values and still count in CHKInfo, but the
            // user cannot change them.
            chkSDI.Enabled = false;
            chkSUI.Enabled = false;
            chkSRI.Enabled = false;

            mSI.LoadCheckBox(chkSDA, "SDI_List_CheckedSDA");
            mSI.LoadCheckBox(chkSDR, "SDI_List_CheckedSDR");
            mSI.LoadCheckBox(chkSDD, "SDI_List_CheckedSDD");
            mSI.LoadCheckBox(chkSDI, "SDI_List_CheckedSDI");

            mSI.LoadCheckBox(chkSUA, "SDI_List_CheckedSUA");
            mSI.LoadCheckBox(chkSUR, "SDI_List_CheckedSUR");
            mSI.LoadCheckBox(chkSUD, "SDI_List_CheckedSUD");
            mSI.LoadCheckBox(chkSUI, "SDI_List_CheckedSUI");

            mSI.LoadCheckBox(chkSRA, "SDI_List_CheckedSRA");
            mSI.LoadCheckBox(chkSRR, "SDI_List_CheckedSRR");
            mSI.LoadCheckBox(chkSRD, "SDI_List_CheckedSRD");
            mSI.LoadCheckBox(chkSRI, "SDI_List_CheckedSRI");

            // Runs after loading so the Process button matches the restored checks.
            CHKInfo();
        }

        private void LoadComboBoxInfo(ComboBox cbo, DataTable dt)
        {
            cbo.DataSource = dt;
            // Column 1 (the "dt" text) is shown and column 0 (idd) is the value.
            cbo.DisplayMember = dt.Columns[1].ColumnName;
            cbo.ValueMember = dt.Columns[0].ColumnName;
        }

        private DataTable LoadDataInfo(string id)
        {
            using (var con = new SQLiteConnection(DBInfo.DBConnection(mDB)))
            {
                con.Open();
                using (var cmd = new SQLiteCommand(con))
                {
                    using (var dt = new DataTable())
                    {
                        // idd is divided by 1000 and read as Unix seconds in local time, then
                        // joined to dd for display. The sort column and direction come from LVCSI.
                        // Only the excluded id is passed as a parameter.
                        cmd.CommandText = "SELECT [idd], (datetime(([idd] / 1000), 'unixepoch', 'localtime') || '  -  ' || [dd]) AS [dt] FROM [data] WHERE [idd] <> @id ORDER BY [" + LVCSI.Table[LVCSI.Column] + "] " + (LVCSI.Order == SortOrder.Ascending ? "ASC" : "DESC") + ";";
                        cmd.Parameters.AddWithValue("@id", id);
                        cmd.ExecuteNonQuery();

                        using (var adapter = new SQLiteDataAdapter(cmd))
                        {
                            adapter.Fill(dt);
                        }

                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// Called with false when no source rows exist. It disables the source selector and the
        /// update and rollback boxes, and leaves the four save boxes as they are.
        /// </summary>
        private void LoadDataSourceInfo(bool value)
        {
            lblDS.Enabled = value;
            cboDS.Enabled = value;

            chkSUA.Enabled = value;
            chkSUR.Enabled = value;
            chkSUD.Enabled = value;

            chkSRA.Enabled = value;
            chkSRR.Enabled = value;
            chkSRD.Enabled = value;
        }

        private void LoadComboBox()
        {
            // Data Source
            mDTS = LoadDataInfo(mIDT);

            LoadComboBoxInfo(cboDS, mDTS);

            // Compares idd with mIDS as a quoted string; a match gives exactly one row.
            var dr = mDTS.Select("[idd] = '" + mIDS + "'");
            if (mDTS.Rows.Count > 0)
            {
                LoadDataSourceInfo(true);
                // If the stored id is not listed, for example because it equals the target and was
                // excluded, row 0 is chosen. mIDS is then re-read so it always names a listed row.
                cboDS.SelectedIndex = dr?.Length == 1 ? mDTS.Rows.IndexOf(dr[0]) : 0;
                mIDS = cboDS.SelectedValue.ToString();
            }
            else
            {
                LoadDataSourceInfo(false);
                mIDS = "0";
            }

            // Data Target
            mDTT = LoadDataInfo(mIDS);

            LoadComboBoxInfo(cboDT, mDTT);

            dr = mDTT.Select("[idd] = '" + mIDT + "'");
            // Falls back to the first row when mIDT is not in the list.
            cboDT.SelectedIndex = dr?.Length == 1 ? mDTT.Rows.IndexOf(dr[0]) : 0;
        }

        private void cboDS_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Both lists are reloaded because each one depends on the other's id.
            mIDS = cboDS.SelectedValue.ToString();
            LoadComboBox();
        }

        private void cboDT_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Changing the target reloads the source list so it stops offering the new target.
            mIDT = cboDT.SelectedValue.ToString();
            LoadComboBox();
        }

        private void LoadCBO()
        {
            // "0" is the default when no source has been saved.
            mIDS = mSI.LoadStrInfo("SDI_List_DataSource", "0");
            LoadComboBox();
        }

        private void DataListSave_Load(object sender, EventArgs e)
        {
            // LoadBTN must run before LoadCHK, because CHKInfo sets the Enabled state of mPBXP.
            LoadTLP();
            LoadBTN();
            LoadCHK();
            LoadCBO();
            LoadLBL();
        }
    }
}
