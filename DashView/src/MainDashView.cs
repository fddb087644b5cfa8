/*
 * Runs the full-screen dashboard form: four RoundGauge dials in a two-by-two grid, scaled for
 * quantities chosen in the user preferences and fed from the OBD adaptor interface. A 20 ms
 * Windows Forms timer drives all adaptor I/O on the UI thread. Each tick turns the timer off and
 * calls ProcessNextCommand, which connects if needed and reads one value, writing speed to rg0,
 * RPM to rg1, coolant to rg2 and advance to rg3 in turn. The tick then turns the timer back on.
 * The flags m_BClosing and m_bProcessing let the Exit button and the tick handler agree on which
 * of them closes the adaptor and the form. Tapping a dial opens GaugeSettings for it, and the
 * Options button opens DashViewOptions and then rebuilds every dial.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OBDKeyLibCF;

namespace DashView
{
	public class MainDashView : Form
	{
		// Local delegates

		private delegate void RgClickProcHndlr(object myObject,EventArgs myEventArgs);

		// Components

		private System.Windows.Forms.Panel panel0;
		/// <summary>
		/// These panels are hidden. Their Location and Size only position the gauges, giving a
		/// two-by-two grid of 116-pixel squares with the RoundGauge controls added on top.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;

		private System.Windows.Forms.Label label0;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		/// <summary>
		/// UpdateColours replaces each of these fields with a new RoundGauge, so keep no other
		/// reference to a gauge across an Options change. rgClickProc and ProcessNextCommand read
		/// the fields afresh each time.
		/// </summary>
		private RoundGauge rg0;
		private RoundGauge rg1;
		private RoundGauge rg2;
		private RoundGauge rg3;

		// Timers
		bool BIsinitialised;
		/// <summary>
		/// The handler disables this timer on entry and re-enables it only when not closing, so a
		/// slow adaptor call never overlaps another tick.
		/// </summary>
		private Timer NextCommandTimer;

		// The connection interface
		OBDKeyLibCFIf dlgOBDIf;
		
		// Some user prefs
		public DashViewPrefs_s uoUserOptions;

		// Some items associated with dials
		int [] nUiItem = new int [] { 0, 1, 2, 3 };

		/// <summary>
		/// Set only by the Exit button. Once it is true, a tick closes the adaptor and form instead
		/// of going on reading.
		/// </summary>
		private bool m_BClosing;
		/// <summary>
		/// True while NextCommandEventProcessor runs. The Exit button closes directly only when
		/// this is false; otherwise it leaves the closing to the running tick.
		/// </summary>
		private bool m_bProcessing;

		// Misc
		private int  nCommandCounts;
		/// <summary>
		/// Selects the reading for the next tick: 0 speed, 1 RPM, 2 coolant, 3 advance, then back
		/// to 0.
		/// </summary>
		private int  nCommandIndex;

		public MainDashView(ref OBDKeyLibCFIf LibIf)
		{
			// The adaptor is not opened here; the first timer tick calls Initialise on it.
			dlgOBDIf = LibIf;
			// Standard form initializer
			InitializeComponent();

			// Users preferences in terms of views
			uoUserOptions = new DashViewPrefs_s();
			// Preferences must be loaded before any gauge exists, because both the dial choices in
			// nUiItem and the day/night colours in SetStandardDial read them.
			uoUserOptions.Load();
			nUiItem[0] = uoUserOptions.nDial1;
			nUiItem[1] = uoUserOptions.nDial2;
			nUiItem[2] = uoUserOptions.nDial3;
			nUiItem[3] = uoUserOptions.nDial4;

			// Initialise the standard group of dials
			rg0 = new RoundGauge(uoUserOptions.bDayMode);
			InitialiseGauge(0, rg0, nUiItem[0], panel0.Location, panel0.Size);
			rg1 = new RoundGauge(uoUserOptions.bDayMode);
			InitialiseGauge(1, rg1, nUiItem[1], panel1.Location, panel1.Size);
			rg2 = new RoundGauge(uoUserOptions.bDayMode);
			InitialiseGauge(2, rg2, nUiItem[2], panel2.Location, panel2.Size);
			rg3 = new RoundGauge(uoUserOptions.bDayMode);
			InitialiseGauge(3, rg3, nUiItem[3], panel3.Location, panel3.Size);
			this.Controls.Add(rg0);
			this.Controls.Add(rg1);
			this.Controls.Add(rg2);
			this.Controls.Add(rg3);

			// Create a timer object to schedule commands to the interface adaptor
			NextCommandTimer = new System.Windows.Forms.Timer();
			// The 20 ms count runs from the end of one reading to the start of the next, since the
			// handler stops the timer while it works. Tick ticks are only delivered once
			// Application.Run pumps messages, so attaching the handler after Enabled does no harm.
			NextCommandTimer.Interval = 20;
			NextCommandTimer.Enabled = true;
			NextCommandTimer.Tick += new EventHandler(this.NextCommandEventProcessor);

			this.Invalidate();
			this.Update();
		}

		/// <summary>
		/// Gets the click processing delegate for the collection.
		/// </summary>
		private RgClickProcHndlr GetClickProc(int nLoc)
		{
			// Only the screen positions 0 to 3 have a handler.
			switch(nLoc)
			{
				// Each position gets its own handler so that rgClickProc knows which field, rg0 to
				// rg3, to open settings for.
				case 0: return new RgClickProcHndlr(this.rg0ClickProcessor);
				case 1: return new RgClickProcHndlr(this.rg1ClickProcessor);
				case 2: return new RgClickProcHndlr(this.rg2ClickProcessor);
				case 3: return new RgClickProcHndlr(this.rg3ClickProcessor);
			}
			// Returns null for any position other than 0 to 3; InitialiseGauge is only called with
			// 0 to 3.
			return null;
		}

		/// <summary>
		/// Setup an instance of a particular dial
		/// </summary>
		private void InitialiseGauge(int nLoc, RoundGauge rg, int nOption, Point pt, Size sz)
		{
			// Placement is applied before the option switch. A gauge whose option is outside 0 to
			// 7 therefore still appears in its slot, with RoundGauge defaults and no click
			// handler.
			rg.Location = pt;
			rg.Size     = sz;
			rg.Show();

			// nOption comes from the user preferences and picks the scale and units of the dial.
			// It does not change which reading ProcessNextCommand writes to the dial; that depends
			// only on the slot.
			switch(nOption)
			{
				case 0:		// "Speed";
					rg.Text          = "KMH";
					rg.MinValue      = 0;
					rg.MaxValue      = 255;
					rg.Value         = 60;
					rg.HighWarnValue = 180;
					rg.HighWarnColor = Color.Red;
					rg.TickInterval  = 20;
					SetStandardDial(rg);
					rg.Click += new EventHandler(GetClickProc(nLoc));
					break;
				case 1:		//  "RPM";
					rg.Text          = "RPM";
					rg.MinValue      = 0;
					rg.MaxValue      = 8000;
					rg.Value         = 4360;
					rg.HighWarnValue = 6000;
					rg.HighWarnColor = Color.Red;
					rg.TickInterval  = 1000;
					SetStandardDial(rg);
					rg.Click += new EventHandler(GetClickProc(nLoc));
					break;
				case 2:		// "Temp";
					rg.Text          = "Deg C";
					rg.MinValue      = -40;
					rg.MaxValue      = 120;
					rg.Value         = 16;
					rg.HighWarnValue = 110;
					rg.HighWarnColor = Color.Red;
					rg.TickInterval  = 10;
					SetStandardDial(rg);
					rg.Click += new EventHandler(GetClickProc(nLoc));
					break;
				case 3:		// "Adv";
					rg.Text          = "Deg";
					rg.MinValue      = -40;
					rg.MaxValue      = 40;
					rg.Value         = -15;
					rg.HighWarnValue = 38;
					rg.HighWarnColor = Color.Red;
					rg.TickInterval  = 5;
					SetStandardDial(rg);
					rg.Click += new EventHandler(GetClickProc(nLoc));
					break;

				case 4:		// "MAF";
					rg.Text          = "g/s";
					rg.MinValue      = 0;
					rg.MaxValue      = 30;
					rg.Value         = -15;
					rg.HighWarnValue = 38;
					rg.HighWarnColor = Color.Red;
					rg.TickInterval  = 5;
					SetStandardDial(rg);
					rg.Click += new EventHandler(GetClickProc(nLoc));
					rg.Enabled = true;
					rg.Visible = true;
					break;
				case 5:		// "MAP"; 
					rg.Text          = "MAP";
					rg.MinValue      = -40;
					rg.MaxValue      = 40;
					rg.Value         = -15;
					rg.HighWarnValue = 38;
					rg.HighWarnColor = Color.Red;
					rg.TickInterval  = 5;
					SetStandardDial(rg);
					rg.Click += new EventHandler(GetClickProc(nLoc));
					break;
				case 6:		// "Load %";
					rg.Text          = "Load %";
					rg.MinValue      = -40;
					rg.MaxValue      = 40;
					rg.Value         = -15;
					rg.HighWarnValue = 38;
					rg.HighWarnColor = Color.Red;
					rg.TickInterval  = 5;
					SetStandardDial(rg);
					rg.Click += new EventHandler(GetClickProc(nLoc));
					break;
				case 7:		// "TPS Deg";
					rg.Text          = "TPS Deg";
					rg.Show();
					rg.MinValue      = -40;
					rg.MaxValue      = 40;
					rg.Value         = -15;
					rg.HighWarnValue = 38;
					rg.HighWarnColor = Color.Red;
					rg.TickInterval  = 5;
					SetStandardDial(rg);
					rg.Click += new EventHandler(GetClickProc(nLoc));
					break;
			}
			// Every gauge starts enabled; ProcessNextCommand may later disable rg0 when speed is
			// not reported.
			rg.Enabled = true;
			rg.Visible = true;
		}

		/// <summary>
		/// Set the colours for the standard dials
		/// </summary>
		private void SetStandardDial(RoundGauge rg)
		{
			// Day mode copies the form's BackColor, so the caller must set that first;
			// UpdateColours does so before rebuilding the dials.
			if (uoUserOptions.bDayMode)
			{
				rg.BezelColor  = Color.DarkSlateGray;
				rg.ForeColor   = Color.Blue;
				rg.LineColor   = Color.Gray;
				rg.LowWarnColor= Color.Blue;
				rg.BackColor   = this.BackColor;
				rg.NeedleColor = Color.White;
			}
			else
			{
				rg.BezelColor  = Color.LightGray;
				rg.ForeColor   = Color.White;
				rg.LineColor   = Color.White;
				rg.LowWarnColor= Color.Blue;
				rg.BackColor   = Color.Black;
				rg.NeedleColor = Color.White;
			}
			rg.bDayMode            = uoUserOptions.bDayMode;
			rg.ValueDigits         = -1;
			rg.BezelWidth          = 7;
			rg.LineBezelSpacing    = 2;
			rg.TickLabelInterval   = 1000;
			rg.ShowTickLabels      = false;
			rg.NeedleWidth         = 8;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.panel0 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();

			this.label0 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// panel0
			// 
			this.panel0.BackColor = Color.Transparent;
			this.panel0.Location = new System.Drawing.Point(0, 0);
			this.panel0.Name = "panel0";
			this.panel0.Size = new System.Drawing.Size(116, 116);
			this.panel0.Visible = false;
			// 
			// panel1
			// 
			this.panel1.BackColor = Color.White;
			this.panel1.Location = new System.Drawing.Point(120, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(116, 116);
			this.panel1.Visible = false;
			// 
			// panel2
			// 
			this.panel2.BackColor = Color.Transparent;
			this.panel2.Location = new System.Drawing.Point(0, 132);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(116, 116);
			this.panel2.Visible = false;
			// 
			// panel3
			// 
			this.panel3.BackColor = Color.Transparent;
			this.panel3.Location = new System.Drawing.Point(120, 132);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(116, 116);
			this.panel3.Visible = false;

			label0.ForeColor         = Color.FromArgb(93,135,177);
			label0.Location          = new System.Drawing.Point(0, 116);
			label0.Name              = "labelSpeed";
			label0.Size              = new System.Drawing.Size(116, 13);
			label0.Text              = "Speed (kmh)";
			label0.TextAlign         = System.Drawing.ContentAlignment.TopCenter;

			label1.ForeColor         = Color.FromArgb(93,135,177);
			label1.Location          = new System.Drawing.Point(120, 118);
			label1.Name              = "labelRPM";
			label1.Size              = new System.Drawing.Size(116, 13);
			label1.Text              = "RPM";
			label1.TextAlign         = System.Drawing.ContentAlignment.TopCenter;

			label2.ForeColor         = Color.FromArgb(93,135,177);
			label2.Location          = new System.Drawing.Point(120, 248);
			label2.Name              = "labelAdvance";
			label2.Size              = new System.Drawing.Size(116, 20);
			label2.Text              = "Advance Angle";
			label2.TextAlign         = System.Drawing.ContentAlignment.TopCenter;

			label3.ForeColor         = Color.FromArgb(93,135,177);
			label3.Location          = new System.Drawing.Point(0, 248);
			label3.Name              = "label3";
			label3.Size              = new System.Drawing.Size(116, 20);
			label3.Text              = "Coolant Temp";
			label3.TextAlign         = System.Drawing.ContentAlignment.TopCenter;

			// 
			// button1
			// 
			this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.button1.BackColor = System.Drawing.Color.White;
			this.button1.ForeColor         = Color.FromArgb(93,135,177);
			this.button1.Location = new System.Drawing.Point(160, 300);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 20);
			this.button1.TabIndex = 8;
			this.button1.Text = "Exit";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.button2.BackColor = System.Drawing.Color.White;
			this.button2.ForeColor         = Color.FromArgb(93,135,177);
			this.button2.Location = new System.Drawing.Point(160, 274);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(80, 20);
			this.button2.TabIndex = 9;
			this.button2.Text = "Options";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// MainDashView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.ControlBox = false;
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label0);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);

			this.Controls.Add(this.panel0);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel3);
			
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainDashView";
			this.Text = "MainDashView";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}
		#endregion

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Remove all the dails
		/// </summary>
		private void RemoveDials()
		{
			// The gauges are removed from Controls before Dispose so the form stops laying them
			// out and painting them. The fields still point at the disposed gauges until
			// UpdateColours assigns new ones.
			this.Controls.Remove(rg0);
			this.Controls.Remove(rg1);
			this.Controls.Remove(rg2);
			this.Controls.Remove(rg3);
			rg0.Dispose();
			rg1.Dispose();
			rg2.Dispose();
			rg3.Dispose();
		}

		/// <summary>
		/// Open a dialog box with the guage settings
		/// </summary>
		private void rgClickProc(int nPos)
		{
			// Any position other than 0, 1 or 2 falls through to rg3.
			RoundGauge rg;
			if (nPos==0)
				rg = rg0;
			else if (nPos==1)
				rg = rg1;
			else if (nPos==2)
				rg = rg2;
			else
				rg = rg3;

			// ShowDialog blocks here until the dialog closes, and the dialog writes its values
			// straight into the gauge object. The modal loop still pumps messages, so timer ticks
			// keep arriving meanwhile.
			GaugeSettings form = new GaugeSettings(ref rg);
			form.ShowDialog();
		}

		public void rg0ClickProcessor(object myObject, EventArgs myEventArgs)
		{
			rgClickProc(0);
		}

		public void rg1ClickProcessor(object myObject, EventArgs myEventArgs)
		{
			rgClickProc(1);
		}
		
		public void rg2ClickProcessor(object myObject, EventArgs myEventArgs)
		{
			rgClickProc(2);
		}

		public void rg3ClickProcessor(object myObject, EventArgs myEventArgs)
		{
			rgClickProc(3);
		}

		public void NextCommandEventProcessor(object myObject, EventArgs myEventArgs)
		{
			// Stopped first so no other tick fires while this one waits on the adaptor or inside a
			// message box that pumps messages.
			NextCommandTimer.Enabled = false;
			this.m_bProcessing       = true;

			// If closing was requested before this tick began, the form is closed without a
			// reading.
			if (m_BClosing)
			{
				this.m_bProcessing       = false;
				this.Close();
				return;
			}

			try
			{
				// Exceptions are swallowed so the timer keeps running. When a read throws,
				// nCommandIndex has not yet been advanced, so the same reading is tried again on
				// the next tick.
				ProcessNextCommand();
			}
			catch
			{
				if (m_BClosing)
				{
					Close();
				}
			}

			// nCommandCounts counts completed ticks, including those whose value was not reported,
			// and the lost-link message shows it.
			if (!m_BClosing)
			{
				nCommandCounts++;
				NextCommandTimer.Enabled = true;
			}
			else
			{
				// Exit was pressed while this tick was running, so the Exit button left the
				// closing of the adaptor and form to this point.
				dlgOBDIf.Close();
				this.Close();
			}
			m_bProcessing       = false;
		}

		private void ProcessNextCommand()
		{
			string ErrorMsg;
			// Connect if need be
			if (!BIsinitialised)
			{
				ErrorMsg = "";
				// Initialise runs on every tick until it returns true, and the error text it may
				// fill is not used. While it stays false the reads below still run.
				BIsinitialised = dlgOBDIf.Initialise(ref ErrorMsg);
			}

			// Send a command then place result in a label
			bool Success = true;
			
			// Success turns false only when a read is tried and fails. Once initialised, that
			// takes the lost-link path below; a value that is not reported is not read.
			if (nCommandIndex==0)
			{
				// Speed always goes to rg0, whatever quantity the user chose for that dial.
				if (dlgOBDIf.IsVehicleSpeedReported)
				{
					int nSpeedKmh = 0;
					Success = dlgOBDIf.GetSpeed(ref nSpeedKmh);

					if (Success) 
					{
						// Returning here skips both the index step and the lost-link check; the
						// tick handler then does the closing.
						if (m_BClosing)
							return;
						rg0.Value = nSpeedKmh;
					}
				}
				else
				{
					// Only the speed dial is disabled when its value is not reported; the other
					// three simply keep their last value.
					rg0.Enabled = false;
				}
				nCommandIndex++;
			}

			else if (nCommandIndex==1)
			{
				if (dlgOBDIf.IsEngineRPMReported)
				{

					float nRPM = 0;
					Success = dlgOBDIf.GetRPM(ref nRPM) ;
					if (Success) 
					{
						if (m_BClosing)
							return;
						rg1.Value = (int) nRPM;
					}
				}
				nCommandIndex++;
			}

			else if (nCommandIndex==2)
			{
				if (dlgOBDIf.IsEngineCoolantReported)
				{
					int nCoolantTemp = 0;
					Success = dlgOBDIf.GetEngineCoolantTemp(ref nCoolantTemp);
					if (Success) 
					{
						if (m_BClosing)
							return;
						rg2.Value = nCoolantTemp;
					}
				}
				nCommandIndex++;
			}

			else if (nCommandIndex==3)
			{
				if (dlgOBDIf.IsIgnitionTimingAdvanceReported)
				{
					float nAdv = 0;
					Success = dlgOBDIf.GetIgnitionTimingAdv(ref nAdv) ;
					if (Success) 
					{
						rg3.Value = (int) nAdv;
					}
				}
				// Wraps to 0, so each value is read once every four ticks, about every 80 ms plus
				// the time the adaptor takes.
				nCommandIndex = 0;
			}
			
			// Decide if the link to the interface is still up
			if (BIsinitialised && !Success)
			{
				// MessageBox.Show blocks this tick until dismissed. The timer is already off, so
				// no reading happens meanwhile.
				MessageBox.Show("Lost communication to OBD Key after " + nCommandCounts.ToString() + " commands. Please re-connect with Bluetooth.");
				int nRepeatCounts = 0;
				string s1 = "";
				// Sends "atz" three times (counts 1, 2, 3).
				while(true)
				{
					dlgOBDIf.SendMsgDirect(ref s1, "atz");
					nRepeatCounts++;
					if (nRepeatCounts>2)
						break;
				}
				// The count restarts so that the next message reports commands since this loss of
				// link.
				nCommandCounts = 0;
				NextCommandTimer.Interval = 20;
				try
				{
					// A failure to close only produces a message; BIsinitialised is reset either
					// way.
					dlgOBDIf.Close();
				}
				catch
				{
					MessageBox.Show("Error in closing communications");
				}
				// Initialise again on the next ticks, until the adaptor answers
				BIsinitialised = false;
			}

		}

		private void UpdateColours()
		{
			// The gauges are rebuilt rather than recoloured because RoundGauge takes day mode in
			// its constructor. The new gauges get the InitialiseGauge defaults, so limits set
			// through GaugeSettings and the last readings are replaced.
			RemoveDials();
			if (!uoUserOptions.bDayMode)
			{
				this.BackColor          =  Color.Black;
				label0.ForeColor        = Color.FromArgb(255,163,1);
				label1.ForeColor        = Color.FromArgb(255,163,1);
				label2.ForeColor        = Color.FromArgb(255,163,1);
				label3.ForeColor        = Color.FromArgb(255,163,1);
				this.button1.ForeColor  = Color.FromArgb(255,163,1);
				this.button2.ForeColor  = Color.FromArgb(255,163,1);
				this.button1.BackColor  = Color.Black;
				this.button2.BackColor  = Color.Black;
			}
			else
			{
				this.BackColor          = Color.White;
				label0.ForeColor        = Color.FromArgb(93,135,177);
				label1.ForeColor        = Color.FromArgb(93,135,177);
				label2.ForeColor        = Color.FromArgb(93,135,177);
				label3.ForeColor        = Color.FromArgb(93,135,177);
				this.button1.ForeColor  = Color.FromArgb(93,135,177);
				this.button2.ForeColor  = Color.FromArgb(93,135,177);
				this.button1.BackColor  = Color.White;
				this.button2.BackColor  = Color.White;
			}

			rg0 = new RoundGauge(uoUserOptions.bDayMode);
			InitialiseGauge(0, rg0, nUiItem[0], panel0.Location, panel0.Size);
			rg1 = new RoundGauge(uoUserOptions.bDayMode);
			InitialiseGauge(1, rg1, nUiItem[1], panel1.Location, panel1.Size);
			rg2 = new RoundGauge(uoUserOptions.bDayMode);
			InitialiseGauge(2, rg2, nUiItem[2], panel2.Location, panel2.Size);
			rg3 = new RoundGauge(uoUserOptions.bDayMode);
			InitialiseGauge(3, rg3, nUiItem[3], panel3.Location, panel3.Size);
			this.Controls.Add(rg0);
			this.Controls.Add(rg1);
			this.Controls.Add(rg2);
			this.Controls.Add(rg3);

			this.Invalidate();
			this.Update();
		}

		/// <summary>
		/// Launch an option dialog
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			// The dialog gets the preferences by reference and may change them in place.
			// UpdateColours runs after any close of the dialog, whether or not anything changed.
			DashViewOptions dvOptions = new DashViewOptions(ref uoUserOptions);
			dvOptions.ShowDialog();
			UpdateColours();
		}

		/// <summary>
		/// User has clicked on close
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			// The flag is set first so that a tick running at this moment sees it and closes
			// everything instead of re-enabling the timer.
			m_BClosing = true;
			// When no tick is running, the adaptor and the form are closed at once.
			if (!m_bProcessing)
			{
				dlgOBDIf.Close();
				this.Close();
			}
		}

	}
}
