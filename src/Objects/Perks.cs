/*
 * Defines a perk record and fills a list with the built-in perk catalogue. Each perk holds a
 * minimum level, how many picks remain, and parallel arrays of thresholds and bonuses indexed by
 * stat (7), parameter (14) and skill (18). InitPerk appends entries in a fixed order, so a perk is
 * identified by its position in the list. Both that order and the total of 77 entries are relied
 * on elsewhere, for example by index 54 and by a count check. Elements that an initializer does
 * not name stay 0.
 */
using System;
using System.Collections.Generic;

namespace FOnlineCalc.Objects
{
    /// <summary>
    /// Перк: требования к уровню, характеристикам, параметрам и навыкам, и что он дает.
    /// Индексы характеристик, параметров и навыков те же, что в Chosen.
    /// </summary>
    [Serializable]
    public class Perks
    {
        /// <summary>
        /// This is compared against the character level; catalogue values run from 3 to 24.
        /// </summary>
        public int MinLevel { get; set; } //Минимальный уровень для выбора
        /// <summary>
        /// The catalogue sets this to 1, 2 or 3; three-pick perks such as the melee damage bonus
        /// can be taken up to three times.
        /// </summary>
        public int CountPerk { get; set; } //Сколько раз еще можно выбрать перк
        /// <summary>
        /// Indexed like MailForm.StatNames, from 0 for strength through 6 for luck.
        /// </summary>
        public int[] PeMinStat = new int[7]; //Требования к характеристикам
        /// <summary>
        /// Indexed like ParamNames; no catalogue entry sets it, so every element stays 0.
        /// </summary>
        public int[] PeMinParam = new int[14]; //Требования к параметрам
        /// <summary>
        /// Indexed by skill position in Chosen.GetSkills; index 0 is the skill listed first in the
        /// main window.
        /// </summary>
        public int[] PeMinSkill = new int[18]; //Требования к навыкам
        /// <summary>
        /// Only the seven single-stat perks at the end of the catalogue set this, each giving +1 to
        /// one stat.
        /// </summary>
        public int[] PeStat = new int[7]; //Прибавка к характеристикам
        /// <summary>
        /// Indexed like ParamNames; for example, index 2 is action points and index 4 is melee
        /// damage.
        /// </summary>
        public int[] PeBaseParam = new int[14]; //Прибавка к параметрам
        /// <summary>
        /// Adds directly to a skill value, unlike PeSP.
        /// </summary>
        public int[] PeSkill = new int[18]; //Прибавка к навыкам
        /// <summary>
        /// Points counted as invested in a skill; per the Skills fields, invested points from perks
        /// go into SP rather than into the hand-placed BaseSP.
        /// </summary>
        public int[] PeSP = new int[18]; //Очки навыков, вложенные в навыки

        /// <summary>
        /// Appends to whatever list is passed without clearing it, so calling this twice on one
        /// list duplicates every perk. Each initializer such as PeMinStat = { [5] = 5 } writes into
        /// the array the field initializer already created rather than replacing it; an index past
        /// the array's length would throw IndexOutOfRangeException here.
        /// </summary>
        public static void InitPerk(List<Perks> perk) //Встроенный список перков
        {
            // Index 0 needs level 12 and agility (stat 5) of at least 5, and gives +1 to param 2,
            // action points.
            perk.Add(new Perks() { MinLevel = 12, CountPerk = 1, PeMinStat = { [5] = 5 }, PeBaseParam = { [2] = 1 } }); //Бонус ОД
            // Two thresholds, strength and agility both at 6; each of up to three picks carries +2
            // melee damage.
            perk.Add(new Perks() { MinLevel = 3, CountPerk = 3, PeMinStat = { [0] = 6, [5] = 6 }, PeBaseParam = { [4] = 2 } }); //Бонус урона в рукопашной
            // Has a stat requirement but no bonus array set, so all its effect arrays stay 0.
            perk.Add(new Perks() { MinLevel = 3, CountPerk = 1, PeMinStat = { [4] = 6 } }); //Выученный
            perk.Add(new Perks() { MinLevel = 3, CountPerk = 3, PeMinStat = { [1] = 6 }, PeBaseParam = { [8] = 2 } }); //Бдительный
            perk.Add(new Perks() { MinLevel = 3, CountPerk = 3, PeMinStat = { [2] = 6 }, PeBaseParam = { [9] = 2 } }); //Быстрое лечение
            // Index 5 needs endurance and luck at 6 and gives +10 damage resistance (param 5) per
            // pick.
            perk.Add(new Perks() { MinLevel = 3, CountPerk = 3, PeMinStat = { [2] = 6, [6] = 6 }, PeBaseParam = { [5] = 10 } }); //Толстокожий
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 3, PeMinStat = { [6] = 6 }, PeBaseParam = { [10] = 5 } }); //Больше критических
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 3, PeMinStat = { [4] = 6 }, PeBaseParam = { [12] = 2 } }); //Образованный
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 2, PeMinStat = { [2] = 6, [4] = 4 }, PeBaseParam = { [7] = 15 } }); //Радиостойкий
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 2, PeMinStat = { [2] = 3 }, PeBaseParam = { [6] = 25 } }); //Змееед
            // No stat threshold at all, only level 6; it gives +20 carry weight (param 3).
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeBaseParam = { [3] = 20 } }); //Вьючный мул
            perk.Add(new Perks() { MinLevel = 9, CountPerk = 1, PeMinStat = { [5] = 6 }, PeBaseParam = { [1] = 5 } }); //Ловкач
            perk.Add(new Perks() { MinLevel = 3, CountPerk = 1, PeMinStat = { [1] = 7 }, PeBaseParam = { [11] = 5 } }); //Орлиный глаз
            // The first entry with a skill threshold: skill 6 must reach 40, and the bonus goes to
            // skills 6 and 7 directly through PeSkill.
            perk.Add(new Perks() { MinLevel = 12, CountPerk = 1, PeMinStat = { [4] = 7 }, PeMinSkill = { [6] = 40 }, PeSkill = { [6] = 10, [7] = 10 } }); //Медик
            // One perk can raise several skills: here four skills, 8 to 11, each get +10.
            perk.Add(new Perks() { MinLevel = 3, CountPerk = 1, PeMinStat = { [5] = 6 }, PeSkill = { [8] = 10, [9] = 10, [10] = 10, [11] = 10 } }); //Вор
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [3] = 5 }, PeSkill = { [14] = 10, [15] = 10 } }); //Переговорщик
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [6] = 6 }, PeSkill = { [16] = 20 } }); //Игрок
            perk.Add(new Perks() { MinLevel = 12, CountPerk = 1, PeMinStat = { [4] = 6 }, PeSkill = { [12] = 10, [13] = 10 } }); //Мастер на все руки
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [1] = 6 }, PeSkill = { [17] = 15 } }); //Следопыт
            // Threshold and bonus are on the same skill, 15: it needs 75 and adds 25.
            perk.Add(new Perks() { MinLevel = 12, CountPerk = 1, PeMinStat = { [3] = 7 }, PeMinSkill = { [15] = 75 }, PeSkill = { [15] = 25 } }); //Мастер торговли
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [5] = 6 }, PeMinSkill = { [9] = 50 }, PeSkill = { [9] = 20 } }); //Взломщик
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinSkill = { [8] = 60 }, PeSkill = { [8] = 20 } }); //Призрак
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [5] = 7 }, PeSkill = { [10] = 20 } }); //Ловкие пальцы
            perk.Add(new Perks() { MinLevel = 9, CountPerk = 1, PeMinStat = { [5] = 4 }, PeMinSkill = { [11] = 75 }, PeSkill = { [11] = 20 } }); //Сапер
            perk.Add(new Perks() { MinLevel = 9, CountPerk = 1, PeMinSkill = { [0] = 75 }, PeSkill = { [0] = 15 } }); //Стрелок
            perk.Add(new Perks() { MinLevel = 9, CountPerk = 1, PeMinStat = { [0] = 6 }, PeMinSkill = { [1] = 75 }, PeSkill = { [1] = 15 } }); //Пулеметчик
            perk.Add(new Perks() { MinLevel = 9, CountPerk = 1, PeMinStat = { [4] = 6 }, PeMinSkill = { [2] = 75 }, PeSkill = { [2] = 15 } }); //Мастер энергооружия
            perk.Add(new Perks() { MinLevel = 9, CountPerk = 1, PeMinSkill = { [3] = 75 }, PeSkill = { [3] = 15 } }); //Мастер боевых искусств
            perk.Add(new Perks() { MinLevel = 9, CountPerk = 1, PeMinSkill = { [5] = 75 }, PeSkill = { [5] = 15 } }); //Метатель
            perk.Add(new Perks() { MinLevel = 9, CountPerk = 1, PeMinSkill = { [4] = 75 }, PeSkill = { [4] = 15 } }); //Неуловимый
            perk.Add(new Perks() { MinLevel = 9, CountPerk = 1, PeMinStat = { [4] = 7 }, PeSkill = { [12] = 15 } }); //Ученый
            perk.Add(new Perks() { MinLevel = 9, CountPerk = 1, PeMinStat = { [4] = 5 }, PeSkill = { [13] = 15 } }); //Механик
            perk.Add(new Perks() { MinLevel = 9, CountPerk = 1, PeMinStat = { [3] = 7 }, PeSkill = { [14] = 15 } }); //Оратор
            perk.Add(new Perks() { MinLevel = 9, CountPerk = 1, PeMinStat = { [4] = 6 }, PeSkill = { [7] = 15 } }); //Хирург
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeSkill = { [6] = 15 } }); //Полевой медик
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [2] = 6 }, PeBaseParam = { [6] = 10 }, PeSkill = { [17] = 10 } }); //Выживальщик
            perk.Add(new Perks() { MinLevel = 12, CountPerk = 2, PeMinStat = { [0] = 5, [2] = 6 }, PeBaseParam = { [13] = 2 } }); //Крепыш
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [0] = 7 }, PeBaseParam = { [4] = 3 }, PeSkill = { [3] = 10 } }); //Боец
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [5] = 6 }, PeBaseParam = { [8] = 3 } }); //Быстрая реакция
            perk.Add(new Perks() { MinLevel = 12, CountPerk = 1, PeMinStat = { [2] = 7 }, PeBaseParam = { [9] = 3 } }); //Живучий
            // The highest level gate in the catalogue, 24, combined with two stat thresholds of 8
            // and skill 0 at 80; it gives +10 crit chance (param 10).
            perk.Add(new Perks() { MinLevel = 24, CountPerk = 1, PeMinStat = { [1] = 8, [5] = 8 }, PeMinSkill = { [0] = 80 }, PeBaseParam = { [10] = 10 } }); //Снайпер
            // One perk feeding two params: +5 melee damage and +5 crit chance.
            perk.Add(new Perks() { MinLevel = 24, CountPerk = 1, PeMinStat = { [0] = 8, [5] = 8 }, PeMinSkill = { [3] = 80 }, PeBaseParam = { [4] = 5, [10] = 5 } }); //Убийца
            perk.Add(new Perks() { MinLevel = 15, CountPerk = 1, PeMinStat = { [1] = 7 }, PeBaseParam = { [8] = 5 } }); //Тактик
            perk.Add(new Perks() { MinLevel = 18, CountPerk = 1, PeMinStat = { [5] = 7 }, PeBaseParam = { [2] = 1 } }); //Второе дыхание
            // Only the level and pick count are set; every requirement and bonus array stays 0.
            perk.Add(new Perks() { MinLevel = 3, CountPerk = 1 }); //Здесь и сейчас
            perk.Add(new Perks() { MinLevel = 18, CountPerk = 1, PeMinStat = { [2] = 7 }, PeBaseParam = { [1] = 5, [5] = 5 } }); //Неуязвимый
            perk.Add(new Perks() { MinLevel = 12, CountPerk = 1, PeMinStat = { [0] = 6 }, PeBaseParam = { [3] = 30 } }); //Барахольщик
            perk.Add(new Perks() { MinLevel = 12, CountPerk = 1, PeMinStat = { [2] = 7 }, PeBaseParam = { [6] = 15, [7] = 15 } }); //Иммунитет
            perk.Add(new Perks() { MinLevel = 15, CountPerk = 1, PeMinStat = { [3] = 8 }, PeSkill = { [14] = 20 } }); //Лидер
            perk.Add(new Perks() { MinLevel = 15, CountPerk = 1, PeMinStat = { [4] = 8 }, PeBaseParam = { [12] = 3 } }); //Гений
            perk.Add(new Perks() { MinLevel = 9, CountPerk = 1, PeMinStat = { [6] = 7 }, PeBaseParam = { [10] = 3 }, PeSkill = { [16] = 10 } }); //Везунчик
            perk.Add(new Perks() { MinLevel = 9, CountPerk = 1, PeMinStat = { [1] = 6 }, PeBaseParam = { [8] = 1, [11] = 3 } }); //Наблюдательный
            perk.Add(new Perks() { MinLevel = 12, CountPerk = 1, PeMinStat = { [1] = 8 }, PeBaseParam = { [11] = 5 } }); //Ночное зрение
            perk.Add(new Perks() { MinLevel = 18, CountPerk = 1, PeMinStat = { [2] = 8 }, PeBaseParam = { [9] = 4 } }); //Регенерация
            // This is index 54, the 55th Add; tests apply this entry by that number, so inserting
            // a perk earlier in the list shifts it.
            perk.Add(new Perks() { MinLevel = 12, CountPerk = 1, PeStat = { [0] = 1 } }); //Сила +1
            perk.Add(new Perks() { MinLevel = 12, CountPerk = 1, PeStat = { [1] = 1 } }); //Восприятие +1
            perk.Add(new Perks() { MinLevel = 12, CountPerk = 1, PeStat = { [2] = 1 } }); //Выносливость +1
            perk.Add(new Perks() { MinLevel = 12, CountPerk = 1, PeStat = { [3] = 1 } }); //Обаяние +1
            perk.Add(new Perks() { MinLevel = 12, CountPerk = 1, PeStat = { [4] = 1 } }); //Интеллект +1
            perk.Add(new Perks() { MinLevel = 12, CountPerk = 1, PeStat = { [5] = 1 } }); //Ловкость +1
            perk.Add(new Perks() { MinLevel = 12, CountPerk = 1, PeStat = { [6] = 1 } }); //Удача +1
            // The first PeSP entry puts 10 invested points each into skills 12 and 13, as opposed
            // to adding to their values.
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [4] = 5 }, PeSP = { [12] = 10, [13] = 10 } }); //Самоучка
            // The only catalogue perk with a bonus on param 0, hit points: +4 per pick, for up to
            // two picks.
            perk.Add(new Perks() { MinLevel = 12, CountPerk = 2, PeMinStat = { [2] = 4 }, PeBaseParam = { [0] = 4 } }); //Непоколебимый
            // One perk touching two params at once: carry weight +10 and damage resistance +5.
            perk.Add(new Perks() { MinLevel = 3, CountPerk = 2, PeMinStat = { [0] = 6 }, PeBaseParam = { [3] = 10, [5] = 5 } }); //Стойкий
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [3] = 6 }, PeSP = { [15] = 20 } }); //Торговец
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [6] = 6 }, PeSP = { [16] = 20 } }); //Картежник
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [4] = 5 }, PeSP = { [6] = 10, [7] = 10 } }); //Практикант
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [2] = 5 }, PeSP = { [17] = 20 } }); //Охотник
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [5] = 5 }, PeSP = { [0] = 20 } }); //Стрелковая подготовка
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [0] = 6 }, PeSP = { [1] = 20 } }); //Штурмовик
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [4] = 6 }, PeSP = { [2] = 20 } }); //Техник энергооружия
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [0] = 6 }, PeSP = { [3] = 20 } }); //Рукопашник
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [5] = 6 }, PeSP = { [4] = 20 } }); //Акробат
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [5] = 6 }, PeSP = { [5] = 20 } }); //Метатель ножей
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [5] = 6 }, PeSP = { [8] = 20 } }); //Скрытный
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [1] = 6 }, PeSP = { [9] = 20 } }); //Медвежатник
            // The last entry, index 76, making 77 perks in total.
            perk.Add(new Perks() { MinLevel = 6, CountPerk = 1, PeMinStat = { [5] = 6 }, PeSP = { [10] = 20 } }); //Карманник
        }
    }
}
