// Stand-in for the third-party library MichyPrima.ManilaDotNetSDK: plain Windows Forms controls
// with the members the program uses.
using System.Drawing;
using System.Windows.Forms;

namespace MichyPrima.ManilaDotNetSDK
{
    /// <summary>A title bar that shows its Text.</summary>
    public class ManilaHeader : Control
    {
        public ManilaHeader()
        {
            BackColor = Color.DimGray;
            ForeColor = Color.White;
            Font = new Font(FontFamily.GenericSansSerif, 14f, FontStyle.Bold);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }

    public class ManilaButton : Button
    {
    }

    public class ManilaNewTextBox : TextBox
    {
    }

    public static class ManilaMessageBoxHelper
    {
        /// <summary>A modal box with the caption, the text and one button that closes it.</summary>
        public static void MessageBoxShow(string caption, string text, string button)
        {
            using (Form box = new Form())
            {
                Button ok = new Button();
                ok.Text = button;
                ok.DialogResult = DialogResult.OK;
                ok.Dock = DockStyle.Bottom;
                Label label = new Label();
                label.Text = text;
                label.Dock = DockStyle.Fill;
                // The caption stands in the box as well as in its title bar, which not every
                // screen draws.
                Label title = new Label();
                title.Text = caption;
                title.Font = new Font(box.Font, FontStyle.Bold);
                title.Dock = DockStyle.Top;
                box.Text = caption;
                box.ClientSize = new Size(220, 110);
                box.FormBorderStyle = FormBorderStyle.FixedDialog;
                box.StartPosition = FormStartPosition.CenterScreen;
                box.Controls.Add(label);
                box.Controls.Add(title);
                box.Controls.Add(ok);
                box.AcceptButton = ok;
                box.ShowDialog();
            }
        }
    }
}
