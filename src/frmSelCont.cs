/*
 * Builds the contact tree through MainForm.BuildContactsTree, first with an empty filter and then
 * again with the box's text on each change. ShowDlg clears returnPhone and shows the form without
 * waiting, so the choice is found in returnPhone only after Select or Cancel has hidden the form.
 * The form is hidden, not closed, so one instance can be shown again.
 */
using System;
using System.Windows.Forms;

namespace LordaVel
{
    /// <summary>
    /// Chooses the number for a new chat from the contact tree of the main form; the filter box,
    /// shown while Options.SelContFilt is on, narrows the tree to names and numbers holding its
    /// text. returnPhone stays empty unless a number is selected.
    /// </summary>
    public class frmSelCont : System.Windows.Forms.Form
    {
        private frmMain MainForm;
        public string returnPhone = "";

        public frmSelCont(frmMain _MainForm)
        {
            MainForm = _MainForm;
            InitializeComponent();
            // A key missing from the language is logged, and this caption and the ones after it
            // keep their designer text.
            try
            {
                Text = MainForm.Lng.D["New chat"];
                mi_Select.Text = MainForm.Lng.D["Select"];
                mi_Cancel.Text = MainForm.Lng.D["Cancel"];
            }
            catch (Exception ex)
            {
                MainForm.log.Error("EFSC-001 : " + ex.Message);
            }
            txt_Filter.Visible = MainForm.Options.SelContFilt;
            MainForm.BuildContactsTree(TV, "");
        }

        public void ShowDlg()
        {
            returnPhone = "";
            Show();
        }

        private void txt_Filter_TextChanged(object sender, EventArgs e)
        {
            MainForm.BuildContactsTree(TV, txt_Filter.Text);
            // Matches are expanded only while there is filter text.
            if (txt_Filter.Text != "")
            {
                TV.ExpandAll();
            }
        }

        private void mi_Select_Click(object sender, EventArgs e)
        {
            // Grouping nodes carry no number in their Tag.
            if ((TV.SelectedNode != null) && (TV.SelectedNode.Tag != null))
            {
                returnPhone = (string)TV.SelectedNode.Tag;
            }
            // With nothing or a grouping node selected, the form still hides and returnPhone keeps
            // the empty value ShowDlg gave it.
            Hide();
        }

        private void mi_Cancel_Click(object sender, EventArgs e)
        {
            returnPhone = "";
            Hide();
        }

        #region Windows Form Designer generated code

        private MainMenu mainMenu1;
        private MenuItem mi_Select;
        private MenuItem mi_Cancel;
        private TreeView TV;
        private TextBox txt_Filter;

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mi_Select = new System.Windows.Forms.MenuItem();
            this.mi_Cancel = new System.Windows.Forms.MenuItem();
            this.TV = new System.Windows.Forms.TreeView();
            this.txt_Filter = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mi_Select);
            this.mainMenu1.MenuItems.Add(this.mi_Cancel);
            this.mi_Select.Text = "Select";
            this.mi_Select.Click += new System.EventHandler(this.mi_Select_Click);
            this.mi_Cancel.Text = "Cancel";
            this.mi_Cancel.Click += new System.EventHandler(this.mi_Cancel_Click);
            // 
            // TV
            // 
            this.TV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TV.Name = "TV";
            // 
            // txt_Filter
            // 
            this.txt_Filter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txt_Filter.Name = "txt_Filter";
            this.txt_Filter.TextChanged += new System.EventHandler(this.txt_Filter_TextChanged);
            // 
            // frmSelCont
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.TV);
            this.Controls.Add(this.txt_Filter);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "frmSelCont";
            this.Text = "New chat";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
