/*
 * Keeps a list of smile codes paired with picture file names, read from a binary list file in the
 * folder built from the main form's options. It then lays those pictures out as a grid of
 * clickable buttons in the main form's smiles panel. The constructor reads the list, LoadSmiles
 * must then be called to create the buttons and images, and ClearSmiles disposes of them. Clicking
 * a button inserts its code into the main form's text box. GetImage looks up the loaded picture
 * for a code.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace LordaVel
{
    public class SmileDict
    {
        /// <summary>
        /// Source of the option paths, the log, the smiles panel and the text box every method here
        /// uses.
        /// </summary>
        private frmMain MainForm;
        /// <summary>
        /// Read from the list file's header. Pixels of exactly this color are drawn transparent in
        /// pb_Paint.
        /// </summary>
        public System.Drawing.Color BackColor;
        /// <summary>
        /// Records in file order. Later records with the same file name share the first one's
        /// button and image once LoadSmiles has run.
        /// </summary>
        public List<SmileRec> D = new List<SmileRec>();
        public List<PictureBox> SmilesBtn = new List<PictureBox>();
        public List<Image> SmilesImg = new List<Image>();

        /// <summary>
        /// Only the list is read here, so no buttons exist until LoadSmiles is called.
        /// </summary>
        public SmileDict(frmMain _MainForm)
        {
            MainForm = _MainForm;
            Load();
        }

        /// <summary>
        /// Disposes of every button and image made by LoadSmiles. Records in D still point at them
        /// until LoadSmiles runs again.
        /// </summary>
        public void ClearSmiles()
        {
            foreach (PictureBox _pb in SmilesBtn)
            {
                _pb.Dispose();
            }
            foreach (Image _img in SmilesImg)
            {
                _img.Dispose();
            }
            SmilesBtn.Clear();
            SmilesImg.Clear();
        }

        /// <summary>
        /// File layout: an Int32 ARGB color, an Int32 record count, then that many pairs of
        /// BinaryReader length-prefixed UTF-16 strings (code, then file name).
        /// </summary>
        public void Load()
        {
            String fName = 
                MainForm.Options.AppPath +
                MainForm.Options.dirSmiles +
                MainForm.Options.SmilesPath +
                @"\smiles.lst";
            // A missing list file leaves BackColor and D as they were.
            if (File.Exists(fName))
            {
                try
                {
                    FileStream fs = new FileStream(fName, FileMode.Open, FileAccess.Read);
                    BinaryReader br = new BinaryReader(fs, Encoding.Unicode);
                    try
                    {
                        BackColor = Color.FromArgb(br.ReadInt32());
                        Int32 cnt = br.ReadInt32();
                        // D is cleared only after the header has been read. If a record fails to
                        // read, the records before it stay in D and the error is logged.
                        D.Clear();
                        SmileRec _SR;
                        for (int i = 0; i < cnt; i++)
                        {
                            _SR = new SmileRec();
                            _SR.Smile = br.ReadString();
                            _SR.FileName = br.ReadString();
                            D.Add(_SR);
                        }
                    }
                    finally
                    {
                        fs.Close();
                    }
                }
                catch (System.Exception e)
                {
                    MainForm.log.Error("SmileDict.Load : "+e.Message);
                }
            }
        }

        /// <summary>
        /// Records whose picture file is missing get no button and keep their old pb and Image
        /// values.
        /// </summary>
        public void LoadSmiles()
        {
            // Grid cursor for the next button's top-left corner, starting 3 pixels in from the
            // panel edge.
            int Y = 3;
            int X = 3;
            SmilesBtn.Clear();
            SmilesImg.Clear();
            bool bFind = false;
            Bitmap _img;
            // First record seen for each file name. Later duplicates reuse its button and image,
            // so each file gets a single button whose Tag is the first record.
            List<SmileRec> tempSR = new List<SmileRec>();
            try
            {
                String fName;
                foreach (SmileRec _SR in D)
                {
                    fName = MainForm.Options.AppPath +
                    MainForm.Options.dirSmiles +
                    MainForm.Options.SmilesPath +
                    @"\" + _SR.FileName;
                    if (File.Exists(fName))
                    {
                        bFind = false;
                        foreach (SmileRec _R in tempSR)
                        {
                            if (_R.FileName.Equals(_SR.FileName.ToString()))
                            {
                                if (_R.pb != null)
                                {
                                    _SR.pb = _R.pb;
                                }
                                if (_R.Image != null)
                                {
                                    _SR.Image = _R.Image;
                                }
                                bFind = true;
                                break;
                            }
                        }
                        if (bFind == false)
                        {
                            tempSR.Add(_SR);

                            PictureBox _PB = new PictureBox();
                            _PB.Top = Y;
                            _PB.Left = X;
                            _PB.Width = frmMain.Skin.SmileBtnWidth;
                            _PB.Height = frmMain.Skin.SmileBtnHeight;
                            _PB.Parent = MainForm.pa_Smiles;
                            _PB.Tag = _SR;
                            // A picture that fails to load gets no button; the records after it
                            // still get theirs.
                            try
                            {
                                _img = new Bitmap(Path.GetFullPath(fName));
                            }
                            catch (System.Exception ex)
                            {
                                MainForm.log.Error("SmileDict.LoadSmiles : " + ex.Message);
                                _PB.Dispose();
                                continue;
                            }
                            _PB.SizeMode = PictureBoxSizeMode.StretchImage;
                            Image Img = _img;
                            _PB.Visible = true;
                            _PB.Click += new System.EventHandler(this.Smile_Click);
                            _PB.Paint += new System.Windows.Forms.PaintEventHandler(this.pb_Paint);

                            _SR.pb = _PB;
                            _SR.Image = Img;
                            SmilesBtn.Add(_PB);
                            SmilesImg.Add(Img);
                            // Example: width 24, space 2, panel 100 puts buttons at X 3, 29 and
                            // 55. X then becomes 81, which is over 100 − 26 = 74, so the next row
                            // starts at X 2, Y 29.
                            X = X + frmMain.Skin.SmileBtnWidth + frmMain.Skin.SmileBtnSpace;
                            if (X > MainForm.pa_Smiles.Width - frmMain.Skin.SmileBtnWidth - frmMain.Skin.SmileBtnSpace)
                            {
                                Y = Y + frmMain.Skin.SmileBtnHeight + frmMain.Skin.SmileBtnSpace;
                                X = frmMain.Skin.SmileBtnSpace;
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // отклневаем загрузку смайлов
                MainForm.log.Error("SmileDict.LoadSmiles : "+e.Message);
            }

            // Fits the panel to the rows used. A wrap after the last button still counts an empty
            // row.
            MainForm.pa_Smiles.Height = Y + frmMain.Skin.SmileBtnHeight + 3;
        }

        /// <summary>
        /// Paints the record's picture stretched to the whole button, with BackColor keyed out so
        /// the panel shows through.
        /// </summary>
        private void pb_Paint(object sender, PaintEventArgs e)
        {
            PictureBox pb = (PictureBox)sender;
            SmileRec _SR = (SmileRec)pb.Tag;
            if (_SR.Image == null)
            {
                return;
            }
            System.Drawing.Imaging.ImageAttributes ameBG = new System.Drawing.Imaging.ImageAttributes();
            GraphicsUnit ptPixel = GraphicsUnit.Pixel;
            Rectangle ameSrcBitBounds = new Rectangle(0, 0, pb.Width, pb.Height);
            ameBG.SetColorKey(BackColor, BackColor);
            e.Graphics.DrawImage(_SR.Image, ameSrcBitBounds, 0, 0, _SR.Image.Width, _SR.Image.Height, ptPixel, ameBG);
            ameBG.Dispose();
        }

        /// <summary>
        /// Inserts the code surrounded by spaces at the caret, hides the panel and puts the caret
        /// just after the trailing space.
        /// </summary>
        protected void Smile_Click(Object sender, EventArgs e)
        {
            PictureBox _pb = (PictureBox)sender;
            SmileRec _SR = (SmileRec)_pb.Tag;
            int cPos = MainForm.txtBox.SelectionStart;
            if (cPos == MainForm.txtBox.Text.Length)
            {
                MainForm.txtBox.Text += " " + _SR.Smile + " ";
            }
            else
            {
                String _txt = MainForm.txtBox.Text;
                MainForm.txtBox.Text = _txt.Substring(0, cPos) + " " +
                                       _SR.Smile + " " + _txt.Substring(cPos);
            }
            // Example: text "hi" with caret 2 and code ":)" becomes "hi :) ", and the caret moves
            // to 2 + 2 + 2 = 6.
            cPos += _SR.Smile.Length + 2;
            MainForm.pa_Smiles.Hide();
            MainForm.txtBox.SelectionStart = cPos;
        }

        /// <summary>
        /// Returns the image of the first record whose code matches exactly, case-sensitive.
        /// Returns null when nothing matches or that record's picture was never loaded.
        /// </summary>
        public Image GetImage (String txt)
        {
            foreach (SmileRec _SR in D)
            {
                if (txt.Equals(_SR.Smile))
                {
                    return _SR.Image;
                }
            }
            return null;
        }
    }
}
