/*
 * A serializable named chip whose Apply and Remove pass a Chosen player to delegates supplied by
 * the caller.
 */
using System;

namespace FOnlineCalc.Objects
{
    [Serializable]
    public class Chip
    {
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// These delegates hold the actual changes, and Apply and Remove only forward the player to
        /// them.
        /// </summary>
        public Action<Chosen> ApplyEffect { get; set; }
        public Action<Chosen> RemoveEffect { get; set; }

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
