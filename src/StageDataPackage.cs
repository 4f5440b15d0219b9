using System;
using System.Collections.Generic;
using System.Drawing;
using SlimDX.Direct3D9;

namespace Shooting
{
    /// <summary>
    /// One play's shared state: the objects of the field, the layers, the HUD and the menus.
    /// </summary>
    public class StageDataPackage
    {
        #region 属性组
        public GlobalDataPackage GlobalData { get; private set; }
        public Device DeviceMain
        {
            get { return GlobalData.DeviceMain; }
        }
        public SpriteWrapper SpriteMain
        {
            get { return GlobalData.SpriteMain; }
        }
        public Dictionary<string, TextureObject> TextureObjectDictionary
        {
            get { return GlobalData.TextureObjectDictionary; }
        }
        public DifficultLevel Difficulty
        {
            get { return GlobalData.Difficulty; }
            set { GlobalData.Difficulty = value; }
        }
        public Random Ran { get; private set; }
        /// <summary>
        /// 自機の移動できる範囲
        /// </summary>
        public Rectangle BoundRect { get; private set; }
        public string StageName { get; set; }
        public int TimeMain { get; set; }
        public int VibrateTime { get; set; }

        public BaseBossTouhou Boss { get; set; }
        public MyPlane MyPlane { get; set; }
        public BaseStory Story { get; set; }

        public List<BaseEnemyPlane> EnemyPlaneList { get; private set; }
        public List<BaseBullet> BulletList { get; private set; }
        public List<BaseObject> MyBulletList { get; private set; }
        public List<BaseItem> ItemList { get; private set; }
        public List<BaseEffect> EffectList { get; private set; }
        public List<BaseObject> InterfaceList { get; private set; }
        public List<BaseMenuGroup> MenuGroupList { get; private set; }

        public Background2D Background { get; private set; }
        public Background2D Background2 { get; private set; }
        public Background3D Background3D { get; private set; }
        public Particle3DManager Particle3D { get; private set; }

        public StateSwitchDataPackage StateSwitchData { get; set; }
        #endregion

        public StageDataPackage(GlobalDataPackage GlobalData)
        {
            this.GlobalData = GlobalData;
            Ran = new Random();
            BoundRect = new Rectangle(32, 16, 384, 448);
            EnemyPlaneList = new List<BaseEnemyPlane>();
            BulletList = new List<BaseBullet>();
            MyBulletList = new List<BaseObject>();
            ItemList = new List<BaseItem>();
            EffectList = new List<BaseEffect>();
            InterfaceList = new List<BaseObject>();
            MenuGroupList = new List<BaseMenuGroup>();
            Background = new Background2D();
            Background2 = new Background2D();
            Background3D = new Background3D(this);
            Particle3D = new Particle3DManager(this);
        }

        #region 方法组
        public void SoundPlay(string fileName)
        {
            GlobalData.SoundPlay(fileName);
        }

        /// <summary>
        /// loop: the track starts over when it ends.
        /// </summary>
        public void ChangeBGM(string path, bool loop)
        {
            GlobalData.ChangeBGM(path, loop, 0, 255, 0, 0);
        }

        /// <summary>
        /// Positions are in samples: the track starts at startPosition and goes back from loopEnd to loopStart.
        /// </summary>
        public void ChangeBGM(string path, int startPosition, int unused, int volume, int loopStart, int loopEnd)
        {
            GlobalData.ChangeBGM(path, true, startPosition, volume, loopStart, loopEnd);
        }

        /// <summary>
        /// Removes the enemies' bullets, except those that cannot be removed.
        /// </summary>
        public void RemoveBullets()
        {
            BulletList.RemoveAll(delegate(BaseBullet x)
            {
                if (x.UnRemoveable)
                {
                    return false;
                }
                x.GiveEndEffect();
                return true;
            });
        }

        /// <summary>
        /// Shakes the screen for the given number of frames.
        /// </summary>
        public void VibrateStart(int frames)
        {
            VibrateTime = frames;
        }

        /// <summary>
        /// One frame of the field: layers, story, player, boss, enemies, shots, bullets, items,
        /// effects, 3D particles and the HUD, each removed by its list's rule.
        /// </summary>
        public void CtrlAll()
        {
            if (VibrateTime > 0)
            {
                VibrateTime--;
            }
            Background3D.Ctrl();
            Background.Ctrl();
            Background2.Ctrl();
            if (Story != null)
            {
                Story.Ctrl();
            }
            if (MyPlane != null)
            {
                MyPlane.Ctrl();
            }
            if (Boss != null)
            {
                Boss.Ctrl();
                if (Boss != null)
                {
                    Boss.HitCheckAll();
                }
            }
            Run(EnemyPlaneList, true);
            Run(MyBulletList, false);
            Run(BulletList, true);
            Run(ItemList, true);
            Run(EffectList, false);
            Particle3D.Ctrl();
            RunForLifeTime(InterfaceList);
        }

        /// <summary>
        /// Runs each object of list and removes it only once its LifeTime (if any) is over: the
        /// HUD and the 2D backgrounds stand outside the field.
        /// </summary>
        public static void RunForLifeTime(List<BaseObject> list)
        {
            foreach (BaseObject x in list.ToArray())
            {
                x.Ctrl();
                if (x.LifeTime != 0 && x.Time > x.LifeTime)
                {
                    list.Remove(x);
                }
            }
        }

        /// <summary>
        /// Runs each object of list (over a snapshot, as objects may remove themselves), with its
        /// hit checks when asked, and removes those whose OutBoundary() is true.
        /// </summary>
        public static void Run<T>(List<T> list, bool hitCheck) where T : BaseObject
        {
            foreach (T x in list.ToArray())
            {
                x.Ctrl();
                if (hitCheck)
                {
                    x.HitCheckAll();
                }
                if (x.OutBoundary())
                {
                    list.Remove(x);
                }
            }
        }

        public void ShowAll()
        {
            SpriteMain.Offset = VibrateTime > 0 ? new PointF(Ran.Next(-3, 4), Ran.Next(-3, 4)) : PointF.Empty;
            Background3D.Show();
            Background.Show();
            Background2.Show();
            ItemList.ForEach(x => x.Show());
            EnemyPlaneList.ForEach(x => x.Show());
            if (Boss != null)
            {
                Boss.Show();
            }
            if (MyPlane != null)
            {
                MyPlane.Show();
            }
            MyBulletList.ForEach(x => x.Show());
            EffectList.ForEach(x => x.Show());
            BulletList.ForEach(x => x.Show());
            Particle3D.Show();
            if (Story != null)
            {
                Story.Show();
            }
            SpriteMain.Offset = PointF.Empty;
            InterfaceList.ForEach(x => x.Show());
            MenuGroupList.ForEach(x => x.Show());
        }

        /// <summary>
        /// One frame of the open menus; a group may open another or remove itself.
        /// </summary>
        public void CtrlMenus()
        {
            foreach (BaseMenuGroup group in MenuGroupList.ToArray())
            {
                group.Ctrl();
            }
        }
        #endregion
    }
}
