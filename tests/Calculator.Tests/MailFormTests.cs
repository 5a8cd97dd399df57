/*
 * Form-level tests plus the helpers that drive modal dialogs. WhenShown queues an action on
 * Application.Idle that runs once a visible dialog of the given type appears, and Click presses a
 * button found by its control Name. Test parallelization is turned off for the assembly because
 * these helpers use shared Application state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FOnlineCalc;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Calculator.Tests
{
    public class MailFormTests
    {
        // Runs act on the first shown dialog of type T, from inside its modal loop.
        internal static void WhenShown<T>(Action<T> act) where T : Form
        {
            // Declared as null first so the lambda can refer to itself and unsubscribe.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    // Unsubscribed before act runs, so the action fires only once even while act
                    // keeps the modal loop idling.
                    Application.Idle -= idle;
                    act(dialog);
                }
            };
            Application.Idle += idle;
        }

        internal static void Click(Control form, string name)
        {
            ((Button)form.Controls[name]).PerformClick();
        }

        [Fact]
        public void StartShowsPlayerWithPerksQuestsAndValues()
        {
            using (MailForm form = new MailForm())
            {
                form.Show();
                // 77 matches the number of InitPerk entries.
                Assert.Equal(77, form.Player.PerksCount);
                Assert.Single(form.Player.Quest);
                ListBox skills = (ListBox)form.Controls["listSkills"];
                Assert.Equal(18, skills.Items.Count);
                Assert.Equal("Легкое оружие: 25", skills.Items[0]);
                Assert.Equal("Очки жизни: 30", ((ListBox)form.Controls["listParams"]).Items[0]);
                Assert.Equal("Сила: 5", ((ListBox)form.Controls["listStats"]).Items[0]);
            }
        }

        [Fact]
        public void TaggingThroughSkillTagSelect()
        {
            using (MailForm form = new MailForm())
            {
                form.Show();
                // Registered before the click, which blocks in ShowDialog until OK or CANCEL
                // closes the dialog.
                WhenShown<SkillTagSelect>(d =>
                {
                    ((ListBox)d.Controls["SkillName"]).SelectedItem = "Скрытность";
                    Click(d, "OK");
                });
                Click(form, "buttonTag");
                Assert.True(form.Player.isSkillTagged(8));
                Assert.Equal(40, form.Player.GetSkills[8].Value);
                Assert.Equal("[таг] Скрытность: 40", ((ListBox)form.Controls["listSkills"]).Items[8]);

                // Cancel leaves SelectedSkillIndex at -1, so only the earlier tag remains.
                WhenShown<SkillTagSelect>(d => Click(d, "CANCEL"));
                Click(form, "buttonTag");
                Assert.Equal(-1, form.SelectedSkillIndex);
                Assert.Equal(1, form.Player.GetSkills.Count(s => s.isTagged));
            }
        }
    }
}
