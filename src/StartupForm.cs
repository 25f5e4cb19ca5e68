/*
 * Shows a caution screen that must be accepted before the main window opens, in Polish or English.
 * The current language code is kept in one field. The flag click handlers change it and call
 * SetFlag, which greys the other flag and reloads the texts through ResourceGetString. Loading the
 * form tries to launch a bundled USB driver installer, and Continue hands the chosen language to
 * MainForm.
 */
#region

using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Telbetor.Applications.PAT10Update.Properties;

#endregion

namespace Telbetor.Applications.PAT10Update
{
    public class StartupForm : Form
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private CheckBox m_CheckBoxAgree;
        private Button m_ButtonContinue;
        private TextBox m_TextBoxCaution;
        private PictureBox m_PictureBoxFlagPolish;
        private PictureBox m_PictureBoxFlagEnglish;

        /// <summary>
        /// Two-letter language code appended to resource keys; this form only ever sets "pl" or
        /// "en".
        /// </summary>
        private string m_Language = "pl";

        #endregion

        #region Constructors

        public StartupForm()
        {
            InitializeComponent();
            // Polish is the starting language, and SetFlag greys the English flag and fills the
            // texts, so the designer's "Agree" and "Continue" captions are replaced before the
            // form shows.
            m_Language = "pl";
            SetFlag(m_PictureBoxFlagPolish);
        }

        #endregion

        #region Public Properties

        public string ResourceGetString(string objectName)
        {
            return ResourceGetString(objectName, m_Language);
        }

        public static string ResourceGetString(string objectName, string language)
        {
            var rm = new ResourceManager("Telbetor.Applications.PAT10Update.Properties.Resources", typeof (StartupForm).Assembly);
            // The key is the name plus the language code, e.g. "mCaution_" and "en" give
            // "mCaution_en"; a key with no entry gives null and so an empty string.
            string result = rm.GetString(objectName + language);

            if (result != null)
            {
                // Any "MeterName" token in the text is replaced by the value of the mMeterType
                // resource.
                if (result.Contains("MeterName"))
                {
                    result = result.Replace("MeterName", Resources.mMeterType);
                }

                return result;
            }
            else
            {
                return string.Empty;
            }
        }

        #endregion

        #region Public Methods

        #region Event Handler

        /// <summary>
        /// Reloads the three captions from resources; SetFlag calls it after every language change.
        /// </summary>
        private void FormTextRefresh()
        {
            m_TextBoxCaution.Text = ResourceGetString("mCaution_");
            m_CheckBoxAgree.Text = ResourceGetString("mAgree_");
            m_ButtonContinue.Text = ResourceGetString("mContinue_");
        }

        private void CheckBoxAgree_CheckedChanged(object sender, EventArgs e)
        {
            // Continue can be used only while the box is ticked; the designer starts it disabled.
            m_ButtonContinue.Enabled = m_CheckBoxAgree.Checked;
        }

        private void StartupForm_Load(object sender, EventArgs e)
        {
            System.Reflection.Assembly exeAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            string sAppFullName = exeAssembly.Location;
            // The installer is looked for in a Drivers folder next to the running assembly, not in
            // the working directory.
            string sAppPath = Path.GetDirectoryName(sAppFullName);

            try
            {
                // Any failure to start it, such as the file being absent, is swallowed, so the
                // form still opens.
                Process.Start(sAppPath + @"\Drivers\" + "TelbetorUSBDriver.exe");
            }
            catch
            {

            }
        }

        private void ButtonContinue_Click(object sender, EventArgs e)
        {
            // The main form opens modally at this form's position; this form stays hidden while it
            // runs and is closed once it returns.
            var form = new MainForm(m_Language);
            form.Left = Left;
            form.Top = Top;
            Hide();
            form.ShowDialog();
            Close();
        }

        private void PictureBoxFlagPolish_Click(object sender, EventArgs e)
        {
            m_Language = "pl";
            SetFlag(m_PictureBoxFlagPolish);
        }

        private void PictureBoxFlagEnglish_Click(object sender, EventArgs e)
        {
            m_Language = "en";
            SetFlag(m_PictureBoxFlagEnglish);
        }

        #endregion

        private void SetFlag(PictureBox picBox)
        {
            // Each of the first three rows feeds its source channel into all of R, G and B, so
            // every pixel becomes grey; pure red 255 becomes about 76 in each channel.
            var colorMatrixElements = new[]{
                             new[]{0.3f,  0.3f,  0.3f, 0, 0},
                             new[]{0.59f, 0.59f, 0.59f, 0, 0,},
                             new[]{0.11f, 0.11f, 0.11f, 0, 0},
                             new float[]{0, 0, 0, 1, 0, 0},   
                             new float[]{0, 0, 0, 0, 1, 0},  
                             new float[]{0, 0, 0, 0, 0, 1}};

            var colorMatrix = new ColorMatrix(colorMatrixElements);
            var imageAttributes = new ImageAttributes();
            imageAttributes.SetColorMatrix(colorMatrix);
            var flagPictureBoxes = new PictureBox[] { m_PictureBoxFlagPolish, m_PictureBoxFlagEnglish };
            foreach (PictureBox pictureBoxFlag in flagPictureBoxes)
            {
                // Both images are rebuilt from InitialImage, so repeated clicks never grey an
                // already greyed flag. The image replaced is released unless it is InitialImage.
                Image oldImage = pictureBoxFlag.Image;
                // The chosen flag gets its unchanged InitialImage back, while the other flag is
                // drawn grey into a new bitmap.
                if (picBox == pictureBoxFlag)
                {
                    pictureBoxFlag.Image = pictureBoxFlag.InitialImage;
                }
                else
                {
                    Image original = pictureBoxFlag.InitialImage;
                    var bitmap = new Bitmap(original);
                    Graphics graph = Graphics.FromImage(bitmap);
                    graph.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height), 0, 0, original.Width, original.Height, GraphicsUnit.Pixel, imageAttributes);
                    graph.Dispose();
                    pictureBoxFlag.Image = bitmap;
                }

                if (oldImage != pictureBoxFlag.InitialImage)
                {
                    oldImage.Dispose();
                }
            }

            imageAttributes.Dispose();
            FormTextRefresh();
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (StartupForm));
            this.m_CheckBoxAgree = new CheckBox();
            this.m_ButtonContinue = new Button();
            this.m_TextBoxCaution = new TextBox();
            this.m_PictureBoxFlagEnglish = new PictureBox();
            this.m_PictureBoxFlagPolish = new PictureBox();
            ((System.ComponentModel.ISupportInitialize) (this.m_PictureBoxFlagEnglish)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.m_PictureBoxFlagPolish)).BeginInit();
            this.SuspendLayout();
            // 
            // m_CheckBoxAgree
            // 
            this.m_CheckBoxAgree.AutoSize = true;
            this.m_CheckBoxAgree.Location = new Point(71, 389);
            this.m_CheckBoxAgree.Name = "m_CheckBoxAgree";
            this.m_CheckBoxAgree.Size = new Size(54, 17);
            this.m_CheckBoxAgree.TabIndex = 0;
            this.m_CheckBoxAgree.Text = "Agree";
            this.m_CheckBoxAgree.UseVisualStyleBackColor = true;
            this.m_CheckBoxAgree.CheckedChanged += new EventHandler(this.CheckBoxAgree_CheckedChanged);
            // 
            // m_ButtonContinue
            // 
            this.m_ButtonContinue.Enabled = false;
            this.m_ButtonContinue.Location = new Point(340, 382);
            this.m_ButtonContinue.Name = "m_ButtonContinue";
            this.m_ButtonContinue.Size = new Size(114, 29);
            this.m_ButtonContinue.TabIndex = 0;
            this.m_ButtonContinue.Text = "Continue";
            this.m_ButtonContinue.UseVisualStyleBackColor = true;
            this.m_ButtonContinue.Click += new EventHandler(this.ButtonContinue_Click);
            // 
            // m_TextBoxCaution
            // 
            this.m_TextBoxCaution.Location = new Point(12, 31);
            this.m_TextBoxCaution.Multiline = true;
            this.m_TextBoxCaution.Name = "m_TextBoxCaution";
            this.m_TextBoxCaution.Size = new Size(442, 332);
            this.m_TextBoxCaution.TabIndex = 2;
            // 
            // m_PictureBoxFlagEnglish
            // 
            this.m_PictureBoxFlagEnglish.Image = Resources.engflag;
            this.m_PictureBoxFlagEnglish.InitialImage = Resources.engflag;
            this.m_PictureBoxFlagEnglish.Location = new Point(409, 8);
            this.m_PictureBoxFlagEnglish.Name = "m_PictureBoxFlagEnglish";
            this.m_PictureBoxFlagEnglish.Size = new Size(21, 17);
            this.m_PictureBoxFlagEnglish.TabIndex = 6;
            this.m_PictureBoxFlagEnglish.TabStop = false;
            this.m_PictureBoxFlagEnglish.Click += new EventHandler(this.PictureBoxFlagEnglish_Click);
            // 
            // m_PictureBoxFlagPolish
            // 
            this.m_PictureBoxFlagPolish.Image = Resources.polflag;
            this.m_PictureBoxFlagPolish.InitialImage = Resources.polflag;
            this.m_PictureBoxFlagPolish.Location = new Point(381, 7);
            this.m_PictureBoxFlagPolish.Name = "m_PictureBoxFlagPolish";
            this.m_PictureBoxFlagPolish.Size = new Size(22, 18);
            this.m_PictureBoxFlagPolish.TabIndex = 5;
            this.m_PictureBoxFlagPolish.TabStop = false;
            this.m_PictureBoxFlagPolish.WaitOnLoad = true;
            this.m_PictureBoxFlagPolish.Click += new EventHandler(this.PictureBoxFlagPolish_Click);
            // 
            // StartupForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(474, 432);
            this.Controls.Add(this.m_TextBoxCaution);
            this.Controls.Add(this.m_ButtonContinue);
            this.Controls.Add(this.m_CheckBoxAgree);
            this.Controls.Add(this.m_PictureBoxFlagPolish);
            this.Controls.Add(this.m_PictureBoxFlagEnglish);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon) (resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "StartupForm";
            this.RightToLeftLayout = true;
            this.Text = "Warning";
            this.TopMost = true;
            this.Load += new EventHandler(this.StartupForm_Load);
            ((System.ComponentModel.ISupportInitialize) (this.m_PictureBoxFlagEnglish)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.m_PictureBoxFlagPolish)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
