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
            foreach (BaseObject x in BackgroundList.ToArray())
            {
                x.Ctrl();
                if (x.LifeTime != 0 && x.Time > x.LifeTime)
                {
                    BackgroundList.Remove(x);
                }
            }
        }

        public void Show()
        {
            BackgroundList.ForEach(x => x.Show());
        }

        public void Clear()
        {
            BackgroundList.Clear();
        }
    }
}
