/*
 * Builds a fixed dialog whose message is assembled on load from ProductInfo. The caller must set
 * ProductInfo before showing the dialog, because OnLoad reads it without a null check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MSSQLDatabaseConverter
{
    /// <summary>
    /// Tells that this is the trial, with the product's title, version and where to buy it.
    /// </summary>
    public class EvaluationsDlg : Form
    {
        private readonly Label messageLabel = new Label { Dock = DockStyle.Fill, Padding = new Padding(12) };

        public Product ProductInfo { get; set; }

        public EvaluationsDlg()
        {
            // The button's DialogResult closes the dialog when it is shown with ShowDialog, and
            // AcceptButton maps Enter to the same button.
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(messageLabel);
            Controls.Add(okButton);
            AcceptButton = okButton;
            ClientSize = new Size(420, 180);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = ProductInfo.pd_title + " - Trial";
            // The 30-row and XML limits in this text are literals. They are not read from the
            // 30-row checks in Form1's export loops, so changing one does not change the other.
            messageLabel.Text = "This is the trial of " + ProductInfo.pd_title + " " + ProductInfo.pd_version
                + ".\r\nIt copies at most 30 rows of each table and does not export XML."
                + "\r\n\r\nBuy the full version at " + ProductInfo.pd_buyurl;
        }
    }
}
