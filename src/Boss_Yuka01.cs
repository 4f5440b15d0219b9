/*
 * Runs a boss that, with Life 1, has one normal phase, then one spell card phase, then a defeat
 * sequence. Ctrl drives it each tick: it runs the phase script in Ctrl1, moves toward DestPoint,
 * and changes phase when health or the timer passes a limit. On a phase change it resets Time to
 * 0, so phase code can treat Time == 1 as the start. TextureCtrl picks a frame from the 3 by 4
 * texture table using horizontal speed and the OnAction counter, which Ctrl1 sets when it launches
 * a shot pattern. GiveItems and GiveEndEffect run on defeat.
 */
using System;
using System.Drawing;

namespace Shooting
{
    class Boss_Yuka01 : BaseBossTouhou
    {
        public Boss_Yuka01(StageDataPackage StageData)
            : base(StageData)
        {
            TextureObject[,] Textures = new TextureObject[3, 4];
            //0行
            Textures[(byte)BossDirection.Default, (byte)BossPose.Normal]
                = TextureObjectDictionary["BossYuka-00"];
            Textures[(byte)BossDirection.Default, (byte)BossPose.Left1]
                = TextureObjectDictionary["BossYuka-01"];
            Textures[(byte)BossDirection.Default, (byte)BossPose.Left2]
                = TextureObjectDictionary["BossYuka-02"];
            Textures[(byte)BossDirection.Default, (byte)BossPose.Left3]
                = TextureObjectDictionary["BossYuka-03"];

            //1行
            Textures[(byte)BossDirection.Left, (byte)BossPose.Normal]
                = TextureObjectDictionary["BossYuka-10"];
            Textures[(byte)BossDirection.Left, (byte)BossPose.Left1]
                = TextureObjectDictionary["BossYuka-11"];
            Textures[(byte)BossDirection.Left, (byte)BossPose.Left2]
                = TextureObjectDictionary["BossYuka-12"];
            Textures[(byte)BossDirection.Left, (byte)BossPose.Left3]
                = TextureObjectDictionary["BossYuka-13"];
            //2行
            Textures[(byte)BossDirection.Right, (byte)BossPose.Normal]
                = TextureObjectDictionary["BossYuka-20"];
            // The Right row uses each of two textures twice, so Normal and Left1 show the same
            // frame, and Left2 and Left3 show the same frame.
            Textures[(byte)BossDirection.Right, (byte)BossPose.Left1]
                = TextureObjectDictionary["BossYuka-20"];
            Textures[(byte)BossDirection.Right, (byte)BossPose.Left2]
                = TextureObjectDictionary["BossYuka-21"];
            Textures[(byte)BossDirection.Right, (byte)BossPose.Left3]
                = TextureObjectDictionary["BossYuka-21"];


            TxtureObjects = Textures;
            TxtureObject = TxtureObjects[0, 0];
            // The boss appears 150 left of centre and 20 above the top edge, then travels toward
            // DestPoint at Velocity 4 through MoveToPoint.
            OriginalPosition = new PointF(BoundRect.Width / 2-150 , - 20);
            DestPoint = new Point(BoundRect.Width/2,150);
            MaxHP = 9000;
            HealthPoint = MaxHP;
            Life = 1;
            Region = 20;
            Velocity = 4;
            DirectionDegree = 90;
            // SpellTime is the time limit of each phase, counted in Time: 30 * 60 = 1800.
            SpellTime = 30 * 60;

            LifeTime = 100000;
            OnSpell = false;

            SetBossLifeLineTex();

        }

        public override void Ctrl()
        {
            base.Ctrl();

            // Outside the spell card Armon is held at 0; Ctrl1 sets it to 0.8 on the first tick of
            // the spell card.
            if (!OnSpell)
            {
                Armon = 0;
            }

            // Life counts the phases left. At 1 the scripted movement in Ctrl1 runs; at 0 the boss
            // stops and picks a random point with x from 100 to Width - 100 and y from 70 to 200.
            switch (Life)
            {
                case 1:
                    Ctrl1();
                    break;//第一撃層管制
                case 0:
                    Velocity = 0;
                    DestPoint = new Point(Ran.Next(100, BoundRect.Width - 100),
                        Ran.Next(70,200));
                    
                    break;
                default:
                    break;
            }
            MoveToPoint(DestPoint);

            

            if (!OnSpell)
            {
                // Damage or the timer ends the normal phase. Health is clamped to SpellcardHP so
                // the spell card always starts with exactly that amount, and Time restarts at 0.
                if (HealthPoint < SpellcardHP || Time > SpellTime)
                {
                    HealthPoint = SpellcardHP;
                    Time = 0;
                    OnSpell = true;
                }
            }
            else
            {
                if (HealthPoint <= 0 || Time > SpellTime)
                {
                    // A beaten spell card and a timed-out one both cost one Life.
                    Life -= 1;
                    // Items drop only when health actually reached 0, not on a timeout. After
                    // defeat HealthPoint stays 0, so this branch runs again every tick and Life
                    // keeps falling (-2, -3, ...). The Life >= -1 test limits the drop to the
                    // defeating tick.
                    if (HealthPoint <= 0 && Life >= -1)
                    {
                        GiveItems();
                    }
                    // If Life is left, bullets are cleared and the boss goes back to a normal
                    // phase at full health near the top centre.
                    if (Life > 0)
                    {
                        new BulletRemover2(StageData, OriginalPosition);
                        StageData.SoundPlay("se_tan00.wav");
                        HealthPoint = MaxHP;
                        Time = 0;                        
                        OnSpell = false;
                        DestPoint = new Point(BoundRect.Width/2,120);
                        Velocity = 4;                       

                    }
                    else if (Life == 0)
                    {
                        // Final defeat: the boss stops, bullets are cleared and the end effect
                        // starts. Life is set to -1 so this block cannot run again.
                        Velocity = 0;
                        new BulletRemover2(StageData, OriginalPosition);
                        HealthPoint = 0;                        
                        GiveEndEffect();
                        Life = -1;
                    }
                    else
                    {
                        // GiveEndEffect set LifeTime to the defeat Time plus 150, so at the defeat
                        // Time plus 50 the boss leaves upward to y = -200, within 30 of its x.
                        if (Time == LifeTime - 100)
                        {
                            DestPoint = new Point(Ran.Next((int)OriginalPosition.X - 30, (int)OriginalPosition.X + 30), -200);
                            Velocity = 5f;
                            Background3D.WarpEnabled = false;
                        }
                    }

                }
            }

        }

        public override void TextureCtrl()
        {
            Angle =(float)( Math.PI / 2 - Direction);
            // lastType stores the row signed by facing, so the two facings of row 1 count as
            // different. Turning around then restarts the animation at IndexX 0.
            int lastType = (Mirrored ? IndexY : -IndexY);

            // While OnAction counts down, row 2 plays and moves one column every 8 ticks.
            if (OnAction > 0)
            {
                IndexY = 2;                                
                IndexX += 0.125f;
                OnAction -= 1;
            }
            else
            {
                // Moving faster than 0.05 either way uses row 1. Above 1 it steps one column every
                // 4 ticks up to 3; above 0.5 it holds column 1; otherwise it shows column 0.
                // Moving left also sets Mirrored.
                if (Vx < -0.05f)
                {                    
                    Mirrored = true;
                    IndexY = 1;
                    if (Vx < -1)
                    {
                        if (IndexX < 3) 
                            IndexX += 0.25f;
                    }
                    else if (Vx < -0.5f)
                        IndexX = 1;
                    else
                        IndexX = 0;
                }
                else if (Vx > 0.05f)
                {                    
                    Mirrored = false;
                    IndexY = 1;
                    if (Vx > 1)
                    {
                        if (IndexX < 3)
                            IndexX += 0.25f;
                    }
                    else if (Vx > 0.5f)
                        IndexX = 1;
                    else
                        IndexX = 0;
                }
                else
                {
                    // Standing still cycles row 0 through columns 0 to 3, one column per 8 ticks
                    // of TimeMain: TimeMain 45 gives 13 / 8, which is column 1.
                    Mirrored = false;
                    IndexY = 0;                    
                    IndexX = (TimeMain % 32)/8;
                }
                
            }
            if (lastType != (Mirrored ? IndexY : -IndexY))
            {
                IndexX = 0;
            }
            // Keeps IndexX inside the four columns, because the OnAction step can go past 3.
            if (IndexX > 3)
            {
                IndexX = 3;
            }
            TxtureObject = TxtureObjects[IndexY, (int)IndexX];            
        }

        public override void GiveEndEffect()
        {
            new Background2DRemover(StageData);
            Background3D.WarpEnabled = false;   
            // LifeTime is set to 150 ticks from now; Ctrl uses this value to time the exit flight.
            LifeTime = Time + 150;
            Region = 0;
            StageData.SoundPlay("se_tan01.wav");
        }

        void Ctrl1()
        {
            if (!OnSpell)
            {
                if (Time == 1)
                {
                    new Background2DRemover(StageData);
                    DestPoint = new Point(BoundRect.Width / 2, 120);

                }
                else
                {
                    // RandomMove gets the band from x 100 to Width - 100 and y 100 to 150 as its
                    // rectangle.
                    RandomMove(140, 60, 2.5f, new Rectangle(100, 100, BoundRect.Width - 200, 50));
                }
                // At 100 past every multiple of 140 a shot pattern starts. OnAction takes that
                // pattern's LifeTime, so TextureCtrl plays the action row for as long as the
                // pattern lasts.
                if (Time % 140 == 100)
                {
                    OnAction = new Boss_YukaShoot01(StageData).LifeTime;
                }
            }
            else
            {
                // First tick of the spell card: clears bullets, puts in the sunflower backgrounds,
                // shows the title, portrait and spell card effect, and sends the boss back to the
                // centre.
                if (Time == 1)
                {
                    Armon = 0.8f;
                    StageData.SoundPlay("se_cat00.wav");
                    new BulletRemover2(StageData, OriginalPosition);
                    BackgroundMove bg2 = new BackgroundMove(StageData,"Background_Sunflower02");
                    bg2.DirectionDegree = 270;
                    BackgroundRotate bg1 = new BackgroundRotate(StageData,"Background_Sunflower");
                    bg1.Scale = 2;
                    bg1.Active = true;
                    new BulletTitle(StageData, "花符「向日葵旋风」");
                    new SpellCardAttack(StageData);
                    FullPic full = new FullPic(StageData, "FaceYuka_ct");
                    full.Mirrored = true;
                    DestPoint = new Point(BoundRect.Width / 2, 150);
                    Velocity = 4;
                }
                else if (Time == UnmatchedTime)
                {
                    // The spell card's own pattern starts at UnmatchedTime, and the up-and-down
                    // movement starts 50 ticks later.
                    new SpellCard02_01(StageData);
                }
                else if (Time > UnmatchedTime+50)
                {
                    MoveUpDown();
                }
            }
        }

        public override void GiveItems()
        {
            PointF throwPosition;
            // Drops 15 power items and 20 score items, each moved from the boss by Ran.Next(-49,
            // 50) on each axis.
            for (int i = 0; i < 15; i++)
            {
                throwPosition = new PointF(OriginalPosition.X + Ran.Next(-49, 50),
                    OriginalPosition.Y + Ran.Next(-49, 50));
                new PowerItem_Touhou(StageData, throwPosition);
            }
            for (int i = 0; i < 20; i++)
            {
                throwPosition = new PointF(OriginalPosition.X + Ran.Next(-49, 50),
                    OriginalPosition.Y + Ran.Next(-49, 50));
                new ScoreItem_Touhou(StageData, throwPosition);
            }
        }
    }
}
