/*
 * Holds which sensor each of four dials shows plus a day/night colour flag, and a form that edits
 * them. The form is handed the caller's preferences object, copies it into four combo boxes and a
 * check box when built, and writes the selections back into that same object when it closes.
 * Callers read the new values after the form has closed. The combo boxes are created disabled, so
 * only the night-mode box can be changed here.
 */
#define WindowsCE

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DashView
{
	#region DashViewPrefs_s
	public class DashViewPrefs_s
	{
		/// <summary>
		/// Each dial value is an index into the combo box item list, whose order matches
		/// eSensorTypes (0 Speed, 1 RPM, and so on up to 7 Throttle).
		/// </summary>
		public byte nDial1;	// Sensor to display on dials
		public byte nDial2;
		public byte nDial3;
		public byte nDial4;
		public Boolean bDayMode;// True to use DAY colour scheme


		/// <summary>
		/// Keep these values in the same order as the combo box items, because dial values are
		/// stored as raw SelectedIndex numbers.
		/// </summary>
		public enum eSensorTypes
		{
			SENS_SPEED		= 0,
			SENS_RPM		= 1,
			SENS_TEMP		= 2,
			SENS_ADV		= 3,
			SENS_AIRFLOW	= 4,
			SENS_INTAKEPRESSURE	= 5,
			SENS_LOAD		= 6,
			SENS_THROTTLE	= 7,
		};

        public DashViewPrefs_s()
        {
        }

		/// <summary>
		/// Only fills in built-in defaults: dial 1 speed, dial 2 RPM, dial 3 engine temp, dial 4
		/// advance angle, day colours.
		/// </summary>
		public void Load()
		{
			this.nDial1 = 0;
			this.nDial2 = 1;
			this.nDial3 = 2;
			this.nDial4 = 3;
			this.bDayMode = true;
		}

		public void Save()
		{
		}
	}
#endregion

	#region DashViewOptions
	public class DashViewOptions : System.Windows.Forms.Form
	{
		DashViewPrefs_s userOptions;

		/// <summary>
		/// The form keeps a reference to the caller's object rather than a copy, and
		/// DashViewOptions_Closed writes into it.
		/// </summary>
		public DashViewOptions(ref DashViewPrefs_s uO)
		{
			InitializeComponent();

			// Keep a point to the user options structure
			userOptions = uO;

			// Mirror the options in the UI
			AdjustUIForOptions();
		}

		/// <summary>
		/// Each dial value must be 0 to 7; setting a SelectedIndex beyond the eight items throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private void AdjustUIForOptions()
		{
			dial1SensorComboBox.SelectedIndex = userOptions.nDial1;
			dial2SensorComboBox.SelectedIndex = userOptions.nDial2;
			dial3SensorComboBox.SelectedIndex = userOptions.nDial3;
			dial4SensorComboBox.SelectedIndex = userOptions.nDial4;

			// The check box shows night mode, so it holds the inverse of bDayMode.
			checkBox_NightMode.Checked = !userOptions.bDayMode;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.dial1SensorComboBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.dial2SensorComboBox = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.dial4SensorComboBox = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.dial3SensorComboBox = new System.Windows.Forms.ComboBox();
			this.checkBox_NightMode = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			this.label1.ForeColor = Color.FromArgb(93,135,177);
			this.label1.Location = new System.Drawing.Point(3, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 20);
			this.label1.Text = "Dial 1";
			this.dial1SensorComboBox.Enabled = false;
			this.dial1SensorComboBox.Items.Add("Speed");
			this.dial1SensorComboBox.Items.Add("RPM");
			this.dial1SensorComboBox.Items.Add("Engine Temp");
			this.dial1SensorComboBox.Items.Add("Adv Angle");
			this.dial1SensorComboBox.Items.Add("Mass Air flow");
			this.dial1SensorComboBox.Items.Add("Intake Pressure");
			this.dial1SensorComboBox.Items.Add("Engine Load");
			this.dial1SensorComboBox.Items.Add("Throttle Posn");
			this.dial1SensorComboBox.Location = new System.Drawing.Point(115, 9);
			this.dial1SensorComboBox.Name = "dial1SensorComboBox";
			this.dial1SensorComboBox.Size = new System.Drawing.Size(100, 22);
			this.dial1SensorComboBox.TabIndex = 7;
			this.label2.ForeColor = Color.FromArgb(93,135,177);
			this.label2.Location = new System.Drawing.Point(3, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.Text = "Dial 2";
			this.dial2SensorComboBox.Enabled = false;
			this.dial2SensorComboBox.Items.Add("Speed");
			this.dial2SensorComboBox.Items.Add("RPM");
			this.dial2SensorComboBox.Items.Add("Engine Temp");
			this.dial2SensorComboBox.Items.Add("Adv Angle");
			this.dial2SensorComboBox.Items.Add("Mass Air flow");
			this.dial2SensorComboBox.Items.Add("Intake Pressure");
			this.dial2SensorComboBox.Items.Add("Engine Load");
			this.dial2SensorComboBox.Items.Add("Throttle Posn");
			this.dial2SensorComboBox.Location = new System.Drawing.Point(115, 37);
			this.dial2SensorComboBox.Name = "dial2SensorComboBox";
			this.dial2SensorComboBox.Size = new System.Drawing.Size(100, 22);
			this.dial2SensorComboBox.TabIndex = 9;
			this.label3.ForeColor = Color.FromArgb(93,135,177);
			this.label3.Location = new System.Drawing.Point(3, 95);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 20);
			this.label3.Text = "Dial 4";
			this.dial4SensorComboBox.Enabled = false;
			this.dial4SensorComboBox.Items.Add("Speed");
			this.dial4SensorComboBox.Items.Add("RPM");
			this.dial4SensorComboBox.Items.Add("Engine Temp");
			this.dial4SensorComboBox.Items.Add("Adv Angle");
			this.dial4SensorComboBox.Items.Add("Mass Air flow");
			this.dial4SensorComboBox.Items.Add("Intake Pressure");
			this.dial4SensorComboBox.Items.Add("Engine Load");
			this.dial4SensorComboBox.Items.Add("Throttle Posn");
			this.dial4SensorComboBox.Location = new System.Drawing.Point(115, 93);
			this.dial4SensorComboBox.Name = "dial4SensorComboBox";
			this.dial4SensorComboBox.Size = new System.Drawing.Size(100, 22);
			this.dial4SensorComboBox.TabIndex = 14;
			this.label4.ForeColor = Color.FromArgb(93,135,177);
			this.label4.Location = new System.Drawing.Point(3, 67);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 20);
			this.label4.Text = "Dial 3";
			this.dial3SensorComboBox.Enabled = false;
			this.dial3SensorComboBox.Items.Add("Speed");
			this.dial3SensorComboBox.Items.Add("RPM");
			this.dial3SensorComboBox.Items.Add("Engine Temp");
			this.dial3SensorComboBox.Items.Add("Adv Angle");
			this.dial3SensorComboBox.Items.Add("Mass Air flow");
			this.dial3SensorComboBox.Items.Add("Intake Pressure");
			this.dial3SensorComboBox.Items.Add("Engine Load");
			this.dial3SensorComboBox.Items.Add("Throttle Posn");
			this.dial3SensorComboBox.Location = new System.Drawing.Point(115, 65);
			this.dial3SensorComboBox.Name = "dial3SensorComboBox";
			this.dial3SensorComboBox.Size = new System.Drawing.Size(100, 22);
			this.dial3SensorComboBox.TabIndex = 13;
			this.checkBox_NightMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBox_NightMode.Location = new System.Drawing.Point(100, 265);
			this.checkBox_NightMode.Name = "checkBox_NightMode";
			this.checkBox_NightMode.Size = new System.Drawing.Size(137, 26);
			this.checkBox_NightMode.TabIndex = 17;
			this.checkBox_NightMode.Text = "Night Mode Colours";
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.checkBox_NightMode);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dial4SensorComboBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.dial3SensorComboBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dial2SensorComboBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dial1SensorComboBox);
			this.Name = "DashViewOptions";
			this.Text = "DashView Options";
			this.Closed += new System.EventHandler(this.DashViewOptions_Closed);
			this.ResumeLayout(false);
		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox dial1SensorComboBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox dial2SensorComboBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox dial4SensorComboBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox dial3SensorComboBox;
		private System.Windows.Forms.CheckBox checkBox_NightMode;

		/// <summary>
		/// Runs on the Closed event wired in InitializeComponent, so the preferences change only
		/// once the form has closed.
		/// </summary>
		private void DashViewOptions_Closed(object sender, System.EventArgs e)
		{
			userOptions.bDayMode = !checkBox_NightMode.Checked;

			userOptions.nDial1 = (byte)dial1SensorComboBox.SelectedIndex;
			userOptions.nDial2 = (byte)dial2SensorComboBox.SelectedIndex;
			userOptions.nDial3 = (byte)dial3SensorComboBox.SelectedIndex;
			userOptions.nDial4 = (byte)dial4SensorComboBox.SelectedIndex;

			return;
		}
	}
	#endregion
}
