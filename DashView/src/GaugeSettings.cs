/*
 * Shows a dialog for editing one RoundGauge's minimum, maximum, low-warning and high-warning
 * values. The constructor fills four text boxes from the gauge it is given, and the Closed handler
 * writes the parsed text back into that same gauge object. There is no separate accept button.
 * Closing the dialog in any way other than the Cancel button applies the edits; Cancel sets
 * m_Cancelled before closing so that Closed leaves the gauge untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DashView
{
	public class GaugeSettings : Form
	{
		private System.Windows.Forms.Label linkLabel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelMin;
		private System.Windows.Forms.Label labelMax;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxMin;
		private System.Windows.Forms.TextBox textBoxMax;
		private System.Windows.Forms.TextBox textBoxLow;
		private System.Windows.Forms.TextBox textBoxHigh;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Button button1;

		private RoundGauge m_rg;
		/// <summary>
		/// Set only by the Cancel button, before it closes the form, and read in
		/// GaugeSettings_Closed to skip the write-back. It starts false, so a close that does not
		/// come through Cancel keeps the edits.
		/// </summary>
		private bool       m_Cancelled;

		public GaugeSettings(ref RoundGauge rg)
		{
			m_rg = rg;

			// Standard form initializer
			InitializeComponent();
			
			// Configure the form to display the current values
			textBoxMin.Text  = m_rg.MinValue.ToString();
			textBoxMax.Text  = m_rg.MaxValue.ToString();
			textBoxLow.Text  = m_rg.LowWarnValue.ToString();
			textBoxHigh.Text = m_rg.HighWarnValue.ToString();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GaugeSettings));
			this.linkLabel1 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelMin = new System.Windows.Forms.Label();
			this.labelMax = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxMin = new System.Windows.Forms.TextBox();
			this.textBoxMax = new System.Windows.Forms.TextBox();
			this.textBoxLow = new System.Windows.Forms.TextBox();
			this.textBoxHigh = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// linkLabel1
			// 
			this.linkLabel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.linkLabel1.ForeColor = Color.FromArgb(93,135,177);
			this.linkLabel1.Location = new System.Drawing.Point(14, 275);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(211, 19);
			this.linkLabel1.Text = @"http://www.dashboard-vendor.example";
			this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;

			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = Color.FromArgb(93,135,177);
			this.label1.Location = new System.Drawing.Point(3, 66);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 13);
			this.label1.Text = "Values";

			this.labelMin.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelMin.ForeColor = Color.FromArgb(93,135,177);
			this.labelMin.Location = new System.Drawing.Point(3, 88);
			this.labelMin.Name = "labelMin";
			this.labelMin.Size = new System.Drawing.Size(76, 13);
			this.labelMin.Text = "Minimum";

			this.labelMax.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelMax.ForeColor = Color.FromArgb(93,135,177);
			this.labelMax.Location = new System.Drawing.Point(3, 115);
			this.labelMax.Name = "labelMax";
			this.labelMax.Size = new System.Drawing.Size(76, 13);
			this.labelMax.Text = "Maximum";

			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.ForeColor = Color.FromArgb(93,135,177);
			this.label2.Location = new System.Drawing.Point(3, 169);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(108, 13);
			this.label2.Text = "High Warning Val.";

			this.textBoxMin.Location = new System.Drawing.Point(108, 80);
			this.textBoxMin.MaxLength = 6;
			this.textBoxMin.Name = "textBoxMin";
			this.textBoxMin.Size = new System.Drawing.Size(80, 21);
			this.textBoxMin.TabIndex = 5;
			this.textBoxMin.Text = "0";

			this.textBoxMax.Location = new System.Drawing.Point(108, 107);
			this.textBoxMax.MaxLength = 6;
			this.textBoxMax.Name = "textBoxMax";
			this.textBoxMax.Size = new System.Drawing.Size(80, 21);
			this.textBoxMax.TabIndex = 4;
			this.textBoxMax.Text = "100";

			this.textBoxLow.Location = new System.Drawing.Point(108, 134);
			this.textBoxLow.MaxLength = 6;
			this.textBoxLow.Name = "textBoxLow";
			this.textBoxLow.Size = new System.Drawing.Size(80, 21);
			this.textBoxLow.TabIndex = 3;
			this.textBoxLow.Text = "0";

			this.textBoxHigh.Location = new System.Drawing.Point(108, 161);
			this.textBoxHigh.MaxLength = 6;
			this.textBoxHigh.Name = "textBoxHigh";
			this.textBoxHigh.Size = new System.Drawing.Size(80, 21);
			this.textBoxHigh.TabIndex = 2;
			this.textBoxHigh.Text = "10";

			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.ForeColor = Color.FromArgb(93,135,177);
			this.label3.Location = new System.Drawing.Point(3, 141);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(99, 14);
			this.label3.Text = "Low Warning Val.";

			this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(33, 0);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(180, 63);
			// 
			// button1
			// 
			this.button1.ForeColor = Color.FromArgb(93,135,177);
			this.button1.Location = new System.Drawing.Point(108, 200);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 24);
			this.button1.TabIndex = 1;
			this.button1.Text = "Cancel";
			this.button1.Click += new System.EventHandler(this.button1_Click);


			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxHigh);
			this.Controls.Add(this.textBoxLow);
			this.Controls.Add(this.textBoxMax);
			this.Controls.Add(this.textBoxMin);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.labelMax);
			this.Controls.Add(this.labelMin);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.linkLabel1);
			this.Name = "GaugeSettings";
			this.Text = "Gauge Settings";
			this.Closed += new System.EventHandler(this.GaugeSettings_Closed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.GaugeSettings_Closing);
			this.Load += new EventHandler(this.GaugeSettings_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void GaugeSettings_Load(object sender, System.EventArgs e)
		{
		}

		private void GaugeSettings_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void GaugeSettings_Closed(object sender, System.EventArgs e)
		{
			// Values are written with no range check, and only when all four fields parse as
			// integers; otherwise the gauge is left as it was.
			int nMin, nMax, nLow, nHigh;
			if (!m_Cancelled && int.TryParse(textBoxMin.Text, out nMin) && int.TryParse(textBoxMax.Text, out nMax)
				&& int.TryParse(textBoxLow.Text, out nLow) && int.TryParse(textBoxHigh.Text, out nHigh))
			{
				m_rg.MinValue      = nMin;
				m_rg.MaxValue      = nMax;
				m_rg.LowWarnValue  = nLow;
				m_rg.HighWarnValue = nHigh;
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Set before Close so that the Closed handler, whenever it runs, already sees the
			// cancel.
			m_Cancelled = true;
			Close();
		}
	}
}
