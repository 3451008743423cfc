/*
 * Lets the user edit the texts of the current language. Each time the form becomes visible, it
 * copies MainForm.Lng.D into Texts and lists the keys. Picking a key loads its text into the box,
 * and typing writes the box back into the copy under the selected key. Lng.D itself is touched
 * only by Save, which merges the copy in key by key, writes the file and reapplies the texts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LordaVel
{
    /// <summary>
    /// The language editor: lists the keys of the loaded language with their texts. Save writes the
    /// changed texts to the language file and applies them to the main form; Cancel drops them.
    /// </summary>
    public class frmLng : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so showing or hiding any instance sets it; it follows Visible through
        /// VisibleChanged.
        /// </summary>
        public static bool isVisible = false;

        private frmMain MainForm;
        private Dictionary<string, string> Texts = new Dictionary<string, string>();

        public frmLng(frmMain _MainForm)
        {
            MainForm = _MainForm;
            InitializeComponent();
        }

        private void frmLng_VisibleChanged(object sender, EventArgs e)
        {
            isVisible = Visible;
            if (!Visible)
            {
                return;
            }
            // Each showing edits a copy of the language loaded now.
            Texts = new Dictionary<string, string>(MainForm.Lng.D);
            // Keys appear in the copy's enumeration order.
            lb_Keys.Items.Clear();
            foreach (string key in Texts.Keys)
            {
                lb_Keys.Items.Add(key);
            }
            // Items.Clear has left no key selected, so the TextChanged this raises writes nothing
            // into the copy.
            txt_Value.Text = "";
            // A key missing from the language makes the indexer throw; the error is logged, and
            // this caption and the ones after it keep their previous text.
            try
            {
                Text = MainForm.Lng.D["EditLng"];
                mi_Save.Text = MainForm.Lng.D["Save"];
                mi_Cancel.Text = MainForm.Lng.D["Cancel"];
            }
            catch (Exception ex)
            {
                MainForm.log.Error("EFLN-001 : " + ex.Message);
            }
        }

        private void lb_Keys_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lb_Keys.SelectedIndex >= 0)
            {
                // This raises TextChanged, which stores the same text back under the same key,
                // leaving the copy unchanged.
                txt_Value.Text = Texts[(string)lb_Keys.SelectedItem];
            }
        }

        private void txt_Value_TextChanged(object sender, EventArgs e)
        {
            if (lb_Keys.SelectedIndex >= 0)
            {
                Texts[(string)lb_Keys.SelectedItem] = txt_Value.Text;
            }
        }

        private void mi_Save_Click(object sender, EventArgs e)
        {
            try
            {
                // Merging by key keeps any entry of Lng.D that is absent from the copy.
                foreach (KeyValuePair<string, string> p in Texts)
                {
                    MainForm.Lng.D[p.Key] = p.Value;
                }
                // Writes to the file that Lng loaded last.
                MainForm.Lng.Save();
                MainForm.SetLanguage();
            }
            catch (Exception ex)
            {
                MainForm.log.Error("EFLN-002 : " + ex.Message);
            }
            // Ends a modal ShowDialog with this result.
            DialogResult = DialogResult.OK;
        }

        private void mi_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #region Windows Form Designer generated code

        private MainMenu mainMenu1;
        private MenuItem mi_Save;
        private MenuItem mi_Cancel;
        private ListBox lb_Keys;
        private TextBox txt_Value;

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mi_Save = new System.Windows.Forms.MenuItem();
            this.mi_Cancel = new System.Windows.Forms.MenuItem();
            this.lb_Keys = new System.Windows.Forms.ListBox();
            this.txt_Value = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mi_Save);
            this.mainMenu1.MenuItems.Add(this.mi_Cancel);
            this.mi_Save.Text = "Save";
            this.mi_Save.Click += new System.EventHandler(this.mi_Save_Click);
            this.mi_Cancel.Text = "Cancel";
            this.mi_Cancel.Click += new System.EventHandler(this.mi_Cancel_Click);
            // 
            // lb_Keys
            // 
            this.lb_Keys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_Keys.Name = "lb_Keys";
            this.lb_Keys.SelectedIndexChanged += new System.EventHandler(this.lb_Keys_SelectedIndexChanged);
            // 
            // txt_Value
            // 
            this.txt_Value.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txt_Value.Multiline = true;
            this.txt_Value.Name = "txt_Value";
            this.txt_Value.Size = new System.Drawing.Size(240, 60);
            this.txt_Value.TextChanged += new System.EventHandler(this.txt_Value_TextChanged);
            // 
            // frmLng
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.lb_Keys);
            this.Controls.Add(this.txt_Value);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "frmLng";
            this.Text = "Language";
            this.VisibleChanged += new System.EventHandler(this.frmLng_VisibleChanged);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
