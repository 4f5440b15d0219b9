/*
 * Keeps the 2D background objects: Ctrl advances them through StageDataPackage.RunForLifeTime,
 * Show draws them and Clear drops them all.
 */
using System.Collections.Generic;

namespace Shooting
{
    /// <summary>
    /// 2D背景の層
    /// </summary>
    public class Background2D
    {
        public List<BaseObject> BackgroundList { get; private set; }

        public Background2D()
        {
            BackgroundList = new List<BaseObject>();
        }

        public void Ctrl()
        {
            StageDataPackage.RunForLifeTime(BackgroundList);
        }

        public void Show()
        {
            // Drawn in list order, so pieces added later are painted over earlier ones.
            BackgroundList.ForEach(x => x.Show());
        }

        public void Clear()
        {
            BackgroundList.Clear();
        }
    }
}
