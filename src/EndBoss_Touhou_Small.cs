using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// Boss defeat burst: for 40 frames, every 10 frames a flash in Color1 and 12 sparks in Color2
    /// flying out, with a shake of the screen at the start.
    /// </summary>
    class EndBoss_Touhou_Small : BaseEffect
    {
        private Color color1;
        private Color color2;

        public EndBoss_Touhou_Small(StageDataPackage StageData, PointF OriginalPosition, Color Color1, Color Color2)
            : base(StageData)
        {
            this.OriginalPosition = OriginalPosition;
            color1 = Color1;
            color2 = Color2;
            LifeTime = 60;
            StageData.SoundPlay("se_enep02.wav");
            StageData.VibrateStart(30);
        }

        public override void Shoot()
        {
            if (Time % 10 != 1 || Time > 40)
                return;
            new ParticleBiger(StageData, "Effect-2", OriginalPosition, 0, 0) { Scale = 1 + Time / 10f, ColorValue = color1 };
            for (int i = 0; i < 12; i++)
            {
                new ParticleBiger(StageData, "Effect-0", OriginalPosition, Ran.Next(20, 60) / 10f, Ran.Next(360) * Math.PI / 180) { ColorValue = color2 };
            }
        }
    }
}
