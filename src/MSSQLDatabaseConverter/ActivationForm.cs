/*
 * Shows licence fields and a purchase link in a read-only, multi-line box inside a fixed dialog.
 * The caller sets the public fields pd and lc after constructing the form and before showing it,
 * since OnLoad dereferences both.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MSSQLDatabaseConverter
{
    /// <summary>
    /// Shows the licence it is handed; it changes nothing.
    /// </summary>
    public class ActivationForm : Form
    {
        /// <summary>
        /// ReadOnly keeps the text selectable for copying but not editable.
        /// </summary>
        private readonly TextBox licenseText = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true };

        public Product pd;

        public Lisense lc;

        public ActivationForm()
        {
            // With DialogResult.OK on the button, a click closes the dialog when it is shown with
            // ShowDialog, and AcceptButton lets Enter do the same.
            var closeButton = new Button { Text = "Close", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(licenseText);
            Controls.Add(closeButton);
            AcceptButton = closeButton;
            ClientSize = new Size(420, 240);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = pd.pd_title + " - Activation";
            // Each field goes on its own line. Null fields other than STATUS concatenate as empty
            // text, while a null STATUS reads "not activated".
            licenseText.Text = "Product: " + lc.Product + "\r\nPlan: " + lc.Plan + "\r\nE-mail: " + lc.email_id
                + "\r\nMachine: " + lc.machine_id + "\r\nSerial: " + lc.serial_no + "\r\nStart: " + lc.start_date
                + "\r\nExpires: " + lc.expire_date + "\r\nStatus: " + (lc.STATUS ?? "not activated")
                + "\r\n\r\nBuy a licence: " + pd.pd_buyurl;
        }
    }
}
