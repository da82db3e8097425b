using System;
using System.Windows.Forms;
using System.Management;
public class myNUD : NumericUpDown
{
    /// <summary>
    /// Runs after validation, so a box left blank shows "0" and takes Minimum instead of staying
    /// empty.
    /// </summary>
    protected override void OnValidated(EventArgs e)
    {
        base.OnValidated(e);
        if (string.IsNullOrEmpty(this.Text))
        {
            this.Text = "0";
            Value = Minimum;
        }
    }
    protected override void OnKeyUp(KeyEventArgs e)
    {
        base.OnKeyUp(e);
        // Text "0" is also reset, so typing zero yields Minimum.
        if (string.IsNullOrEmpty(this.Text)|| this.Text=="0")
        {
            this.Text = "0";
            Value = Minimum;
        }
    }
}
