using System;
using System.Windows.Forms;

using Classes;

namespace Forms
{
    public class DataAbout : Form
    {
        /// <summary>
        /// Created outside InitializeComponent, so LoadBTN has to run after it: LoadBTN also uses
        /// ttInfo and tlpBTN, which the designer code creates.
        /// </summary>
        private Classes.PictureBoxX mPBXC = new Classes.PictureBoxX();
        private ToolTip ttInfo;
        private TableLayoutPanel tlpForm;
        private TableLayoutPanel tlpBTN;
        private Label lblInfo;
        private TableLayoutPanel tlpDI;
        private Label lblDI;
        private Label lblCI;
        private Label lblNI;
        private Label lblV;
        private Label lblC;
        private Label lblD;


        private void mPBXC_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void LoadBTN()
        {
            mPBXC.Click += new EventHandler(mPBXC_Click);
            mPBXC.Image = Forms.Properties.Resources.DFC32;
            mPBXC.Margin = new Padding(0);
            mPBXC.SizeMode = PictureBoxSizeMode.CenterImage;
            mPBXC.Dock = DockStyle.Fill;
            ttInfo.SetToolTip(mPBXC, "Close");
            // Column 2 is the 42-pixel column of tlpBTN. Column 1 is a 1-pixel gap and column 0
            // holds the title label.
            tlpBTN.Controls.Add(mPBXC, 2, 0);
        }

        private void LoadTLP()
        {
            tlpBTN.DoubleBuffered(true);
            tlpForm.DoubleBuffered(true);
        }

        private void LoadDFM()
        {
            // Read from the application's product version at run time, not stored in the form.
            lblV.Text = Application.ProductVersion;
            lblC.Text = "2024 © RALDAVIK";
            lblD.Text = "Thanks Tester One and Tester Two for beta testing!";
        }

        public DataAbout()
        {
            InitializeComponent();
            LoadTLP();
            LoadBTN();
            LoadDFM();
        }

        // Form Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
            this.tlpDI = new System.Windows.Forms.TableLayoutPanel();
            this.lblDI = new System.Windows.Forms.Label();
            this.lblCI = new System.Windows.Forms.Label();
            this.lblNI = new System.Windows.Forms.Label();
            this.lblV = new System.Windows.Forms.Label();
            this.lblC = new System.Windows.Forms.Label();
            this.lblD = new System.Windows.Forms.Label();
            this.tlpBTN = new System.Windows.Forms.TableLayoutPanel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.tlpForm.SuspendLayout();
            this.tlpDI.SuspendLayout();
            this.tlpBTN.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpForm
            // 
            this.tlpForm.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tlpForm.ColumnCount = 1;
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Controls.Add(this.tlpDI, 0, 2);
            this.tlpForm.Controls.Add(this.tlpBTN, 0, 0);
            this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpForm.Location = new System.Drawing.Point(0, 0);
            this.tlpForm.Margin = new System.Windows.Forms.Padding(0);
            this.tlpForm.Name = "tlpForm";
            this.tlpForm.RowCount = 3;
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Size = new System.Drawing.Size(320, 88);
            this.tlpForm.TabIndex = 1;
            // 
            // tlpDI
            // 
            this.tlpDI.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.tlpDI.ColumnCount = 2;
            this.tlpDI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpDI.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDI.Controls.Add(this.lblDI, 0, 4);
            this.tlpDI.Controls.Add(this.lblCI, 0, 2);
            this.tlpDI.Controls.Add(this.lblNI, 0, 0);
            this.tlpDI.Controls.Add(this.lblV, 1, 0);
            this.tlpDI.Controls.Add(this.lblC, 1, 2);
            this.tlpDI.Controls.Add(this.lblD, 1, 4);
            this.tlpDI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDI.Location = new System.Drawing.Point(0, 41);
            this.tlpDI.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDI.Name = "tlpDI";
            this.tlpDI.RowCount = 6;
            this.tlpDI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlpDI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpDI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlpDI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpDI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlpDI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpDI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDI.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDI.Size = new System.Drawing.Size(320, 47);
            this.tlpDI.TabIndex = 38;
            // 
            // lblDI
            // 
            this.lblDI.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblDI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDI.Location = new System.Drawing.Point(0, 32);
            this.lblDI.Margin = new System.Windows.Forms.Padding(0);
            this.lblDI.Name = "lblDI";
            this.lblDI.Size = new System.Drawing.Size(80, 15);
            this.lblDI.TabIndex = 48;
            this.lblDI.Text = "Credits:";
            this.lblDI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCI
            // 
            this.lblCI.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblCI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCI.Location = new System.Drawing.Point(0, 16);
            this.lblCI.Margin = new System.Windows.Forms.Padding(0);
            this.lblCI.Name = "lblCI";
            this.lblCI.Size = new System.Drawing.Size(80, 15);
            this.lblCI.TabIndex = 38;
            this.lblCI.Text = "Copyright:";
            this.lblCI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNI
            // 
            this.lblNI.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblNI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNI.Location = new System.Drawing.Point(0, 0);
            this.lblNI.Margin = new System.Windows.Forms.Padding(0);
            this.lblNI.Name = "lblNI";
            this.lblNI.Size = new System.Drawing.Size(80, 15);
            this.lblNI.TabIndex = 37;
            this.lblNI.Text = "Version:";
            this.lblNI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblV
            // 
            this.lblV.BackColor = System.Drawing.SystemColors.Window;
            this.lblV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblV.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblV.Location = new System.Drawing.Point(80, 0);
            this.lblV.Margin = new System.Windows.Forms.Padding(0);
            this.lblV.Name = "lblV";
            this.lblV.Size = new System.Drawing.Size(240, 15);
            this.lblV.TabIndex = 33;
            this.lblV.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblC
            // 
            this.lblC.BackColor = System.Drawing.SystemColors.Window;
            this.lblC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblC.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblC.Location = new System.Drawing.Point(80, 16);
            this.lblC.Margin = new System.Windows.Forms.Padding(0);
            this.lblC.Name = "lblC";
            this.lblC.Size = new System.Drawing.Size(240, 15);
            this.lblC.TabIndex = 40;
            this.lblC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblD
            // 
            this.lblD.BackColor = System.Drawing.SystemColors.Window;
            this.lblD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblD.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblD.Location = new System.Drawing.Point(80, 32);
            this.lblD.Margin = new System.Windows.Forms.Padding(0);
            this.lblD.Name = "lblD";
            this.lblD.Size = new System.Drawing.Size(240, 15);
            this.lblD.TabIndex = 57;
            this.lblD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpBTN
            // 
            this.tlpBTN.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.tlpBTN.ColumnCount = 3;
            this.tlpBTN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBTN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpBTN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tlpBTN.Controls.Add(this.lblInfo, 0, 0);
            this.tlpBTN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBTN.Location = new System.Drawing.Point(0, 0);
            this.tlpBTN.Margin = new System.Windows.Forms.Padding(0);
            this.tlpBTN.Name = "tlpBTN";
            this.tlpBTN.RowCount = 1;
            this.tlpBTN.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBTN.Size = new System.Drawing.Size(320, 40);
            this.tlpBTN.TabIndex = 2;
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblInfo.Location = new System.Drawing.Point(3, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(271, 40);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Data File Creator";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DataAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 88);
            this.ControlBox = false;
            this.Controls.Add(this.tlpForm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DataAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.tlpForm.ResumeLayout(false);
            this.tlpDI.ResumeLayout(false);
            this.tlpBTN.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
