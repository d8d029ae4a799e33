/*
 * Shows the text in DFMInfo.MSG as a one-line modal message with a single Close image. If MSG is
 * null or empty when the form loads, the form closes itself at once with Cancel. Pressing Close
 * clears MSG and returns OK, so the same text is not shown again.
 */
namespace Forms
{
  using Classes;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  public class DataMessageInfo : Form
  {
    // Controls
    private IContainer components = null;
    private TableLayoutPanel tlpForm;
    private TableLayoutPanel tlpInfo;
    private Label lblInfo;
    private TableLayoutPanel tlpBTN;
    private ToolTip ttInfo;

    private PictureBoxX mPBXC = new PictureBoxX();

    /// <summary>
    /// Invoke runs the label update on the thread that owns the form's handle, so callers on other
    /// threads can use it too.
    /// </summary>
    private void StatusInfo(string info)
    {
      Invoke(new MethodInvoker(() =>
      {
        lblInfo.Text = info;
      }));
    }

    private void ProcessInfo()
    {
      if (!string.IsNullOrEmpty(DFMInfo.MSG))
      {
        StatusInfo(DFMInfo.MSG);
      }
      else
      {
        DialogResult = DialogResult.Cancel;
      }
    }

    private void LoadTLP()
    {
      // DoubleBuffered TableLayoutPanel

      tlpForm.DoubleBuffered(true);
      tlpBTN.DoubleBuffered(true);
      tlpInfo.DoubleBuffered(true);
    }

    private void mPBXC_Click(object sender, EventArgs e)
    {
      // Flag
      DFMInfo.MSG = null;

      // Dialog Result
      DialogResult = DialogResult.OK;
    }

    private void LoadBTN()
    {
      mPBXC.Click += mPBXC_Click;
      mPBXC.Image = Properties.Resources.Close;
      mPBXC.Margin = Padding.Empty;
      mPBXC.SizeMode = PictureBoxSizeMode.CenterImage;
      mPBXC.Dock = DockStyle.Fill;
      ttInfo.SetToolTip(mPBXC, "Close");
      tlpBTN.Controls.Add(mPBXC, 0, 0);
    }

    private void DataMessageInfo_Load(object sender, EventArgs e)
    {
      LoadBTN();
      LoadTLP();

      ProcessInfo();
    }

    /// <summary>
    /// width overrides the designer width of the whole form, not just its client area.
    /// </summary>
    public DataMessageInfo(int width = 402)
    {
      InitializeComponent();
      Width = width;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new Container();
      tlpForm = new TableLayoutPanel();
      tlpInfo = new TableLayoutPanel();
      tlpBTN = new TableLayoutPanel();
      lblInfo = new Label();
      ttInfo = new ToolTip(components);
      tlpForm.SuspendLayout();
      tlpInfo.SuspendLayout();
      SuspendLayout();

      // tlpForm
      tlpForm.ColumnCount = 1;
      tlpForm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlpForm.Controls.Add(tlpInfo, 0, 0);
      tlpForm.Dock = DockStyle.Fill;
      tlpForm.Location = new Point(0, 0);
      tlpForm.Margin = new Padding(0);
      tlpForm.Name = "tlpForm";
      tlpForm.RowCount = 1;
      tlpForm.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tlpForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
      tlpForm.Size = new Size(400, 46);
      tlpForm.TabIndex = 1;

      // tlpInfo
      tlpInfo.ColumnCount = 1;
      tlpInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlpInfo.Controls.Add(tlpBTN, 0, 1);
      tlpInfo.Controls.Add(lblInfo, 0, 0);
      tlpInfo.Dock = DockStyle.Fill;
      tlpInfo.Location = new Point(1, 1);
      tlpInfo.Margin = new Padding(1);
      tlpInfo.Name = "tlpInfo";
      tlpInfo.RowCount = 2;
      tlpInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      tlpInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
      tlpInfo.Size = new Size(398, 44);
      tlpInfo.TabIndex = 0;

      // tlpBTN
      tlpBTN.BackColor = SystemColors.Control;
      tlpBTN.ColumnCount = 1;
      tlpBTN.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      tlpBTN.Dock = DockStyle.Fill;
      tlpBTN.Location = new Point(1, 21);
      tlpBTN.Margin = new Padding(1);
      tlpBTN.Name = "tlpBTN";
      tlpBTN.RowCount = 1;
      tlpBTN.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tlpBTN.Size = new Size(396, 22);
      tlpBTN.TabIndex = 4;

      // lblInfo
      lblInfo.Dock = DockStyle.Fill;
      lblInfo.Location = new Point(3, 0);
      lblInfo.Name = "lblInfo";
      lblInfo.Size = new Size(392, 20);
      lblInfo.TabIndex = 2;
      lblInfo.TextAlign = ContentAlignment.MiddleCenter;
      lblInfo.UseMnemonic = false;

      // DataMessageInfo
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(400, 46);
      ControlBox = false;
      Controls.Add(tlpForm);
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      Name = "DataMessageInfo";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Load += DataMessageInfo_Load;
      tlpForm.ResumeLayout(false);
      tlpInfo.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
