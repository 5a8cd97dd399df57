/*
 * A dialog lists the names of the owner MailForm player's untagged skills. It reports the choice
 * through mainForm.SelectedSkillIndex: the skill's index in GetSkills on OK, or -1 on Cancel. The
 * name is mapped back to that index by the first matching name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FOnlineCalc.Objects;
using FOnlineCalc.Properties;

namespace FOnlineCalc
{
    public class SkillTagSelect : Form
    {
        MailForm mainForm;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox SkillName;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button CANCEL;
        private System.Windows.Forms.PictureBox pictureBox1;

        public SkillTagSelect()
        {
            InitializeComponent();
        }
        private void SkillTagSelect_Load(object sender, EventArgs e)
        {
            
            mainForm = (MailForm)this.Owner;
            // Tagged skills are skipped, so list positions differ from GetSkills indices. For
            // example, if skill 0 is tagged, list item 0 is skill 1.
            for(int i = 0; i < mainForm.Player.GetSkills.Count; i++)
            {
                if (mainForm.Player.GetSkills[i].isTagged == false)
                {
                    SkillName.Items.Add(mainForm.Player.GetSkills[i].Name);
                }
            }
            SkillName.SetSelected(0, true);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // -1 tells the caller that no skill was chosen.
            mainForm.SelectedSkillIndex = -1;
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (SkillName.SelectedIndex != -1)
            {
                
                for (int i = 0; i < mainForm.Player.GetSkills.Count; i++)
                {
                    if ((string)SkillName.SelectedItem ==  mainForm.Player.GetSkills[i].Name)
                    {
                        // The GetSkills index is stored here, not the list position.
                        mainForm.SelectedSkillIndex = i;
                        break;
                    }
                }

                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK carries DialogResult.OK, so a modal dialog also closes through that result; Cancel
        /// has none and closes through button2_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.SkillName = new System.Windows.Forms.ListBox();
            this.OK = new System.Windows.Forms.Button();
            this.CANCEL = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // SkillName
            // 
            this.SkillName.BackColor = System.Drawing.SystemColors.ControlLight;
            this.SkillName.FormattingEnabled = true;
            this.SkillName.Location = new System.Drawing.Point(12, 12);
            this.SkillName.Name = "SkillName";
            this.SkillName.Size = new System.Drawing.Size(158, 264);
            this.SkillName.TabIndex = 0;
            // 
            // OK
            // 
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Location = new System.Drawing.Point(188, 244);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(80, 31);
            this.OK.TabIndex = 0;
            this.OK.Text = "Выбрать";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.button1_Click);
            // 
            // CANCEL
            // 
            this.CANCEL.Location = new System.Drawing.Point(312, 244);
            this.CANCEL.Name = "CANCEL";
            this.CANCEL.Size = new System.Drawing.Size(80, 31);
            this.CANCEL.TabIndex = 2;
            this.CANCEL.Text = "Отмена";
            this.CANCEL.UseVisualStyleBackColor = true;
            this.CANCEL.Click += new System.EventHandler(this.button2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::FOnlineCalc.Properties.Resources.Безимени_1;
            this.pictureBox1.Location = new System.Drawing.Point(188, 115);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(204, 123);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // SkillTagSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(399, 287);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.CANCEL);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.SkillName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SkillTagSelect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Выбор навыка";
            this.Load += new System.EventHandler(this.SkillTagSelect_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
