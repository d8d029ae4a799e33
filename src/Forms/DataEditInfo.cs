/*
 * Shows one row of the data table, picked by the id given to the constructor, and lets the user
 * edit its name and version. On load it adds the Process and Close image buttons, gives the name
 * box focus, then reads the row into the three text boxes. The description box is disabled and is
 * rebuilt from name and version whenever either changes, so the saved description always follows
 * them. Process validates and writes the row back in a transaction, and Close cancels the dialog.
 */
using Classes;
using Forms.Properties;
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace Forms
{
    public partial class DataEditInfo : Form
    {
        // Interface
        private readonly PictureBoxX mPBXP = new PictureBoxX();
        private readonly PictureBoxX mPBXC = new PictureBoxX();
        // Objects Class Wide
        private readonly string mDB;
        /// <summary>
        /// Row key for both the SELECT and the UPDATE; it is fixed for the life of the dialog.
        /// </summary>
        private readonly string mID;

        public DataEditInfo(string db, string id)
        {
            // The designer wires TextChanged on the name and version boxes here, so any later
            // assignment to them already rebuilds the description.
            InitializeComponent();

            mDB = db;
            mID = id;
        }
        // Methods
        private void ProcessInfo()
        {
            // Runs from Load after the buttons exist; if no row matches mID, Rows is empty and
            // Rows[0] throws.
            using (SQLiteConnection sqlCon = new SQLiteConnection(DBInfo.DBConnection(mDB, "<DB_PASSWORD>")))
            {
                sqlCon.Open();

                using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                {
                    using (DataTable sqlDT = new DataTable())
                    {
                        sqlCmd.CommandText = "SELECT [dn], [dd], [dv] FROM [data] WHERE [idd] = @idd;";
                        sqlCmd.Parameters.AddWithValue("@idd", mID);
                        sqlCmd.ExecuteNonQuery();

                        using (SQLiteDataAdapter sqlAdp = new SQLiteDataAdapter(sqlCmd))
                        {
                            sqlAdp.Fill(sqlDT);
                        }

                        // Each assignment fires TXT_TextChanged for name and version, so the
                        // stored description set next is replaced once version loads. Example: dn
                        // "Alpha", dv "2" leaves txtDD showing "Alpha (v2)".
                        txtDN.Text = sqlDT.Rows[0]["dn"].ToString();
                        txtDD.Text = sqlDT.Rows[0]["dd"].ToString();
                        txtDV.Text = sqlDT.Rows[0]["dv"].ToString();
                    }
                }
            }
        }
        private bool ProcessDataInfo()
        {
            try
            {
                using (SQLiteConnection sqlCon = new SQLiteConnection(DBInfo.DBConnection(mDB, "<DB_PASSWORD>")))
                {
                    sqlCon.Open();

                    using (SQLiteCommand sqlCmd = new SQLiteCommand(sqlCon))
                    {
                        // Get Values
                        string valDN = txtDN.Text.Trim();

                        // An empty name or version returns false with no message, so the dialog
                        // simply stays open; the description check cannot fail after load because
                        // it always holds at least " (v)".
                        if (string.IsNullOrEmpty(valDN)) { return false; }

                        string valDD = txtDD.Text.Trim();

                        if (string.IsNullOrEmpty(valDD)) { return false; }

                        string valDV = txtDV.Text.Trim();

                        if (string.IsNullOrEmpty(valDV)) { return false; }

                        // Save to DB
                        using (SQLiteTransaction sqlTrn = sqlCon.BeginTransaction())
                        {
                            sqlCmd.CommandText = "UPDATE [data] SET [dn] = @dn, [dd] = @dd, " +
                                                 "[dv] = @dv WHERE [idd] = @idd;";
                            sqlCmd.Parameters.AddWithValue("@dn", valDN);
                            sqlCmd.Parameters.AddWithValue("@dd", valDD);
                            sqlCmd.Parameters.AddWithValue("@dv", valDV);
                            sqlCmd.Parameters.AddWithValue("@idd", mID);

                            sqlCmd.ExecuteNonQuery();

                            // If the update throws, the transaction is disposed without Commit and
                            // rolled back. The catch below then shows the error and returns false.
                            sqlTrn.Commit();
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                MsgBox.Show(this, e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Handles changes to both txtDN and txtDV, rebuilding the description as name plus version
        /// in brackets.
        /// </summary>
        private void TXT_TextChanged(object sender, EventArgs e)
        {
            txtDD.Text = txtDN.Text + " (v" + txtDV.Text + ")";
        }

        /* Load */

        private void LoadTXT()
        {
            // Gives the name box initial focus when the dialog opens.
            ActiveControl = txtDN;
        }
        private void LoadBTN()
        {
            // Button Process
            mPBXP.Click += mPBXP_Click;
            mPBXP.Image = Resources.Process;
            mPBXP.Margin = new Padding(0);
            mPBXP.SizeMode = PictureBoxSizeMode.CenterImage;
            mPBXP.Dock = DockStyle.Fill;

            ttInfo.SetToolTip(mPBXP, "Process");
            // Columns 2 and 3 of tlpBTN are the two 22-pixel slots to the right of the title
            // label.
            tlpBTN.Controls.Add(mPBXP, 2, 0);

            // Button Close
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
            tlpForm.DoubleBuffered(true);
            tlpBTN.DoubleBuffered(true);
            tlpInfo.DoubleBuffered(true);
            tlpDN.DoubleBuffered(true);
            tlpDD.DoubleBuffered(true);
        }

        private void DataEditInfo_Load(object sender, EventArgs e)
        {
            LoadBTN();
            LoadTLP();
            LoadTXT();

            ProcessInfo();
        }

        private void mPBXP_Click(object sender, EventArgs e)
        {
            // The dialog closes with OK only after a successful save. On failure it stays open,
            // showing the database error if there was one.
            if(ProcessDataInfo()) { DialogResult = DialogResult.OK; }
        }
        /// <summary>
        /// Setting DialogResult closes the form when it is shown with ShowDialog, and the caller
        /// sees Cancel.
        /// </summary>
        private void mPBXC_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel; 
        }
    }
}
