/*
 * Builds a fixed-size modal dialog whose text is filled in only when it loads, from the
 * ProductInfo and License objects that the caller sets. Both properties must be assigned before
 * the form is shown, because OnLoad reads their members without null checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MSSQLDatabaseConverter
{
    /// <summary>
    /// Shows the product and its licence.
    /// </summary>
    public class AboutBox : Form
    {
        private readonly Label aboutLabel = new Label { Dock = DockStyle.Fill, Padding = new Padding(12) };

        public Product ProductInfo { get; set; }

        public Lisense License { get; set; }

        public AboutBox()
        {
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            // The Fill label is added before the Bottom button so that the button claims the
            // bottom strip and the label fills the space that is left.
            Controls.Add(aboutLabel);
            Controls.Add(okButton);
            AcceptButton = okButton;
            ClientSize = new Size(420, 220);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
        }

        /// <summary>
        /// The text is composed here rather than in the constructor because the properties are only
        /// set after construction. A null STATUS shows as "none (trial)", while a null Plan or
        /// expire_date concatenates as empty text.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = "About " + ProductInfo.pd_title;
            aboutLabel.Text = ProductInfo.pd_title + " " + ProductInfo.pd_version
                + "\r\nLicence: " + (License.STATUS ?? "none (trial)") + " " + License.Plan + " " + License.expire_date
                + "\r\n\r\nSales: " + ProductInfo.pd_sales + "\r\nSupport: " + ProductInfo.pd_support
                + "\r\n" + ProductInfo.pd_about_url;
        }
    }
}
