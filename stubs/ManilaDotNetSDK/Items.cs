// Stand-in for the third-party library MichyPrima.ManilaDotNetSDK: the rows of a KListControl.
using System.Drawing;
using System.Windows.Forms;

namespace MichyPrima.ManilaDotNetSDK
{
    public abstract class KListItem
    {
        private int yIndex;

        /// <summary>The item's place in the list: rows are drawn by ascending YIndex.</summary>
        public int YIndex
        {
            get { return yIndex; }
            set { yIndex = value; }
        }

        internal abstract int Height { get; }

        internal abstract void Draw(Graphics g, Rectangle bounds, Font font);

        internal virtual void Click()
        {
        }
    }

    /// <summary>A row: picture, main text, and the secondary text under it.</summary>
    public class ManilaPanelItem : KListItem
    {
        public delegate void OnClickEventHandler(object Sender);

        public event OnClickEventHandler OnClick;

        private Image image;
        private string mainText = "";
        private string secondaryText = "";

        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        public string MainText
        {
            get { return mainText; }
            set { mainText = value; }
        }

        public string SecondaryText
        {
            get { return secondaryText; }
            set { secondaryText = value; }
        }

        internal override int Height
        {
            get { return 44; }
        }

        internal override void Draw(Graphics g, Rectangle bounds, Font font)
        {
            int x = bounds.X + 2;
            if (image != null)
                g.DrawImage(image, new Rectangle(x, bounds.Y + 2, 40, 40));
            x += 42;
            using (Font bold = new Font(font, FontStyle.Bold))
                TextRenderer.DrawText(g, mainText, bold, new Point(x, bounds.Y + 4), Color.Black);
            TextRenderer.DrawText(g, secondaryText, font, new Point(x, bounds.Y + 24), Color.DimGray);
            g.DrawLine(Pens.LightGray, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
        }

        internal override void Click()
        {
            if (OnClick != null)
                OnClick(this);
        }
    }

    /// <summary>A row with a check box in front; a click toggles Checked.</summary>
    public class ManilaPanelCheckBoxItem : ManilaPanelItem
    {
        private bool isChecked;

        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; }
        }

        internal override void Draw(Graphics g, Rectangle bounds, Font font)
        {
            ControlPaint.DrawCheckBox(g, bounds.X + 2, bounds.Y + 14, 16, 16,
                isChecked ? ButtonState.Checked : ButtonState.Normal);
            base.Draw(g, new Rectangle(bounds.X + 20, bounds.Y, bounds.Width - 20, bounds.Height), font);
        }

        internal override void Click()
        {
            isChecked = !isChecked;
        }
    }

    /// <summary>A caption between groups of rows.</summary>
    public class ManilaPanelSeparatorItem : KListItem
    {
        private string text = "";

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        internal override int Height
        {
            get { return 20; }
        }

        internal override void Draw(Graphics g, Rectangle bounds, Font font)
        {
            g.FillRectangle(Brushes.Gainsboro, bounds);
            TextRenderer.DrawText(g, text, font, bounds, Color.DimGray, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }
}
