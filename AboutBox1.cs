/*
 * The constructor creates the controls first and only then sets their text, so every label exists
 * before it is assigned. The dialog has a fixed size and border and is centred on its parent. The
 * OK button is both its accept and its cancel button, so Enter and Esc both close it with
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SMARTONE
{
    /// <summary>
    /// About version and copyright info. The name and version are the ones Program read from
    /// the installation's registry entry; when it found none they come from this assembly.
    /// </summary>
    public class AboutBox1 : System.Windows.Forms.Form
    {
        public AboutBox1()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            string name = Program.ARPDisplayName;
            if (name == null)
            {
                object[] titles = assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // Only the number of attributes is checked, so an AssemblyTitle attribute with an
                // empty Title still wins over the assembly's simple name.
                name = (titles.Length > 0) ? ((AssemblyTitleAttribute)titles[0]).Title : assembly.GetName().Name;
            }
            string version = Program.ARPVersionString;
            if (version == null)
            {
                // Version.ToString() prints all four parts of the assembly version, for example
                // 1.2.0.0.
                version = assembly.GetName().Version.ToString();
            }
            object[] copyrights = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            this.Text = "About " + name;
            productNameLabel.Text = name;
            versionLabel.Text = "Version " + version;
            // Without an AssemblyCopyright attribute the label is set to empty text and stays in
            // its place.
            copyrightLabel.Text = (copyrights.Length > 0) ? ((AssemblyCopyrightAttribute)copyrights[0]).Copyright : "";
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.productNameLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.copyrightLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // productNameLabel
            // 
            this.productNameLabel.Location = new System.Drawing.Point(12, 16);
            this.productNameLabel.Name = "productNameLabel";
            this.productNameLabel.Size = new System.Drawing.Size(316, 20);
            this.productNameLabel.TabIndex = 0;
            this.productNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // versionLabel
            // 
            this.versionLabel.Location = new System.Drawing.Point(12, 44);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(316, 20);
            this.versionLabel.TabIndex = 1;
            this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // copyrightLabel
            // 
            this.copyrightLabel.Location = new System.Drawing.Point(12, 72);
            this.copyrightLabel.Name = "copyrightLabel";
            this.copyrightLabel.Size = new System.Drawing.Size(316, 20);
            this.copyrightLabel.TabIndex = 2;
            this.copyrightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(253, 104);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // AboutBox1
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(340, 141);
            this.Controls.Add(this.productNameLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.copyrightLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox1";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label productNameLabel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label copyrightLabel;
        private System.Windows.Forms.Button okButton;
    }
}
