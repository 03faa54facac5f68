/*
 * Builds a fixed-size, centered dialog with the product name and version in one label and an OK
 * button that closes it.
 */
namespace Config770
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The About box of the system menu: the program's name and version, and an OK button.
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            Label lbProduct = new Label();
            Button btnOk = new Button();

            // AutoSize lets the label grow to fit both lines of text joined by the newline.
            lbProduct.AutoSize = true;
            lbProduct.Location = new Point(20, 20);
            lbProduct.Text = "USB FF Interface Configuration (" + Application.ProductName + ")\n" +
                             "Version " + Form1.GetInstance.applicationVersion;

            // Clicking the button closes the modal dialog with the result OK, and AcceptButton
            // below does the same when Enter is pressed.
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(210, 80);
            btnOk.Text = "OK";

            this.AcceptButton = btnOk;
            this.ClientSize = new Size(300, 120);
            this.Controls.AddRange(new Control[] { lbProduct, btnOk });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
        }
    }
}
