/*
 * Exercises the calculator's player object through xunit facts: perk availability and effects,
 * book reading limits, loading perks from a serialized file, and quest completion. Each fact
 * starts from a player built by a fresh main window and raised to the wanted level by repeated
 * level-ups. The facts check that availability checks, perk and quest counters and the book tally
 * move together with the derived skills, stats and params. They also check that a copy made with
 * the copy constructor carries the same state.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using FOnlineCalc;
using FOnlineCalc.Objects;
using Xunit;

namespace Calculator.Tests
{
    public class PerkQuestTests
    {
        // The player as the main window makes it: perks and quests loaded, skills and params computed.
        internal static Chosen NewPlayer(int level = 1)
        {
            // The form is disposed when the block ends, but the returned player is still used
            // afterwards; the loop ends only once Level reaches the requested value.
            using (MailForm form = new MailForm())
            {
                while (form.Player.Level < level)
                {
                    form.Player.LevelChange(true);
                }
                return form.Player;
            }
        }

        /// <summary>
        /// MultiSimple is needed so that SetSelected keeps every given index selected together; an
        /// index of 19 or more is outside the list and makes SetSelected throw.
        /// </summary>
        internal static ListBox.SelectedIndexCollection Selection(params int[] indexes)
        {
            ListBox list = new ListBox() { SelectionMode = SelectionMode.MultiSimple };
            for (int i = 0; i < 19; i++)
            {
                list.Items.Add(i);
            }
            foreach (int i in indexes)
            {
                list.SetSelected(i, true);
            }
            return list.SelectedIndices;
        }

        [Fact]
        public void TakingAPerk()
        {
            Chosen p = NewPlayer();
            p.ChangeStat(1, true); //Восприятие 6 для перка "Бдительный"
            Assert.False(p.AddCurPerk(3, true)); //Перк еще не доступен
            p.ResetImplants(); //Пересчет параметров по списку перков
            // While no perk has been added, the first entry of GetPeList is -1 and param 8 reads
            // 12.
            Assert.Equal(-1, p.GetPeList[0]);
            Assert.Equal(12, p.getParamValue(8));
            Assert.False(p.CheckAvailablePerk(p.Perk[7], 7)); //Образованный с 6 уровня

            // Two level-ups from level 1 make PerkIsAvailable true.
            p.LevelChange(true);
            p.LevelChange(true);
            Assert.True(p.PerkIsAvailable);
            Assert.True(p.CheckAvailablePerk(p.Perk[3], 3));
            // Taking perk 3 raises param 8 from 12 to 14, leaves its CountPerk at 2 and records 3
            // in the first slot.
            Assert.True(p.AddCurPerk(3, true));
            Assert.Equal(14, p.getParamValue(8));
            Assert.Equal(2, p.Perk[3].CountPerk);
            Assert.Equal(3, p.GetPeList[0]);
            Chosen copy = new Chosen(p);
            copy.UpdateBaseParam(false); //Пересчет параметров копии по списку перков
            Assert.Equal(14, copy.getParamValue(8));
            // The slot is used up, so a second add of the same perk fails.
            Assert.False(p.PerkIsAvailable);
            Assert.False(p.AddCurPerk(3, true));

            // Even with the slot reopened by hand, a CountPerk of 0 alone makes the check and the
            // add fail.
            p.Perk[3].CountPerk = 0;
            p.PerkIsAvailable = true;
            Assert.False(p.CheckAvailablePerk(p.Perk[3], 3));
            Assert.False(p.AddCurPerk(3, true));
        }

        [Fact]
        public void LevelPerkAndStatPerks()
        {
            Chosen p = NewPlayer(3);
            // At level 3 perk 44 lifts Level to 4, while at level 36 the same perk fails its
            // check.
            Assert.True(p.AddCurPerk(44, true));
            Assert.Equal(4, p.Level);
            Chosen top = NewPlayer(36);
            Assert.False(top.CheckAvailablePerk(top.Perk[44], 44));

            Chosen s = NewPlayer(12);
            // At level 12 perk 54 raises stat 0 to 6 and leaves its CountPerk at 0.
            Assert.True(s.AddCurPerk(54, true));
            Assert.Equal(6, s.getStatValue(0));
            Assert.Equal(0, s.Perk[54].CountPerk);
            s.Perk[54].CountPerk = 1;
            for (int i = 0; i < 4; i++)
            {
                s.ChangeStat(0, true);
            }
            s.PerkIsAvailable = true;
            s.AddCurPerk(54, false); //При загрузке прибавка дважды: сила 12
            s.AddCurPerk(54, false);
            // After two calls with false the check still passes; a third call brings stat 0 to 16,
            // after which perk 54 fails while perk 55 passes.
            Assert.True(s.CheckAvailablePerk(s.Perk[54], 54));
            s.AddCurPerk(54, false);
            Assert.Equal(16, s.getStatValue(0));
            Assert.False(s.CheckAvailablePerk(s.Perk[54], 54));
            Assert.True(s.CheckAvailablePerk(s.Perk[55], 55));
        }

        [Fact]
        public void BooksCountAgainstTheLimit()
        {
            Chosen p = NewPlayer();
            // Twelve reads stop at 10 for both the per-book count and CountBook, taking skill 0
            // from 25 to 85; ResetBook returns all three to their starting values.
            for (int i = 0; i < 12; i++)
            {
                p.ReadBook(0);
            }
            Assert.Equal(10, p.Book[0, 1]);
            Assert.Equal(10, p.CountBook);
            Assert.Equal(85, p.GetSkills[0].Value);
            p.ResetBook();
            Assert.Equal(0, p.Book[0, 1]);
            Assert.Equal(0, p.CountBook);
            Assert.Equal(25, p.GetSkills[0].Value);

            // With false each selected book is read once; with true book 0 is filled up to 10 and
            // skill 1 ends at 70.
            p.ReadBook1(Selection(0, 1), false);
            Assert.Equal(1, p.Book[1, 1]);
            p.ReadBook1(Selection(0, 1), true);
            Assert.Equal(10, p.Book[0, 1]);
            Assert.Equal(70, p.GetSkills[1].Value);

            p.ChangeStat(4, true); //Интеллект 6 для перка "Выученный"
            p.LevelChange(true);
            p.LevelChange(true);
            // Once perk 2 is taken, book 0 goes past 10: one more read gives 11 and a batch read
            // gives 15.
            Assert.True(p.AddCurPerk(2, true));
            p.ReadBook(0);
            Assert.Equal(11, p.Book[0, 1]);
            p.ReadBook1(Selection(0), true);
            Assert.Equal(15, p.Book[0, 1]);
        }

        [Fact]
        public void LoadPerksReadsBasePerk()
        {
            // LoadPerks is given a base.perk in the current directory, so the test switches into a
            // fresh temporary one.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string old = Directory.GetCurrentDirectory();
            try
            {
                List<Perks> saved = new List<Perks>();
                // Perk 2 is zeroed and a blank entry appended, so the loaded count of 78 and the
                // zero count show the file was read rather than the defaults.
                Perks.InitPerk(saved);
                saved[2].CountPerk = 0;
                saved.Add(new Perks());
                using (Stream stream = File.Create(Path.Combine(dir, "base.perk")))
                {
                    new BinaryFormatter().Serialize(stream, saved);
                }
                Directory.SetCurrentDirectory(dir);
                Chosen p = new Chosen();
                Assert.True(p.LoadPerks());
                Assert.Equal(78, p.PerksCount);
                Assert.Equal(0, p.Perk[2].CountPerk);
            }
            finally
            {
                // The old directory is restored first so the temporary one is no longer current
                // when it is deleted.
                Directory.SetCurrentDirectory(old);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TheQuest()
        {
            Chosen p = NewPlayer();
            // Quest 0 is closed at level 1 but open at level 6, and also on a copy of that player.
            Assert.False(p.CheckAvailableQuest(0));
            p = NewPlayer(6);
            Assert.True(p.CheckAvailableQuest(0));
            Assert.True(new Chosen(p).CheckAvailableQuest(0));
            p.AddQuest(0, 2); //Больше, чем осталось
            Assert.Equal(1, p.Quest[0].CountQuest);
            // The oversized request leaves CountQuest at 1 and gives skill 6 no SP.
            Assert.Equal(0, p.GetSkills[6].SP);

            // Adding the one remaining takes CountQuest to 0, sets skills 6 and 7 to 30 and 25,
            // and closes the quest.
            p.AddQuest(0, 1);
            Assert.Equal(0, p.Quest[0].CountQuest);
            Assert.Equal(30, p.getSkillValue(6));
            Assert.Equal(25, p.getSkillValue(7));
            Assert.False(p.CheckAvailableQuest(0));
        }
    }
}
