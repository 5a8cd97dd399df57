/*
 * A dialog lists the chips available to the owner form's player by name and shows the selected
 * chip's description. Select toggles that chip on the player: it is removed if already applied and
 * applied otherwise. The main form is then told to update and the dialog closes. mainForm is
 * captured in the Load handler and every other handler reads the player through it. Chips are
 * found again from the list text by name, so the first chip with a matching name wins. Rows are
 * owner-drawn so that chips already applied appear highlighted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FOnlineCalc.Objects;

namespace FOnlineCalc
{
    public class ChipSelect : Form
    {
        /// <summary>
        /// This is assigned from Owner in ChipSelect_Load, so the form must be shown with a
        /// MailForm as its owner.
        /// </summary>
        MailForm mainForm;

        private System.Windows.Forms.ListBox listBoxChips;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Button buttonSelect;
        private System.Windows.Forms.Button buttonCancel;

        public ChipSelect()
        {
            InitializeComponent();
            // The designer method only sets the name and client size, so every control is built
            // here afterwards.
            InitializeCustomComponents();
        }
        private void InitializeCustomComponents()
        {
            listBoxChips = new System.Windows.Forms.ListBox();
            listBoxChips.Location = new System.Drawing.Point(0, 0);
            listBoxChips.Size = new System.Drawing.Size(200, 250);
            listBoxChips.SelectedIndexChanged += new EventHandler(listBoxChips_SelectedIndexChanged);
            // With OwnerDrawFixed the list paints nothing itself. ListBoxChips_DrawItem draws
            // every row, and that is how applied chips get highlighted.
            listBoxChips.DrawMode = DrawMode.OwnerDrawFixed;
            listBoxChips.DrawItem += new DrawItemEventHandler(this.ListBoxChips_DrawItem);

            textBoxDescription = new System.Windows.Forms.TextBox();
            textBoxDescription.Location = new System.Drawing.Point(10, 280);
            textBoxDescription.Size = new System.Drawing.Size(200, 50);
            textBoxDescription.Multiline = true;

            buttonSelect = new System.Windows.Forms.Button();
            buttonSelect.Text = "Select";
            buttonSelect.Location = new System.Drawing.Point(10, 238);
            buttonSelect.Click += new EventHandler(buttonSelect_Click);

            buttonCancel = new System.Windows.Forms.Button();
            buttonCancel.Text = "Cancel";
            buttonCancel.Location = new System.Drawing.Point(120, 238);
            buttonCancel.Click += new EventHandler(buttonCancel_Click);

            this.Controls.Add(listBoxChips);
            this.Controls.Add(textBoxDescription);
            this.Controls.Add(buttonSelect);
            this.Controls.Add(buttonCancel);
            // The list is filled on Load rather than in the constructor because Owner is not known
            // until the form is shown.
            this.Load += ChipSelect_Load;
        }

        private void ChipSelect_Load(object sender, EventArgs e)
        {
            // A non-null owner of another type makes this cast throw InvalidCastException.
            mainForm = (MailForm)this.Owner;
            // With no chips, a message is shown and the list stays empty, so Select does nothing.
            if (mainForm.Player.AvailableChips.Count == 0)
            {
                MessageBox.Show("No chips available.");
                return;
            }
            foreach (Chip chip in mainForm.Player.AvailableChips)
            {
                listBoxChips.Items.Add(chip.Name);
            }
            if (listBoxChips.Items.Count > 0)
            {
                // Selecting the first item raises SelectedIndexChanged, which fills the
                // description box at once.
                listBoxChips.SetSelected(0, true);
            }
        }

        private void listBoxChips_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxChips.SelectedIndex != -1)
            {
                // The list holds plain names, so the chip object is found again by comparing
                // names.
                string selectedChipName = (string)listBoxChips.SelectedItem;
                foreach (Chip chip in mainForm.Player.AvailableChips)
                {
                    if (chip.Name == selectedChipName)
                    {
                        textBoxDescription.Text = chip.Description;
                        break;
                    }
                }
            }
        }
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            if (listBoxChips.SelectedIndex != -1)
            {
                string selectedChipName = (string)listBoxChips.SelectedItem;
                foreach (Chip chip in mainForm.Player.AvailableChips)
                {
                    if (chip.Name == selectedChipName)
                    {
                        // This is the toggle: a chip already held is removed, and any other chip
                        // is applied.
                        if (mainForm.Player.HasChip(chip))
                        {
                            mainForm.Player.RemoveChip(chip);
                        }
                        else
                        {
                            mainForm.Player.ApplyChip(chip);
                        }

                        mainForm.UpdateData(2);
                        // Refresh repaints the rows so that the highlight reflects the toggled
                        // state.
                        listBoxChips.Refresh(); 
                        break;
                    }
                }
                // Close runs whenever an item is selected, even if no chip name matched.
                Close();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ListBoxChips_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when an empty list is painted, so there is no item to draw.
            if (e.Index < 0) return;

            string chipName = listBoxChips.Items[e.Index].ToString();

            // The row's chip is looked up by its drawn name, taking the first chip with that name
            // in AvailableChips.
            Chip chip = mainForm.Player.AvailableChips.Find(c => c.Name == chipName);
            if (mainForm.Player.HasChip(chip))
            {
                // Если фишка применена, выделяем её
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                e.Graphics.DrawString(chipName, e.Font, Brushes.White, e.Bounds);
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
                e.Graphics.DrawString(chipName, e.Font, Brushes.Black, e.Bounds);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ChipSelect
            // 
            this.ClientSize = new System.Drawing.Size(371, 444);
            this.Name = "ChipSelect";
            this.ResumeLayout(false);
        }
    }
}
