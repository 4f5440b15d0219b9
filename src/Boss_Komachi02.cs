/*
 * Drives a four-stage boss in which each stage runs a normal attack phase and then a spell card,
 * and Ctrl picks the stage script by the remaining Life, from 4 down to 1. Ctrl also owns the
 * transitions. HP falling below SpellcardHP or Time passing SpellTime starts the spell. HP
 * reaching zero or the spell timing out costs one Life, resets HP, Time and OnSpell, and
 * re-centres the boss. Stage scripts key their one-time setup and attack spawns to exact Time
 * values, so every Time reset restarts the script. TextureCtrl picks a sprite frame from movement
 * or an action countdown, and losing the last Life hands off to GiveEndEffect.
 */
using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 小町
    /// </summary>
    class Boss_Komachi02 : BaseBossTouhou
    {
        public Boss_Komachi02(StageDataPackage StageData)
            : base(StageData)
        {
            // In the 3x4 sheet, row 0 is idle, row 1 is horizontal movement and row 2 is the
            // action pose. Row 2 repeats each of its two textures, so all four frame slots still
            // map to valid entries.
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

            // The boss starts 150 pixels left of centre at y = -20 and flies toward (centre, 100).
            OriginalPosition = new PointF(BoundRect.Width / 2 - 150, -20);
            DestPoint = new Point(BoundRect.Width / 2, 100);

            MaxHP = 10000;
            HealthPoint = MaxHP;
            // Life counts the stages still to play. Ctrl dispatches on it, and each ended spell
            // lowers it by one.
            Life = 4;

            Region = 20;

            Velocity = 5f;

            DirectionDegree = 90;

            // SpellTime is the frame limit for both the normal phase and the spell, and later
            // stages change it.
            SpellTime = 1800;
            LifeTime = 100000;

            OnSpell = false;

            SetBossLifeLineTex();
        }

        /// <summary>
        /// 控制
        /// </summary>
        public override void Ctrl()
        {
            base.Ctrl();

            // Armon is kept only while a spell runs. Outside a spell it is forced back to 0 every
            // frame, undoing the 0.3 to 0.85 values that the spell setups assign.
            if (!OnSpell)
            {
                Armon = 0;
            }

            switch (Life)
            {
                case 4: Ctrl4(); break;
                case 3: Ctrl3(); break;
                case 2: Ctrl2(); break;
                case 1: Ctrl1(); break;
                case 0:
                    Velocity = 0;
                    DestPoint = new Point(Ran.Next(100, BoundRect.Width - 100), Ran.Next(70, 200));
                    break;
            }

            // This runs after the stage script, so a DestPoint or Velocity set this frame takes
            // effect at once.
            MoveToPoint(DestPoint);

            if (!OnSpell)
            {
                // Either trigger sets HP to exactly SpellcardHP. Overshooting damage is refunded,
                // and a timed-out phase loses the HP it had left. Time restarts at 0 for the spell
                // script.
                if (HealthPoint < SpellcardHP || Time > SpellTime)
                {
                    HealthPoint = SpellcardHP;
                    Time = 0;
                    OnSpell = true;
                }
            }
            else
            {
                // A spell ends by damage or by running past SpellTime. Both cost one Life, but
                // only the damage case below drops items.
                if (HealthPoint <= 0 || Time > SpellTime)
                {
                    Life -= 1;
                    OnAction = 0;

                    // After the decrement, Life 3 means the first spell was beaten, and it drops a
                    // life item instead of the usual power and score spread.
                    if (HealthPoint <= 0 && Life >= -1)
                    {
                        if (Life == 3)
                        {
                            new LifeItem_Touhou(StageData, OriginalPosition);
                        }
                        else
                        {
                            GiveItems();
                        }
                    }

                    // While stages remain, this clears bullets, refills HP, restarts Time in the
                    // normal phase and sends the boss back to (centre, 120).
                    if (Life > 0)
                    {
                        new BulletRemover2(StageData, OriginalPosition);
                        StageData.SoundPlay("se_tan00.wav");

                        HealthPoint = MaxHP;
                        Time = 0;
                        OnSpell = false;

                        DestPoint = new Point(BoundRect.Width / 2, 120);
                        Velocity = 4.0f;
                    }
                    else
                    {
                        //bossクリア
                        
                        //弾をすべて消す
                        if (Life == 0)
                        {
                            // The drift target lies within 30 pixels sideways and 30 to 50 pixels
                            // down from the current position, and the boss approaches it at speed
                            // 0.5.
                            DestPoint = new Point(Ran.Next((int)(OriginalPosition.X - 30), (int)(OriginalPosition.X + 30)), Ran.Next((int)(OriginalPosition.Y + 30), (int)(OriginalPosition.Y + 50)));
                            Velocity = 0.5f;

                            new BulletRemover2(StageData, OriginalPosition);

                            HealthPoint = 0;

                            GiveEndEffect();

                            // Moving Life to -1 keeps this finale from running again, since later
                            // frames never see Life == 0.
                            Life = -1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// テクスチャコントロール
        /// </summary>
        public override void TextureCtrl()
        {

            //変数
            Angle = (float)(Math.PI / 2 - Direction);
            // IndY records the row, signed by facing (negative when not mirrored), before this
            // frame's update. The comparison at the end resets IndexX to 0 whenever the row
            // changes or a moving sprite turns around. Row 0 gives 0 either way, so facing changes
            // do not restart the idle animation.
            int IndY = Mirrored ? IndexY : -IndexY;
            // While OnAction counts down, row 2 plays forward at 0.05 frames per tick. It reaches
            // slot 3 after 60 ticks and holds there through the clamp below.
            if (OnAction > 0)
            {
                IndexY = 2;
                IndexX += 0.05f;

                OnAction -= 1;
            }
            else
            {
                #region 横方向テクスチャ
                //横方向テクスチャ
                if (Vx < -0.05f)
                {
                    Mirrored = true;
                    IndexY = 1;
                    // Fast movement (Vx beyond 1) ramps the frame up by 0.25 per tick until it
                    // reaches 3. Slower movement picks frame 1 above 0.5 and frame 0 below that,
                    // and the same scheme applies on the mirrored side.
                    if (Vx < -1)
                    {
                        if (IndexX < 3)
                            IndexX += 0.25f;
                    }
                    else if (Vx < -0.5) IndexX = 1.0f;
                    else IndexX = 0.0f;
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
                    else if (Vx > 0.5) IndexX = 1.0f;
                    else IndexX = 0.0f;
                }
                else
                {
                    IndexY = 0;

                    // Idle cycles through frames 0 to 3, showing each for 8 ticks. For example,
                    // TimeMain 45 gives 45 % 32 = 13, and 13 / 8 gives frame 1.
                    IndexX = (TimeMain % 32) / 8;
                } 
                #endregion
            }

            if (IndY != (Mirrored ? IndexY : -IndexY))
                IndexX = 0;

            // Only the action branch can push IndexX past 3, and the clamp keeps (int)IndexX
            // inside the sheet's four columns.
            if (IndexX > 3)
                IndexX = 3;


            TxtureObject = TxtureObjects[IndexY, (int)IndexX];
        }

        public override void GiveEndEffect()
        {
            new Background2DRemover(StageData);
            Background3D.WarpEnabled = false;

            // LifeTime is set 150 frames past the current Time to leave room for the end effect.
            LifeTime = Time + 150;
            Region = 0;

            StageData.SoundPlay("se_tan01.wav");
            new EndBoss_Touhou03(StageData, OriginalPosition, Color.Red, Color.Yellow);
        }

        /// <summary>
        /// 控制
        /// </summary>
        private void Ctrl4()
        {
            //メイン
            if (!OnSpell)
            {
                // The first stage has no normal attack. After 50 frames it switches itself into
                // the spell and restarts Time, without the SpellcardHP clamp that Ctrl applies.
                if (Time == 50)
                {
                    OnSpell = true;
                    Time = 0;
                }
            }
            else
            {
                // The spell setup runs once at Time 20. It sets Armon, clears bullets, adds two
                // background layers, shows the title and face picture, and moves the boss to
                // (centre, 100).
                if (Time == 20)
                {
                    //カメラワーク
                    Armon = 0.3f;

                    StageData.SoundPlay("se_cat00.wav");
                    new BulletRemover2(StageData, OriginalPosition);

                    BackgroundMove b = new BackgroundMove(StageData, "80-3");
                    b.Velocity = 0;

                    BackgroundMove b2 = new BackgroundMove(StageData, "80-4");
                    b2.DirectionDegree = 45;
                    b2.Active = false;
                    b2.TransparentValue = 150;
                    b2.ColorValue = Color.Blue;

                    // Difficulty above 1 picks the harder card, both for the title here and for
                    // the spell object spawned at UnmatchedTime.
                    if ((int)Difficulty > 1)
                    {
                        new BulletTitle(StageData, "水符「三途河之水」");
                    }
                    else
                    {
                        new BulletTitle(StageData, "水符「镜花水月」");
                    }

                    new SpellCardAttack(StageData);

                    FullPic HPic = new FullPic(StageData, "FaceKomachi_ct");
                    HPic.Velocity = 2.8f;
                    HPic.Mirrored = true;

                    DestPoint = new Point(BoundRect.Width / 2, 100);
                    Velocity = 4.0f;
                }
                else if (Time == UnmatchedTime)
                {
                    if ((int)Difficulty > 1)
                    {
                        new SpellCard03_01B(StageData);
                    }
                    else
                    {
                        new SpellCard03_01A(StageData);
                    }

                }
                else if (Time > UnmatchedTime + 50)
                {
                    // From 50 frames after UnmatchedTime, MoveUpDown takes over the boss's
                    // movement.
                    MoveUpDown();
                }
            }
        }

        private void Ctrl3()
        {
            if (!OnSpell)//スペルカード前
            {
                // This one-time setup runs on the stage's first frame. It clears the 2D
                // background, stops the warp and starts the story scene chosen by the player's
                // plane type.
                if (Time == 1)
                {
                    new Background2DRemover(StageData);
                    Background3D.WarpEnabled = false;

                    if (MyPlane is MyPlane_Aya)
                        new Story_TouhouStage03_01(StageData);
                    else
                        new Story_TouhouStage03_01A(StageData);

                    DestPoint = new Point(BoundRect.Width / 2, 120);

                    Enabled = false;
                    // Bumping Time past 1 keeps this setup from matching again if Time is still 1
                    // on the next call.
                    Time += 1;
                }
                else if (Time > 120)
                {

                    RandomMove1(220, 3f);
                }

                //硬币弹幕
                if (Time == 200)
                {
                    new Boss_KomachiShoot02B(StageData);
                }
                // This repeats every 220 frames. At phase 90 the boss charges, flips facing and
                // holds the action pose for 110 ticks, and 40 frames later, at phase 130, a shot
                // spawns with the same facing. For example, charges at Time 90, 310 and 530 fire
                // at 130, 350 and 570.
                if (Time % 220 == 90)
                {
                    OnAction = 110;
                    Mirrored = !Mirrored;

                    new EmitterSaveEnegy3D(StageData, OriginalPosition, Color.OrangeRed);
                    StageData.SoundPlay("se_ch02.wav");
                }
                else if (Time % 220 == 130)
                {
                    Boss_KomachiShoot02 shoot = new Boss_KomachiShoot02(StageData);
                    shoot.Mirrored = Mirrored;
                }
            }
            else//スペルカード後
            {
                // The spell setup is paced like stage 4 but runs at Time 1 and sends the boss to
                // centre y 140.
                if (Time == 1)
                {
                    //カメラワーク
                    Armon = 0.8f;


                    StageData.SoundPlay("se_cat00.wav");
                    new BulletRemover2(StageData, OriginalPosition);

                    BackgroundMove b = new BackgroundMove(StageData, "80-3");
                    b.Velocity = 0;

                    BackgroundMove b2 = new BackgroundMove(StageData, "80-4");
                    b2.DirectionDegree = -45;
                    b2.Active = false;
                    b2.TransparentValue = 150;


                    new SpellCardAttack(StageData);

                    new BulletTitle(StageData, "投钱「一掷千金」");


                    FullPic HPic = new FullPic(StageData, "FaceKomachi_ct");
                    HPic.Velocity = 2.8f;
                    HPic.Mirrored = true;

                    //お迎え動作
                    DestPoint = new Point(BoundRect.Width / 2, 140);
                    Velocity = 4.0f;
                }
                else if (Time == UnmatchedTime)
                {
                    new SpellCard03_02(StageData);
                }
                else if (Time > UnmatchedTime + 50)
                {
                    MoveUpDown();
                }
            }
        }
        private void Ctrl2()
        {
            if (!OnSpell)//スペルカード前
            {
                if (Time == 1)
                {
                    new Background2DRemover(StageData);

                    DestPoint = new Point(BoundRect.Width / 2, 120);
                }
                else if (Time > 120)
                {

                    RandomMove1(220, 3f);
                }

                //硬币弹幕
                if (Time == 200)
                {
                    new Boss_KomachiShoot03(StageData);
                }
                if (Time % 220 == 90)
                {
                    OnAction = 110;
                    Mirrored = !Mirrored;

                    new EmitterSaveEnegy3D(StageData, OriginalPosition, Color.OrangeRed);
                    StageData.SoundPlay("se_ch02.wav");
                }
                else if (Time % 220 == 130)
                {
                    Boss_KomachiShoot02 shoot = new Boss_KomachiShoot02(StageData);
                    shoot.Mirrored = Mirrored;
                }
                else if (Time % 220 == 165)
                {
                    // A second shot at phase 165 follows 35 frames after the first, so this stage
                    // fires twice per 220-frame cycle.
                    Boss_KomachiShoot02 shoot2 = new Boss_KomachiShoot02(StageData);
                    shoot2.Mirrored = Mirrored;
                }
            }
            else//スペルカード後
            {
                if (Time == 1)
                {
                    // This raises the spell limit to 2400 frames. The next stage's normal phase
                    // sets it back to 1800 on its first frame.
                    SpellTime = 2400;

                    //カメラワーク
                    Armon = 0.8f;


                    StageData.SoundPlay("se_cat00.wav");
                    new BulletRemover2(StageData, OriginalPosition);

                    BackgroundMove b = new BackgroundMove(StageData, "80-3");
                    b.Velocity = 0;

                    BackgroundMove b2 = new BackgroundMove(StageData, "80-4");
                    b2.DirectionDegree = -45;
                    b2.Active = false;
                    b2.TransparentValue = 150;


                    new SpellCardAttack(StageData);

                    new BulletTitle(StageData, "逝符「逝者如斯夫」");


                    FullPic HPic = new FullPic(StageData, "FaceKomachi_ct");
                    HPic.Velocity = 2.8f;
                    HPic.Mirrored = true;

                    //お迎え動作
                    DestPoint = new Point(BoundRect.Width / 2, 140);
                    Velocity = 4.0f;
                }
                else if (Time == UnmatchedTime)
                {
                    new SpellCard03_03(StageData);
                }
                else if (Time > UnmatchedTime + 50)
                {
                }
            }
        }
        private void Ctrl1()
        {
            if (!OnSpell)//スペルカード前
            {
                if (Time == 1)
                {
                    // This restores the 1800-frame limit, because stage 2's spell left SpellTime
                    // at 2400, which would otherwise apply to this normal phase.
                    SpellTime = 1800;
                    new Background2DRemover(StageData);

                    DestPoint = new Point(BoundRect.Width / 2, 120);
                }
                else if (Time > 120)
                {
                    RandomMove1(220, 3f);
                }

                //三途の川バラ撒き１
                if (Time == 100)
                {
                    // This shot starts at Time 100, before random movement begins after Time 120.
                    new Boss_KomachiShoot04(StageData);
                }
            }
            else//スペルカード後
            {
                if (Time == 1)
                {
                    // The last spell may run up to 3000 frames before it times out.
                    SpellTime = 3000;
                    //カメラワーク
                    Armon = 0.85f;

                    StageData.SoundPlay("se_cat00.wav");
                    new BulletRemover2(StageData, OriginalPosition);

                    BackgroundMove b = new BackgroundMove(StageData, "80-3");
                    b.Velocity = 0;

                    BackgroundMove b2 = new BackgroundMove(StageData, "80-4");
                    b2.DirectionDegree = -45;
                    b2.Active = false;
                    b2.TransparentValue = 150;
                    
                    new BulletTitle(StageData, "彼岸花「另一个世界的花朵」");


                    new SpellCardAttack(StageData);

                    FullPic HPic = new FullPic(StageData, "FaceKomachi_ct");
                    HPic.Velocity = 2.8f;
                    HPic.Mirrored = true;

                    DestPoint = new Point(BoundRect.Width / 2, 100);
                    Velocity = 4.0f;
                }
                else if (Time == UnmatchedTime)
                {
                    new SpellCard03_04(StageData);
                }
                else if (Time > UnmatchedTime + 50)
                {
                }
            }
        }

        /// <summary>
        /// アイテムを与える
        /// </summary>
        public override void GiveItems()
        {
            //パワー
            for (int i = 0; i < 15; i++)
            {
                // This drops 15 power items and then 20 score items, each at a random offset of
                // about 50 pixels on both axes around the boss.
                PointF p = new PointF(OriginalPosition.X + Ran.Next(-49, 50), OriginalPosition.Y + Ran.Next(-49, 50));
                new PowerItem_Touhou(StageData, p);
            }

            //スコア
            for (int i = 0; i < 20; i++)
            {
                PointF p = new PointF(OriginalPosition.X + Ran.Next(-49, 50), OriginalPosition.Y + Ran.Next(-49, 50));
                new ScoreItem_Touhou(StageData, p);
            }
        }
    }
}
