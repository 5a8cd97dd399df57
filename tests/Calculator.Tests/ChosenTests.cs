/*
 * Unit tests on Chosen rules: stat point limits, skill point cost steps, levelling, implants, the
 * order of CheckAll refusals and skill values with GoodNaturalist. Each test starts from NewPlayer
 * and traces exact numbers from there.
 */
using System;
using FOnlineCalc.Objects;
using Xunit;
using static Calculator.Tests.PerkQuestTests;

namespace Calculator.Tests
{
    public class ChosenTests
    {
        [Fact]
        public void ChangeStatRules()
        {
            Chosen p = NewPlayer();
            for (int i = 0; i < 5; i++)
            {
                // Strength starts at 5, so five raises reach 10 and use up all five free stat
                // points.
                p.ChangeStat(0, true);
            }
            Assert.Equal(10, p.getStatValue(0));
            Assert.Equal(0, p.FreeStatsPoint);
            Assert.Equal(5, p.ChangeStat(1, true)); //Нет свободных очков
            Assert.Equal(4, p.ChangeStat(1, false));
            Assert.Equal(10, p.ChangeStat(0, true)); //Не выше 10
            Assert.Equal(1, p.FreeStatsPoint);
            for (int i = 0; i < 5; i++)
            {
                // Luck goes from 5 to 1 in four steps; the fifth call is stopped at the floor, so
                // free points rise from 1 to 5.
                p.ChangeStat(6, false);
            }
            Assert.Equal(1, p.getStatValue(6)); //Не ниже 1
            Assert.Equal(5, p.FreeStatsPoint);

            // With both flags set, the lower floors asserted below are 3 for strength and 2 for
            // agility, and a copy made by the Chosen copy constructor keeps those floors.
            p.CheckBruiser = true;
            p.CheckHiloeTelo = true;
            for (int i = 0; i < 9; i++)
            {
                p.ChangeStat(0, false);
                p.ChangeStat(5, false);
            }
            Assert.Equal(3, p.getStatValue(0));
            Assert.Equal(2, p.getStatValue(5));
            Assert.Equal(3, new Chosen(p).ChangeStat(0, false));
            Assert.Equal(2, new Chosen(p).ChangeStat(5, false));
        }

        [Fact]
        public void SkillPointsCostSteps()
        {
            Chosen p = NewPlayer();
            p.SetTagSkill(0, true);
            p.UpdateValueSkills();
            p.FreeSkillPoint = 100;
            for (int i = 0; i < 50; i++)
            {
                // Skill 3 starts at 50: fifty raises at 1 point each bring it to 100 and leave 50
                // free points.
                p.ChangeSkillsValue(3, true);
            }
            Assert.Equal(101, p.ChangeSkillsValue(3, true)); //1 очко до 100
            Assert.Equal(102, p.ChangeSkillsValue(3, true)); //2 очка после 100
            Assert.Equal(47, p.FreeSkillPoint);
            // Lowering refunds the 2 points paid to go from 101 to 102, so 47 becomes 49.
            Assert.Equal(101, p.ChangeSkillsValue(3, false));
            Assert.Equal(49, p.FreeSkillPoint);

            // Tagged skill 0 starts at 45 and gains 2 for one point.
            Assert.Equal(47, p.ChangeSkillsValue(0, true)); //Таговый +2 за очко
            Assert.Equal(48, p.FreeSkillPoint);
            Assert.Equal(45, p.ChangeSkillsValue(0, false));
            Assert.Equal(45, p.ChangeSkillsValue(0, false)); //Нечего возвращать
            Assert.Equal(49, p.FreeSkillPoint);

            // Raising MinValue to 299 and refreshing puts skill 5 one below the 300 cap; that
            // single step costs 6 points, taking free points from 49 to 43.
            p.GetSkills[5].MinValue = 299;
            p.GetSkillVal(5);
            Assert.Equal(300, p.ChangeSkillsValue(5, true));
            Assert.Equal(43, p.FreeSkillPoint);
            Assert.Equal(300, p.ChangeSkillsValue(5, true));
            Assert.Equal(43, p.FreeSkillPoint);
            p.FreeSkillPoint = 0;
            // With MinusSP set and no free points, the value stays at 300 but free points are
            // still charged, down to -6.
            p.MinusSP = true;
            Assert.Equal(300, p.ChangeSkillsValue(5, true));
            Assert.Equal(-6, p.FreeSkillPoint);
        }

        [Fact]
        public void LevelChangeRules()
        {
            Chosen p = NewPlayer();
            Assert.Equal(2, p.LevelChange(true));
            // Reaching level 2 grants 15 skill points, and HP goes from 30 to 37.
            Assert.Equal(15, p.FreeSkillPoint);
            Assert.Equal(37, p.getParamValue(0));
            Assert.False(p.PerkIsAvailable);
            p.LevelChange(true);
            // Level 3 adds 8 HP and opens a perk choice.
            Assert.Equal(45, p.getParamValue(0)); //Нечетный уровень и нечетная сила
            Assert.True(p.PerkIsAvailable);

            p.PerkIsAvailable = false;
            p.PerkPerLvl = 4;
            p.LevelChange(true);
            Assert.True(p.PerkIsAvailable);

            while (p.Level < 36)
            {
                p.LevelChange(true);
            }
            int hp = p.getParamValue(0);
            // Level 36 is the cap: raising returns 36, and dropping to 35 does not take back the
            // HP.
            Assert.Equal(36, p.LevelChange(true));
            Assert.Equal(35, p.LevelChange(false));
            Assert.Equal(hp, p.getParamValue(0));
        }

        [Fact]
        public void Implants()
        {
            Chosen p = NewPlayer();
            // Three implants raise strength and perception to 6, HP to 78 and param 11 from 35 to
            // 39; an empty selection undoes all of it.
            p.setImplantList(Selection(0, 7, 18));
            Assert.Equal(6, p.getStatValue(0));
            Assert.Equal(6, p.getStatValue(1));
            Assert.Equal(78, p.getParamValue(0));
            Assert.Equal(39, p.getParamValue(11));
            Chosen copy = new Chosen(p);
            copy.UpdateBaseParam3();
            Assert.Equal(78, copy.getParamValue(0)); //Копия не добавляет имплант Здоровье повторно
            p.UpdateBaseParam(false);
            Assert.Equal(39, p.getParamValue(11));
            p.setImplantList(Selection());
            Assert.Equal(5, p.getStatValue(0));
            Assert.Equal(30, p.getParamValue(0));
            Assert.Equal(35, p.getParamValue(11));

            p.AddImplant(2);
            p.AddImplant(2);
            Assert.Equal(6, p.getStatValue(2));
            // Adding the same endurance implant twice counts once: endurance becomes 6 and HP per
            // level becomes 8.
            Assert.Equal(1, p.CountImplant);
            Assert.Equal(8, p.getParamValue(13));
            p.ResetImplants();
            Assert.Equal(5, p.getStatValue(2));
            Assert.Equal(0, p.CountImplant);
            Assert.Equal(7, p.getParamValue(13));
        }

        [Fact]
        public void CheckAllRefusals()
        {
            Chosen p = NewPlayer();
            // Refusals come in a fixed order: stat points, then tags, skill range, base params and
            // finally stat values; each step fixes only the cause of the previous message.
            Assert.Equal("Не все очки характеристик распределены", Assert.Throws<Exception>(() => p.CheckAll()).Message);
            for (int i = 0; i < 5; i++)
            {
                p.ChangeStat(0, true);
            }
            Assert.Equal("Не выбраны тагнутые скиллы", Assert.Throws<Exception>(() => p.CheckAll()).Message);
            p.SetTagSkill(0, true);
            p.SetTagSkill(1, true);
            p.SetTagSkill(2, true);
            p.CheckAll();

            p.GetSkills[0].Value = 302;
            Assert.Equal("Значиние скилов находятся за границой допустимых значения", Assert.Throws<Exception>(() => p.CheckAll()).Message);
            p.GetSkills[0].Value = 25;
            p.mSP = -30;
            p.UpdateBaseParam3();
            Assert.Equal("Что-то не так в базовых параметрах", Assert.Throws<Exception>(() => p.CheckAll()).Message);
            p.mSP = 0;
            p.PerkIsAvailable = true;
            for (int i = 0; i < 3; i++)
            {
                // Perk index 54 is the strength entry in InitPerk; applying it three times on top
                // of strength 10 pushes the stat out of range.
                p.AddCurPerk(54, false); //Сила +2 за раз
            }
            Assert.Equal("Значение характеристики не корректно", Assert.Throws<Exception>(() => p.CheckAll()).Message);
        }

        [Fact]
        public void GoodNaturalistSkills()
        {
            Chosen p = NewPlayer();
            p.SetTagSkill(0, true);
            p.SetTagSkill(6, true);
            p.GoodNaturalist = true;
            p.UpdateValueSkills();
            Assert.Equal(35, p.GetSkills[0].Value);
            Assert.Equal(0, p.GetSkills[1].Value);
            Assert.Equal(30, p.GetSkills[4].Value);
            Assert.Equal(55, p.GetSkills[6].MinValue);
            Assert.Equal(40, p.GetSkills[14].Value);
        }
    }
}
