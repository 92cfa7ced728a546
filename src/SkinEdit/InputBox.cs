/*
 * Builds a fixed-size modal prompt in code, with a label, a text box preset to a default value,
 * and OK and Cancel buttons, and reaches it only through the static Show, which creates, shows and
 * disposes one instance per call. The typed text is read back after ShowDialog returns, and which
 * button closed the form decides whether it is returned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace SkinEdit
{
    /// <summary>
    /// A small modal dialog that asks the user for one line of text.
    /// </summary>
    public class InputBox : Form
    {
        private TextBox textBox = new TextBox();

        #region C'TOR
        /// <summary>
        /// Private, so callers must go through Show, which disposes the form. The controls are laid
        /// out by hand in a 320 by 100 client area: the text box ends at 10+300=310, Cancel at
        /// 235+75=310, and OK ends at 154+75=229, leaving a 6 pixel gap before Cancel.
        /// </summary>
        private InputBox(String prompt, String title, String defaultValue)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 100);
            Label label = new Label();
            label.Text = prompt;
            label.SetBounds(10, 10, 300, 20);
            textBox.Text = defaultValue;
            textBox.SetBounds(10, 35, 300, 20);
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(154, 65, 75, 25);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(235, 65, 75, 25);
            Controls.AddRange(new Control[] { label, textBox, ok, cancel });
            // With these set, Enter closes the dialog as OK and Escape as Cancel, and each
            // button's DialogResult is what ShowDialog returns.
            AcceptButton = ok;
            CancelButton = cancel;
        }
        #endregion

        /// <summary>
        /// Shows the dialog; returns the text on OK and null on Cancel.
        /// </summary>
        public static String Show(String prompt, String title, String defaultValue)
        {
            // The text box is read inside the using block, before the form is disposed. Closing by
            // the title bar also gives a result other than OK, and so null.
            using (InputBox box = new InputBox(prompt, title, defaultValue))
                return box.ShowDialog() == DialogResult.OK ? box.textBox.Text : null;
        }
    }
}
