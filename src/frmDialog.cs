/*
 * A file picker for pictures or sounds: a folder tree rooted at "\", a list of the chosen folder's
 * matching files, and a picture preview or Play and Stop buttons. PrepareDlg must be called before
 * each showing to choose the mode, set the file patterns and rebuild the tree. Folders fill in
 * lazily when expanded. Choosing a file stores its full path in la_Path, which doubles as the
 * current selection. The Select and Cancel menu items set ReturnFile and hide the form, so the
 * caller reads ReturnFile afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace LordaVel
{
    public partial class frmDialog : Form
    {
        /// <summary>
        /// Semicolon-separated file patterns used by LoadListView. PrepareDlg sets it to ImgExt or
        /// MusExt.
        /// </summary>
        public String FilterString = "*";
        private String ImgExt = "*.bmp;*.jpg;*.png;*.gif";
        private String MusExt = "*.mp3;*.wav;*.mid";

        /// <summary>
        /// Set when Select or Cancel is chosen: the chosen path, or "" if nothing valid was chosen.
        /// </summary>
        public String ReturnFile;
        /// <summary>
        /// When true, LoadTVdir builds the whole subtree at once instead of loading each folder on
        /// expand.
        /// </summary>
        public bool Recursive;
        /// <summary>
        /// A budget shared by the whole tree build: each folder node created uses one. Folders are
        /// loaded eagerly while it stays above zero, and it is not restored afterwards.
        /// </summary>
        public int SubLevels;

        private CLanguage Lng;
        /// <summary>
        /// Set while PrepareDlg rebuilds the tree, so expand and select events raised by that
        /// rebuild do nothing.
        /// </summary>
        private bool isLoading;

        /// <summary>
        /// Create instance of file dlg
        /// </summary>
        /// <param name="Language">lang class</param>
        public frmDialog(CLanguage Language)
        {
            Lng = Language;
            InitializeComponent();
            la_Path.Text = @"\\";
            SetLanguage();
        }

        /// <summary>
        /// Prepare dlg befor use
        /// </summary>
        public void PrepareDlg(bool IsAvatar)
        {
            PB.Image = null;
            PB.Visible = IsAvatar;
            btn_Play.Visible = !IsAvatar;
            btn_Stop.Visible = !IsAvatar;
            cmi_Det.Checked = false;
            cmi_Icon.Checked = !IsAvatar;
            cmi_Prev.Checked = IsAvatar;
            if (IsAvatar)
            {
                LV.View = View.LargeIcon;
                FilterString = ImgExt;
            }
            else
            {
                LV.View = View.SmallIcon;
                FilterString = MusExt;
            }
            // Blocks TV_BeforeExpand and TV_AfterSelect until the new tree is in place.
            isLoading = true;
            LoadTV();
            // The list of the last folder goes with the old tree.
            LV.Clear();
            isLoading = false;
        }

        /// <summary>
        /// Set dlg Language
        /// </summary>
        public void SetLanguage()
        {
            btn_Play.Text = Lng.D["Play"];
            btn_Stop.Text = Lng.D["Stop"];
            cmi_Select.Text = Lng.D["Select"];
            miSelect.Text = Lng.D["Select"];
            miCancel.Text = Lng.D["Cancel"];
            cmi_Det.Text = Lng.D["LV Details"];
            cmi_Icon.Text = Lng.D["LV Icon"];
            cmi_Prev.Text = Lng.D["LV Prev"];
            this.Text = Lng.D["Select File"];
        }

        /// <summary>
        /// Only reports whether the folder has subfolders, not files. It throws if the folder does
        /// not exist.
        /// </summary>
        private bool DirIsEmpty(String path)
        {
            // This folder is reported empty, so its node gets no placeholder child and no expand
            // mark, unless it is loaded eagerly.
            if (path.Equals(@"\Windows\"))
            {
                return true;
            }
            DirectoryInfo d = new DirectoryInfo(path);
            if (d.Exists != true)
            {
                throw new DirectoryNotFoundException();
            }
            return (d.GetDirectories().Length == 0);
        }

        /// <summary>
        /// Replaces the children of tn, or the root nodes when tn is null, with one node per
        /// subfolder of path. path must end with "\".
        /// </summary>
        private void LoadTVdir(String path, TreeNode tn)
        {
            if (tn == null)
                TV.Nodes.Clear();
            else
                tn.Nodes.Clear();
            if (Directory.Exists(path))
            {
                DirectoryInfo di = new DirectoryInfo(path);
                DirectoryInfo[] x = di.GetDirectories();
                TreeNode node = null;
                if (x.Length > 0)
                {
                    foreach (DirectoryInfo d in x)
                    {
                        if (tn == null)
                            node = TV.Nodes.Add(d.Name);
                        else
                            node = tn.Nodes.Add(d.Name);
                        node.ImageIndex = 0;
                        // Example: SubLevels 2 with Recursive false. The first folder takes it to
                        // 1 and is loaded eagerly. Its first child takes it to 0, so that child
                        // and every later node get only a placeholder.
                        if (SubLevels > 0)
                        {
                            SubLevels--;
                        }
                        if (Recursive || (SubLevels > 0))
                        {
                            LoadTVdir(path + d.Name + @"\", node);
                        }
                        else
                        {
                            // A folder with subfolders gets a single " " child so the tree shows
                            // it as expandable. TV_BeforeExpand replaces that child with the real
                            // ones.
                            if (DirIsEmpty(path + node.Text + @"\") == false)
                            {
                                node.Nodes.Add(" ");
                            }
                        }
                    }
                }
            }
        }

        private void LoadTV()
        {
            TV.BeginUpdate();
            LoadTVdir(@"\", null);
            TV.EndUpdate();
        }

        /// <summary>
        /// Lists the files of path for each pattern in FilterString, in pattern order. Each listed
        /// picture gets its own thumbnail in imgList_PREV.
        /// </summary>
        private void LoadListView(String path)
        {
            LV.BeginUpdate();
            LV.Clear();
            if (Directory.Exists(path))
            {
                String[] _Filters = FilterString.Split(';');
                DirectoryInfo di = new DirectoryInfo(path);
                FileInfo[] fi;
                ListViewItem Item;
                string[] SubItems;
                imgList_PREV.Images.Clear();
                // Index 0 is always the skin's no-image picture. Files that are not pictures, or
                // fail to load, point at it.
                imgList_PREV.Images.Add(frmMain.Skin.Img_NoImg);
                foreach (String _filter in _Filters)
                {
                    fi = di.GetFiles(_filter);
                    if (fi.Length > 0)
                    {
                        foreach (FileInfo f in fi)
                        {
                            // The size is divided by 1024 in whole numbers before rounding, so
                            // 1500 bytes shows as 1.
                            SubItems = new string[] { f.Name,
                                                      Math.Round((double)(f.Length / 1024)).ToString(), 
                                                      f.CreationTime.ToString() };
                            Item = new ListViewItem(SubItems);
                            // The extension is matched, in lower case, as a substring of the image
                            // pattern list, so only listed image types get a thumbnail.
                            if ((f.Extension != "") && (ImgExt.IndexOf(f.Extension.ToLower()) >= 0))
                            {
                                try
                                {
                                    Bitmap b = new Bitmap(Path.GetFullPath(f.FullName));
                                    imgList_PREV.Images.Add(b);
                                    Item.ImageIndex = imgList_PREV.Images.Count - 1;
                                }
                                catch (Exception)
                                {
                                    Item.ImageIndex = 0;
                                }
                            }
                            else
                            {
                                Item.ImageIndex = 0;
                            }
                            LV.Items.Add(Item);
                        }
                    }
                }
            }
            LV.EndUpdate();
        }

        /// <summary>
        /// Reloads the children on every expand, so the placeholder is replaced and folder changes
        /// since the last load show up.
        /// </summary>
        private void TV_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (isLoading)
            {
                return;
            }
            TV.BeginUpdate();
            LoadTVdir(@"\" + e.Node.FullPath + @"\", e.Node);
            TV.EndUpdate();
        }

        private void TV_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (isLoading)
            {
                return;
            }
            // FullPath joins node names with the tree's "\" separator. With the leading and
            // trailing "\" this gives an absolute folder path, such as \My Documents\.
            la_Path.Text = @"\" + TV.SelectedNode.FullPath + @"\";
            LoadListView(@"\" + TV.SelectedNode.FullPath + @"\");
        }

        /// <summary>
        /// Makes the three view items act as one choice: only the clicked item stays checked, and
        /// the list view changes to its matching view.
        /// </summary>
        private void cmi_Click(object sender, EventArgs e)
        {
            cmi_Det.Checked = false;
            cmi_Icon.Checked = false;
            cmi_Prev.Checked = false;
            MenuItem _MI = (MenuItem)sender;
            _MI.Checked = true;
            if (_MI == cmi_Det)
            {
                LV.View = View.Details;
            }
            if (_MI == cmi_Icon)
            {
                LV.View = View.SmallIcon;
            }
            if (_MI == cmi_Prev)
            {
                LV.View = View.LargeIcon;
            }
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {// cancel
            SoundClass.StopPlay();
            PB.Image = null;
            ReturnFile = "";
            this.Hide();
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {// select
            SoundClass.StopPlay();
            // A preview that failed to load shows the skin's no-image picture. Its path is cleared
            // so the check below returns "".
            if (PB.Image == frmMain.Skin.Img_NoImg)
            {
                la_Path.Text = "";
            }
            PB.Image = null;
            if (File.Exists(la_Path.Text))
            {
                ReturnFile = la_Path.Text;
            }
            else
            {
                ReturnFile = "";
            }
            this.Hide();
        }

        /// <summary>
        /// With no row selected, la_Path keeps the last path and the checks below run on it again.
        /// </summary>
        private void LV_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (LV.SelectedIndices.Count > 0)
            {
                // Uses the selected tree node because the list always shows that folder's files.
                la_Path.Text = @"\" + TV.SelectedNode.FullPath + @"\" + LV.Items[LV.SelectedIndices[0]].Text;
            }
            FileInfo fi = new FileInfo(la_Path.Text);
            if ((fi.Extension != "") && (ImgExt.IndexOf(fi.Extension.ToLower()) >= 0))
            {
                // The previous preview is released with its file; the no-image picture is the skin's.
                if ((PB.Image != null) && (PB.Image != frmMain.Skin.Img_NoImg))
                {
                    // Disposing of the previous preview releases the file it was read from.
                    PB.Image.Dispose();
                }
                try
                {
                    Bitmap b = new Bitmap(Path.GetFullPath(fi.FullName));
                    PB.Image = b;
                    if (PB.Image == frmMain.Skin.Img_NoImg)
                    {
                        la_Path.Text = @"\";
                    }
                }
                catch (Exception)
                {
                    // A picture that cannot be read shows the no-image picture. la_Path becomes
                    // "\", which is not a file, so Select returns "".
                    PB.Image = frmMain.Skin.Img_NoImg;
                    la_Path.Text = @"\";
                }
            }
            else if ((fi.Extension != "") && (MusExt.IndexOf(fi.Extension.ToLower()) >= 0))
            {
                // Selecting a sound stops any sound playing and re-arms Play. Stop becomes enabled
                // only once Play starts.
                SoundClass.StopPlay();
                btn_Play.Enabled = true;
                btn_Stop.Enabled = false;
            }
        }

        private void btn_Play_Click(object sender, EventArgs e)
        {
            if (File.Exists(la_Path.Text))
            {
                btn_Stop.Enabled = true;
                SoundClass.StartPlay(la_Path.Text);
            }
        }

        private void btn_Stop_Click(object sender, EventArgs e)
        {
            SoundClass.StopPlay();
            btn_Stop.Enabled = false;
        }
    }
}
