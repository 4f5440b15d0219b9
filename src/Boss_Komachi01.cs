using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 小町（中ボス）: one life of charged spirals, then she flies off. She is gone at the latest
    /// 1200 frames after she appears (frame 5060 of the stage), so the stage's second half, which
    /// waits for Boss == null from frame 5100, goes on.
    /// </summary>
    class Boss_Komachi01 : BaseBossTouhou
    {
        public Boss_Komachi01(StageDataPackage StageData)
            : base(StageData)
        {
            TextureObject[,] sheet = new TextureObject[3, 4];
            sheet[0, 0] = TextureObjectDictionary["BossKomachi-00"];
            sheet[0, 1] = TextureObjectDictionary["BossKomachi-01"];
            sheet[0, 2] = TextureObjectDictionary["BossKomachi-02"];
            sheet[0, 3] = TextureObjectDictionary["BossKomachi-03"];
            sheet[1, 0] = TextureObjectDictionary["BossKomachi-10"];
            sheet[1, 1] = TextureObjectDictionary["BossKomachi-11"];
            sheet[1, 2] = TextureObjectDictionary["BossKomachi-12"];
            sheet[1, 3] = TextureObjectDictionary["BossKomachi-13"];
            sheet[2, 0] = TextureObjectDictionary["BossKomachi-20"];
            sheet[2, 1] = TextureObjectDictionary["BossKomachi-20"];
            sheet[2, 2] = TextureObjectDictionary["BossKomachi-21"];
            sheet[2, 3] = TextureObjectDictionary["BossKomachi-21"];
            TxtureObjects = sheet;
            TxtureObject = TxtureObjects[0, 0];

            // Enters from above the right half and flies to the centre, y 120.
            OriginalPosition = new PointF(BoundRect.Width / 2 + 150, -20);
            DestPoint = new Point(BoundRect.Width / 2, 120);
            MaxHP = 8000;
            HealthPoint = MaxHP;
            Life = 1;
            Region = 20;
            Velocity = 4;
            DirectionDegree = 90;
            SpellTime = 1050;
            LifeTime = 1200;
            OnSpell = false;
            SetBossLifeLineTex();
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Life != 1)
            {
                return;
            }
            if (Time > 60)
            {
                RandomMove1(180, 2f);
            }
            // Every 90 frames: a charge, then 40 frames later a spiral that turns the other way
            // each time. On Lunatic a second, counter-turning spiral follows 15 frames later.
            if (Time % 90 == 20)
            {
                new EmitterSaveEnegy2(StageData, OriginalPosition);
                StageData.SoundPlay("se_ch02.wav");
                OnAction = 60;
            }
            else if (Time % 90 == 60)
            {
                new Boss_KomachiShoot01(StageData) { Mirrored = Time / 90 % 2 == 1 };
            }
            else if (Time % 90 == 75 && Difficulty == DifficultLevel.Lunatic)
            {
                new Boss_KomachiShoot01(StageData) { Mirrored = Time / 90 % 2 == 0 };
            }

            // Beaten, or out of time: bullets go, items drop only when beaten, and she flies off
            // the top. Life -1 makes BaseBossTouhou remove her within 150 frames.
            if (HealthPoint <= 0 || Time > SpellTime)
            {
                new BulletRemover2(StageData, OriginalPosition);
                if (HealthPoint <= 0)
                {
                    GiveItems();
                    GiveEndEffect();
                }
                Life = -1;
                Region = 0;
                DestPoint = new PointF(OriginalPosition.X, -100);
                Velocity = 3;
                Background3D.WarpEnabled = false;
            }
        }

        public override void TextureCtrl()
        {
            int IndY = Mirrored ? IndexY : -IndexY;
            if (OnAction > 0)
            {
                IndexY = 2;
                IndexX += 0.05f;
                OnAction -= 1;
            }
            else if (Vx < -0.05f || Vx > 0.05f)
            {
                Mirrored = Vx < 0;
                IndexY = 1;
                if (Math.Abs(Vx) > 1)
                {
                    if (IndexX < 3)
                        IndexX += 0.25f;
                }
                else if (Math.Abs(Vx) > 0.5f) IndexX = 1;
                else IndexX = 0;
            }
            else
            {
                IndexY = 0;
                IndexX = (TimeMain % 32) / 8;
            }
            if (IndY != (Mirrored ? IndexY : -IndexY))
                IndexX = 0;
            if (IndexX > 3)
                IndexX = 3;
            TxtureObject = TxtureObjects[IndexY, (int)IndexX];
        }

        public override void GiveEndEffect()
        {
            new EndBoss_Touhou_Small(StageData, OriginalPosition, Color.OrangeRed, Color.Red);
        }

        public override void GiveItems()
        {
            new PowerItemBig(StageData, OriginalPosition);
            for (int i = 0; i < 15; i++)
            {
                new ScoreItem_Touhou(StageData, new PointF(OriginalPosition.X + Ran.Next(-49, 50), OriginalPosition.Y + Ran.Next(-49, 50)));
            }
        }
    }
}
