/*
 * Holds one character build for the calculator: seven stats, fourteen derived parameters, eighteen
 * skills, picked perks, chips, implants, books read and quests. Stats feed UpdateValueSkills,
 * which sets each skill's base into MinValue. GetSkillVal then turns spent, perk, quest and book
 * points into Value, and the UpdateBaseParam variants rebuild parameters from stats, the m*
 * modifiers, implants and perks. LoadPerks and LoadQuests must run before any perk or quest
 * method, because perk and Quest start null. Chips change the modifier fields through delegates,
 * and the copy constructor makes a second object for recalculation that shares the perk and quest
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace FOnlineCalc.Objects
{
	/// <summary>
	/// Объекты класса Chosen хранят все выбранные характеристики, перки, скиллы, бук, квесты 
	/// </summary>
    [Serializable]
	public class Chosen
	{
		/// <summary>
		/// Loop index shared by several methods. As a byte it only counts to 255, and a loop that
		/// uses it must not call another method that loops on it.
		/// </summary>
		private byte i;
		//Переменная-индекс для FOR
        
         private List<Skills> Skill = new List<Skills>(); //Список всех скилов
        /// <summary>
        /// Null until LoadQuests runs or the copy constructor shares another object's list.
        /// </summary>
        public List<Quests> Quest; //Список всех квестов
        /// <summary>
        /// Seven stats, each 5 in the default constructor. ChangeStat holds index 0 at 3 or more
        /// under CheckBruiser, and index 5 at 2 or more under CheckHiloeTelo.
        /// </summary>
        private int[] Stats = new int[7];
        /// <summary>
        /// Derived parameters. Index 0 is the HP total that levels, perks and implant 7 add to;
        /// index 12 is the skill points granted per level; index 13 is the HP added per level.
        /// </summary>
        private int[] BaseParam = new int[14];
		/// <summary>
		/// Perk indices picked in interactive mode, in order. Only the first SelectedPerkCount
		/// entries are read by UpdateBaseParam3.
		/// </summary>
		private int[] SelectedPerksIndex = new int[12];
		//Список выбранных перков
		private int[] SetTo = new int[] {1,1,1,1,1,1,1,48,4,1,22,4,4,8,8,3,4,5,1};
        /// <summary>
        /// Perk slots written by AddCurPerk; -1 marks an empty slot that UpdateBaseParam skips.
        /// </summary>
        private int[] PerkList = new int[] {-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1};

        /// <summary>
        /// -1 marks a trait slot with nothing selected.
        /// </summary>
        public int[] SelectedTreit = new int[2];//Выбранные трейты
        /// <summary>
        /// One 0/1 flag per implant id, matching SetTo by index.
        /// </summary>
        public int[] Impants = new int[19]; //Список имплантов
        /// <summary>
        /// Column 0 holds the skill index of the row; column 1 counts books read for that skill.
        /// </summary>
        public int[,] Book = new int[18,2]; //Прочитанные книги для каждого скила

        public string curLog = ""; //Переменная в которую записываются изменения при просмотре какого-либо перка
		/// <summary>
		/// Perks list loaded by LoadPerks. Elements are mutated through the indexer (CountPerk), so
		/// they are reference objects shared with any copy.
		/// </summary>
		private System.Collections.Generic.List<Perks> perk;
        /// <summary>
        /// LevelChange opens a perk slot when Level is a multiple of this. The Умелый chip sets it
        /// to 4 and its removal sets it back to 3.
        /// </summary>
        public int PerkPerLvl = 3; //Количество уровней, после которых можно выбирать перки

        /// <summary>
        /// Grows by BaseParam[12] per level and is spent by ChangeSkillsValue; MinusSP lets it go
        /// negative.
        /// </summary>
        public int FreeSkillPoint { get; set;} //Количество нераспбределенных очков скилов
        /// <summary>
        /// ChangeStat moves points between this pool and Stats; CheckAll requires it to be 0.
        /// </summary>
        public int FreeStatsPoint { get; set;} //Количество нераспбределенных очков характеристик
        public int Level { get; set;} //Уровень персонажа
        public int CountBook { get; set;} //Колчиество неиспользованных книг
        public int CountImplant { get; set; } //Количество неиспользованных имплантов
        public int SelectedPerkCount { get; set; } //Количество выбранных перков
        public bool PerkIsAvailable { get; set; } //Возможен ли выбор перка
        public bool CheckBruiser {get;set;} //Выбран ли перк Силач
        public bool CheckHiloeTelo {get;set;} //Выбран ли перк Тощий
        public bool GoodNaturalist; //Выбран ли перк Добрый Натуралист
        public double mWieght = 1; //Модификатор грузоподъемности
        public int mAP = 0; //Модификатор ОД
        public int mHtH = 0; //Модификатор урона в рукопашную
        public int mPRes = 1; //Модификатор сопротивления прочке
        /// <summary>
        /// Multiplier for BaseParam[6] and [7]: 1 keeps the stat-based value, 0 zeroes both.
        /// </summary>
        public int mRRes = 1; //Модификатор сопротивления радам
        public int mSeq = 0; //Модификатор очередности в бою
        public int mAC = 1; //Модификатор шанса уклонения
        public int mHeal = 0; //Модификатор хила
        public int mCrit = 0; //Модификатор шанс крита
        /// <summary>
        /// Added into BaseParam[12], so it changes the skill points LevelChange grants per level.
        /// </summary>
        public int mSP = 0; //Модификатор очков действий
        /// <summary>
        /// Records whether implant 7's bonus is already inside BaseParam[0]. UpdateBaseParam3
        /// recomputes the other parameters from scratch but only adjusts HP, so without this flag
        /// the bonus would be added on every call.
        /// </summary>
        public int php = 0; //Переменная для учета изменений от перка "Непоколебимый" или импланта "Здоровье"
        /// <summary>
        /// When true, ChangeSkillsValue raises a skill with no free points and past the 300 check;
        /// the value is still clamped to 300 afterwards.
        /// </summary>
        public bool MinusSP = false; //Чит на минус очки скилов
        public List<Chip> AvailableChips = new List<Chip>(); //Список всех фишек
        /// <summary>
        /// The copy constructor leaves this list and AvailableChips empty, so HasChip is false on a
        /// copy even though the copied modifiers keep the chip effects.
        /// </summary>
        private List<Chip> AppliedChips = new List<Chip>(); //Примененные фишки

        /// <summary>
        /// perk and Quest stay null here; LoadPerks and LoadQuests must be called before any perk
        /// or quest method.
        /// </summary>
        public Chosen()
        {
            // Skills must exist before anything indexes Skill; chips only capture delegates and
            // touch nothing yet.
            CreateSkillsList();
            CreateChipsList();
            FreeStatsPoint = 5;
            Level = 1;
            PerkIsAvailable = false;
            FreeSkillPoint = 0;
            CountBook = 0;
            CountImplant = 0;
            CheckBruiser = false;
            CheckHiloeTelo = false;
            SelectedPerkCount = 0;
            MinusSP = false;

            for (i = 0; i < Stats.Length; i++)
            {
                Stats[i] = 5;
            }
            for(i=0; i<SelectedTreit.Length; i++)
            {
                SelectedTreit[i] = -1;
            }
            // Each Book row carries its own skill index in column 0, with no books read.
            for (i = 0; i < 18; i++)
            {
                Book[i, 0] = i;
                Book[i, 1] = 0;
            }
        }

        /// <summary>
        /// Skills are cloned so edits do not touch the source, but the perk and quest lists are shared.
        /// </summary>
        public Chosen(Chosen oldChosen) //Конструктор который копирует все скилы из объекта oldChosen в текущий объект, необходим для пересчетов значений
        {
            // Arrays are copied element by element into this object's own arrays, so edits here do
            // not reach oldChosen. Book read counts are carried over while column 0 is rebuilt.
            for (i = 0; i < 18; i++)
            {
                Book[i, 0] = i;
                Book[i, 1] = oldChosen.Book[i, 1];
            }
            Skill.Clear();
            foreach (var a in oldChosen.Skill)
            {
                Skill.Add((Skills)a.Clone());
            }
           
            oldChosen.SelectedTreit.CopyTo(SelectedTreit, 0);
            oldChosen.Stats.CopyTo(Stats, 0);
            oldChosen.BaseParam.CopyTo(BaseParam, 0);
            oldChosen.SelectedPerksIndex.CopyTo(SelectedPerksIndex, 0);
            oldChosen.Impants.CopyTo(Impants, 0);
            oldChosen.PerkList.CopyTo(PerkList, 0);
            // Because the list is shared, AddCurPerk on the copy lowers CountPerk on the same
            // Perks objects the source object reads.
            perk = oldChosen.Perk;
            Quest = oldChosen.Quest;
            CheckBruiser = oldChosen.CheckBruiser;
            CheckHiloeTelo = oldChosen.CheckHiloeTelo;
            curLog = oldChosen.curLog;
            CountBook = oldChosen.CountBook;
            PerkIsAvailable = oldChosen.PerkIsAvailable;
            SelectedPerkCount = oldChosen.SelectedPerkCount;
            Level = oldChosen.Level;
            FreeSkillPoint = oldChosen.FreeSkillPoint;
            FreeStatsPoint = oldChosen.FreeStatsPoint;
            PerkPerLvl = oldChosen.PerkPerLvl;
            GoodNaturalist = oldChosen.GoodNaturalist;
            mAP = oldChosen.mAP;
            mWieght = oldChosen.mWieght;
            mHtH = oldChosen.mHtH;
            mPRes = oldChosen.mPRes;
            mRRes = oldChosen.mRRes;
            mSeq = oldChosen.mSeq;
            mAC = oldChosen.mAC;
            mHeal = oldChosen.mHeal;
            mCrit = oldChosen.mCrit;
            mSP = oldChosen.mSP;
            php = oldChosen.php;
            MinusSP = oldChosen.MinusSP;
        }

        /// <summary>
        /// Skill values start at 0; UpdateValueSkills later gives the real base values.
        /// </summary>
        private void CreateSkillsList() //Создает список скилов
        {
            Skill.Clear();
            Skill.Add(new Skills() { Name = "Легкое оружие" });
            Skill.Add(new Skills() { Name = "Тяжелое оружие" });
            Skill.Add(new Skills() { Name = "Энергооружие" });
            Skill.Add(new Skills() { Name = "Ближний бой" });
            Skill.Add(new Skills() { Name = "Уклонение" });
            Skill.Add(new Skills() { Name = "Метательное оружие" });
            Skill.Add(new Skills() { Name = "Санитар" });
            Skill.Add(new Skills() { Name = "Доктор" });
            Skill.Add(new Skills() { Name = "Скрытность" });
            Skill.Add(new Skills() { Name = "Взлом" });
            Skill.Add(new Skills() { Name = "Воровство" });
            Skill.Add(new Skills() { Name = "Ловушки" });
            Skill.Add(new Skills() { Name = "Наука" });
            Skill.Add(new Skills() { Name = "Ремонт" });
            Skill.Add(new Skills() { Name = "Красноречие" });
            Skill.Add(new Skills() { Name = "Торговля" });
            Skill.Add(new Skills() { Name = "Азартные игры" });
            Skill.Add(new Skills() { Name = "Скиталец" });
            foreach (var a in Skill)
            {
                a.Value = 0;
                a.isTagged = false;
                a.isChanged = false;
                a.MinValue = 0;
            }
            Skill.TrimExcess();
        }

        /// <summary>
        /// Each chip pairs an apply delegate with a remove delegate. Additive effects are undone by
        /// the opposite amount. Set-style effects (PerkPerLvl, mRRes, mAC) are reset to the
        /// constructor default on removal, not to a value saved beforehand.
        /// </summary>
        private void CreateChipsList() //Создает список фишек
        {
            AvailableChips.Add(new Chip() { Name = "Силач", Description = "Очки действия -2. Сила не опускается ниже 3.",
                ApplyEffect = p => { p.CheckBruiser = true; p.mAP -= 2; }, RemoveEffect = p => { p.CheckBruiser = false; p.mAP += 2; } });
            AvailableChips.Add(new Chip() { Name = "Тощий", Description = "Ловкость не опускается ниже 2.",
                ApplyEffect = p => p.CheckHiloeTelo = true, RemoveEffect = p => p.CheckHiloeTelo = false });
            AvailableChips.Add(new Chip() { Name = "Добрый натуралист", Description = "Боевые навыки -10, Санитар, Доктор, Красноречие и Торговля +15.",
                ApplyEffect = p => p.GoodNaturalist = true, RemoveEffect = p => p.GoodNaturalist = false });
            // mSP feeds BaseParam[12], the points granted per level, and PerkPerLvl changes how
            // often LevelChange opens a perk slot.
            AvailableChips.Add(new Chip() { Name = "Умелый", Description = "Очки навыков за уровень +5, но перк дается раз в 4 уровня.",
                ApplyEffect = p => { p.mSP += 5; p.PerkPerLvl = 4; }, RemoveEffect = p => { p.mSP -= 5; p.PerkPerLvl = 3; } });
            AvailableChips.Add(new Chip() { Name = "Быстрый метаболизм", Description = "Скорость лечения +2, но сопротивления ядам и радиации равны нулю.",
                ApplyEffect = p => { p.mHeal += 2; p.mRRes = 0; }, RemoveEffect = p => { p.mHeal -= 2; p.mRRes = 1; } });
            AvailableChips.Add(new Chip() { Name = "Тяжелая рука", Description = "Урон в рукопашную +4.",
                ApplyEffect = p => p.mHtH += 4, RemoveEffect = p => p.mHtH -= 4 });
            AvailableChips.Add(new Chip() { Name = "Изящный", Description = "Шанс критического удара +10.",
                ApplyEffect = p => p.mCrit += 10, RemoveEffect = p => p.mCrit -= 10 });
            AvailableChips.Add(new Chip() { Name = "Камикадзе", Description = "Очередность +5, но шанс уклонения не учитывается.",
                ApplyEffect = p => { p.mSeq += 5; p.mAC = 0; }, RemoveEffect = p => { p.mSeq -= 5; p.mAC = 1; } });
        }

        /// <summary>
        /// Throws on the first failed rule: stat points left unspent, a stat outside 1..15, a
        /// negative parameter, a skill Value outside -100..301, or fewer than 3 tagged skills.
        /// Returning normally means the build passed.
        /// </summary>
        public void CheckAll() //Проверка характеристик, скилов
        {
            int TaggedSkillsCount=0;
            if(FreeStatsPoint == 0) //Проверка очков характеристик
            {
                for(i=0;i<Stats.Length;i++)
                {
                    if(Stats[i]>15 || Stats[i]<1)
                    {
                        throw new Exception("Значение характеристики не корректно");
                    }
                }
                for (i=0;i<BaseParam.Length;i++)
                {
                    if(BaseParam[i]<0)
                    {
                        throw new Exception("Что-то не так в базовых параметрах");
                    }
                }
                foreach(var a in Skill) //Проверка значения скилов и количества тагнутых скилов
                {
                    if(a.isTagged==true)
                    {
                        TaggedSkillsCount++;
                    }
                    if(a.Value>301 || a.Value<-100)
                    {
                        throw new Exception("Значиние скилов находятся за границой допустимых значения");
                    }
                }
                if (TaggedSkillsCount < 3)
                {
                    throw new Exception("Не выбраны тагнутые скиллы");
                }
                return;
            }
            else
            {
                throw new Exception("Не все очки характеристик распределены");
            }
        }

        /// <summary>
        /// Raising needs a free point and a stat between 1 and 9, so manual raises stop at 10.
        /// Lowering needs a stat between 2 and 10, and the point returns to the pool. A stat lifted
        /// above 10 by perks or implants cannot be moved by hand either way. The current value is
        /// returned whether or not it changed. Example: CheckBruiser true and Stats[0] == 3,
        /// lowering returns 3 unchanged.
        /// </summary>
        public int ChangeStat(int StInd, bool isIncrease) //Увеличевает или уменьшает характеристику в зависимости от isIncrease
        {
            if (isIncrease)
            {
                if (FreeStatsPoint > 0 && Stats[StInd] >= 1 && Stats[StInd] < 10)
                {
                    Stats[StInd]++;
                    FreeStatsPoint -= 1;
                }
            }
            else if (Stats[StInd] > 1 && Stats[StInd] <=10) //Уменьшение характеристик
            {
                if (CheckBruiser == true && StInd == 0 && Stats[StInd] <= 3) //Учитывается перки "Силач" и "Тощий"
                {
                    return Stats[StInd];
                }
                else if (CheckHiloeTelo == true && StInd == 5 && Stats[StInd] <= 2)
                {
                    return Stats[StInd];
                }
                Stats[StInd]--;
                FreeStatsPoint += 1;
            }
            return Stats[StInd];
        }

        /// <summary>
        /// Uses List.Contains, which compares with Chip's Equals.
        /// </summary>
        public bool HasChip(Chip chip) //Применена ли фишка
        {
            return AppliedChips.Contains(chip);
        }

        /// <summary>
        /// The effect runs before the chip is recorded. There is no HasChip check, so a second call
        /// applies the effect again and adds a second entry.
        /// </summary>
        public void ApplyChip(Chip chip)
        {
            chip.Apply(this);
            AppliedChips.Add(chip);
        }

        /// <summary>
        /// The remove effect runs even if the chip was never applied; List.Remove then drops only
        /// the first matching entry.
        /// </summary>
        public void RemoveChip(Chip chip)
        {
            chip.Remove(this);
            AppliedChips.Remove(chip);
        }

        /// <summary>
        /// Only sets the flag. The +20 and the double gain per point appear after UpdateValueSkills
        /// and GetSkillVal run.
        /// </summary>
        public void SetTagSkill(int ind /*Номер скилла*/, bool Tagnut /*Выбран скилл как таговый*/) //Установка значения тагнутости скилла
        {
            Skill[ind].isTagged = Tagnut;
        }

        //Функции возвращают значения характеристик, скилов, параметров
        public int getStatValue(int ind)
        {
            return Stats[ind];
        }
        /// <summary>
        /// Value is rebuilt from MinValue and the points before being returned, so any direct edit
        /// of Value (for example by AddQuest) is replaced.
        /// </summary>
        public int getSkillValue(int ind)
        {
            GetSkillVal(ind);
            return Skill[ind].Value;
        }
        /// <summary>
        /// BaseSP counts only points spent through ChangeSkillsValue, while SP also holds perk and
        /// quest points.
        /// </summary>
        public int getSkillSP(int id)
        {
            return Skill[id].BaseSP;
        }
        public int getParamValue(int ind)
        {
            return BaseParam[ind];
        }

        /// <summary>
        /// Recomputes every skill's base from stats and overwrites Value and MinValue, dropping
        /// spent points from Value until GetSkillVal runs. Example: Stats[5] = 5 gives Light
        /// weapons 5 + 20 = 25, and 45 if tagged.
        /// </summary>
        public void UpdateValueSkills() //Пересчет значения скилов
        {
            Skill[0].Value = 5 + 4 * Stats[5]; //Легкое оружие
            Skill[1].Value = 2 * Stats[5]; //Тяжелое оружие
            Skill[2].Value = 2 * Stats[5]; //Энергооружие
            Skill[3].Value = 30 + 2 * (Stats[5] + Stats[0]); //Ближний бой
            Skill[4].Value = 6 * Stats[5]; //Уклонение
            Skill[5].Value = 4 * Stats[5]; //Метательное оружие
            Skill[6].Value = 2 * (Stats[1] + Stats[4]); //Санитар
            Skill[7].Value = 5 + (Stats[1] + Stats[4]); //Доктор
            Skill[8].Value = 5 + 3 * Stats[5]; //Скрытность
            Skill[9].Value = 10 + Stats[1] + Stats[5]; //Взлом
            Skill[10].Value = 3 * Stats[5]; //Воровство
            Skill[11].Value = 10 + Stats[1] + Stats[5]; //Ловушки
            Skill[12].Value = 4 * Stats[4]; //Наука
            Skill[13].Value = 3 * Stats[4]; //Ремонт
            Skill[14].Value = 5 * Stats[3]; //Красноречие
            Skill[15].Value = 4 * Stats[3]; //Торговля
            Skill[16].Value = 5 * Stats[6]; //Азартные игры
            Skill[17].Value = 2 * (Stats[2] + Stats[4]); //Скиталец

            if (GoodNaturalist==true)//Учет перка "Добрый натуралист"
            {
                // Local i hides the byte field. Indices 0 to 5 except 4 lose 10, so five skills
                // drop and index 4 keeps its base.
                for (int i = 0; i < 6; i++)
                {
                    if (i != 4)
                    {
                        Skill[i].Value -= 10;
                    }
                }
                Skill[6].Value += 15;
                Skill[7].Value += 15;
                Skill[14].Value += 15;
                Skill[15].Value += 15;
            }

            // The tag bonus comes after the Good Naturalist changes, so both stack, and the result
            // becomes the floor GetSkillVal starts from.
            foreach (var a in Skill) //Изменение для тагнутых скилов
            {
                if (a.isTagged == true)
                {
                    a.Value += 20;
                }
                a.MinValue = a.Value; //В переменную Minvalue заносится минмальное значение скила, этот параметр используется при пересчете значения скила на основне очков скилов
            }
        }
        /// <summary>
        /// Rebuilds parameters 1 to 13 from stats and modifiers, then adds perks from
        /// SelectedPerksIndex, then implants. BaseParam[0] is not reset, so HP only changes through
        /// implant 7 and the php flag. Perk loops start at j = 1 because AddCurPerk adds
        /// PeBaseParam[0] directly.
        /// </summary>
        public void UpdateBaseParam3() //Обновление параметров необходимо при выборе/удалении перка
        {
            BaseParam[1] = 0;
            BaseParam[2] = 5 + Stats[5] / 2 + mAP;
            BaseParam[3] = 63 + Stats[0] * 6;
            // Example: Stats[0] = 8 gives (8 - 5) * 2 = 6 plus mHtH; Stats[0] = 4 gives 1 + mHtH.
            BaseParam[4] = (Stats[0] <= 6 ? 1 + mHtH : (Stats[0] - 5) * 2 + mHtH);
            // Both divisions are integer, so the result is already whole. Example: Value 87 and
            // MinValue 40 give 8 - 4 = 4, and 2 if Stats[0] <= 6.
            double CarryWiegthMod = Skill[3].Value / 10 - Skill[3].MinValue / 10;
            if (Stats[0] <= 6)
            {
                CarryWiegthMod -= 2;
            }
            if (CarryWiegthMod > 0)
            {
                BaseParam[4] += (int)Math.Round(CarryWiegthMod, 0); //Учет скила Ближний бой для грузоподъемности
            }
            if (Skill[3].Value == 300)
            {
                BaseParam[4] += 3;
            }
            BaseParam[5] = 0;
            BaseParam[6] = (Stats[2] * 5) * mRRes;
            BaseParam[7] = (Stats[2] * 2) * mRRes;
            BaseParam[8] = Stats[1] * 2+mSeq;
            // Integer division. Example: Stats[2] = 5 and Stats[0] = 6 give 1 + 1 + 2 = 4, plus
            // mHeal.
            BaseParam[9] = 1 + (Stats[2] - 2) / 2 + Stats[0] / 3 + mHeal;
            BaseParam[10] = Stats[6] + mCrit;
            BaseParam[11] = Stats[1] * 3 +20;
            BaseParam[12] = Stats[4] * 2+5+mSP;
            BaseParam[13] = Stats[0] / 2 + Stats[2];
            for (int i = 0; i < SelectedPerkCount; i++)
            {
                for (int j = 1; j < BaseParam.Length; j++)
                {
                    BaseParam[j] += perk[SelectedPerksIndex[i]].PeBaseParam[j];
                }
            }
            // Adds or removes implant 7's HP only when its flag and php disagree, so repeated
            // calls change BaseParam[0] at most once.
            if (Impants[7] == 1 && php == 0)
            {
                BaseParam[0] += SetTo[7];
                php = 1;
            }
            if (Impants[7] == 0 && php == 1)
            {
                BaseParam[0] -= SetTo[7];
                php = 0;
            }
            // i runs 1 to 11, so implant ids 8 to 18 add SetTo[id] into BaseParam[id - 7].
            for (int i = 1; i < Impants.Length - 7; i++)
            {
                if (Impants[i + 7] == 1)
                {
                    BaseParam[i] += SetTo[i + 7];
                }
            }
        }

        /// <summary>
        /// Only BaseParam[13] is recomputed. The loop adds implant ids 7 to 17 into BaseParam[id -
        /// 7] on top of their current values, so each call adds them again.
        /// </summary>
        public void UpdateBaseParam2() //Обновление параметров необходимо при выборе/удалении перка
        {
            BaseParam[13] = Stats[0] / 2 + Stats[2];
            for (int i = 0; i < Impants.Length - 8; i++)
            {
                if (Impants[i + 7] == 1)
                {
                    BaseParam[i] += SetTo[i + 7];
                }
            }
        }

        /// <summary>
        /// Full rebuild from stats, modifiers, implants and PerkList, used on load. HP is rebuilt
        /// only when HpCalc is true. Example: Stats[0] = 5 and Stats[2] = 5 give 15 + 5 + 10 = 30.
        /// Implant 7 and php are not touched here.
        /// </summary>
        public void UpdateBaseParam(bool HpCalc) //Пересчет базовых параметров при загрузке файла
        {
            if (HpCalc == true) //Считать ли количество Хп (бывает что не нужно)
            {
                BaseParam[0] = 15 + Stats[0] + Stats[2] * 2;

            }
            BaseParam[1] = 0;
            BaseParam[2] = 5 + Stats[5] / 2 + mAP;
            BaseParam[3] = 63 + Stats[0] * 6;
            BaseParam[4] = (Stats[0] <= 6 ? 1 + mHtH : (Stats[0] - 5) * 2 + mHtH);
            double CarryWiegthMod = Skill[3].Value / 10 - Skill[3].MinValue / 10;
            if (Stats[0] <= 6)
            {
                CarryWiegthMod -= 2;
            }
            if (CarryWiegthMod > 0)
            {
                BaseParam[4] += (int)Math.Round(CarryWiegthMod, 0); //Учет скила Ближний бой для грузоподъемности
            }
            if (Skill[3].Value == 300)
            {
                BaseParam[4] += 3;
            }
            BaseParam[5] = 0;
            BaseParam[6] = (Stats[2] * 5) * mRRes;
            BaseParam[7] = (Stats[2] * 2) * mRRes;
            BaseParam[8] = Stats[1] * 2+mSeq;
            BaseParam[9] = 1 + (Stats[2] - 2) / 2 + Stats[0] / 3+mHeal;
            BaseParam[10] = Stats[6]+mCrit;
            BaseParam[11] = Stats[1] * 3 +20;
            BaseParam[12] = Stats[4] * 2+5+mSP;
            BaseParam[13] = Stats[0] / 2 + Stats[2];
            // Same id-to-parameter mapping as UpdateBaseParam3: ids 8 to 18 go into BaseParam[id -
            // 7].
            for (int i = 1; i < Impants.Length - 7; i++) //Учет имплантов
            {
                if (Impants[i + 7] == 1)
                {
                    BaseParam[i] += SetTo[i + 7];
                }
            }
            int[] PeBasePar;
            // Reads PerkList rather than SelectedPerksIndex, so perks added in load mode count
            // here. All indices, 0 included, are added, which needs perk to be loaded.
            for (int i = 0; i < PerkList.Length; i++) //Учет перков
            {
                if (PerkList[i] >= 0)
                {
                    PeBasePar = Perk[PerkList[i]].PeBaseParam;
                    for(int j=0;j<PeBasePar.Length;j++)
                    {
                        BaseParam[j] += PeBasePar[j];
                    }
                }
            }
            
        }

        /// <summary>
        /// Returns the live array, so caller edits change this object's perk slots.
        /// </summary>
        public int[] GetPeList
        {
            get { return PerkList; }
        }

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public List<Skills> GetSkills
        {
            get { return Skill; }
        }
       
        private int StatsCount
        {
            get { return Stats.Length; }
        }

        public int ParamCount
        {
            get { return BaseParam.Length; }
        }

        public List<Perks> Perk
        {
            get { return perk; }
        }

        /// <summary>
        /// Throws NullReferenceException before LoadPerks has run.
        /// </summary>
        public int PerksCount
        {
            get { return perk.Count; }
        }

        public int[] SelectedPerksIndexes
        {
            get { return SelectedPerksIndex; }
        }

        /// <summary>
        /// -1 is treated as no skill selected.
        /// </summary>
        public bool isTaggedSkill(int ind)
        {
            if (ind == -1)
            {
                return false;
            }
            return Skill[ind].isTagged;
        }

        /// <summary>
        /// Checks run in order: level, remaining CountPerk, the level-36 limit on index 44,
        /// stat-raising perks, then minimum stats, parameters and skills. A minimum fails only when
        /// the current value is positive and below it, so zero or negative values pass. Example:
        /// PeMinStat[0] = 6 and Stats[0] = 5 returns false.
        /// </summary>
        public bool CheckAvailablePerk(Perks perk, int Ind) //Проверка соответствуют уровни характеристик, параметров и скилов всем требованиям для выбора перков
        {
            if (perk.MinLevel > Level)
            {
                return false;
            }
            if (perk.CountPerk <= 0)
            {
                return false;
            }
            // AddCurPerk turns index 44 into a level, and LevelChange stops at 36, so the perk is
            // refused from then on.
            if (Ind == 44 && Level >= 36) //Некоторые перки можно выбирать только ограниченное количесвто раз
            {
                return false;
            }
            // Indices 54 to 60 pair with stats 0 to 6; each is refused once its stat reaches 15.
            // Example: Ind 56 checks Stats[2].
            int StatPerk = 54;
            for (int i = 0; i < Stats.Length; i++) //Проверка на выбор перка "Харизма"
            {
                if (Ind == StatPerk && Stats[i] >= 15)
                {
                    return false;
                }
                StatPerk++;
            }
            int[] PeNStat = perk.PeMinStat;
            for (i = 0; i < PeNStat.Length; i++)
            {
                if (PeNStat[i] > Stats[i] && Stats[i] > 0)
                {
                    return false;
                }
            }
            PeNStat = perk.PeMinParam;
            for (i = 0; i < PeNStat.Length; i++)
            {
                if (PeNStat[i] > BaseParam[i] && BaseParam[i] > 0)
                {
                    return false;
                }
            }
            PeNStat = perk.PeMinSkill;
            for (i = 0; i < PeNStat.Length; i++)
            {
                if (PeNStat[i] > Skill[i].Value && Skill[i].Value > 0)
                {
                    return false;
                }
            }
            return true;
        }

		/// <summary>
		/// Same rules as CheckAvailablePerk, plus a quest with Usable == 0 is never available.
		/// </summary>
		public bool CheckAvailableQuest(int id){
			if(Quest[id].MinLevel>Level)
			{
				return false;
			}
			if(Quest[id].Usable==0)
			{
				return false;
			}
			if(Quest[id].CountQuest<=0)
			{
				return false;
			}
			int[] QuNStat = Quest[id].QuMinStat;
			for (i = 0; i < QuNStat.Length; i++)
			{
				if (QuNStat[i] > Stats[i] && Stats[i] > 0)
				{
					return false;
				}
			}
			QuNStat = Quest[id].QuMinParam;
			for (i = 0; i < QuNStat.Length; i++)
			{
				if (QuNStat[i] > BaseParam[i] && BaseParam[i] > 0)
				{
					return false;
				}
			}
			QuNStat = Quest[id].QuMinSkill;
			for (i = 0; i < QuNStat.Length; i++)
			{
				if (QuNStat[i] > Skill[i].Value && Skill[i].Value > 0)
				{
					return false;
				}
			}
			return true;
		}
        /// <summary>
        /// Unlike isTaggedSkill, -1 is not accepted; id must be a valid skill index.
        /// </summary>
        public bool isSkillTagged(int id) //Проверяет выбран данный скилл как таговый или нет
        {
            if (Skill[id].isTagged == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The index is written into PerkList at SelectedPerkCount only once the perk is accepted.
        /// </summary>
        public bool AddCurPerk(int index, bool check) //Добавить перки
        {
            // check true is the interactive mode: the perk closes the slot, raises skill floors
            // and is recorded in SelectedPerksIndex. check false is the load mode: PeStat is added
            // to Stats a second time, CountPerk drops only outside indices 54 to 60, index 62
            // takes 4 from BaseParam[0], and SelectedPerkCount does not advance.
            if (!PerkIsAvailable)
            {
                return false;
            }
            if (perk[index].CountPerk <= 0)
            {
                return false;
            }
            // SelectedPerkCount must be below 12, the length of PerkList. In load mode it does not
            // advance, so a second load writes the same slot unless the caller changes the count.
            PerkList[SelectedPerkCount] = index;
            if (index == 44)
            {
                // Index 44 also grants a level, which can add skill points and HP and open another
                // perk slot.
                LevelChange(true);
            }
            int[] PeStat;
            PeStat = perk[index].PeStat;
            for (i = 0; i < PeStat.Length; i++)
            {
                Stats[i] += PeStat[i];
            }
            // Only element 0 of PeBaseParam is applied here; UpdateBaseParam3 adds the rest
            // through SelectedPerksIndex.
            PeStat = Perk[index].PeBaseParam;
            BaseParam[0] += PeStat[0];
            PeStat = Perk[index].PeSP;
            for (i = 0; i < PeStat.Length; i++)
            {
                Skill[i].SP += PeStat[i];
            }
            if (check == false) //Если character load1
            {
                PeStat = perk[index].PeStat;
                for (i = 0; i < PeStat.Length; i++)
                {
                    Stats[i] += PeStat[i];
                }
                if (index < 54 || index > 60)
                {
                    perk[index].CountPerk -= 1;
                }
                if (index == 62)
                {
                    BaseParam[0] -= 4;
                }
            }
            if (check == true) //если character load !=1
            {
                PeStat = perk[index].PeSkill;
                for (i = 0; i < PeStat.Length; i++)
                {
                    // Perk skill bonuses raise the floor, so GetSkillVal starts higher.
                    Skill[i].MinValue += PeStat[i];
                }
                PerkIsAvailable = false;
                perk[index].CountPerk -= 1;
                // Keeps at most 12 recorded perks; past that the perk is still applied but is not
                // counted.
                if (SelectedPerkCount < SelectedPerksIndex.Length)
                {
                    SelectedPerksIndex[SelectedPerkCount] = index;
                    SelectedPerkCount += 1;
                }
            }
            
            // Parameters are rebuilt last so the stat changes above feed into them.
            UpdateBaseParam3();
            return true;
        }

		/// <summary>
		/// Effects apply, and CountQuest is reduced by count, only when count is positive and
		/// within CountQuest.
		/// </summary>
		public bool AddQuest(int id, int count){ //Добавить квесты
			
			// The quest's effects apply once whatever count is; only CountQuest drops by count.
			// Example: count 3 adds QuStat once and lowers CountQuest by 3. Availability is not
			// checked, and the method returns true either way. Skill Value is edited directly, so
			// the next GetSkillVal replaces it, while the SP added does last.
			if(Quest[id].CountQuest>=count && count >0){
				int[] QuStat = Quest[id].QuStat;
				for (i = 0; i < QuStat.Length; i++)
				{
					Stats[i] += QuStat[i];
				}
				QuStat =  Quest[id].QuBaseParam;
				for (i = 0; i < QuStat.Length; i++)
				{
					BaseParam[i] += QuStat[i];
				}
				QuStat =  Quest[id].QuSkill;
				for (i = 0; i < QuStat.Length; i++)
				{
					Skill[i].Value += QuStat[i];
				}
				QuStat =  Quest[id].QuSP;
				for (i = 0; i < QuStat.Length; i++)
				{
					Skill[i].SP += QuStat[i];
				}
				Quest[id].CountQuest-=count;
			}
			return true;
		}

        /// <summary>
        /// Reads base.perk from the working directory with BinaryFormatter. On any exception the
        /// built-in list from Perks.InitPerk is used instead, so the result is always true and perk
        /// is never left null.
        /// </summary>
        public bool LoadPerks() //Загрузка перков из файла
        {
            // Cleared first so a failed read never leaves the previous list in place before the
            // fallback.
            perk = null;
            try
            {
                BinaryFormatter fmt = new BinaryFormatter();
                using (Stream stream = File.OpenRead("base.perk"))
                {
                    perk = (List<Perks>)fmt.Deserialize(stream);
                    stream.Close();
                }
            }
            catch (Exception)
            {
                perk = new List<Perks>(77);
                Perks.InitPerk(perk);
            }
            return true;
        }


		/// <summary>
		/// Same pattern as LoadPerks for base.quest, falling back to Quests.InitQuest.
		/// </summary>
		public bool LoadQuests() //Загрузка квестов из файла
        {
            try
            {
                BinaryFormatter fmt = new BinaryFormatter();
                using (Stream stream = File.OpenRead("base.quest"))
                {
                    Quest = (List<Quests>)fmt.Deserialize(stream);
                    stream.Close();
                }
            }
            catch (Exception)
            {
                Quest = new List<Quests>(1);
                Quests.InitQuest(Quest);
            }
            return true;
        }
      	
	    /// <summary>
	    /// Each purchase costs points based on the current Value; the later ifs override the
	    /// earlier ones, so the highest band reached wins. A tagged skill gains 2 per purchase
	    /// through GetSkillVal. Example: untagged at 120 with 5 free points costs 2, leaving 3. The
	    /// Value is then rebuilt from all points and clamped to 300.
	    /// </summary>
	    public int ChangeSkillsValue(int ind, bool isIncrement) //Плюсует или минусует очко в тот или иной скилл
        {
            int tag = 1; //Количество очков для тагнутого
            int SkillGrowth = 1; //Количество очков для не тагнутого            
            if (Skill[ind].isTagged == true)
            {
                tag = 2;
            }
            if (isIncrement) //Если нужно увеличить 
            {
                if (Skill[ind].Value <= 100) //Расчет нужгого количества очков скилов (100% 3/2, 101-125% 6/3, 125%-150% 9/4, 151%-175 12/5, 176%-200% 15/6, 200%+ 18/7)
                {
                    SkillGrowth = 1;
                }
                if (Skill[ind].Value > 100)
                {
                    SkillGrowth = 2;
                }
                if (Skill[ind].Value > 125)
                {
                    SkillGrowth = 3;
                }
                if (Skill[ind].Value > 150)
                {
                    SkillGrowth = 4;
                }
                if (Skill[ind].Value > 175)
                {
                    SkillGrowth = 5;
                }
                if (Skill[ind].Value > 200)
                {
                    SkillGrowth = 6;
                }
                // Without MinusSP a purchase needs enough free points and a Value under 300.
                if ((Skill[ind].Value < 300 && FreeSkillPoint >= SkillGrowth) || MinusSP == true)
                {
                    Skill[ind].SP += SkillGrowth;
                    Skill[ind].BaseSP += SkillGrowth;
                    FreeSkillPoint -= SkillGrowth;
                    Skill[ind].isChanged = true;
                }
            }
            else
            {
                if (Skill[ind].SP == 0) //Если что это не дает уменьшить скилл, что нелогично
                {
                    GetSkillVal(ind);
                    return Skill[ind].Value;
                }
                // The cost refunded is found from Value minus one step, which is the Value before
                // the last purchase. Example: tagged at 102, 102 - 2 = 100, so 1 point is
                // refunded, matching the price paid going from 100 to 102.
                if (Skill[ind].Value - tag > 200)//Расчет нужгого количества очков скилов (100% 3/2, 101-125% 6/3, 125%-150% 9/4, 151%-175 12/5, 176%-200% 15/6, 200%+ 18/7)
                {
                    SkillGrowth = 6;
                }
                else if (Skill[ind].Value - tag > 175)
                {
                    SkillGrowth = 5;
                }
                else if (Skill[ind].Value - tag > 150)
                {
                    SkillGrowth = 4;
                }
                else if (Skill[ind].Value - tag > 125)
                {
                    SkillGrowth = 3;
                }
                else if (Skill[ind].Value - tag > 100)
                {
                    SkillGrowth = 2;
                }
                else if (Skill[ind].Value - tag <= 100)
                {
                    SkillGrowth = 1;
                }
                Skill[ind].SP -= SkillGrowth;
                Skill[ind].BaseSP -= SkillGrowth;
                FreeSkillPoint += SkillGrowth;
            }
            // Value is rebuilt from MinValue and every point, not adjusted by one step.
            GetSkillVal(ind);
            if (Skill[ind].Value > 300)
            {
                Skill[ind].Value = 300;
            }
            return Skill[ind].Value;
        }

        /// <summary>
        /// Levelling up stops at 36. It adds BaseParam[12] skill points and BaseParam[13] HP, plus
        /// 1 HP on an odd new level when Stats[0] is odd. Levelling down only lowers Level and
        /// reverses none of these. Example: Level 2 to 3 with PerkPerLvl 3 sets PerkIsAvailable.
        /// </summary>
        public int LevelChange(bool levelUp)
        {
            if (levelUp)
            {
                if (Level < 36 && Level >= 0)
                {
                    FreeSkillPoint += BaseParam[12];
                    BaseParam[0] += BaseParam[13];
                    Level += 1;
                    if (Level % 2 != 0 && Stats[0] % 2 != 0)
                    {
                        BaseParam[0]++;
                    }
                    // Only sets the flag; an unused slot does not stack, and AddCurPerk clears it
                    // in interactive mode.
                    if ((Level % PerkPerLvl) == 0)
                    {
                        PerkIsAvailable = true;
                    }
                }
            }
            else if (Level > 0)
            {
                Level -= 1;
            }
            return Level;
        }

        /// <summary>
        /// Clears every skill's book points and read count and rebuilds each Value; CountBook goes
        /// to 0.
        /// </summary>
        public void ResetBook()
        {
            for (i = 0; i < 18; i++)
            {
                Skill[i].SPBook = 0;
                Book[i, 1] = 0;
                GetSkillVal(i);
            }
            CountBook = 0;
        }

        /// <summary>
        /// The limit is 10 books per skill, or 15 when perk[2].CountPerk is 0. Each book adds 6
        /// points, which GetSkillVal converts at the current cost. Example: untagged at 50 gains 6,
        /// at 130 gains 6 / 3 = 2.
        /// </summary>
        public int ReadBook(int x)
        {
            int Count = 10;
            if (perk[2].CountPerk == 0)
            {
                Count = 15; //Учет перка "Выученный" на количество книг
            }
            if (Book[x, 1] < Count)
            {
                Skill[x].SPBook += 6; //За каждую книгу по 6 очков
                Book[x, 1]++;
                CountBook += 1;
                GetSkillVal(x);
            }
            return Skill[x].Value;
        }

        /// <summary>
        /// Starts at MinValue and spends SP + SPBook one step at a time, pricing each step by the
        /// current Value; a tagged skill gains 2 per step. A remainder smaller than the next price
        /// is dropped, and zero or negative points leave Value at MinValue. Example: MinValue 99
        /// untagged with 5 points goes 99 to 100 (1), 100 to 101 (1), 101 to 102 (2), and the last
        /// point is dropped, giving 102.
        /// </summary>
        public void GetSkillVal(int ind) //Получить значение скилла исходя из кол-во очков скила
        {
            Skill[ind].Value = Skill[ind].MinValue;
            int sp = Skill[ind].SP + Skill[ind].SPBook;
            int SkillGrowth = 1;
            int SkillAd = 1;
            if (Skill[ind].isTagged)
            {
                SkillAd = 2;
            }
            while(sp>0)
            {

                if (Skill[ind].Value <= 100)
                {
                    SkillGrowth = 1;
                }
                if (Skill[ind].Value > 100)
                {
                    SkillGrowth = 2;
                }
                if (Skill[ind].Value > 125)
                {
                    SkillGrowth = 3;
                }
                if (Skill[ind].Value > 150)
                {
                    SkillGrowth = 4;
                }
                if (Skill[ind].Value > 175)
                {
                    SkillGrowth = 5;
                }
                if (Skill[ind].Value > 200)
                {
                    SkillGrowth = 6;
                }
                if (sp >= SkillGrowth)
                {
                    Skill[ind].Value += SkillAd;
                    sp -= SkillGrowth;
                }
                else
                {
                    sp = 0;
                }
            }
        }

        /// <summary>
        /// Makes the implant flags match the selected indices: selected ids are set, the rest
        /// cleared. setImplant acts only when a flag changes, so repeating the same selection
        /// changes no stat, and UpdateBaseParam3 then rebuilds the parameters.
        /// </summary>
        public void setImplantList(ListBox.SelectedIndexCollection list)
        {
            bool Check = false;
            for (int i = 0; i < Impants.Length; i++)
            {
                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j] == i)
                    {
                        setImplant(i, true);
                        Check = true;
                    }
                }
                if (!Check)
                {
                    setImplant(i, false);
                }
                Check = false;
            }
            UpdateBaseParam3();
        }

        public int[] getImplantList()
        {
            return Impants;
        }

        /// <summary>
        /// Ids 0 to 6 change the stat of the same index by SetTo[id], and id 18 changes Stats[1].
        /// Ids 7 to 17 only flip the flag and leave their effect to UpdateBaseParam3. The flag test
        /// stops the same implant being applied or removed twice.
        /// </summary>
        private void setImplant(int id, bool set) //Добавление имплантов в список
        {
            if (set)
            {
                if (Impants[id] == 0)
                {
                    Impants[id] = 1;
                    if (id < 7)
                    {
                        Stats[id] += SetTo[id];
                    }
                    else if (id > 6 && id < 18)
                    {
                        return;
                    }
                    else if (id == 18)
                    {
                        Stats[1] += SetTo[id];
                    }
                }
            }
            else if (Impants[id] == 1)
            {
                Impants[id] = 0;
                if (id < 7)
                {
                    Stats[id] -= SetTo[id];
                }
                else if (id > 6 && id < 18)
                {
                    return;
                }
                else if (id == 18)
                {
                    Stats[1] -= SetTo[id];
                }
            }
        }

        /// <summary>
        /// Separate path from setImplant: x must be a stat index 0 to 6, the stat rises by exactly
        /// 1 rather than SetTo[x], and CountImplant counts it. UpdateBaseParam(false) keeps the
        /// current HP.
        /// </summary>
        public void AddImplant(int x) //Еще добавления имплантов в список
        {
            if (Impants[x] == 0)
            {
                Stats[x]++;
                Impants[x] = 1;
                CountImplant += 1;
            }
            UpdateBaseParam(false);
        }

        /// <summary>
        /// Undoes AddImplant for ids 0 to 6 only, taking 1 from each flagged stat; higher ids keep
        /// their flags.
        /// </summary>
        public void ResetImplants() //Сброс имплантов
        {
            for (int i = 0; i < Stats.Length; i++)
            {
                if (Impants[i] > 0)
                {
                    Impants[i] = 0;
                    Stats[i]--;
                }
            }
            CountImplant = 0;
            UpdateBaseParam(false);
        }

        /// <summary>
        /// list holds skill indices. For each, all set to true reads every remaining book up to the
        /// limit, otherwise one. Example: limit 10 with 4 read and all set adds 6 books and 36
        /// points. CountBook is not changed here.
        /// </summary>
        public void ReadBook1(ListBox.SelectedIndexCollection list, bool all)
        {
            for (int i = 0; i < list.Count; i++)
            {
                int k = 10;
                if (perk[2].CountPerk == 0)
                {
                    k = 15; //Учет перка "Выученный" на количество книг
                }
                int a = k - Book[list[i], 1];
                if (a > 0)
                {
                    if (all)
                    {
                        Skill[list[i]].SPBook += 6 * a; //За каждую книгу по 6 очков
                        Book[list[i], 1] += a;
                    }
                    else
                    {
                        Skill[list[i]].SPBook += 6; //За каждую книгу по 6 очков
                        Book[list[i], 1] += 1;
                    }
                    GetSkillVal(list[i]);
                }
            }
        }
    }
}
