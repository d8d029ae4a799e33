namespace Forms
{
    partial class DataListSave
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDS = new System.Windows.Forms.Label();
            this.lblDT = new System.Windows.Forms.Label();
            this.tlpInfo = new System.Windows.Forms.TableLayoutPanel();
            this.tlpAS = new System.Windows.Forms.TableLayoutPanel();
            this.lblDSF = new System.Windows.Forms.Label();
            this.lblDAF = new System.Windows.Forms.Label();
            this.tlpDS = new System.Windows.Forms.TableLayoutPanel();
            this.cboDS = new System.Windows.Forms.ComboBox();
            this.tlpSA = new System.Windows.Forms.TableLayoutPanel();
            this.chkSDI = new System.Windows.Forms.CheckBox();
            this.chkSDA = new System.Windows.Forms.CheckBox();
            this.chkSDR = new System.Windows.Forms.CheckBox();
            this.chkSDD = new System.Windows.Forms.CheckBox();
            this.tlpDT = new System.Windows.Forms.TableLayoutPanel();
            this.cboDT = new System.Windows.Forms.ComboBox();
            this.lblDP = new System.Windows.Forms.Label();
            this.tlpSU = new System.Windows.Forms.TableLayoutPanel();
            this.chkSUI = new System.Windows.Forms.CheckBox();
            this.chkSUA = new System.Windows.Forms.CheckBox();
            this.chkSUR = new System.Windows.Forms.CheckBox();
            this.chkSUD = new System.Windows.Forms.CheckBox();
            this.tlpSR = new System.Windows.Forms.TableLayoutPanel();
            this.chkSRI = new System.Windows.Forms.CheckBox();
            this.chkSRA = new System.Windows.Forms.CheckBox();
            this.chkSRR = new System.Windows.Forms.CheckBox();
            this.chkSRD = new System.Windows.Forms.CheckBox();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
            this.tlpBTN = new System.Windows.Forms.TableLayoutPanel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.tlpData = new System.Windows.Forms.TableLayoutPanel();
            this.fbdInfo = new System.Windows.Forms.FolderBrowserDialog();
            this.lblDAS = new System.Windows.Forms.Label();
            this.tlpInfo.SuspendLayout();
            this.tlpAS.SuspendLayout();
            this.tlpDS.SuspendLayout();
            this.tlpSA.SuspendLayout();
            this.tlpDT.SuspendLayout();
            this.tlpSU.SuspendLayout();
            this.tlpSR.SuspendLayout();
            this.tlpForm.SuspendLayout();
            this.tlpBTN.SuspendLayout();
            this.tlpData.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDS
            // 
            this.lblDS.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblDS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDS.Location = new System.Drawing.Point(1, 1);
            this.lblDS.Margin = new System.Windows.Forms.Padding(1, 1, 0, 2);
            this.lblDS.Name = "lblDS";
            this.lblDS.Size = new System.Drawing.Size(79, 20);
            this.lblDS.TabIndex = 9;
            this.lblDS.Text = "Data Source:";
            this.lblDS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDT
            // 
            this.lblDT.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblDT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDT.Location = new System.Drawing.Point(1, 1);
            this.lblDT.Margin = new System.Windows.Forms.Padding(1, 1, 0, 2);
            this.lblDT.Name = "lblDT";
            this.lblDT.Size = new System.Drawing.Size(79, 20);
            this.lblDT.TabIndex = 6;
            this.lblDT.Text = "Data Target:";
            this.lblDT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlpInfo
            // 
            this.tlpInfo.BackColor = System.Drawing.SystemColors.ControlDark;
            this.tlpInfo.ColumnCount = 1;
            this.tlpInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInfo.Controls.Add(this.tlpAS, 0, 14);
            this.tlpInfo.Controls.Add(this.lblDAF, 0, 12);
            this.tlpInfo.Controls.Add(this.tlpDS, 0, 0);
            this.tlpInfo.Controls.Add(this.tlpSA, 0, 6);
            this.tlpInfo.Controls.Add(this.tlpDT, 0, 2);
            this.tlpInfo.Controls.Add(this.lblDP, 0, 4);
            this.tlpInfo.Controls.Add(this.tlpSU, 0, 8);
            this.tlpInfo.Controls.Add(this.tlpSR, 0, 10);
            this.tlpInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpInfo.Location = new System.Drawing.Point(0, 0);
            this.tlpInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tlpInfo.Name = "tlpInfo";
            this.tlpInfo.RowCount = 15;
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tlpInfo.Size = new System.Drawing.Size(598, 159);
            this.tlpInfo.TabIndex = 12;
            // 
            // tlpAS
            // 
            this.tlpAS.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tlpAS.ColumnCount = 2;
            this.tlpAS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpAS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAS.Controls.Add(this.lblDAS, 0, 0);
            this.tlpAS.Controls.Add(this.lblDSF, 1, 0);
            this.tlpAS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAS.Location = new System.Drawing.Point(0, 140);
            this.tlpAS.Margin = new System.Windows.Forms.Padding(0);
            this.tlpAS.Name = "tlpAS";
            this.tlpAS.RowCount = 1;
            this.tlpAS.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAS.Size = new System.Drawing.Size(598, 19);
            this.tlpAS.TabIndex = 40;
            // 
            // lblDSF
            // 
            this.lblDSF.BackColor = System.Drawing.SystemColors.Window;
            this.lblDSF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDSF.Location = new System.Drawing.Point(80, 1);
            this.lblDSF.Margin = new System.Windows.Forms.Padding(0, 1, 1, 1);
            this.lblDSF.Name = "lblDSF";
            this.lblDSF.Size = new System.Drawing.Size(517, 17);
            this.lblDSF.TabIndex = 0;
            this.lblDSF.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDSF.UseMnemonic = false;
            this.lblDSF.Click += new System.EventHandler(this.lblDSF_Click);
            this.lblDSF.Paint += new System.Windows.Forms.PaintEventHandler(this.LBL_Paint);
            // 
            // lblDAF
            // 
            this.lblDAF.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.lblDAF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDAF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDAF.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblDAF.Location = new System.Drawing.Point(0, 124);
            this.lblDAF.Margin = new System.Windows.Forms.Padding(0);
            this.lblDAF.Name = "lblDAF";
            this.lblDAF.Size = new System.Drawing.Size(598, 15);
            this.lblDAF.TabIndex = 39;
            this.lblDAF.Text = "Data Save Folder";
            this.lblDAF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpDS
            // 
            this.tlpDS.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tlpDS.ColumnCount = 2;
            this.tlpDS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpDS.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDS.Controls.Add(this.cboDS, 1, 0);
            this.tlpDS.Controls.Add(this.lblDS, 0, 0);
            this.tlpDS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDS.Location = new System.Drawing.Point(0, 0);
            this.tlpDS.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDS.Name = "tlpDS";
            this.tlpDS.RowCount = 1;
            this.tlpDS.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDS.Size = new System.Drawing.Size(598, 23);
            this.tlpDS.TabIndex = 9;
            // 
            // cboDS
            // 
            this.cboDS.BackColor = System.Drawing.SystemColors.Window;
            this.cboDS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboDS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDS.FormattingEnabled = true;
            this.cboDS.IntegralHeight = false;
            this.cboDS.Location = new System.Drawing.Point(80, 1);
            this.cboDS.Margin = new System.Windows.Forms.Padding(0, 1, 1, 1);
            this.cboDS.Name = "cboDS";
            this.cboDS.Size = new System.Drawing.Size(517, 21);
            this.cboDS.TabIndex = 10;
            this.cboDS.SelectionChangeCommitted += new System.EventHandler(this.cboDS_SelectionChangeCommitted);
            // 
            // tlpSA
            // 
            this.tlpSA.BackColor = System.Drawing.SystemColors.Control;
            this.tlpSA.ColumnCount = 4;
            this.tlpSA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tlpSA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tlpSA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tlpSA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.99813F));
            this.tlpSA.Controls.Add(this.chkSDI, 3, 0);
            this.tlpSA.Controls.Add(this.chkSDA, 0, 0);
            this.tlpSA.Controls.Add(this.chkSDR, 1, 0);
            this.tlpSA.Controls.Add(this.chkSDD, 2, 0);
            this.tlpSA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSA.Location = new System.Drawing.Point(0, 64);
            this.tlpSA.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSA.Name = "tlpSA";
            this.tlpSA.RowCount = 1;
            this.tlpSA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSA.Size = new System.Drawing.Size(598, 19);
            this.tlpSA.TabIndex = 7;
            // 
            // chkSDI
            // 
            this.chkSDI.AutoSize = true;
            this.chkSDI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSDI.Location = new System.Drawing.Point(450, 1);
            this.chkSDI.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.chkSDI.Name = "chkSDI";
            this.chkSDI.Size = new System.Drawing.Size(148, 18);
            this.chkSDI.TabIndex = 0;
            this.chkSDI.Text = "Data Info";
            this.chkSDI.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkSDI.UseMnemonic = false;
            this.chkSDI.UseVisualStyleBackColor = true;
            this.chkSDI.Click += new System.EventHandler(this.CHK_Click);
            // 
            // chkSDA
            // 
            this.chkSDA.AutoSize = true;
            this.chkSDA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSDA.Location = new System.Drawing.Point(3, 1);
            this.chkSDA.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.chkSDA.Name = "chkSDA";
            this.chkSDA.Size = new System.Drawing.Size(146, 18);
            this.chkSDA.TabIndex = 0;
            this.chkSDA.Text = "ROMs + CHDs";
            this.chkSDA.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkSDA.UseMnemonic = false;
            this.chkSDA.UseVisualStyleBackColor = true;
            this.chkSDA.Click += new System.EventHandler(this.CHK_Click);
            // 
            // chkSDR
            // 
            this.chkSDR.AutoSize = true;
            this.chkSDR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSDR.Location = new System.Drawing.Point(152, 1);
            this.chkSDR.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.chkSDR.Name = "chkSDR";
            this.chkSDR.Size = new System.Drawing.Size(146, 18);
            this.chkSDR.TabIndex = 1;
            this.chkSDR.Text = "ROMs";
            this.chkSDR.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkSDR.UseVisualStyleBackColor = true;
            this.chkSDR.Click += new System.EventHandler(this.CHK_Click);
            // 
            // chkSDD
            // 
            this.chkSDD.AutoSize = true;
            this.chkSDD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSDD.Location = new System.Drawing.Point(301, 1);
            this.chkSDD.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.chkSDD.Name = "chkSDD";
            this.chkSDD.Size = new System.Drawing.Size(146, 18);
            this.chkSDD.TabIndex = 2;
            this.chkSDD.Text = "CHDs";
            this.chkSDD.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkSDD.UseVisualStyleBackColor = true;
            this.chkSDD.Click += new System.EventHandler(this.CHK_Click);
            // 
            // tlpDT
            // 
            this.tlpDT.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tlpDT.ColumnCount = 2;
            this.tlpDT.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpDT.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDT.Controls.Add(this.cboDT, 1, 0);
            this.tlpDT.Controls.Add(this.lblDT, 0, 0);
            this.tlpDT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDT.Location = new System.Drawing.Point(0, 24);
            this.tlpDT.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDT.Name = "tlpDT";
            this.tlpDT.RowCount = 1;
            this.tlpDT.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDT.Size = new System.Drawing.Size(598, 23);
            this.tlpDT.TabIndex = 10;
            // 
            // cboDT
            // 
            this.cboDT.BackColor = System.Drawing.SystemColors.Window;
            this.cboDT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboDT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDT.FormattingEnabled = true;
            this.cboDT.IntegralHeight = false;
            this.cboDT.Location = new System.Drawing.Point(80, 1);
            this.cboDT.Margin = new System.Windows.Forms.Padding(0, 1, 1, 1);
            this.cboDT.Name = "cboDT";
            this.cboDT.Size = new System.Drawing.Size(517, 21);
            this.cboDT.TabIndex = 1;
            this.cboDT.SelectionChangeCommitted += new System.EventHandler(this.cboDT_SelectionChangeCommitted);
            // 
            // lblDP
            // 
            this.lblDP.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.lblDP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblDP.Location = new System.Drawing.Point(0, 48);
            this.lblDP.Margin = new System.Windows.Forms.Padding(0);
            this.lblDP.Name = "lblDP";
            this.lblDP.Size = new System.Drawing.Size(598, 15);
            this.lblDP.TabIndex = 36;
            this.lblDP.Text = "Data Process";
            this.lblDP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpSU
            // 
            this.tlpSU.BackColor = System.Drawing.SystemColors.Control;
            this.tlpSU.ColumnCount = 4;
            this.tlpSU.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tlpSU.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tlpSU.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tlpSU.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.99813F));
            this.tlpSU.Controls.Add(this.chkSUI, 3, 0);
            this.tlpSU.Controls.Add(this.chkSUA, 0, 0);
            this.tlpSU.Controls.Add(this.chkSUR, 1, 0);
            this.tlpSU.Controls.Add(this.chkSUD, 2, 0);
            this.tlpSU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSU.Location = new System.Drawing.Point(0, 84);
            this.tlpSU.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSU.Name = "tlpSU";
            this.tlpSU.RowCount = 1;
            this.tlpSU.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSU.Size = new System.Drawing.Size(598, 19);
            this.tlpSU.TabIndex = 37;
            // 
            // chkSUI
            // 
            this.chkSUI.AutoSize = true;
            this.chkSUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSUI.Location = new System.Drawing.Point(450, 1);
            this.chkSUI.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.chkSUI.Name = "chkSUI";
            this.chkSUI.Size = new System.Drawing.Size(148, 18);
            this.chkSUI.TabIndex = 1;
            this.chkSUI.Text = "Update Data Info";
            this.chkSUI.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkSUI.UseVisualStyleBackColor = true;
            this.chkSUI.Click += new System.EventHandler(this.CHK_Click);
            // 
            // chkSUA
            // 
            this.chkSUA.AutoSize = true;
            this.chkSUA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSUA.Location = new System.Drawing.Point(3, 1);
            this.chkSUA.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.chkSUA.Name = "chkSUA";
            this.chkSUA.Size = new System.Drawing.Size(146, 18);
            this.chkSUA.TabIndex = 0;
            this.chkSUA.Text = "Update ROMs + CHDs";
            this.chkSUA.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkSUA.UseMnemonic = false;
            this.chkSUA.UseVisualStyleBackColor = true;
            this.chkSUA.Click += new System.EventHandler(this.CHK_Click);
            // 
            // chkSUR
            // 
            this.chkSUR.AutoSize = true;
            this.chkSUR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSUR.Location = new System.Drawing.Point(152, 1);
            this.chkSUR.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.chkSUR.Name = "chkSUR";
            this.chkSUR.Size = new System.Drawing.Size(146, 18);
            this.chkSUR.TabIndex = 1;
            this.chkSUR.Text = "Update ROMs";
            this.chkSUR.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkSUR.UseVisualStyleBackColor = true;
            this.chkSUR.Click += new System.EventHandler(this.CHK_Click);
            // 
            // chkSUD
            // 
            this.chkSUD.AutoSize = true;
            this.chkSUD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSUD.Location = new System.Drawing.Point(301, 1);
            this.chkSUD.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.chkSUD.Name = "chkSUD";
            this.chkSUD.Size = new System.Drawing.Size(146, 18);
            this.chkSUD.TabIndex = 2;
            this.chkSUD.Text = "Update CHDs";
            this.chkSUD.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkSUD.UseVisualStyleBackColor = true;
            this.chkSUD.Click += new System.EventHandler(this.CHK_Click);
            // 
            // tlpSR
            // 
            this.tlpSR.BackColor = System.Drawing.SystemColors.Control;
            this.tlpSR.ColumnCount = 4;
            this.tlpSR.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tlpSR.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tlpSR.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tlpSR.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.99813F));
            this.tlpSR.Controls.Add(this.chkSRI, 3, 0);
            this.tlpSR.Controls.Add(this.chkSRA, 0, 0);
            this.tlpSR.Controls.Add(this.chkSRR, 1, 0);
            this.tlpSR.Controls.Add(this.chkSRD, 2, 0);
            this.tlpSR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSR.Location = new System.Drawing.Point(0, 104);
            this.tlpSR.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSR.Name = "tlpSR";
            this.tlpSR.RowCount = 1;
            this.tlpSR.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSR.Size = new System.Drawing.Size(598, 19);
            this.tlpSR.TabIndex = 38;
            // 
            // chkSRI
            // 
            this.chkSRI.AutoSize = true;
            this.chkSRI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSRI.Location = new System.Drawing.Point(450, 1);
            this.chkSRI.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.chkSRI.Name = "chkSRI";
            this.chkSRI.Size = new System.Drawing.Size(148, 18);
            this.chkSRI.TabIndex = 2;
            this.chkSRI.Text = "Rollback Data Info";
            this.chkSRI.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkSRI.UseVisualStyleBackColor = true;
            this.chkSRI.Click += new System.EventHandler(this.CHK_Click);
            // 
            // chkSRA
            // 
            this.chkSRA.AutoSize = true;
            this.chkSRA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSRA.Location = new System.Drawing.Point(3, 1);
            this.chkSRA.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.chkSRA.Name = "chkSRA";
            this.chkSRA.Size = new System.Drawing.Size(146, 18);
            this.chkSRA.TabIndex = 0;
            this.chkSRA.Text = "Rollback ROMs + CHDs";
            this.chkSRA.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkSRA.UseMnemonic = false;
            this.chkSRA.UseVisualStyleBackColor = true;
            this.chkSRA.Click += new System.EventHandler(this.CHK_Click);
            // 
            // chkSRR
            // 
            this.chkSRR.AutoSize = true;
            this.chkSRR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSRR.Location = new System.Drawing.Point(152, 1);
            this.chkSRR.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.chkSRR.Name = "chkSRR";
            this.chkSRR.Size = new System.Drawing.Size(146, 18);
            this.chkSRR.TabIndex = 1;
            this.chkSRR.Text = "Rollback ROMs";
            this.chkSRR.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkSRR.UseVisualStyleBackColor = true;
            this.chkSRR.Click += new System.EventHandler(this.CHK_Click);
            // 
            // chkSRD
            // 
            this.chkSRD.AutoSize = true;
            this.chkSRD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSRD.Location = new System.Drawing.Point(301, 1);
            this.chkSRD.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.chkSRD.Name = "chkSRD";
            this.chkSRD.Size = new System.Drawing.Size(146, 18);
            this.chkSRD.TabIndex = 2;
            this.chkSRD.Text = "Rollback CHDs";
            this.chkSRD.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkSRD.UseVisualStyleBackColor = true;
            this.chkSRD.Click += new System.EventHandler(this.CHK_Click);
            // 
            // tlpForm
            // 
            this.tlpForm.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tlpForm.ColumnCount = 1;
            this.tlpForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.Controls.Add(this.tlpBTN, 0, 0);
            this.tlpForm.Controls.Add(this.tlpData, 0, 2);
            this.tlpForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpForm.Location = new System.Drawing.Point(0, 0);
            this.tlpForm.Margin = new System.Windows.Forms.Padding(0);
            this.tlpForm.Name = "tlpForm";
            this.tlpForm.RowCount = 3;
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpForm.Size = new System.Drawing.Size(598, 180);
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
            this.tlpBTN.Size = new System.Drawing.Size(598, 20);
            this.tlpBTN.TabIndex = 2;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblInfo.Location = new System.Drawing.Point(45, 0);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(508, 20);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Save Data Info";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpData
            // 
            this.tlpData.BackColor = System.Drawing.SystemColors.Control;
            this.tlpData.ColumnCount = 1;
            this.tlpData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpData.Controls.Add(this.tlpInfo, 0, 0);
            this.tlpData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpData.Location = new System.Drawing.Point(0, 21);
            this.tlpData.Margin = new System.Windows.Forms.Padding(0);
            this.tlpData.Name = "tlpData";
            this.tlpData.RowCount = 1;
            this.tlpData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.tlpData.Size = new System.Drawing.Size(598, 159);
            this.tlpData.TabIndex = 13;
            // 
            // lblDAS
            // 
            this.lblDAS.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblDAS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDAS.Location = new System.Drawing.Point(1, 1);
            this.lblDAS.Margin = new System.Windows.Forms.Padding(1, 1, 0, 2);
            this.lblDAS.Name = "lblDAS";
            this.lblDAS.Size = new System.Drawing.Size(79, 16);
            this.lblDAS.TabIndex = 7;
            this.lblDAS.Text = "Auto Save:";
            this.lblDAS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DataListSave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 180);
            this.ControlBox = false;
            this.Controls.Add(this.tlpForm);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DataListSave";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.DataListSave_Load);
            this.tlpInfo.ResumeLayout(false);
            this.tlpAS.ResumeLayout(false);
            this.tlpDS.ResumeLayout(false);
            this.tlpSA.ResumeLayout(false);
            this.tlpSA.PerformLayout();
            this.tlpDT.ResumeLayout(false);
            this.tlpSU.ResumeLayout(false);
            this.tlpSU.PerformLayout();
            this.tlpSR.ResumeLayout(false);
            this.tlpSR.PerformLayout();
            this.tlpForm.ResumeLayout(false);
            this.tlpBTN.ResumeLayout(false);
            this.tlpData.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cboDT;
        private System.Windows.Forms.Label lblDT;
        private System.Windows.Forms.ToolTip ttInfo;
        private System.Windows.Forms.TableLayoutPanel tlpForm;
        private System.Windows.Forms.TableLayoutPanel tlpBTN;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblDS;
        private System.Windows.Forms.ComboBox cboDS;
        private System.Windows.Forms.TableLayoutPanel tlpInfo;
        private System.Windows.Forms.TableLayoutPanel tlpDS;
        private System.Windows.Forms.TableLayoutPanel tlpDT;
        private System.Windows.Forms.TableLayoutPanel tlpData;
        private System.Windows.Forms.TableLayoutPanel tlpSA;
        private System.Windows.Forms.CheckBox chkSDA;
        private System.Windows.Forms.CheckBox chkSDR;
        private System.Windows.Forms.CheckBox chkSDD;
        private System.Windows.Forms.Label lblDP;
        private System.Windows.Forms.TableLayoutPanel tlpSU;
        private System.Windows.Forms.CheckBox chkSUA;
        private System.Windows.Forms.CheckBox chkSUR;
        private System.Windows.Forms.CheckBox chkSUD;
        private System.Windows.Forms.TableLayoutPanel tlpSR;
        private System.Windows.Forms.CheckBox chkSRA;
        private System.Windows.Forms.CheckBox chkSRR;
        private System.Windows.Forms.CheckBox chkSRD;
        private System.Windows.Forms.Label lblDAF;
        private System.Windows.Forms.TableLayoutPanel tlpAS;
        private System.Windows.Forms.Label lblDSF;
        private System.Windows.Forms.FolderBrowserDialog fbdInfo;
        private System.Windows.Forms.CheckBox chkSDI;
        private System.Windows.Forms.CheckBox chkSUI;
        private System.Windows.Forms.CheckBox chkSRI;
        private System.Windows.Forms.Label lblDAS;
    }
}
