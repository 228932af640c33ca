using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace XLokalisten
{
	/// <summary>
	/// One message, shown alone in Form1's mainPanel: who it is from or to, the subject, the text
	/// and the photo. Messagedata is the message it shows or, for a new one, its recipient.
	/// </summary>
	public class MessageView : System.Windows.Forms.UserControl
	{
		internal System.Windows.Forms.Label lab_from;
		internal System.Windows.Forms.TextBox lab_subject;
		internal System.Windows.Forms.TextBox box_text;
		internal System.Windows.Forms.PictureBox picture;
		private lokalisten.Message _messagedata;

		public MessageView()
		{
			InitializeComponent();
		}

		public lokalisten.Message Messagedata
		{
			get { return _messagedata; }
			set { _messagedata = value; }
		}

		private void InitializeComponent()
		{
			this.picture = new System.Windows.Forms.PictureBox();
			this.lab_from = new System.Windows.Forms.Label();
			this.lab_subject = new System.Windows.Forms.TextBox();
			this.box_text = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// picture
			// 
			this.picture.Location = new System.Drawing.Point(4, 4);
			this.picture.Name = "picture";
			this.picture.Size = new System.Drawing.Size(48, 48);
			this.picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// lab_from
			// 
			this.lab_from.Location = new System.Drawing.Point(58, 4);
			this.lab_from.Name = "lab_from";
			this.lab_from.Size = new System.Drawing.Size(178, 20);
			// 
			// lab_subject
			// 
			this.lab_subject.Location = new System.Drawing.Point(58, 28);
			this.lab_subject.Name = "lab_subject";
			this.lab_subject.Size = new System.Drawing.Size(178, 21);
			this.lab_subject.TabIndex = 0;
			// 
			// box_text
			// 
			this.box_text.Location = new System.Drawing.Point(4, 56);
			this.box_text.Multiline = true;
			this.box_text.Name = "box_text";
			// Size before ScrollBars: under Mono the text otherwise keeps wrapping at the default width.
			this.box_text.Size = new System.Drawing.Size(232, 108);
			this.box_text.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.box_text.TabIndex = 1;
			// 
			// MessageView
			// 
			this.Controls.Add(this.box_text);
			this.Controls.Add(this.lab_subject);
			this.Controls.Add(this.lab_from);
			this.Controls.Add(this.picture);
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Name = "MessageView";
			this.Size = new System.Drawing.Size(240, 168);
			this.ResumeLayout(false);
		}
	}
}
