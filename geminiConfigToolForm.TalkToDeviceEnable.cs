/*
 * Switches the form's device controls on or off from any thread. Turning them off disables
 * programming and the device menu items and swaps Refresh for Abort. Turning them on swaps the
 * buttons back and restores the default cursor, but re-enables programming and the menus only when
 * the firmware ESN list has entries.
 */
using System.ComponentModel;
using System.Management;
using System.Timers;
using System.Windows.Forms;

namespace SMARTONE
{
	public partial class geminiConfigToolForm : System.Windows.Forms.Form
	{
		#region variables
		#endregion

		#region SetControlValues
		delegate void SetDeviceCallback(bool state);
		private void talkToDeviceEnable(bool state)
		{
			// If any of these four controls needs marshalling, the method calls itself again on
			// the form's UI thread through Invoke, which waits for it to finish.
			if(refreshESNButton.InvokeRequired || programButton.InvokeRequired || 
				abortSearchButton.InvokeRequired || modeOfOperationGroupBox.InvokeRequired) 
			{
				SetDeviceCallback d = new SetDeviceCallback(talkToDeviceEnable);
				this.Invoke(d, new object[] { state });
			} else {
				if(state == false)
				{
					this.programButton.Enabled = state;
					this.refreshESNButton.Visible = state;
					this.abortSearchButton.Visible = !state;
				} else {
					// An empty list leaves the program button as it was. After a disable, it
					// therefore stays off.
					if(this.firmwareESNListView.Items.Count > 0)
					{
						this.programButton.Enabled = state;
						this.refreshESNButton.Visible = state;
						this.abortSearchButton.Visible = !state;
						this.Cursor = System.Windows.Forms.Cursors.Default;
					} else {
						this.refreshESNButton.Visible = state;
						this.abortSearchButton.Visible = !state;
						this.Cursor = System.Windows.Forms.Cursors.Default;
					}
				}

				if(state == false)
				{
					this.readConfigurationFromDeviceToolStripMenuItem.Enabled = state;
					this.deviceTestingToolStripMenuItem.Enabled = state;
					this.loadStatisticalInformationToolStripMenuItem.Enabled = state;
					this.testVibrationSensorSensitivityToolStripMenuItem.Enabled = state;
				} else {
					// Same rule as above: with no listed entries, the device menu items keep their
					// disabled state.
					if(this.firmwareESNListView.Items.Count > 0)
					{
						this.readConfigurationFromDeviceToolStripMenuItem.Enabled = state;
						this.deviceTestingToolStripMenuItem.Enabled = state;
						this.loadStatisticalInformationToolStripMenuItem.Enabled = state;
						this.testVibrationSensorSensitivityToolStripMenuItem.Enabled = state;
					}
				}
			}
		}
		#endregion
    }
}
