/*
 * Shows a donation form in which each button sends a fixed SMS, and keeps a per-device record in
 * user.dat holding a timestamp, two hashes and the total donated. CreateRecs scales a 480x640
 * layout to the screen and builds one DonateRec per amount. Each DonateRec places its own button
 * through shared static position fields, so the records must be created in order, after those
 * fields are reset. GetDonation sets the static Registred flag only when both stored hashes match
 * the SIM's phone number and the stored total. CheckRegistration compares the stored time with
 * today and, after Period days without a verified record, starts a timer on the main form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using System.Security.Cryptography;

using Microsoft.WindowsMobile.Status;
using System.Text;

using Microsoft.WindowsMobile.PocketOutlook;
using Microsoft.WindowsMobile.PocketOutlook.MessageInterception;

using LordaVel.Sys;

namespace LordaVel
{
	/// <summary>
	/// One donation choice (SMS number, body and amount) and the button that triggers it. The
	/// static btn_ fields act as a shared layout cursor: each new instance puts its button at
	/// btn_left/btn_top and then moves the cursor on, so values set before construction apply to
	/// every later instance.
	/// </summary>
	public class DonateRec
	{
		public static int btn_W = 130;
		public static int btn_H = 40;
		public static int btn_Wd = 20;
		public static int btn_Hd = 10;
		public static int btn_top = 10;
		public static int btn_left = 20;
		private Button btn;
		private uint pos;
		private decimal DonateVal;
		private string SMS_addr;
		private string SMS_Text;

		public DonateRec(string Addr, string Text, decimal Val, uint Position, Control Parent)
		{
			pos = Position;
			DonateVal = Val;
			SMS_addr = Addr;
			SMS_Text = Text;

			btn = new Button();
			btn.Parent = Parent;

			// An amount of zero or less makes the "no" button. Clicking it records and sends
			// nothing; it only runs the reminder and close steps below.
			if (Val > 0)
			{
				btn.Text = Val.ToString() + " руб.";
			}
			else
			{
				btn.Text = "Нет";
			}
			btn.Top = btn_top;
			btn.Left = btn_left;
			btn.Width = btn_W;
			btn.Height = btn_H;

			// Move the cursor down one row, the button height plus the gap.
			btn_top += btn_H + btn_Hd;

			btn.Tag = this;
			btn.Click += new System.EventHandler(btn_Click);

			// Wrap to a new column when the next button would not fit. With btn_H 40, btn_Hd 10
			// and a parent 200 high, the tops run 10, 60, 110, 160. After the fourth button top is
			// 210, and 250 > 200, so left grows by btn_W + btn_Wd and top resets to btn_Hd.
			if (btn_top + btn_H > Parent.Height)
			{
				btn_left += btn_W + btn_Wd;
				btn_top = btn_Hd;
			}
		}

		private void btn_Click(Object sender, EventArgs e)
		{
			// Acts only when the radio is present, switched on and has service. Otherwise only a
			// message is shown and the form stays open.
			if (SystemState.PhoneRadioPresent && (!SystemState.PhoneRadioOff)
											  && (!SystemState.PhoneNoService))
			{
				if (DonateVal > 0)
				{
					// The amount is written to user.dat before the send. A send error is caught
					// and logged, and the written record stays.
					frmDonate.AddDonation(DonateVal);
					
					SmsMessage p_SmsMessage = null;
					string m = "none";
					try
					{
						// The recipient is the short number with "+" in front; m keeps it for the
						// log message.
						m = "+" + this.SMS_addr;
						p_SmsMessage = new SmsMessage();
						p_SmsMessage.To.Add(new Recipient(m));
						p_SmsMessage.Body = this.SMS_Text;
						p_SmsMessage.Send();
					}
					catch (Exception ex)
					{
						frmDonate.MainForm.log.Error("Donate. Can not send SMS :" + m);
						frmDonate.MainForm.log.Error(ex.Message);
					}
					finally
					{
						p_SmsMessage = null;
					}
				

					MessageBox.Show("Большое спасибо за любую помощь в развитии проекта.  В ближайшее время к вам придет смс с уведомлением о снятии средст.");
				}
				// Registred is not re-read here, so an unverified device has its reminder time
				// reset to now. SetNextRegDate overwrites only the leading timestamp, so the total
				// and hashes just written are kept.
				if (!frmDonate.Registred)
				{
					frmDonate.SetNextRegDate();
				}
				// Closing raises frmDonate_Closing, which also resets the reminder time when not
				// registered.
				frmDonate.MainForm.DonateForm.Close();
			}
			else
			{
				MessageBox.Show("К сожалению не удалось отправить смс, отсутствует сигнал сотовой связи");
			}
		}
	}

	public class frmDonate : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by the constructor and by CheckRegistration. The static methods reach the config
		/// path, log and timer through it, so one of those two must run first.
		/// </summary>
		public static frmMain MainForm;
		/// <summary>
		/// Written only by GetDonation: true when user.dat verifies and the stored total is above
		/// zero.
		/// </summary>
		public static bool Registred = false;
		public static uint Period = 12; // days

		public List<DonateRec> DR = new List<DonateRec>();

		public frmDonate(frmMain _MainForm)
		{
			MainForm = _MainForm;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.la_Donated.Text = "";
			SetDonationText();
			CreateRecs();
		}

		void CreateRecs()
		{
			TabPage tp = new TabPage();
			tp.Text = "Россия";
			this.TabControl.TabPages.Add(tp);

			// Per-axis scale from the 480x640 design size. At 240x320 both factors are 0.5, giving
			// btn_H 20 and btn_W 65.
			decimal mw = (decimal)frmMain.ScreenWidth / (decimal)480;
			decimal mh = (decimal)frmMain.ScreenHeight / (decimal)640;

			//calculate control size from the 480x640 layout each time the form is made
			DonateRec.btn_H = (int)Math.Round((decimal)40 * mh);
			DonateRec.btn_Hd = (int)Math.Round((decimal)10 * mh);
			DonateRec.btn_left = (int)Math.Round((decimal)20 * mw);
			DonateRec.btn_top = (int)Math.Round((decimal)10 * mh);
			DonateRec.btn_W = (int)Math.Round((decimal)130 * mw);
			DonateRec.btn_Wd = (int)Math.Round((decimal)20 * mw);
			// The cursor fields are reset above before any record is made; otherwise they keep the
			// position where the last form left off. The first entry, amount 0, is the "no"
			// button.
			DR.Add(new DonateRec("", "", 0, 0, tp));
			DR.Add(new DonateRec("4446", "ppskams", 30, 0, tp));
			DR.Add(new DonateRec("4448", "ppskams", 50, 3, tp));
			DR.Add(new DonateRec("4449", "ppskams", 90, 4, tp));
			DR.Add(new DonateRec("4161", "ppskams", 150, 5, tp));
			DR.Add(new DonateRec("4108", "ppskams", 180, 0, tp));
			DR.Add(new DonateRec("7733", "ppskams", 300, 0, tp));
		}
		
		/// <summary>
		/// Returns the stored total, or 0 when the file is missing or either hash differs. On a
		/// hash mismatch it returns early, so Registred keeps the false set at the start.
		/// </summary>
		public static decimal GetDonation()
		{
			double val = 0;
			Registred = false;
			try
			{
				string i = MainForm.Options.UserConfigPath;
				string pth = i + @"user.dat";

				if (!File.Exists(pth)) { return 0; } // no donation
				FileStream fs = new FileStream(pth, FileMode.Open, FileAccess.Read);
				BinaryReader br = new BinaryReader(fs, Encoding.Unicode);
				try
				{
					long fname = br.ReadInt64();
					DateTime dt = DateTime.FromFileTimeUtc(fname);
					string d0 = br.ReadString();
					string dd0 = br.ReadString();
					val = br.ReadDouble();
					// d ties the record to the SIM's phone number and dd ties the total to it. A
					// record from another SIM, or one with an edited total, fails a check.
					string d = HashData(Sim.GetPhoneNumber().Address);
					string dd = HashData(val.ToString() + "x" + Sim.GetPhoneNumber().Address);
					if (!d.Equals(d0)) { return 0; }
					if (!dd.Equals(dd0)) { return 0; }
				}
				finally
				{
					br.Close();
					fs.Close();
				}
			}
			catch (Exception ex)
			{
				MainForm.log.Error("EFD-01 : " + ex.Message);
			}

			Registred = (val > 0) ? true : false;
			return (decimal)val;
		}

		/// <summary>
		/// MD5 over the UTF-16 bytes of Text, returned as Base64: 24 characters for the 16-byte
		/// digest.
		/// </summary>
		public static string ComputeHash(string Text)
		{
			byte[] StrBuf = Encoding.Unicode.GetBytes(Text);
			// Calculate MD5 hash.
			MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
			Byte[] hashedDataBytes;
			hashedDataBytes = md5Hasher.ComputeHash(StrBuf);

			return Convert.ToBase64String(hashedDataBytes);
		}
		/// <summary>
		/// Wraps Data in a fixed prefix and suffix before hashing. Every reader and writer of
		/// user.dat goes through this, so the wrapping must stay identical for the stored hashes to
		/// match.
		/// </summary>
		public static string HashData(string Data)
		{
			string s1 = ComputeHash("ло)" + Data + "SkaMSянтарь");
			return s1;
		}

		/// <summary>
		/// Adds Val to the previous total and rewrites the record from offset 0 with fresh hashes
		/// and the current time. If the old record cannot be read, the inner catch leaves the
		/// previous total at 0. For example, a file holding only the 8-byte time from
		/// SetNextRegDate, plus a donation of 30, stores 30.
		/// </summary>
		public static void AddDonation(decimal Val)
		{
			double val = 0;
			try
			{
				string i = MainForm.Options.UserConfigPath;
				string pth = i + @"user.dat";
				FileStream fs = new FileStream(pth, FileMode.OpenOrCreate, FileAccess.ReadWrite);
				BinaryReader br = new BinaryReader(fs);
				BinaryWriter bw = new BinaryWriter(fs, Encoding.Unicode);
				try
				{
					try
					{
						if (fs.Length > 0)
						{
							long fname0 = br.ReadInt64();
							string d0 = br.ReadString();
							string dd0 = br.ReadString();
							val = br.ReadDouble();
						}
					}
					catch
					{
					}
					// Seek back so the new record overwrites the old one in place.
					fs.Seek(0, SeekOrigin.Begin);
					val = val + (double)Val;
					string d = HashData(Sim.GetPhoneNumber().Address);
					string dd = HashData(val.ToString() + "x" + Sim.GetPhoneNumber().Address);

					DateTime dt1 = DateTime.Now;
					// Stored time: local time plus the whole hours of the UTC offset, converted
					// with ToFileTime. The readers decode it with FromFileTimeUtc.
					dt1 = dt1.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt1).Hours);
					long fname = dt1.ToFileTime();

					bw.Write(fname);
					bw.Write(d);
					bw.Write(dd);
					bw.Write(val);
				}
				finally
				{
					br.Close();
					bw.Close();
					fs.Close();
				}
			}
			catch (Exception ex)
			{
				MainForm.log.Error("EFD-02 : " + ex.Message);
			}
		}

		/// <summary>
		/// Builds the label from the verified total. The thresholds are strict, so 150 gets the
		/// "&gt; 100" text and exactly 100 gets the "&gt; 50" text.
		/// </summary>
		private void SetDonationText()
		{
			decimal don = frmDonate.GetDonation();

			if (don > 0)
			{
				la_Donated.Text = "Вы помогли проекту суммой в ";
				la_Donated.Text += don.ToString();
				la_Donated.Text += " руб.     ";

				if (don > 500)
				{
					la_Donated.Text += "Самая огромная благодарность Вам за внесенный вклад в развитие проекта";
				}
				else
					if (don > 100)
					{
						la_Donated.Text += "Огромное Вам Спасибо за внесенный вклад в развитие проекта";
					}
					else
						if (don > 50)
						{
							la_Donated.Text += "Большое СПАСИБО Вам за развитие проекта";
						}
						else
							if (don > 20)
							{
								la_Donated.Text += "Большое Спасибо за развитие этого проекта";
							}
							else
								if (don > 0)
								{
									la_Donated.Text += "Спасибо за участие в развитии проекта";
								}
			}
			else
			{
				la_Donated.Text = "Вы еще не оказывали помощи этому проекту";
			}
		}
		/// <summary>
		/// Re-reads user.dat on every repaint of the panel, so the text follows the latest record.
		/// </summary>
		private void panel1_Paint(object sender, PaintEventArgs e)
		{
			SetDonationText();
		}
		
		/// <summary>
		/// A missing file gets a fresh timestamp and returns, so a first run never starts the
		/// timer. Otherwise the stored time is read into soon, and the finally block overwrites it
		/// with now. The day count below still uses the old value. On any error, soon stays equal
		/// to now and n is 0.
		/// </summary>
		public static void CheckRegistration(frmMain _MainForm)
		{
			MainForm = _MainForm;
			if (frmDonate.Registred) { return; }

			DateTime soon;
			DateTime now = DateTime.Now;
			soon = now;

			try
			{
				string i = MainForm.Options.UserConfigPath;
				string pth = i + @"user.dat";
				
				if (!File.Exists(pth))
				{
					frmDonate.SetNextRegDate();
					return;
				}
				FileStream fs = new FileStream(pth, FileMode.Open, FileAccess.Read);
				BinaryReader br = new BinaryReader(fs, Encoding.Unicode);
				try
				{
					long fname = br.ReadInt64();
					soon = DateTime.FromFileTimeUtc(fname);
				}
				finally
				{
					br.Close();
					fs.Close();
					SetNextRegDate();
				}
			}
			catch (Exception ex)
			{
				MainForm.log.Error("EFD-03 : " + ex.Message);
			}
			// Approximate day count using 365-day years and 30-day months. Stored Jan 28 and now
			// Feb 9 of the same year gives 30 + 9 - 28 = 11, which is under Period 12, so there is
			// no timer.
			int n = ((now.Year - soon.Year) * 365 +
					  (now.Month - soon.Month) * 30 +
					   now.Day - soon.Day);

			if (n >= Period)
			{
				decimal m = frmDonate.GetDonation();
				// GetDonation refreshes Registred; only an unverified device gets the main form's
				// 10-second timer.
				if (!frmDonate.Registred)
				{
					if (MainForm._timer == null) { MainForm._timer = new Timer(); }
					MainForm._timer.Enabled = false;
					MainForm._timer.Interval = 10000;
					MainForm._timer.Tick += new EventHandler(MainForm._timer_Tick);
					MainForm._timer.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Writes only the 8-byte timestamp at offset 0. OpenOrCreate does not truncate, so any
		/// hashes and total after it stay in the file.
		/// </summary>
		public static void SetNextRegDate()
		{
			try
			{
				string i = MainForm.Options.UserConfigPath;
				string pth = i + @"user.dat";
				FileStream fs = new FileStream(pth, FileMode.OpenOrCreate, FileAccess.ReadWrite);
				BinaryWriter bw = new BinaryWriter(fs, Encoding.Unicode);
				try
				{
					DateTime dt1 = DateTime.Now;
					dt1 = dt1.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt1).Hours);
					long  fname = dt1.ToFileTime();
					bw.Write(fname);
				}
				finally
				{
					bw.Close();
					fs.Close();
				}
			}
			catch (Exception ex)
			{
				MainForm.log.Error("EFD-04 : " + ex.Message);
			}
		}

		private void frmDonate_Closing(object sender, CancelEventArgs e)
		{
			if (!frmDonate.Registred)
			{
				SetNextRegDate();
			}
		}

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;

		private MainMenu mainMenu1;
		private Panel panel1;
		private TabControl TabControl;
		private Label label1;
		private Label la_Donated;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDonate));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.panel1 = new System.Windows.Forms.Panel();
			this.la_Donated = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.TabControl = new System.Windows.Forms.TabControl();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.la_Donated);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 141);
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// la_Donated
			// 
			this.la_Donated.Location = new System.Drawing.Point(7, 86);
			this.la_Donated.Name = "la_Donated";
			this.la_Donated.Size = new System.Drawing.Size(230, 58);
			this.la_Donated.Text = "la_Donated";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(15, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(214, 79);
			this.label1.Text = resources.GetString("label1.Text");
			// 
			// TabControl
			// 
			this.TabControl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.TabControl.Location = new System.Drawing.Point(0, 147);
			this.TabControl.Name = "TabControl";
			this.TabControl.SelectedIndex = 0;
			this.TabControl.Size = new System.Drawing.Size(240, 121);
			this.TabControl.TabIndex = 1;
			// 
			// frmDonate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.TabControl);
			this.Controls.Add(this.panel1);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "frmDonate";
			this.Text = "Помощь в развитии проекта";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDonate_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
