/*
 * Holds screen-wide effects with no drawing of their own: one fades out and removes all
 * backgrounds, one clears bullets in a growing circle and removes every enemy, and a four-frame
 * particle that spins through its frames while fading and growing. Each does its work in Ctrl once
 * per tick, after base.Ctrl.
 */
using System;
using SlimDX.Direct3D9;
using System.Drawing;

namespace Shooting
{
    public class Background2DRemover : BaseEffect
    {
        public Background2DRemover(StageDataPackage StageData)
            : base(StageData, null, new Point(0, 0), 0, Math.PI / 2)
        {
            LifeTime = 20;
        }

        public override void Ctrl()
        {
            base.Ctrl();

            // Lowers every background by an equal step per tick, so they fade over the 20-tick
            // LifeTime before the list is cleared.
            Background.BackgroundList.ForEach(x => x.TransparentValue -= MaxTransparent / LifeTime);

            if (Time >= LifeTime)
                Background.BackgroundList.Clear();
        }

        public override void Show()
        {
        }
    }



    public class BulletRemover2 : BaseEffect
    {
        public BulletRemover2(StageDataPackage StageData, PointF OriginalPosition)
            : base(StageData, null, new Point(0, 0), 0, Math.PI / 2)
        {
            this.OriginalPosition = OriginalPosition;

            LifeTime = 20;
            Region = 2;
        }

        public override void Ctrl()
        {
            base.Ctrl();

            // The clearing circle widens by 20 each tick, starting at 2, so it is 22 after the
            // first tick and 402 after twenty.
            Region += 20;

            // Walks backward so RemoveAt does not shift entries that are still to be checked.
            for (int i = BulletList.Count - 1; i >= 0; i--)
            {
                if (!HitCheck(BulletList[i], Region))
                    continue;

                // Each removed bullet leaves an end effect and drops its items.
                BulletList[i].GiveEndEffect();
                BulletList[i].GiveItems();
                BulletList.RemoveAt(i);
            }

            // Every enemy plane is removed on every tick, whatever its distance.
            foreach (BaseEnemyPlane EP in EnemyPlaneList)
                EP.GiveEndEffect();

            EnemyPlaneList.Clear();
        }

        public override void Show()
        {
        }

    }

    public class ParticleEndAyaBullet : BaseEffect
    {
        public ParticleEndAyaBullet(StageDataPackage StageData, String Name, PointF OriginalPosition, float Velocity, Double Direction)
            : base(StageData, null, OriginalPosition, Velocity, Direction)
        {
            this.OriginalPosition = OriginalPosition;
            TxtureObjects = new TextureObject[]{TextureObjectDictionary[Name+"00"],TextureObjectDictionary[Name+"01"],
                                                TextureObjectDictionary[Name+"02"],TextureObjectDictionary[Name+"03"]};
            TxtureObject = TxtureObjects[0];

            LifeTime = 15;
            Angle = (float)(Math.PI / 2);
            MaxTransparent = 80;
        }

        public TextureObject[] TxtureObjects {get;set;}
        public int IndexX {get;set;} 

        public override void Ctrl()
        {
            base.Ctrl();

            // Shows each frame for 4 ticks, e.g. Time 9 gives (9 % 16) / 4 = 2; with a LifeTime of
            // 15, frame 3 appears only from tick 12.
            IndexX = (Time % 16) / 4;
            TxtureObject = TxtureObjects[IndexX];

            // Fades by an equal share of MaxTransparent each tick while the sprite grows by 0.1
            // scale.
            TransparentValue -= MaxTransparent / LifeTime;
            Scale += 0.1f;
        }


    }
}
