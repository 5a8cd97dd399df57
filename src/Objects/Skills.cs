using System;

namespace FOnlineCalc.Objects
{
    /// <summary>
    /// Навык персонажа: значение, минимум от характеристик и вложенные в него очки
    /// </summary>
    [Serializable]
    public class Skills : ICloneable
    {
        public string Name { get; set; } //Название навыка
        public int Value { get; set; } //Текущее значение навыка
        public int MinValue { get; set; } //Значение без вложенных очков
        public int SP { get; set; } //Вложенные очки навыков, с учетом перков и квестов
        public int BaseSP { get; set; } //Очки навыков, вложенные вручную
        public int SPBook { get; set; } //Очки навыков от книг
        public bool isTagged { get; set; } //Выбран ли навык как таговый
        public bool isChanged { get; set; } //Менялся ли навык вручную

        /// <summary>
        /// All members are strings, ints or bools, so the shallow copy shares no state it could
        /// change with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
