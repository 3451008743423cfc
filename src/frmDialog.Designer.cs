namespace LordaVel
{
    partial class frmDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TreeView TV;
        private System.Windows.Forms.ImageList imgList_TV;
        private System.Windows.Forms.Label la_Path;
        private System.Windows.Forms.ImageList imgList_small;
        private System.Windows.Forms.ImageList imgList_PREV;
        private System.Windows.Forms.ContextMenu cmenu_LV;
        private System.Windows.Forms.MenuItem cmi_Select;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem cmi_Det;
        private System.Windows.Forms.MenuItem cmi_Icon;
        private System.Windows.Forms.MenuItem cmi_Prev;
        private System.Windows.Forms.MenuItem miSelect;
        private System.Windows.Forms.MenuItem miCancel;
        private System.Windows.Forms.PictureBox PB;
        private System.Windows.Forms.Button btn_Stop;
        private System.Windows.Forms.Button btn_Play;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ListView LV;
        private System.Windows.Forms.ColumnHeader col_name;
        private System.Windows.Forms.ColumnHeader col_size;
        private System.Windows.Forms.ColumnHeader col_date;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDialog));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.miSelect = new System.Windows.Forms.MenuItem();
            this.miCancel = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_Stop = new System.Windows.Forms.Button();
            this.btn_Play = new System.Windows.Forms.Button();
            this.PB = new System.Windows.Forms.PictureBox();
            this.la_Path = new System.Windows.Forms.Label();
            this.TV = new System.Windows.Forms.TreeView();
            this.imgList_TV = new System.Windows.Forms.ImageList();
            this.cmenu_LV = new System.Windows.Forms.ContextMenu();
            this.cmi_Select = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.cmi_Det = new System.Windows.Forms.MenuItem();
            this.cmi_Icon = new System.Windows.Forms.MenuItem();
            this.cmi_Prev = new System.Windows.Forms.MenuItem();
            this.imgList_PREV = new System.Windows.Forms.ImageList();
            this.imgList_small = new System.Windows.Forms.ImageList();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.LV = new System.Windows.Forms.ListView();
            this.col_name = new System.Windows.Forms.ColumnHeader();
            this.col_size = new System.Windows.Forms.ColumnHeader();
            this.col_date = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.miSelect);
            this.mainMenu1.MenuItems.Add(this.miCancel);
            // 
            // miSelect
            // 
            this.miSelect.Text = "Select";
            this.miSelect.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // miCancel
            // 
            this.miCancel.Text = "Cancel";
            this.miCancel.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_Stop);
            this.panel1.Controls.Add(this.btn_Play);
            this.panel1.Controls.Add(this.PB);
            this.panel1.Controls.Add(this.la_Path);
            this.panel1.Controls.Add(this.TV);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 130);
            // 
            // btn_Stop
            // 
            this.btn_Stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Stop.Enabled = false;
            this.btn_Stop.Location = new System.Drawing.Point(158, 44);
            this.btn_Stop.Name = "btn_Stop";
            this.btn_Stop.Size = new System.Drawing.Size(70, 24);
            this.btn_Stop.TabIndex = 3;
            this.btn_Stop.Text = "btn_Stop";
            this.btn_Stop.Click += new System.EventHandler(this.btn_Stop_Click);
            // 
            // btn_Play
            // 
            this.btn_Play.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Play.Enabled = false;
            this.btn_Play.Location = new System.Drawing.Point(158, 14);
            this.btn_Play.Name = "btn_Play";
            this.btn_Play.Size = new System.Drawing.Size(70, 24);
            this.btn_Play.TabIndex = 2;
            this.btn_Play.Text = "btn_Play";
            this.btn_Play.Click += new System.EventHandler(this.btn_Play_Click);
            // 
            // PB
            // 
            this.PB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PB.Location = new System.Drawing.Point(158, 9);
            this.PB.Name = "PB";
            this.PB.Size = new System.Drawing.Size(70, 70);
            this.PB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // la_Path
            // 
            this.la_Path.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.la_Path.Location = new System.Drawing.Point(9, 109);
            this.la_Path.Name = "la_Path";
            this.la_Path.Size = new System.Drawing.Size(219, 18);
            this.la_Path.Text = "la_Path";
            // 
            // TV
            // 
            this.TV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TV.ImageIndex = 0;
            this.TV.ImageList = this.imgList_TV;
            this.TV.Indent = 23;
            this.TV.Location = new System.Drawing.Point(5, 6);
            this.TV.Name = "TV";
            this.TV.PathSeparator = "\\";
            this.TV.SelectedImageIndex = 0;
            this.TV.Size = new System.Drawing.Size(147, 101);
            this.TV.TabIndex = 0;
            this.TV.Tag = "0";
            this.TV.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.TV_BeforeExpand);
            this.TV.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TV_AfterSelect);
            // 
            // imgList_TV
            // 
            this.imgList_TV.ImageSize = new System.Drawing.Size(20, 20);
            this.imgList_TV.Images.Clear();
            this.imgList_TV.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imgList_TV.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            // 
            // cmenu_LV
            // 
            this.cmenu_LV.MenuItems.Add(this.cmi_Select);
            this.cmenu_LV.MenuItems.Add(this.menuItem4);
            this.cmenu_LV.MenuItems.Add(this.cmi_Det);
            this.cmenu_LV.MenuItems.Add(this.cmi_Icon);
            this.cmenu_LV.MenuItems.Add(this.cmi_Prev);
            // 
            // cmi_Select
            // 
            this.cmi_Select.Text = "Select file";
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // cmi_Det
            // 
            this.cmi_Det.Enabled = false;
            this.cmi_Det.Text = "Details";
            this.cmi_Det.Click += new System.EventHandler(this.cmi_Click);
            // 
            // cmi_Icon
            // 
            this.cmi_Icon.Text = "Small Icons";
            this.cmi_Icon.Click += new System.EventHandler(this.cmi_Click);
            // 
            // cmi_Prev
            // 
            this.cmi_Prev.Checked = true;
            this.cmi_Prev.Text = "Priview";
            this.cmi_Prev.Click += new System.EventHandler(this.cmi_Click);
            // 
            // imgList_PREV
            // 
            this.imgList_PREV.ImageSize = new System.Drawing.Size(64, 64);
            this.imgList_PREV.Images.Clear();
            this.imgList_PREV.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            // 
            // imgList_small
            // 
            this.imgList_small.ImageSize = new System.Drawing.Size(32, 32);
            this.imgList_small.Images.Clear();
            this.imgList_small.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 130);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(240, 3);
            // 
            // LV
            // 
            this.LV.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.LV.Columns.Add(this.col_name);
            this.LV.Columns.Add(this.col_size);
            this.LV.Columns.Add(this.col_date);
            this.LV.ContextMenu = this.cmenu_LV;
            this.LV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LV.FullRowSelect = true;
            this.LV.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.LV.LargeImageList = this.imgList_PREV;
            this.LV.Location = new System.Drawing.Point(0, 133);
            this.LV.Name = "LV";
            this.LV.Size = new System.Drawing.Size(240, 135);
            this.LV.SmallImageList = this.imgList_small;
            this.LV.TabIndex = 3;
            this.LV.SelectedIndexChanged += new System.EventHandler(this.LV_SelectedIndexChanged);
            // 
            // col_name
            // 
            this.col_name.Text = "name";
            this.col_name.Width = 100;
            // 
            // col_size
            // 
            this.col_size.Text = "size";
            this.col_size.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.col_size.Width = 60;
            // 
            // col_date
            // 
            this.col_date.Text = "date";
            this.col_date.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.col_date.Width = 50;
            // 
            // frmDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.LV);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Menu = this.mainMenu1;
            this.Name = "frmDialog";
            this.Text = "SelectFile";
            this.TopMost = true;
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
