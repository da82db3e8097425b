/*
 * Switches the form between standard mode with motion reporting and standard mode without it when
 * the matching radio button is clicked. Each handler acts only when its own button is checked and
 * the stored mode differs. It then resets the input and options pages, adds or removes the motion
 * settings and vibration count tabs, and stores the new mode. Finally it sets the in-motion
 * interval to 10 minutes and updates the interval label and background image. A static helper
 * reports whether the Mono runtime is present.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Microsoft.Win32;
namespace SMARTONE
{
	public partial class geminiConfigToolForm : System.Windows.Forms.Form
	{
		private void wMotionReportingRadioButton_Click_old(object sender, System.EventArgs e)
		{
			// The group box stays disabled while pages are rebuilt and is re-enabled at the end,
			// whether or not the mode changed.
			this.modeOfOperationGroupBox.Enabled = false;
			if ((this.wMotionReportingRadioButton.Checked == true) && (this.modeOfOperation != Mode_Of_Operation.StandardW))
			{
				this.resetInputPage();
				this.resetOptionsPage();
				if (this.modeOfOperation == Mode_Of_Operation.StandardWO)
				{
					if (!this.mainTabControl.TabPages.Contains(this.motionSettingsTabPage))
					{
						// Inserting at the location messages tab's index places the motion
						// settings tab just before it.
						this.mainTabControl.TabPages.Insert(this.mainTabControl.TabPages.IndexOf(this.locationMessagesTabPage), this.motionSettingsTabPage);
						if (!this.accumulateCountMessageTabControl.TabPages.Contains(this.accumulateCountMessageVibTabPage))
						{
							// Index 2 makes the vibration page the third tab, which the count
							// check in the other handler depends on.
							this.accumulateCountMessageTabControl.TabPages.Insert(2, this.accumulateCountMessageVibTabPage);
						}
					}
				}
				this.modeOfOperation = Mode_Of_Operation.StandardW;
				this.myGemFormLackingVibMotion = 5;
				this.myGemFormVibMotion = 5;
				this.myGemFormVibSensorMotion = "12";
				this.inMotionIntervalDaysNUD.Value = 0;
				this.inMotionIntervalHoursNUD.Value = 0;
				this.inMotionIntervalMinsNUD.Value = 10;
				this.accumIntervalLabel.Text = "Message Interval for Inputs and Vibration:";
				this.BackgroundImage = Properties.Resources.quataZaG_AMWM;
				this.intervalMessageRadioButton.Checked = true;
				// Setting Checked raises CheckedChanged only when the value changes, so the
				// handler is called directly to apply its effects either way.
				this.intervalMessageRadioButton_CheckedChanged(this.woMotionReportingRadioButton, EventArgs.Empty);
				if (this.mainTabControl.TabPages.Contains(this.insideSquareTabPage))
				{
					this.mainTabControl.TabPages.Remove(this.insideSquareTabPage);
				}
			}
			this.modeOfOperationGroupBox.Enabled = true;
			return;
		}
		
		private void woMotionReportingRadioButton_Click_old(object sender, System.EventArgs e)
		{
			this.modeOfOperationGroupBox.Enabled = false;
			if ((this.woMotionReportingRadioButton.Checked == true) && (this.modeOfOperation != Mode_Of_Operation.StandardWO))
			{
				this.resetInputPage();
				this.resetOptionsPage();
				if (this.modeOfOperation == Mode_Of_Operation.StandardW)
				{
					if (this.mainTabControl.TabPages.Contains(this.motionSettingsTabPage))
					{
						this.mainTabControl.TabPages.Remove(this.motionSettingsTabPage);
					}
					// A count of 3 means the vibration page inserted by the other handler is still
					// present.
					if (this.accumulateCountMessageTabControl.TabPages.Count == 3)
					{
						this.accumulateCountMessageTabControl.TabPages.Remove(this.accumulateCountMessageVibTabPage);
					}
				}
				this.modeOfOperation = Mode_Of_Operation.StandardWO;
				this.inMotionIntervalDaysNUD.Value = 0;
				this.inMotionIntervalHoursNUD.Value = 0;
				this.inMotionIntervalMinsNUD.Value = 10;
				this.accumIntervalLabel.Text = "Message Interval for both Inputs:";
				this.BackgroundImage = Properties.Resources.quataZaG_AMWOM;
				this.intervalMessageRadioButton_CheckedChanged(this.woMotionReportingRadioButton, EventArgs.Empty);
				if (this.mainTabControl.TabPages.Contains(this.insideSquareTabPage))
				{
					this.mainTabControl.TabPages.Remove(this.insideSquareTabPage);
				}
			}
			this.modeOfOperationGroupBox.Enabled = true;
			return;
		}
		
		public static bool IsRunningOnMono()
		{
			// Type.GetType returns null when no loaded assembly defines the type, and Mono.Runtime
			// exists only under Mono.
			return Type.GetType("Mono.Runtime") != null;
		}
	}
}
