using System.Drawing;

namespace FOnlineCalc.Properties
{
    /// <summary>
    /// Картинки, встроенные в сборку. Безимени_1.png - пустая заглушка на месте отсутствующего рисунка.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Безимени_1
        {
            get { return new Bitmap(typeof(Resources), "Безимени_1.png"); }
        }
    }
}
