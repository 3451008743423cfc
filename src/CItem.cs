/*
 * Builds and paints one chat bubble for a single message inside the Parent control. The
 * constructor wires the form's shared handlers to a new myPanel and delete PictureBox, then calls
 * RebuildFromTemplate1 for incoming messages (typ 1) or RebuildFromTemplate2 otherwise. These copy
 * size, colours and bounds from template controls on frmMain, pick the avatar and sender text, and
 * call SetMsgText, which sizes the panel and runs ParseText to fill Lines and SmilePo. Cont_Paint
 * measures nothing; it draws the bubble only from those precomputed fields. Parent.Tag must hold a
 * CChatItem, whose scrollWidth offsets right-anchored elements.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using PimContact = Microsoft.WindowsMobile.PocketOutlook.Contact;
using Microsoft.WindowsMobile.PocketOutlook;

namespace LordaVel
{
	/// <summary>
	/// Pixel position, in panel coordinates, of one smiley image; ParseText creates these and
	/// Cont_Paint draws each as a FontHeight-sized square.
	/// </summary>
	public class SmilePos 
	{
		public int X;
		public int Y;
		public Image Image;
		
		public SmilePos(int x, int y, Image Img)
		{
			X = x;
			Y = y;
			Image = Img;
		}
	}	
	
	public class CMsgChatItem
	{
		/// <summary>
		/// Source of every template control, the skin lookups, the Graphics used for measuring text
		/// and the shared event handlers.
		/// </summary>
		private frmMain ownForm;
	
		public Control Parent;

		public CSimpleMsg Msg;

		public CMsgList MsgList;
		/// <summary>
		/// Filled by the rebuild methods; Cont_Paint draws these only for incoming bubbles and
		/// reads MsgList.To directly for outgoing ones.
		/// </summary>
		private string FromName;
		private string FromPhone;

		public myPanel    pa_Cont;

		public PictureBox pic_btn_delete;
		
		// define drawed panel size
		private int MsgLineCnt;
		/// <summary>
		/// Set by SetMsgText; together they give the height of the rectangle each text line is
		/// drawn into.
		/// </summary>
		private int MsgLineHeight;

		private Image Avatar;
		/// <summary>
		/// Height of a measured space in the message font, set by ParseText; used both as line
		/// spacing and as the smiley size.
		/// </summary>
		private int FontHeight;

		/// <summary>
		/// Paints the delete button so that it blends into the bubble: the background behind it
		/// first, then its image with the button's BackColor made transparent.
		/// </summary>
		public void pic_btn_Paint(object sender, PaintEventArgs e)
		{
			if (pic_btn_delete == null)
				return;

			System.Drawing.Imaging.ImageAttributes imgAttr = new System.Drawing.Imaging.ImageAttributes();
			GraphicsUnit units = System.Drawing.GraphicsUnit.Pixel;

			if (frmMain.Skin.Img_BG != null)
			{
				// This overload draws only the Img_BG region given by the button's Bounds, placed
				// at the button's own origin, so the button shows the same slice of background
				// that lies beneath it.
				e.Graphics.DrawImage(frmMain.Skin.Img_BG, 0, 0, pic_btn_delete.Bounds, units);
			}
			else
			{
				SolidBrush brush1 = new SolidBrush(pa_Cont.BackColor);
				e.Graphics.FillRectangle(brush1, pic_btn_delete.ClientRectangle);
			}

			// Equal low and high key colours make exactly that one colour transparent.
			imgAttr.SetColorKey(pic_btn_delete.BackColor, pic_btn_delete.BackColor);
			e.Graphics.DrawImage(pic_btn_delete.Image, pic_btn_delete.ClientRectangle, 0, 0,
				pic_btn_delete.Image.Width, pic_btn_delete.Image.Height,
				units, imgAttr);
		}

		public List<SmilePos> SmilePo = new List<SmilePos>();

		/// <summary>
		/// Wrapped text lines built by ParseText; Cont_Paint issues one DrawString per entry.
		/// </summary>
		private List<string> Lines = new List<string>();
		
		/// <summary>
		/// The event handlers are attached before the rebuild runs, and the rebuild needs Msg and
		/// MsgList to be set, because it reads sender data and user config from them.
		/// </summary>
		public CMsgChatItem(Control _Parent, frmMain Form, CSimpleMsg _Msg, CMsgList _MsgList)
		{
			ownForm = Form;
			
			Parent = _Parent;
			Msg = _Msg;
			MsgList = _MsgList;
			// Increased once per bubble and decreased in the finalizer, so the count only drops
			// after garbage collection; the finalizer thread changes it too, hence Interlocked.
			System.Threading.Interlocked.Increment(ref MsgList.Count_Cntrl);
		
			pa_Cont = new myPanel();
			// Links the panel back to this item.
			pa_Cont.Tag = this;
			
			pa_Cont.ContextMenu = ownForm.cmenu_Chat;

			pa_Cont.Paint += new PaintEventHandler(Cont_Paint);
			
			pa_Cont.MouseDown += new MouseEventHandler(ownForm.pic_msgList_tmpl_MouseDown);
			pa_Cont.MouseMove += new MouseEventHandler(ownForm.pic_msgList_tmpl_MouseMove);
			pa_Cont.MouseUp +=new MouseEventHandler(ownForm.pic_msgList_tmpl_MouseUp);

			
			// Created before the rebuild, because the rebuild copies the template bounds and image
			// onto it.
			pic_btn_delete = new PictureBox();
			pic_btn_delete.Click += new EventHandler(ownForm.pic_chatDelMsg_Click);
			pic_btn_delete.Paint += new PaintEventHandler(pic_btn_Paint);
			
			// -- Create new bubble
			// set Message direction IN (from somebody)
			if (Msg.typ == 1)
				RebuildFromTemplate1();
			// set Message direction OUT (to somebody)
			else
				RebuildFromTemplate2();
				

			// Pic_btn_delete
			//
			pic_btn_delete.Visible = true;
		}

		~CMsgChatItem()
		{
			System.Threading.Interlocked.Decrement(ref MsgList.Count_Cntrl);
			pic_btn_delete = null;
			pa_Cont = null;
		}

		/// <summary>
		/// Lays out an incoming bubble from the "1" templates: panel height and colour from
		/// pa_chat1, the delete button from pic_chatDelMsg1, the sender from MsgList.From, and an
		/// avatar chosen by precedence.
		/// </summary>
		public void RebuildFromTemplate1()
		{
			AnchorStyles StyleRight = AnchorStyles.Right;

			// Cast throws if Parent.Tag is not a CChatItem.
			int padding = ((CChatItem)Parent.Tag).scrollWidth;
			//
			//Cont
			//
			pa_Cont.Height = ownForm.pa_chat1.Height;
			pa_Cont.Dock = DockStyle.Top;
			pa_Cont.Visible = true;
			pa_Cont.Parent = Parent;
			pa_Cont.BackColor = ownForm.pa_chat1.BackColor;
			
			//
			//Pic_btn_delete
			//
			if (frmMain.Skin.Visible[ownForm.pic_chatDelMsg1])
			{
				pic_btn_delete.SuspendLayout();
				pic_btn_delete.Bounds = ownForm.pic_chatDelMsg1.Bounds;
				pic_btn_delete.Anchor = ownForm.pic_chatDelMsg1.Anchor;
				pic_btn_delete.Image = ownForm.pic_chatDelMsg1.Image;
				pic_btn_delete.BackColor = ownForm.pic_chatDelMsg1.BackColor;
				pic_btn_delete.SizeMode = ownForm.pic_chatDelMsg1.SizeMode;
				pic_btn_delete.Visible = true;

				// For a right-anchored template, Left is moved by the form-to-screen width
				// difference and by the scroll bar width; e.g. form 480, screen 480, template Left
				// 440, padding 10 gives 430.
				if ((pic_btn_delete.Anchor & StyleRight) == StyleRight)
				{
					pic_btn_delete.Left = ownForm.Width - frmMain.ScreenWidth + ownForm.pic_chatDelMsg1.Left - padding;
				}
				pic_btn_delete.Parent = pa_Cont;
				pic_btn_delete.Tag = this;
				pic_btn_delete.ResumeLayout();
				
			}
			else
			{
				// When the skin hides the button, it is hidden and its image cleared only if an
				// image was set before.
				if (pic_btn_delete.Image != null)
				{
					pic_btn_delete.Visible = false;
					pic_btn_delete.Image = null;
				}
			}


			// read textinfo
			FromName	= MsgList.From.Name.ToString();
			// Incoming bubbles show the sender taken from MsgList.From.
			FromPhone	= MsgList.From.Phone.ToString();
			
			
			// avat holds only for a non-default user config that has its own avatar; avatCont
			// holds when the contact record has a picture.
			bool avat = false;
			bool avatCont = false;
			if (MsgList.UsrConfig._Avatar != null)
				if (MsgList.UsrConfig != ownForm.UsrCnfg.Default)
					avat = true;
			
			if (MsgList.From.Cont != null)
				if (MsgList.From.Cont.Picture != null)
					avatCont = true;

			// Precedence: custom config avatar, then contact picture, then the default config's
			// avatar, then the pic_MsgList image; e.g. default config with an avatar plus a
			// contact picture gives the contact picture.
			if (frmMain.Skin.Visible[ownForm.pic_chatAvat1])
			{
				if (avat)
				{
					Avatar = MsgList.UsrConfig._Avatar;
				}
				else if (avatCont)
				{
					Avatar = MsgList.From.Cont.Picture;
				}
				else if (MsgList.UsrConfig._Avatar != null)
				{
					Avatar = MsgList.UsrConfig._Avatar;
				}
				else
				{
					Avatar = ownForm.pic_MsgList.Image;
				}
			}
			else
			{
				Avatar = null;
			}	
				
			// May enlarge the panel beyond the template height copied above.
			SetMsgText();
			pa_Cont.BringToFront();
		}


		/// <summary>
		/// Outgoing version of RebuildFromTemplate1, using the "2" templates, MsgList.To and the
		/// user's own avatar.
		/// </summary>
		public void RebuildFromTemplate2()
		{
			AnchorStyles StyleRight = AnchorStyles.Right;

			int padding = ((CChatItem)Parent.Tag).scrollWidth;
			//
			//Cont
			//
			pa_Cont.Height = ownForm.pa_chat2.Height;
			pa_Cont.Dock = DockStyle.Top;
			pa_Cont.Visible = true;
			pa_Cont.Parent = Parent;
			pa_Cont.BackColor = ownForm.pa_chat2.BackColor;
			
			//
			//Pic_btn_delete
			//
			if (frmMain.Skin.Visible[ownForm.pic_chatDelMsg2])
			{
				pic_btn_delete.SuspendLayout();
				pic_btn_delete.Bounds = ownForm.pic_chatDelMsg2.Bounds;
				pic_btn_delete.Anchor = ownForm.pic_chatDelMsg2.Anchor;
				pic_btn_delete.Image = ownForm.pic_chatDelMsg2.Image;
				pic_btn_delete.BackColor = ownForm.pic_chatDelMsg2.BackColor;
				pic_btn_delete.SizeMode = ownForm.pic_chatDelMsg2.SizeMode;
				pic_btn_delete.Visible = true;
				pic_btn_delete.Parent = pa_Cont;

				if ((pic_btn_delete.Anchor & StyleRight) == StyleRight)
				{
					pic_btn_delete.Left = ownForm.Width - frmMain.ScreenWidth + ownForm.pic_chatDelMsg2.Left - padding;
				}
				pic_btn_delete.Parent = pa_Cont;
				pic_btn_delete.Tag = this;
				pic_btn_delete.ResumeLayout();
				
			}
			else
			{
				if (pic_btn_delete.Image != null)
				{
					pic_btn_delete.Visible = false;
					pic_btn_delete.Image = null;
				}
			}

			// read textinfo
			FromName	= MsgList.To.Name.ToString();
			FromPhone	= MsgList.To.Phone.ToString();

			
			// The own avatar is used if set, otherwise the pic_MsgList image.
			if (frmMain.Skin.Visible[ownForm.pic_chatAvat2])
			{
				if (ownForm.UsrCnfg.MyAvatar != null)
				{
					Avatar = ownForm.UsrCnfg.MyAvatar;
				}
				else
				{
					Avatar = ownForm.pic_MsgList.Image;
				}
			}
			else
			{
				Avatar = null;
			}
			
			pa_Cont.Invalidate();
			SetMsgText();
			pa_Cont.BringToFront();
		}

		/// <summary>
		/// Reapplies the template for the message direction, which reruns SetMsgText and ParseText.
		/// </summary>
		public void RebuildControls()
		{
			if (Msg.typ == 1)
				RebuildFromTemplate1();
			else	
				RebuildFromTemplate2();
		}

		
		/// <summary>
		/// Draws the panel from stored state: the background, the bubble image, the avatar, the
		/// name, phone and time labels, the wrapped lines and the smileys.
		/// </summary>
		private void Cont_Paint(object sender, PaintEventArgs e)
		{
			// Every paint of this bubble resets the list item's New value to 0.
			MsgList.MsgListItem.New = 0;

			#region paintProcedure
            AnchorStyles StyleRight = AnchorStyles.Right;

			int padding = ((CChatItem)Parent.Tag).scrollWidth;
			
			// Paired with ResumeLayout(false) at the end, which ends the suspension without
			// forcing a layout pass.
			ownForm.SuspendLayout();

			Rectangle imgRect;
			Label aLabel;
			Point pnt = new Point();
			Rectangle txtRect = new Rectangle();
			Rectangle smileRec = new Rectangle();
			GraphicsUnit units = System.Drawing.GraphicsUnit.Pixel;


			SolidBrush brush1 = new SolidBrush(pa_Cont.BackColor);
			System.Drawing.Imaging.ImageAttributes imgAttr = new System.Drawing.Imaging.ImageAttributes();

			if (frmMain.Skin.Img_BG != null)
			{
				e.Graphics.DrawImage(frmMain.Skin.Img_BG, 0, 0);
			}
			else
			{
				e.Graphics.FillRectangle(brush1, pa_Cont.ClientRectangle);
			}

			
			// set Message direction IN (from somebody)
			if (Msg.typ == 1)
			{
				// The bubble image is stretched to the template size at the panel origin, with its
				// BackColor keyed out; without an image, the template bounds are filled with that
				// colour.
				imgAttr.SetColorKey(ownForm.pic_chatCont1.BackColor, ownForm.pic_chatCont1.BackColor);
				Rectangle cont_Rect = new Rectangle(
					0, 0, ownForm.pic_chatCont1.Width,
					ownForm.pic_chatCont1.Height);
				if (ownForm.pic_chatCont1.Image != null)
				{
					e.Graphics.DrawImage(ownForm.pic_chatCont1.Image, cont_Rect, 0, 0,
						ownForm.pic_chatCont1.Image.Width, ownForm.pic_chatCont1.Image.Height,
						units, imgAttr);
				}
				else
				{
					brush1.Color = ownForm.pic_chatCont1.BackColor;
					e.Graphics.FillRectangle(brush1, ownForm.pic_chatCont1.Bounds);
				}


				// A right-anchored avatar is moved left by the scroll bar width.
				if ((ownForm.pic_chatAvat1.Anchor & StyleRight) == StyleRight)
				{
					imgRect = new Rectangle(ownForm.pic_chatAvat1.Bounds.Left - padding, ownForm.pic_chatAvat1.Bounds.Top,
						ownForm.pic_chatAvat1.Bounds.Width, ownForm.pic_chatAvat1.Bounds.Height);
				}
				else
				{
					imgRect = new Rectangle(ownForm.pic_chatAvat1.Bounds.Left, ownForm.pic_chatAvat1.Bounds.Top,
						ownForm.pic_chatAvat1.Bounds.Width, ownForm.pic_chatAvat1.Bounds.Height);
				}

				
				//Avatar Back
				if (frmMain.Skin.Img_BG != null)
				{
					// Redraws the background region under the avatar rectangle at the same place
					// before the avatar is drawn.
					e.Graphics.DrawImage(frmMain.Skin.Img_BG, imgRect.Left, imgRect.Top, imgRect, units);
				}

				// Cleared so that avatar pixels matching the bubble colour stay opaque.
				imgAttr.ClearColorKey();
				//Avatar
				if (Avatar != null)
				{
					e.Graphics.DrawImage(Avatar, imgRect, 0, 0,
						Avatar.Width, Avatar.Height,
						units, imgAttr);
				}


				// Each label is drawn only when the skin marks it visible, using its font, colour
				// and bounds as the layout box.
				aLabel = ownForm.la_chatName1;
				if (frmMain.Skin.Visible[aLabel])
				{
					brush1.Color = aLabel.ForeColor;
					e.Graphics.DrawString(FromName,
						aLabel.Font, brush1,
						aLabel.Bounds);
				}


				aLabel = ownForm.la_chatPhone1;
				if (frmMain.Skin.Visible[aLabel])
				{
					brush1.Color = aLabel.ForeColor;
					e.Graphics.DrawString(FromPhone,
						aLabel.Font, brush1,
						aLabel.Bounds);
				}

				aLabel = ownForm.la_chatDT1;
				if (frmMain.Skin.Visible[aLabel])
				{
					brush1.Color = aLabel.ForeColor;
					e.Graphics.DrawString(Msg.dt.ToString(ownForm.TimeFormat),
						aLabel.Font, brush1,
						aLabel.Bounds);
				}

				// aLabel now points at the message label that positions the text below.
				aLabel = ownForm.la_chatMsg1;
			}
				// set Message direction OUT (to somebody)
			else
			{
				imgAttr.SetColorKey(ownForm.pic_chatCont2.BackColor, ownForm.pic_chatCont2.BackColor);
				Rectangle cont_Rect = new Rectangle(
					0, 0, ownForm.pic_chatCont2.Width,
					ownForm.pic_chatCont2.Height);
				if (ownForm.pic_chatCont2.Image != null)
				{
					e.Graphics.DrawImage(ownForm.pic_chatCont2.Image, cont_Rect, 0, 0,
						ownForm.pic_chatCont2.Image.Width, ownForm.pic_chatCont2.Image.Height,
						units, imgAttr);
				}
				else
				{
					brush1.Color = ownForm.pic_chatCont2.BackColor;
					e.Graphics.FillRectangle(brush1, ownForm.pic_chatCont2.Bounds);
				}
				
				if ((ownForm.pic_chatAvat2.Anchor & StyleRight) == StyleRight)
				{
					imgRect = new Rectangle(ownForm.pic_chatAvat2.Bounds.Left - padding, ownForm.pic_chatAvat2.Bounds.Top,
						ownForm.pic_chatAvat2.Bounds.Width, ownForm.pic_chatAvat2.Bounds.Height);
				}
				else
				{
					imgRect = new Rectangle(ownForm.pic_chatAvat2.Bounds.Left, ownForm.pic_chatAvat2.Bounds.Top,
						ownForm.pic_chatAvat2.Bounds.Width, ownForm.pic_chatAvat2.Bounds.Height);
				}
				
				
				//Avatar Back
				if (frmMain.Skin.Img_BG != null)
				{
					e.Graphics.DrawImage(frmMain.Skin.Img_BG, imgRect.Left, imgRect.Top, imgRect, units);
				}
				
				imgAttr.ClearColorKey();
				//Avatar
				if (Avatar != null)
				{
					e.Graphics.DrawImage(Avatar, imgRect, 0, 0,
						Avatar.Width, Avatar.Height,
						units, imgAttr);
				}

				
				aLabel = ownForm.la_chatName2;
				if (frmMain.Skin.Visible[aLabel])
				{
					brush1.Color = aLabel.ForeColor;
					e.Graphics.DrawString(MsgList.To.Name.ToString(),
						aLabel.Font, brush1,
						aLabel.Bounds);
				}


				aLabel = ownForm.la_chatPhone2;
				if (frmMain.Skin.Visible[aLabel])
				{
					brush1.Color = aLabel.ForeColor;
					e.Graphics.DrawString(MsgList.To.Phone.ToString(),
						aLabel.Font, brush1,
						aLabel.Bounds);
				}

				aLabel = ownForm.la_chatDT2;
				if (frmMain.Skin.Visible[aLabel])
				{
					brush1.Color = aLabel.ForeColor;
					e.Graphics.DrawString(Msg.dt.ToString(ownForm.TimeFormat),
						aLabel.Font, brush1,
						aLabel.Bounds);
				}
				aLabel = ownForm.la_chatMsg2;
			}
		
			//
			//Msg
			//
			Rectangle msgRect;
			// Each line is drawn at label.Top + FontHeight × index, e.g. Top 40 and FontHeight 14
			// give rows at 40, 54, 68.
			msgRect = aLabel.ClientRectangle;
			txtRect.Width = msgRect.Width;
			txtRect.Height = MsgLineCnt * MsgLineHeight;
			
			brush1.Color = aLabel.ForeColor;
			int i = 0;
			foreach (string s in Lines)
			{
				pnt.Y = aLabel.Top + FontHeight * i++;
				pnt.X = aLabel.Left;
				txtRect.Location = pnt;
				e.Graphics.DrawString(s,
					aLabel.Font, brush1,
					txtRect);
			}
			// Any exception from a smiley is swallowed and skips the remaining smileys; the brush
			// and attributes are still disposed afterwards.
			try
			{
				foreach (SmilePos sp in SmilePo)
				{
					pnt.X = sp.X;
					pnt.Y = sp.Y;
					smileRec.Location = pnt;
					smileRec.Width = FontHeight;
					smileRec.Height = FontHeight;

					Image img = sp.Image;
					imgAttr.SetColorKey(ownForm.SmileDi.BackColor, ownForm.SmileDi.BackColor);
					e.Graphics.DrawImage(img, smileRec, 0, 0,
						img.Width, img.Height,
						units,
						imgAttr);
				}
			}
			catch { }
			brush1.Dispose();
			imgAttr.Dispose();
			ownForm.ResumeLayout(false);
			#endregion
		}

		/// <summary>
		/// Splits the text on single spaces into lines no wider than the label, and, with ShowSmiles,
		/// replaces each smiley token with a blank placeholder whose position is kept in SmilePo. Two
		/// spaces in a row give an empty word.
		/// </summary>
		public void ParseText()
		{
			// Cleared so that repeated calls replace the previous layout instead of adding to it.
			Lines.Clear();
			SmilePo.Clear();
			Label t;
			// определить размер для панели
			if (Msg.typ == 1)
				t = ownForm.la_chatMsg1;
			else
				t = ownForm.la_chatMsg2;

			int mLineLen = 0;
			int mPhraseLine;
			Image img = null;
			
			SizeF s = new SizeF();
			string msgText = Msg.Text;

			#region splitProcedure
			string[] MsgWords = msgText.Split(' ');
			string invisibleChar = "";

			// считать шри€тность
			s = ownForm.gr.MeasureString(" ", t.Font);
			// The placeholder is ceil(height/width) spaces, roughly one FontHeight square wide;
			// e.g. a space 4 wide and 14 high gives 4 spaces, about 16 px.
			FontHeight = (int)s.Height;
			int j = (int) Math.Ceiling(s.Height/s.Width);
			for ( int i = 0; i < j; i++)
				invisibleChar += " ";

			string sLine = "";
			string testStr = "";
			int mLine = 0;
			bool isSmile = false;

			foreach (string s0 in MsgWords)
			{
				isSmile = false;
				
				// если смайл, то вычеслить его координаты и вставить смайл-заглушку
				foreach (SmileRec sm in ownForm.SmileDi.D)
				{
					// A token matches only when ShowSmiles is on and it equals a smiley string
					// exactly; if several entries match, the last one decides img. X is the
					// current line's measured width modulo the label width plus Left, e.g. 130 %
					// 100 + 5 = 35.
					if (ownForm.Options.ShowSmiles && s0.Equals(sm.Smile))
					{
						isSmile = true;
						img = sm.Image;
						s = ownForm.gr.MeasureString(sLine, t.Font);
						mLineLen = (int)(Math.Floor(s.Width % t.Width) + t.Left);
					}
				}


				// если смайл, то добавить заглушку к фразе, иначе собственно слово
				if (!isSmile)
				{
					// Every word keeps a trailing space, so stored lines end in a space.
					sLine += s0 + " ";
				}
				else
				{
					sLine += invisibleChar + " ";
				}


				// посчитать длинну фразы
				s = ownForm.gr.MeasureString(sLine, t.Font);
				

				
				// если получилась длинее чем надо - записать в список и обнулить
				if (s.Width > t.Width && testStr != "")
				{
					// The line is committed only when adding the token overflows and the text
					// before it is not empty; a single over-wide first token stays on its own
					// line.
					Lines.Add(testStr);
					
					mLine++;

					// если смайл, то добавить заглушку к фразе, иначе собственно слово
					if (!isSmile)
					{
						sLine = s0 + " ";
					}
					//нет, только лишь смайл
					else
					{
						// A smiley that wraps starts just inside the label's left edge.
						mLineLen = t.Left+3;
						sLine = invisibleChar + " ";
					}
					// The new line starts with the word or smiley that did not fit on the last one.
					testStr = sLine;
				}
				// успешно - записать остаток
				else
					testStr = sLine;


				// add smyle
				if (isSmile)
				{
					mPhraseLine = mLine*FontHeight + t.Top;
					SmilePos sp = new SmilePos(mLineLen, mPhraseLine, img);
					SmilePo.Add(sp);
				}
			}

			// присовокупить остаток строки
			if (sLine != "")
				testStr = sLine;

			// For empty text, Split yields one empty word, so Lines receives a single " " line.
			if (testStr != "")
				Lines.Add(testStr);
				

			#endregion
		}

		/// <summary>
		/// Transliterates an incoming message once, estimates the line count, grows the panel, then
		/// calls ParseText. Any exception is swallowed, which leaves the previous layout in place.
		/// </summary>
		public void SetMsgText()
		{
			try
			{
				Label aLabel;

				if (Msg.typ == 1)
				{
					aLabel = ownForm.la_chatMsg1;
					// translit incoming
					if (MsgList.UsrConfig._TranslitIn && !Msg.Translited)
					{
						// Set before converting, so rebuilds never transliterate the same text
						// twice; isRU decides the direction.
						Msg.Translited = true;
						if (ownForm.Trans.isRU(Msg.Text))
							Msg.Text = ownForm.Trans.RU_ENG(Msg.Text);
						else
							Msg.Text = ownForm.Trans.ENG_RU(Msg.Text);
					}
				}
				else
					aLabel = ownForm.la_chatMsg2;

				SizeF s = new SizeF();
				s = ownForm.gr.MeasureString(Msg.Text, aLabel.Font);
				// Estimate from the single-line width: 250 px of text in a 100 px label gives 3
				// lines.
				MsgLineCnt = (int)Math.Ceiling(s.Width/aLabel.Width);
				MsgLineHeight = (int)s.Height;

				// set panel height
				int w = aLabel.Top + ((MsgLineCnt + 1) * MsgLineHeight) + (2 * frmMain.Skin.SmileBtnSpace);
				
				// Panel height only grows; e.g. Top 40, 3 lines of 14, SmileBtnSpace 5 gives 40 +
				// 56 + 10 = 106.
				if (w > pa_Cont.Height)
					pa_Cont.Height = w;
				
				ParseText();
			}
			catch
			{}
		}

	}
}
