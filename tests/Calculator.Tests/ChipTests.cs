/*
 * Tests chips through the UI and directly on a Chosen. They check that the chip dialog shows the
 * description and toggles the chip, and that removing each chip restores every public value its
 * apply changed.
 */
using System.Linq;
using System.Windows.Forms;
using FOnlineCalc;
using FOnlineCalc.Objects;
using Xunit;

namespace Calculator.Tests
{
    public class ChipTests
    {
        [Fact]
        public void TogglingAChipThroughChipSelect()
        {
            using (MailForm form = new MailForm())
            {
                form.Show();
                ListBox param = (ListBox)form.Controls["listParams"];
                Chip bruiser = form.Player.AvailableChips.Find(c => c.Name == "Силач");
                string description = null;
                bool shown = false;
                // Queued before the click because ShowDialog blocks until the dialog closes; the
                // action then runs inside the dialog's modal loop.
                MailFormTests.WhenShown<ChipSelect>(d =>
                {
                    d.Controls.OfType<ListBox>().First().SelectedItem = "Силач";
                    TextBox box = d.Controls.OfType<TextBox>().First();
                    description = box.Text;
                    // Checks that the description box is not cut off below the dialog's client
                    // area.
                    shown = box.Bottom <= d.ClientSize.Height;
                    d.Controls.OfType<Button>().First(b => b.Text == "Select").PerformClick();
                });
                MailFormTests.Click(form, "buttonChips");
                Assert.Equal(bruiser.Description, description);
                Assert.True(shown);
                Assert.True(form.Player.HasChip(bruiser));
                // Item 2 is action points; with the chip on it reads 5, and once the chip is
                // removed it reads 7.
                Assert.Equal("Очки действия: 5", param.Items[2]);

                // A fresh dialog where only Select is pressed; the asserts below expect this to
                // remove the chip that is already on.
                MailFormTests.WhenShown<ChipSelect>(d => d.Controls.OfType<Button>().First(b => b.Text == "Select").PerformClick());
                MailFormTests.Click(form, "buttonChips");
                Assert.False(form.Player.HasChip(bruiser));
                Assert.Equal("Очки действия: 7", param.Items[2]);
            }
        }

        // Public values of the player, with skills and params recomputed.
        private static string Snapshot(Chosen p)
        {
            // Recomputes skills and params first so derived values reflect the chips currently
            // applied, then joins public primitive fields and properties, every param and every
            // skill value into one comparable string.
            p.UpdateValueSkills();
            p.UpdateBaseParam3();
            return string.Join(",", typeof(Chosen).GetFields().Where(f => f.FieldType.IsPrimitive).Select(f => f.GetValue(p)))
                + string.Join(",", typeof(Chosen).GetProperties().Where(f => f.PropertyType.IsPrimitive).Select(f => f.GetValue(p)))
                + string.Join(",", Enumerable.Range(0, p.ParamCount).Select(p.getParamValue))
                + string.Join(",", p.GetSkills.Select(s => s.Value));
        }

        [Fact]
        public void EveryChipRemoveUndoesItsApply()
        {
            Chosen p = PerkQuestTests.NewPlayer();
            foreach (Chip chip in p.AvailableChips)
            {
                string before = Snapshot(p);
                p.ApplyChip(chip);
                Assert.True(p.HasChip(chip));
                Assert.NotEqual(before, Snapshot(p));
                p.RemoveChip(chip);
                Assert.False(p.HasChip(chip));
                Assert.Equal(before, Snapshot(p));
            }
        }
    }
}
