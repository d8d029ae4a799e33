namespace Forms
{
    partial class DataEditInfo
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
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.tlpForm = new System.Windows.Forms.TableLayoutPanel();
            this.tlpBTN = new System.Windows.Forms.TableLayoutPanel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.tlpInfo = new System.Windows.Forms.TableLayoutPanel();
            this.tlpDC = new System.Windows.Forms.TableLayoutPanel();
            this.txtDV = new System.Windows.Forms.TextBox();
            this.lblDD = new System.Windows.Forms.Label();
            this.lblDN = new System.Windows.Forms.Label();
            this.tlpDN = new System.Windows.Forms.TableLayoutPanel();
            this.txtDN = new System.Windows.Forms.TextBox();
            this.tlpDD = new System.Windows.Forms.TableLayoutPanel();
            this.txtDD = new System.Windows.Forms.TextBox();
            this.lblDV = new System.Windows.Forms.Label();
            this.tlpForm.SuspendLayout();
            this.tlpBTN.SuspendLayout();
            this.tlpInfo.SuspendLayout();
            this.tlpDC.SuspendLayout();
            this.tlpDN.SuspendLayout();
            this.tlpDD.SuspendLayout();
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
            this.tlpForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.tlpForm.Size = new System.Drawing.Size(598, 70);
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
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblInfo.Location = new System.Drawing.Point(48, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(502, 20);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Data Edit Info";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpInfo
            // 
            this.tlpInfo.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.tlpInfo.ColumnCount = 2;
            this.tlpInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInfo.Controls.Add(this.tlpDC, 1, 4);
            this.tlpInfo.Controls.Add(this.lblDD, 0, 2);
            this.tlpInfo.Controls.Add(this.lblDN, 0, 0);
            this.tlpInfo.Controls.Add(this.tlpDN, 1, 0);
            this.tlpInfo.Controls.Add(this.tlpDD, 1, 2);
            this.tlpInfo.Controls.Add(this.lblDV, 0, 4);
            this.tlpInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpInfo.Location = new System.Drawing.Point(0, 21);
            this.tlpInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tlpInfo.Name = "tlpInfo";
            this.tlpInfo.RowCount = 5;
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpInfo.Size = new System.Drawing.Size(598, 49);
            this.tlpInfo.TabIndex = 38;
            // 
            // tlpDC
            // 
            this.tlpDC.BackColor = System.Drawing.SystemColors.Window;
            this.tlpDC.ColumnCount = 2;
            this.tlpDC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tlpDC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDC.Controls.Add(this.txtDV, 1, 1);
            this.tlpDC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDC.Location = new System.Drawing.Point(80, 32);
            this.tlpDC.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDC.Name = "tlpDC";
            this.tlpDC.RowCount = 2;
            this.tlpDC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpDC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDC.Size = new System.Drawing.Size(518, 17);
            this.tlpDC.TabIndex = 58;
            // 
            // txtDV
            // 
            this.txtDV.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDV.Location = new System.Drawing.Point(2, 1);
            this.txtDV.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.txtDV.Name = "txtDV";
            this.txtDV.Size = new System.Drawing.Size(516, 13);
            this.txtDV.TabIndex = 3;
            this.txtDV.TextChanged += new System.EventHandler(this.TXT_TextChanged);
            // 
            // lblDD
            // 
            this.lblDD.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblDD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDD.Location = new System.Drawing.Point(0, 16);
            this.lblDD.Margin = new System.Windows.Forms.Padding(0);
            this.lblDD.Name = "lblDD";
            this.lblDD.Size = new System.Drawing.Size(80, 15);
            this.lblDD.TabIndex = 38;
            this.lblDD.Text = "Description:";
            this.lblDD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDN
            // 
            this.lblDN.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblDN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDN.Location = new System.Drawing.Point(0, 0);
            this.lblDN.Margin = new System.Windows.Forms.Padding(0);
            this.lblDN.Name = "lblDN";
            this.lblDN.Size = new System.Drawing.Size(80, 15);
            this.lblDN.TabIndex = 37;
            this.lblDN.Text = "Name:";
            this.lblDN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tlpDN
            // 
            this.tlpDN.BackColor = System.Drawing.SystemColors.Window;
            this.tlpDN.ColumnCount = 2;
            this.tlpDN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tlpDN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDN.Controls.Add(this.txtDN, 1, 1);
            this.tlpDN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDN.Location = new System.Drawing.Point(80, 0);
            this.tlpDN.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDN.Name = "tlpDN";
            this.tlpDN.RowCount = 2;
            this.tlpDN.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpDN.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDN.Size = new System.Drawing.Size(518, 15);
            this.tlpDN.TabIndex = 59;
            // 
            // txtDN
            // 
            this.txtDN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDN.Location = new System.Drawing.Point(2, 1);
            this.txtDN.Margin = new System.Windows.Forms.Padding(0);
            this.txtDN.Name = "txtDN";
            this.txtDN.Size = new System.Drawing.Size(516, 13);
            this.txtDN.TabIndex = 1;
            this.txtDN.TextChanged += new System.EventHandler(this.TXT_TextChanged);
            // 
            // tlpDD
            // 
            this.tlpDD.BackColor = System.Drawing.SystemColors.Window;
            this.tlpDD.ColumnCount = 2;
            this.tlpDD.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tlpDD.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDD.Controls.Add(this.txtDD, 1, 1);
            this.tlpDD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDD.Location = new System.Drawing.Point(80, 16);
            this.tlpDD.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDD.Name = "tlpDD";
            this.tlpDD.RowCount = 2;
            this.tlpDD.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpDD.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDD.Size = new System.Drawing.Size(518, 15);
            this.tlpDD.TabIndex = 57;
            // 
            // txtDD
            // 
            this.txtDD.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDD.Enabled = false;
            this.txtDD.Location = new System.Drawing.Point(2, 1);
            this.txtDD.Margin = new System.Windows.Forms.Padding(0);
            this.txtDD.Name = "txtDD";
            this.txtDD.Size = new System.Drawing.Size(516, 13);
            this.txtDD.TabIndex = 2;
            // 
            // lblDV
            // 
            this.lblDV.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblDV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDV.Location = new System.Drawing.Point(0, 32);
            this.lblDV.Margin = new System.Windows.Forms.Padding(0);
            this.lblDV.Name = "lblDV";
            this.lblDV.Size = new System.Drawing.Size(80, 17);
            this.lblDV.TabIndex = 43;
            this.lblDV.Text = "Version:";
            this.lblDV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DataEditInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 70);
            this.ControlBox = false;
            this.Controls.Add(this.tlpForm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DataEditInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.DataEditInfo_Load);
            this.tlpForm.ResumeLayout(false);
            this.tlpBTN.ResumeLayout(false);
            this.tlpInfo.ResumeLayout(false);
            this.tlpDC.ResumeLayout(false);
            this.tlpDC.PerformLayout();
            this.tlpDN.ResumeLayout(false);
            this.tlpDN.PerformLayout();
            this.tlpDD.ResumeLayout(false);
            this.tlpDD.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolTip ttInfo;
        private System.Windows.Forms.TableLayoutPanel tlpForm;
        private System.Windows.Forms.TableLayoutPanel tlpBTN;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.TextBox txtDN;
        private System.Windows.Forms.TextBox txtDV;
        private System.Windows.Forms.TextBox txtDD;
        private System.Windows.Forms.TableLayoutPanel tlpInfo;
        private System.Windows.Forms.Label lblDV;
        private System.Windows.Forms.Label lblDD;
        private System.Windows.Forms.Label lblDN;
        private System.Windows.Forms.TableLayoutPanel tlpDD;
        private System.Windows.Forms.TableLayoutPanel tlpDN;
        private System.Windows.Forms.TableLayoutPanel tlpDC;
    }
}
