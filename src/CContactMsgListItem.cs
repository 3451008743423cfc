/*
 * Builds and paints one row of a message-list panel: a top-docked panel holding four clickable
 * button pictures and one new-message picture, all laid out by copying size, position, anchor,
 * image and colours from template controls on ownForm. The panel has no child labels; its paint
 * handler draws the background, avatar, counters, last-message time and text, name and phone
 * straight onto itself, using the template labels' fonts, colours and bounds. RebuildFromTemplate
 * runs from the constructor and can run again to re-apply the template, while AlignControls only
 * re-places right-anchored buttons. The timer toggles the new-message picture until New drops to
 * zero. DeleteControls removes the list's file and its entry in ownForm.MsgLists, then disposes
 * every control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace LordaVel
{
    public class CContactMsgListItem
    {
        /// <summary>
        /// Form that supplies the template controls, the skin-dependent options and the shared
        /// click, mouse and paint handlers.
        /// </summary>
        frmMain ownForm;

        /// <summary>
        /// Container the row panel is attached to each time RebuildFromTemplate runs.
        /// </summary>
        Control Parent;
                   

        /// <summary>
        /// Set to null by DeleteControls; the paint handler and RebuildFromTemplate both read it,
        /// so neither must run after deletion.
        /// </summary>
        public CMsgList MsgList; // MsgList для которого расположен Control
        public string Phone;
        public myPanel pa_Cont;
        /// <summary>
        /// Picked by RebuildFromTemplate and scaled into pic_MsgList's bounds when painting; null
        /// when the skin hides that template.
        /// </summary>
        Image Avatar;

        public PictureBox pic_btn_settings;
        public PictureBox pic_btn_phone;
        public PictureBox pic_btn_contactinfo;
        public PictureBox pic_btn_delete;
        public PictureBox Pic_Msg_new;
        /// <summary>
        /// Ticks every 300 ms while enabled, toggling Pic_Msg_new; it stops itself once New is
        /// zero.
        /// </summary>
        public Timer timer;

        /// <summary>
        /// Count of new messages: above zero, the paint handler draws this number; at zero, the
        /// tick handler stops blinking.
        /// </summary>
        public int New;
        

        /// <summary>
        /// Every control is created and wired before RebuildFromTemplate is called, because that
        /// method only sets sizes, images and parents on controls that already exist.
        /// </summary>
        public CContactMsgListItem(Control _Parent, frmMain Form, CMsgList _MsgList, string _Phone)
        {
            Parent = _Parent;
            ownForm = Form;

            MsgList = _MsgList;
            Phone = _Phone;

            pa_Cont = new myPanel();
            // The panel's Tag holds the message list, whereas each button's Tag holds this item
            // itself, so the form's shared handlers receive different objects depending on what
            // was clicked.
            pa_Cont.Tag = _MsgList;

            pa_Cont.ContextMenu = ownForm.cmenu_Contacts;

            pa_Cont.Click += new EventHandler(ownForm.pic_msgList_tmpl_Click);
            pa_Cont.Paint += new PaintEventHandler(pa_Cont_Paint);
            pa_Cont.MouseDown += new MouseEventHandler(ownForm.pic_msgList_tmpl_MouseDown);
            pa_Cont.MouseMove += new MouseEventHandler(ownForm.pic_msgList_tmpl_MouseMove);
            pa_Cont.MouseUp += new MouseEventHandler(ownForm.pic_msgList_tmpl_MouseUp);

            pic_btn_contactinfo = new PictureBox();
            pic_btn_contactinfo.Tag = this;
            pic_btn_contactinfo.Paint += new System.Windows.Forms.PaintEventHandler(ownForm.pic_btn_Paint);
            // Each button shares the form's paint handler and gets its click handler from the skin
            // for the matching template control.
            pic_btn_contactinfo.Click += frmMain.Skin.GetControlClickEventHandler(ownForm.pic_Info);

            pic_btn_delete = new PictureBox();
            pic_btn_delete.Tag = this;
            pic_btn_delete.Paint += new System.Windows.Forms.PaintEventHandler(ownForm.pic_btn_Paint);
            pic_btn_delete.Click += frmMain.Skin.GetControlClickEventHandler(ownForm.pic_Delete);

            pic_btn_phone = new PictureBox();
            pic_btn_phone.Tag = this;
            pic_btn_phone.Paint += new System.Windows.Forms.PaintEventHandler(ownForm.pic_btn_Paint);
            pic_btn_phone.Click += frmMain.Skin.GetControlClickEventHandler(ownForm.pic_phone);

            pic_btn_settings = new PictureBox();
            pic_btn_settings.Tag = this;
            pic_btn_settings.Paint += new System.Windows.Forms.PaintEventHandler(ownForm.pic_btn_Paint);
            pic_btn_settings.Click += frmMain.Skin.GetControlClickEventHandler(ownForm.pic_Settings);

            // Gets no Tag or handlers: it is only shown and hidden by the tick handler.
            Pic_Msg_new = new PictureBox();

            timer = new Timer();
            timer.Enabled = false;
            timer.Interval = 300;
            timer.Tick += new EventHandler(timer_Tick);

            this.RebuildFromTemplate();
        }

        /// <summary>
        /// Draws in layers, so later steps cover earlier ones: background, avatar backdrop, avatar,
        /// new-count or message-type icon, then the text fields. One brush is recoloured for each
        /// step, and one ImageAttributes object keeps whatever colour key was last set on it.
        /// </summary>
        private void pa_Cont_Paint(object sender, PaintEventArgs e)
        {
            SolidBrush contrast = new SolidBrush(pa_Cont.BackColor);

            GraphicsUnit units = GraphicsUnit.Pixel;
            System.Drawing.Imaging.ImageAttributes ia =
                new System.Drawing.Imaging.ImageAttributes();

            // The skin background is drawn unscaled from the top-left corner; without it the
            // panel's own back colour fills the client area.
            if (frmMain.Skin.Img_BG != null)
            {                
                e.Graphics.DrawImage(frmMain.Skin.Img_BG, 0, 0);
            }
            else
            {
                e.Graphics.FillRectangle(contrast, pa_Cont.ClientRectangle);
            }

            // Фон картинки аватара - берем из шаблона
            if (ownForm.pic_capCont.Image != null)
            {                
                // Equal low and high colour keys make exactly the template's back colour
                // transparent. That key stays set for the avatar drawing below; when the template
                // has no image, the avatar is drawn with no key.
                ia.SetColorKey(ownForm.pic_capCont.BackColor, ownForm.pic_capCont.BackColor);

                Rectangle pic_MsgListRect = new Rectangle(0, 0, ownForm.pic_capCont.Width,
                                                ownForm.pic_capCont.Height);

                // The image is stretched to the template's size but placed at the panel origin,
                // whereas the fallback fill uses the template's full bounds.
                e.Graphics.DrawImage(ownForm.pic_capCont.Image, pic_MsgListRect, 0, 0,
                    ownForm.pic_capCont.Image.Width, ownForm.pic_capCont.Image.Height,
                    units, ia);
            }
            else
            {
                contrast.Color = ownForm.pic_capCont.BackColor;
                e.Graphics.FillRectangle(contrast, ownForm.pic_capCont.Bounds);
            }

            // Аватар - своябельный
            if (this.Avatar != null)
            {
                e.Graphics.DrawImage(this.Avatar, ownForm.pic_MsgList.Bounds, 0, 0, this.Avatar.Width, this.Avatar.Height, units, ia);
            }

            // Надпись количество новых сообщений
            if (New > 0)
            {
                // Either the new-message count or an icon fills this slot, never both. With New =
                // 3 the text "3" is drawn in the label's bounds; with New = 0 and a non-empty
                // list, the icon is chosen from Msgs[0].typ; with New = 0 and an empty list,
                // nothing is drawn.
                Label l = ownForm.la_msgList_cntnew;
                // Skin.Visible is indexed by the template control, so a label the skin hides is
                // simply skipped.
                if (frmMain.Skin.Visible[l])
                {
                    contrast.Color = l.ForeColor;
                    e.Graphics.DrawString(New.ToString(),
                        l.Font, contrast, l.Bounds);
                }
            }
            else if (MsgList.Msgs.Count > 0)
            {
                // typ 1 takes pic_chatAvat1's image and any other value takes pic_chatAvat2's;
                // either is scaled into pic_IncomMsg's bounds, the same place Pic_Msg_new
                // occupies. Each branch resets the colour key to that template's back colour.
                if (MsgList.Msgs[0].typ == 1)
                {
                    ia.SetColorKey(ownForm.pic_chatAvat1.BackColor, ownForm.pic_chatAvat1.BackColor);
                    e.Graphics.DrawImage(ownForm.pic_chatAvat1.Image, ownForm.pic_IncomMsg.Bounds, 
                        0, 0, ownForm.pic_chatAvat1.Image.Width, ownForm.pic_chatAvat1.Image.Height, units,ia);
                }
                else
                {
                    ia.SetColorKey(ownForm.pic_chatAvat2.BackColor, ownForm.pic_chatAvat2.BackColor);
                    e.Graphics.DrawImage(ownForm.pic_chatAvat2.Image, ownForm.pic_IncomMsg.Bounds, 
                        0, 0, ownForm.pic_chatAvat2.Image.Width, ownForm.pic_chatAvat2.Image.Height, units,ia);
                }
            }           

            Label lbl;
            // Надпись кол-во сообщений
            lbl = ownForm.la_msgList_cnttotal;
            if (frmMain.Skin.Visible[lbl])
            {
                contrast.Color = lbl.ForeColor;
                e.Graphics.DrawString(MsgList.FCount.ToString(), lbl.Font, contrast, lbl.Bounds);
            }

            // Надпись время последнего сообщения
            lbl = ownForm.la_msgList_DT;
            if (frmMain.Skin.Visible[lbl])
            {
                // The time is formatted with the form's TimeFormat string.
                DateTime dt = MsgList.LastMsgTime();
                contrast.Color = lbl.ForeColor;
                e.Graphics.DrawString(dt.ToString(ownForm.TimeFormat), lbl.Font, contrast, lbl.Bounds);
            }

            // Надпись текст последнего сообщения
            lbl = ownForm.la_msgList_LastMsg;
            if (frmMain.Skin.Visible[lbl])
            {
                // The text colour follows the same typ test as the icon above; an empty list falls
                // back to the label's own colour.
                if (MsgList.Msgs.Count > 0)
                {
                    if (MsgList.Msgs[0].typ == 1)
                    {
                        contrast.Color = ownForm.la_chatMsg1.ForeColor;
                    }
                    else
                    {
                        contrast.Color = ownForm.la_chatMsg2.ForeColor;
                    }
                }
                else
                {
                    contrast.Color = lbl.ForeColor;
                }
                e.Graphics.DrawString(MsgList.LastMsg(ownForm.Options.ContListMsgLen), lbl.Font, contrast, lbl.Bounds);
            }

            // Надпись имя абонента            
            lbl = ownForm.la_msgList_Name;
            if (frmMain.Skin.Visible[lbl])
            {
                contrast.Color = lbl.ForeColor;
                e.Graphics.DrawString(MsgList.From.Name, lbl.Font, contrast, lbl.Bounds);
            }

            // Надпись телефонный номер абонента
            lbl = ownForm.la_msgList_Phone;
            if (frmMain.Skin.Visible[lbl])
            {
                contrast.Color = lbl.ForeColor;
                e.Graphics.DrawString(MsgList.From.Phone, lbl.Font, contrast, lbl.Bounds);
            }
            // Both objects are created anew for each paint, so they are released here at the end
            // of every call.
            contrast.Dispose();
            ia.Dispose();
        }

        /// <summary>
        /// Each tick flips visibility, so one full blink (shown, then hidden) takes two ticks, or
        /// 600 ms. When New is zero the timer is disabled and the picture is forced hidden, so it
        /// cannot stay stuck in its visible phase.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (Pic_Msg_new != null)
            {
                Pic_Msg_new.Visible = !Pic_Msg_new.Visible;
            }

            if (this.New == 0)
            {
                this.timer.Enabled = false;
                this.Pic_Msg_new.Visible = false;
            }
        }
            
        /// <summary>
        /// With top docking, WinForms docks controls from the back of the z-order first, so sending
        /// the panel to the back places it at the top of the docked stack.
        /// </summary>
        public void MoveTop()                    
        {   
            pa_Cont.SendToBack();            
        }

        /// <summary>
        /// Bringing the panel to the front makes it dock last, at the bottom of the stack.
        /// </summary>
        public void MoveBottom()
        {
            pa_Cont.BringToFront();
        }

        /// <summary>
        /// Every call overwrites the previous layout. It copies the row height and colour from
        /// pa_msgList_tmpl; for each of the five pictures it either mirrors its visible template
        /// and parents it to the panel, or hides it and clears its image. Finally it picks the
        /// avatar and repaints.
        /// </summary>
        public void RebuildFromTemplate()
        {
            // Only a right anchor triggers the recalculation of Left below; other anchors keep the
            // template's position as copied.
            const AnchorStyles hCont = AnchorStyles.Right;

            pa_Cont.Height = ownForm.pa_msgList_tmpl.Height;
            pa_Cont.Dock = DockStyle.Top;
            pa_Cont.BackColor = ownForm.pa_msgList_tmpl.BackColor;
            pa_Cont.Visible = true;
            pa_Cont.Parent = Parent;
            // кнопка info            
            if (frmMain.Skin.Visible[ownForm.pic_Info])
            {
                
                pic_btn_contactinfo.Bounds = ownForm.pic_Info.Bounds;
                pic_btn_contactinfo.Anchor = ownForm.pic_Info.Anchor;
                if((pic_btn_contactinfo.Anchor & hCont) == hCont)
                {
                    // Keeps the template's distance from the right edge of ScreenWidth, shifted
                    // left by the scrollbar width. For example, with ScreenWidth 240, template
                    // Left 200, scrollWidth 10 and form Width 240, the result is 240 - (240 - 200
                    // + 10) = 190.
                    pic_btn_contactinfo.Left = ownForm.Width - (frmMain.ScreenWidth - ownForm.pic_Info.Left + ownForm.scrollWidth);
                }
                // Only this button picks its image by state (add versus info from the skin,
                // depending on IsNew); the other buttons copy their template's image.
                if (MsgList.From.IsNew)
                    pic_btn_contactinfo.Image = frmMain.Skin.Img_Contact_Add;
                else
                    pic_btn_contactinfo.Image = frmMain.Skin.Img_Contact_Info;
                pic_btn_contactinfo.SizeMode = ownForm.pic_Info.SizeMode;
                pic_btn_contactinfo.BackColor = ownForm.pic_Info.BackColor;
                pic_btn_contactinfo.Visible = true;
                pic_btn_contactinfo.Parent = pa_Cont;
            }
            else if (pic_btn_contactinfo.Image != null)
            {
                // The else branch acts only when the button holds an image; a button that was
                // never configured has no image and no parent, so there is nothing to hide.
                pic_btn_contactinfo.Visible = false;
                pic_btn_contactinfo.Image = null;                
            }
            // кнопка delete            
            if (frmMain.Skin.Visible[ownForm.pic_Delete])
            {
                pic_btn_delete.Bounds = ownForm.pic_Delete.Bounds;
                pic_btn_delete.Anchor = ownForm.pic_Delete.Anchor;
                if ((pic_btn_delete.Anchor & hCont) == hCont)
                {
                    pic_btn_delete.Left = ownForm.Width - (frmMain.ScreenWidth - ownForm.pic_Delete.Left + ownForm.scrollWidth);
                }
                pic_btn_delete.Image = ownForm.pic_Delete.Image;
                pic_btn_delete.SizeMode = ownForm.pic_Delete.SizeMode;
                pic_btn_delete.BackColor = ownForm.pic_Delete.BackColor;
                pic_btn_delete.Visible = true;
                pic_btn_delete.Parent = pa_Cont;
            }
            else if (pic_btn_delete.Image != null)
            {
                pic_btn_delete.Visible = false;
                pic_btn_delete.Image = null;
            }
            // кнопка phone            
            if (frmMain.Skin.Visible[ownForm.pic_phone])
            {
                pic_btn_phone.Bounds = ownForm.pic_phone.Bounds;
                pic_btn_phone.Anchor = ownForm.pic_phone.Anchor;
                if ((pic_btn_phone.Anchor & hCont) == hCont)
                {
                    pic_btn_phone.Left = ownForm.Width - (frmMain.ScreenWidth - ownForm.pic_phone.Left + ownForm.scrollWidth);
                }
                pic_btn_phone.Image = ownForm.pic_phone.Image;
                pic_btn_phone.SizeMode = ownForm.pic_phone.SizeMode;
                pic_btn_phone.BackColor = ownForm.pic_phone.BackColor;
                pic_btn_phone.Visible = true;
                pic_btn_phone.Parent = pa_Cont;
            }
            else if (pic_btn_phone.Image != null)
            {
                pic_btn_phone.Visible = false;
                pic_btn_phone.Image = null;
            }
            // кнопка settings            
            if (frmMain.Skin.Visible[ownForm.pic_Settings])
            {
                pic_btn_settings.Bounds = ownForm.pic_Settings.Bounds;
                pic_btn_settings.Anchor = ownForm.pic_Settings.Anchor;
                if ((pic_btn_settings.Anchor & hCont) == hCont)
                {
                    pic_btn_settings.Left = ownForm.Width - (frmMain.ScreenWidth - ownForm.pic_Settings.Left + ownForm.scrollWidth);
                }
                pic_btn_settings.Image = ownForm.pic_Settings.Image;
                pic_btn_settings.SizeMode = ownForm.pic_Settings.SizeMode;
                pic_btn_settings.BackColor = ownForm.pic_Settings.BackColor;
                pic_btn_settings.Visible = true;
                pic_btn_settings.Parent = pa_Cont;
            }
            else if (pic_btn_settings.Image != null)
            {
                pic_btn_settings.Visible = false;
                pic_btn_settings.Image = null;
            }
            // Pic_Msg_new (картинка мигающее письмо)            
            if (frmMain.Skin.Visible[ownForm.pic_IncomMsg])
            {
                Pic_Msg_new.Bounds = ownForm.pic_IncomMsg.Bounds;
                Pic_Msg_new.Anchor = ownForm.pic_IncomMsg.Anchor;
                if ((Pic_Msg_new.Anchor & hCont) == hCont)
                {
                    Pic_Msg_new.Left = ownForm.Width - (frmMain.ScreenWidth - ownForm.pic_IncomMsg.Left + ownForm.scrollWidth);
                }
                Pic_Msg_new.Image = ownForm.pic_IncomMsg.Image;
                Pic_Msg_new.SizeMode = ownForm.pic_IncomMsg.SizeMode;
                Pic_Msg_new.BackColor = ownForm.pic_IncomMsg.BackColor;
                // Starts hidden: only the tick handler makes it visible.
                Pic_Msg_new.Visible = false;
                Pic_Msg_new.Parent = pa_Cont;
            }
            else if (Pic_Msg_new.Image != null)
            {
                Pic_Msg_new.Visible = false;                
                Pic_Msg_new.Image = null;                
            }

            // Avatar priority is the user's own config avatar (not the shared Default config),
            // then the contact's picture, then any config avatar (which can only be Default's at
            // that point), then the template image. For example, if Default has an avatar and the
            // contact has a picture, the contact's picture wins.
            bool avat_u = (MsgList.UsrConfig._Avatar != null) && 
                (MsgList.UsrConfig != ownForm.UsrCnfg.Default);
            bool avat_c = false;
            if ((MsgList.From.Cont != null) && (MsgList.From.Cont.Picture != null))            
                avat_c = true;
            // Аватар            
            if (frmMain.Skin.Visible[ownForm.pic_MsgList])
            {
                if (avat_u)
                {
                    this.Avatar = this.MsgList.UsrConfig._Avatar;
                }
                else if (avat_c)
                {
                    this.Avatar = MsgList.From.Cont.Picture;
                }
                else if (MsgList.UsrConfig._Avatar != null)
                {   
                    this.Avatar = MsgList.UsrConfig._Avatar;
                }
                else
                {
                    this.Avatar = ownForm.pic_MsgList.Image;                    
                }
            }
            else
            {
                // A null avatar is skipped by the paint handler.
                this.Avatar = null;
            }

            // Forces a repaint so the panel's drawn text and avatar reflect the rebuilt state.
            pa_Cont.Invalidate(); 
        }

        /// <summary>
        /// Re-applies only the right-edge formula from RebuildFromTemplate to visible,
        /// right-anchored pictures. It should be called whenever ownForm.Width or scrollWidth
        /// changes; images and sizes are left untouched.
        /// </summary>
        public void AlignControls()
        {
            const AnchorStyles hCont = AnchorStyles.Right;
            if (frmMain.Skin.Visible[ownForm.pic_Info])
            {
                if ((pic_btn_contactinfo.Anchor & hCont) == hCont)
                {
                    pic_btn_contactinfo.Left = ownForm.Width - (frmMain.ScreenWidth - ownForm.pic_Info.Left + ownForm.scrollWidth);
                }
            }
            if (frmMain.Skin.Visible[ownForm.pic_Delete])
            {
                if ((pic_btn_delete.Anchor & hCont) == hCont)
                {
                    pic_btn_delete.Left = ownForm.Width - (frmMain.ScreenWidth - ownForm.pic_Delete.Left + ownForm.scrollWidth);
                }
            }
            if (frmMain.Skin.Visible[ownForm.pic_phone])
            {
                if ((pic_btn_phone.Anchor & hCont) == hCont)
                {
                    pic_btn_phone.Left = ownForm.Width - (frmMain.ScreenWidth - ownForm.pic_phone.Left + ownForm.scrollWidth);
                }
            }
            if (frmMain.Skin.Visible[ownForm.pic_Settings])
            {
                if ((pic_btn_settings.Anchor & hCont) == hCont)
                {
                    pic_btn_settings.Left = ownForm.Width - (frmMain.ScreenWidth - ownForm.pic_Settings.Left + ownForm.scrollWidth);
                }
            }
            if (frmMain.Skin.Visible[ownForm.pic_IncomMsg])
            {
                if ((Pic_Msg_new.Anchor & hCont) == hCont)
                {
                    Pic_Msg_new.Left = ownForm.Width - (frmMain.ScreenWidth - ownForm.pic_IncomMsg.Left + ownForm.scrollWidth);
                }
            }
        }

        /// <summary>
        /// After this call the item cannot be used again: its list is unlinked and set to null, and
        /// every control and the timer are disposed.
        /// </summary>
        public void DeleteControls()
        {
            // The file is deleted and the list is removed from the form's collection while the
            // reference is still available, before it is dropped.
            MsgList.DeleteFile();
            ownForm.MsgLists.Remove(MsgList);
            MsgList = null;

            pic_btn_contactinfo.Dispose();
            pic_btn_delete.Dispose();
            pic_btn_phone.Dispose();
            pic_btn_settings.Dispose();
            Pic_Msg_new.Dispose();
            
            pa_Cont.Dispose();
            timer.Dispose();
        }
    }
}
