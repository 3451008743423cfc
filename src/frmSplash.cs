/*
 * Shows a borderless, maximized, top-most splash screen: a stretched background, a looping frame
 * animation and a message, all taken from files in the configured splash folder. LoadCnfg reads a
 * binary "param" file, then loads an optional "bg" image and frames named "0", "1" and so on. A
 * timer advances the current frame and repaints only the animation rectangle. Setting the static
 * isVisible to false makes the next tick stop the timer and close the form. CreateCnfg writes a
 * param file with the same field order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Drawing.Imaging;

using System.Security.Cryptography;

namespace LordaVel
{
	/// <summary>
	/// Panel with an empty OnPaintBackground, so the background is not erased before Paint handlers
	/// draw.
	/// </summary>
	public class myPanel : Panel
	{
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
	}

	public class frmSplash : System.Windows.Forms.Form
	{
		private frmMain MainForm;
		private List<Image> Img = new List<Image>();
		private Timer timer;
		private Image BG;
		private Color TransColor;
		private Rectangle rectAnim;
		private string Msg;
		private Rectangle rectText;

		/// <summary>
		/// Default frame time in milliseconds. The param file replaces it before the constructor
		/// creates the timer.
		/// </summary>
		private int Interval = 500;
		/// <summary>
		/// -1 means no frame is drawn until the first tick.
		/// </summary>
		private int CurImg = -1;
		private int Cnt;
		public static bool isVisible = true;

		#region  Windows Form Designer generated code


		public frmSplash(frmMain _MainForm)
		{
			MainForm = _MainForm;
			InitializeComponent();
			// Must run before the timer is created so that the Interval from the file applies.
			LoadCnfg();

			this.timer = new Timer();
			this.timer.Interval = this.Interval;
			this.timer.Tick += new System.EventHandler(timer_Tick);
			this.timer.Enabled = true;

			this.FormBorderStyle = FormBorderStyle.None;
			this.WindowState = FormWindowState.Maximized;
			this.Menu = null;
			this.Text = String.Empty;
			this.ControlBox = false;
		}

		private void LoadCnfg()
		{
			try
			{
				string common_pth = MainForm.Options.AppPath +
							   MainForm.Options.dirSplash +
							   MainForm.Options.nmSplash + @"\";

				string name = common_pth + @"param";
				FileStream fs = new FileStream(name, FileMode.Open, FileAccess.Read);
				BinaryReader br = new BinaryReader(fs, Encoding.Unicode);
				try
				{
					// Read order: back, fore and transparent colors, interval, frame count, text
					// rectangle, animation rectangle, font style, size, name, message.
					this.BackColor = Color.FromArgb(br.ReadInt32());
					this.ForeColor = Color.FromArgb(br.ReadInt32()); ;
					this.TransColor = Color.FromArgb(br.ReadInt32());
					this.Interval = br.ReadInt32();
					this.Cnt = br.ReadInt32();
					// calculate scale
					double w_sc = (double)frmMain.ScreenWidth / 480.0d;
					double h_sc = (double)frmMain.ScreenHeight / 640.0d;
					// calculate rects
					int txt_left = (int)(Math.Round(br.ReadInt32() * w_sc));
					int txt_top = (int)(Math.Round(br.ReadInt32() * h_sc));
					int txt_width = (int)(Math.Round(br.ReadInt32() * w_sc));
					int txt_height = (int)(Math.Round(br.ReadInt32() * h_sc));
					int anim_left = (int)(Math.Round(br.ReadInt32() * w_sc));
					int anim_top = (int)(Math.Round(br.ReadInt32() * h_sc));
					int anim_width = (int)(Math.Round(br.ReadInt32() * w_sc));
					int anim_height = (int)(Math.Round(br.ReadInt32() * h_sc));

					this.rectText = new Rectangle(txt_left, txt_top, txt_width, txt_height);
					this.rectAnim = new Rectangle(anim_left, anim_top, anim_width, anim_height);

					FontStyle style = (FontStyle)br.ReadInt32();
					Int32 FontSize = br.ReadInt32();
					string FontName = br.ReadString();

					// Sizes outside 9..20 fall back to 9.
					if (FontSize < 9 || FontSize > 20) 
					{
						FontSize = 9; 
					}

					this.Font = new Font(FontName, FontSize, style);

					this.Msg = br.ReadString();
					
					Img.Clear();

					if (File.Exists(common_pth + @"bg"))
					{
						Bitmap B2 = new Bitmap(Path.GetFullPath(common_pth + @"bg"));
						this.BG = B2;
					}
					// Missing frame files are skipped, so Img.Count can be below Cnt; the tick
					// wraps on Img.Count.
					for (int i = 0; i < Cnt; i++)
					{
						string name2 = common_pth + @"" + i;
						if (File.Exists(name2))
						{
							Bitmap B = new Bitmap(Path.GetFullPath(name2));
							Image im = B;
							Img.Add(im);
						}
					}
				}
				finally
				{
					fs.Close();
				}
			}
			catch
			{
				// Any failure, including a missing param file, only shows this message. Fields
				// read before the failure keep their new values.
				MessageBox.Show("Can not read splash screen files");
			}

		}

		/// <summary>
		/// Resets fields to defaults and writes them in LoadCnfg's read order. The rectangles are
		/// written as they are, while LoadCnfg treats them as 480x640 values.
		/// </summary>
		private void CreateCnfg()
		{
			this.rectText = new Rectangle(180, 350, 200, 200);
			this.rectAnim = new Rectangle(200, 320, 80, 20);
			this.TransColor = Color.Black;
			this.Interval = 500;
			this.Cnt = 4;
			this.Msg = "Please wait..";

			string common_pth = "";
			string name =  "";
			try
			{
				common_pth = MainForm.Options.AppPath + 
							   MainForm.Options.dirSplash + 
							   MainForm.Options.nmSplash + @"\";
				
				name = common_pth + @"param";
				FileStream fs = new FileStream(name, FileMode.Create, FileAccess.Write);
				BinaryWriter bw = new BinaryWriter(fs, Encoding.Unicode);
				try
				{
					bw.Write(this.BackColor.ToArgb());
					bw.Write(this.ForeColor.ToArgb());
					bw.Write(this.TransColor.ToArgb());
					bw.Write(this.Interval);
					bw.Write(this.Cnt);
					bw.Write(this.rectText.Left);
					bw.Write(this.rectText.Top);
					bw.Write(this.rectText.Width);
					bw.Write(this.rectText.Height);
					bw.Write(this.rectAnim.Left);
					bw.Write(this.rectAnim.Top);
					bw.Write(this.rectAnim.Width);
					bw.Write(this.rectAnim.Height);
					bw.Write((int)this.Font.Style);
					bw.Write(this.Font.Size);
					bw.Write(this.Font.Name);
					bw.Write(this.Msg);
				}
				finally
				{
					fs.Close();
				}
			}
			catch
			{
				MessageBox.Show("Can not create splash scrren file :" + name);
			}

		}

		private void frmSplash_Paint(object sender, PaintEventArgs e)
		{

			try
			{
				SolidBrush b = new SolidBrush(Color.Black);
				GraphicsUnit units = GraphicsUnit.Pixel;

				ImageAttributes ia = new ImageAttributes();

				if (this.BG != null)
				{
					Rectangle r = new Rectangle(0, 0, BG.Width, BG.Height);
					// The whole background image is stretched over the client area.
					e.Graphics.DrawImage(BG, this.ClientRectangle, r, units);
				}

				// The color key makes pixels of TransColor in each frame transparent.
				ia.SetColorKey(this.TransColor, this.TransColor);
				if (Img.Count > 0)
				{
					if (this.CurImg >= 0)
					{
						if (this.Img[this.CurImg] != null)
						{
							e.Graphics.DrawImage(this.Img[this.CurImg], new Rectangle(rectAnim.Left, 
									rectAnim.Top, 
									rectAnim.Width, 
									rectAnim.Height), 
							  0, 0, this.Img[this.CurImg].Width, this.Img[this.CurImg].Height, units, ia);
						}
					}
				}

				if (Msg != "")
				{
					b.Color = this.ForeColor;
					e.Graphics.DrawString(this.Msg, this.Font, b,
						this.rectText);
				}
				b.Dispose();
				ia.Dispose();
			}
			catch (Exception)
			{

			}
		}


		private void timer_Tick(object sender, EventArgs e)
		{
			if (!frmSplash.isVisible) { this.timer.Enabled = false; this.Close(); }
			if (Cnt > 0)
			{
				// Cycles CurImg over 0..Img.Count-1, so 3 frames give 0, 1, 2, 0. With no frames
				// loaded it stays 0, and Paint skips drawing because Img.Count is 0.
				this.CurImg++;
				if (this.CurImg >= Img.Count)
				{
					this.CurImg = 0;
				}
				// Only the animation area is repainted. BringToFront keeps the splash above other
				// windows.
				this.Invalidate(this.rectAnim);
				this.BringToFront();
			}
		}

		#endregion
		private System.ComponentModel.IContainer components;

		private MainMenu mainMenu1;

		/// <summary>
		/// Also disposes the background and frame bitmaps loaded by LoadCnfg.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (BG != null)
				{
					BG.Dispose();
				}
				foreach (Image im in Img)
				{
					im.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Left empty so the background is not erased; frmSplash_Paint draws the whole client area
		/// itself.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.SuspendLayout();
			// 
			// frmSplash
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.Name = "frmSplash";
			this.TopMost = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmSplash_Paint);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
