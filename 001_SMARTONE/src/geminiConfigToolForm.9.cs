using System.ComponentModel;
using System.Management;
using System.Timers;
using System.Windows.Forms;

namespace SMARTONE
{
	public partial class geminiConfigToolForm : System.Windows.Forms.Form
	{
		#region variables
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button programButton;
		private System.Windows.Forms.Button refreshESNButton;
        private System.Windows.Forms.ListView firmwareESNListView;
		private System.Windows.Forms.GroupBox modeOfOperationGroupBox;
		private System.Windows.Forms.ToolStripMenuItem readConfigurationFromDeviceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deviceTestingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem loadStatisticalInformationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem testVibrationSensorSensitivityToolStripMenuItem;
        private System.Windows.Forms.Button abortSearchButton;
		#endregion

		#region SetControlValues
		/// <summary>
		/// False locks device actions and shows the abort button; true restores search and unlocks
		/// actions only if units are listed.
		/// </summary>
		private void talkToDeviceEnable(bool myBool)
		{
			if(refreshESNButton.InvokeRequired || programButton.InvokeRequired || 
				abortSearchButton.InvokeRequired || modeOfOperationGroupBox.InvokeRequired) 
			{
				// Any of these controls may be touched from a non-UI thread, so the call is re-run
				// on the form's thread; Invoke blocks until it finishes.
				SetDeviceCallback d = new SetDeviceCallback(talkToDeviceEnable);
				this.Invoke(d, new object[] { myBool });
			} else {
				if(myBool == false)
				{
					this.programButton.Enabled = myBool;
					this.refreshESNButton.Visible = myBool;
					this.abortSearchButton.Visible = !myBool;
				} else {
					// With an empty list, enabling only swaps the buttons back and resets the
					// cursor; programming stays disabled.
					if(this.firmwareESNListView.Items.Count > 0)
					{
						this.programButton.Enabled = myBool;
						this.refreshESNButton.Visible = myBool;
						this.abortSearchButton.Visible = !myBool;
						this.Cursor = System.Windows.Forms.Cursors.Default;
					} else {
						this.refreshESNButton.Visible = myBool;
						this.abortSearchButton.Visible = !myBool;
						this.Cursor = System.Windows.Forms.Cursors.Default;
					}
				}

				if(myBool == false)
				{
					this.readConfigurationFromDeviceToolStripMenuItem.Enabled = myBool;
					this.deviceTestingToolStripMenuItem.Enabled = myBool;
					this.loadStatisticalInformationToolStripMenuItem.Enabled = myBool;
					this.testVibrationSensorSensitivityToolStripMenuItem.Enabled = myBool;
				} else {
					// Menu items stay disabled when no unit was found, matching the program
					// button.
					if(this.firmwareESNListView.Items.Count > 0)
					{
						this.readConfigurationFromDeviceToolStripMenuItem.Enabled = myBool;
						this.deviceTestingToolStripMenuItem.Enabled = myBool;
						this.loadStatisticalInformationToolStripMenuItem.Enabled = myBool;
						this.testVibrationSensorSensitivityToolStripMenuItem.Enabled = myBool;
					}
				}
			}
		}
		#endregion
		#region DisposeMethod
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Components stays null when the form has none to dispose.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
    }
}
