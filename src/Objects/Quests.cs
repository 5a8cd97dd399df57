using System;
using System.Collections.Generic;

namespace FOnlineCalc.Objects
{
    [Serializable]
    public class Quests
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public Action<Chosen> ApplyEffect { get; set; }
        public Action<Chosen> RemoveEffect { get; set; }
        public int CountQuest { get; set; } //Сколько раз еще можно выполнить квест
        public int MinLevel { get; set; } //Минимальный уровень для квеста
        public int Usable { get; set; } //Доступен ли квест, 0 - нет
        public int[] QuMinStat = new int[7]; //Требования к характеристикам
        public int[] QuMinParam = new int[14]; //Требования к параметрам
        public int[] QuMinSkill = new int[18]; //Требования к навыкам
        public int[] QuStat = new int[7]; //Награда: прибавка к характеристикам
        public int[] QuBaseParam = new int[14]; //Награда: прибавка к параметрам
        public int[] QuSkill = new int[18]; //Награда: прибавка к навыкам
        public int[] QuSP = new int[18]; //Награда: очки навыков, вложенные в навыки

        /// <summary>
        /// Appends only; a second call would add the quest again.
        /// </summary>
        public static void InitQuest(List<Quests> quest) //Встроенный список квестов
        {
            // Neither ApplyEffect nor RemoveEffect is set here, so Apply and Remove on this quest
            // throw until they are assigned. QuSP uses the same skill indices as the perks' PeSP,
            // here skills 6 and 7.
            quest.Add(new Quests() { Name = "Лекции в госпитале", Description = "Помощь врачам госпиталя: очки в навыки Санитар и Доктор.",
                CountQuest = 1, MinLevel = 6, Usable = 1, QuMinStat = { [4] = 5 }, QuSP = { [6] = 10, [7] = 10 } });
        }

        /// <summary>
        /// Effects are per-instance delegates. Apply and Remove throw if their delegate is unset.
        /// </summary>
        public void Apply(Chosen player)
        {
            ApplyEffect(player);
        }
        public void Remove(Chosen player)
        {
            RemoveEffect(player);
        }
    }
}
