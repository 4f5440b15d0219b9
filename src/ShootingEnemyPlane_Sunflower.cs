/*
 * Defines the stage's enemy, emitter, background, particle, logging and title-effect classes, each
 * driven by per-frame Ctrl, Move, Shoot and Show overrides on shared base classes. Enemies and
 * emitters spawn bullets, particles and items by constructing them with the shared StageData.
 * Timing everywhere is keyed to the inherited frame counter Time, and bullet density scales with
 * Difficulty. A small comparer orders 3D particles by depth, and a static helper appends error
 * text to a log file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SlimDX;
using SlimDX.Direct3D9;
using SlimDX.DirectInput;
using SlimDX.Multimedia;
using SlimDX.D3DCompiler;

namespace Shooting
{
    /// <summary>
    /// Stationary-looking enemy with 500 health that fires nothing itself; on death it leaves one
    /// or two EndEnemy objects and a 20-particle burst tinted by ColorType, then drops a power
    /// item.
    /// </summary>
    class EnemyPlane_Sunflower : BaseEnemyPlane
    {
        // 1 => 赤		0
        // 2 => 青		1
        // 3 => 緑		2
        // 4 => 黄		3
        byte iColorType = 0;
        /// <summary>
        /// GiveEndEffect reads this value: 0 to 3 pick a single colour and texture, and any other
        /// byte falls to the white default branch, which spawns two EndEnemy objects.
        /// </summary>
        public byte ColorType
        {
            get { return iColorType; }
            set { iColorType = value; }
        }
        public EnemyPlane_Sunflower(StageDataPackage StageData,
            string EnemyName, PointF OriginalPosition,
            float Velocity, double Direction)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction)
        {
            this.OriginalPosition = OriginalPosition;

            HealthPoint = 500;
            ColorType = 0;
        }

        public override void Ctrl()
        {
            // Recomputed every frame before base.Ctrl, so it follows any later change to Region;
            // for example, Region 10 gives 30.
            OutsideRegion = 3 * Region;
            base.Ctrl();
        }

        public override void Shoot()
        {

        }

        public override void GiveEndEffect()
        {
            Color ColorValue;
            switch (ColorType)
            {
                case 0:
                    ColorValue = Color.Red;
                    EndEnemy r = new EndEnemy(StageData, "EndEnemy0", Position, 0, 0);
                    r.Scale = 0.2f;
                    break;
                case 1:
                    ColorValue = Color.CornflowerBlue;
                    EndEnemy p = new EndEnemy(StageData, "EndEnemy1", Position, 0, 0);
                    p.Scale = 0.2f;
                    break;
                case 2:
                    ColorValue = Color.Green;
                    EndEnemy s = new EndEnemy(StageData, "EndEnemy2", Position, 0, 0);
                    s.Scale = 0.2f;
                    break;
                case 3:
                    ColorValue = Color.Yellow;
                    EndEnemy v = new EndEnemy(StageData, "EndEnemy3", Position, 0, 0);
                    v.Scale = 0.2f;
                    break;
                default:
                    ColorValue = Color.White;
                    EndEnemy q = new EndEnemy(StageData, "EndEnemy2", Position, 0, 0);
                    q.Scale = 0.2f;
                    EndEnemy t = new EndEnemy(StageData, "EndEnemy3", Position, 0, 0);
                    t.Scale = 0.2f;
                    break;
            }

            // Each particle starts at OriginalPosition with speed Ran.Next(40)/10 (0.0 to 3.9) and
            // a direction of 0 to about 2π radians. Its spin angle is a whole degree converted to
            // radians, its angular velocity is 0.10 to 0.29, its scale is 1.2 to 1.7, and each
            // axis component is -100 to 99.
            for (int i = 0; i < 20; i++)
            {
                Particle3D3 e = new Particle3D3(StageData, "Effect-0", OriginalPosition,
                    Ran.Next(40) / 10f, Ran.Next(360) / 180f * pi, 40);
                e.Angle = StageData.Ran.Next(0, 360) * pi / 180f;
                e.AngularVelocity3D = StageData.Ran.Next(10, 30) / 100f;
                e.Scale = StageData.Ran.Next(12, 18) / 10f;
                e.RotatingAxis = new SlimDX.Vector3(
                    StageData.Ran.Next(-100, 100),
                    StageData.Ran.Next(-100, 100),
                    StageData.Ran.Next(-100, 100));
                e.ColorValue = ColorValue;
                e.MaxTransparent = 200;
            }
        }

        public override void GiveItems()
        {
            new PowerItem_Touhou(StageData, OriginalPosition);
        }
    }

    /// <summary>
    /// Variant that fires pairs of bullets perpendicular to its heading once it is on screen.
    /// </summary>
    class EnemyPlane_Sunflower03 : EnemyPlane_Sunflower
    {
        public EnemyPlane_Sunflower03(StageDataPackage StageData,
            string EnemyName, PointF OriginalPosition,
            float Velocity, double Direction)
            : base(StageData, EnemyName, OriginalPosition, Velocity, Direction)
        {

        }

        public override void Shoot()
        {
            // Returns unless OriginalPosition lies inside the play area, borders included.
            if ((!(OriginalPosition.X < 0) &&
                !(OriginalPosition.X > BoundRect.Width) &&
                !(OriginalPosition.Y < 0) &&
                !(OriginalPosition.Y > BoundRect.Height)) == false)
                return;
            // The first 20 frames never fire.
            if (Time <= 20)
                return;

            int DivTime = 32;
            int DirectionNum = 2;
            double BaseDirection;
            int i;

            // Fires while Time % 32 is below 2^(Difficulty-1): a value of 3 gives 4 consecutive
            // frames per 32, while 0 and 1 both give one frame, because 0.5 is only beaten by a
            // remainder of 0.
            if (!(Time % DivTime < Math.Pow(2, (int)Difficulty - 1)))
                return;

            // With two directions the step is π, so the bullets leave at Direction+π/2 and
            // Direction+3π/2, one on each side.
            BaseDirection = Direction + Math.PI / 2;
            for (i = 0; i < DirectionNum; i++)
            {
                Bullet_Touhou_01 a = new Bullet_Touhou_01(StageData, "bullet2_13",
                    OriginalPosition, 3f, BaseDirection, 13);
                a.Time1 = 20;
                a.Velocity1 = 0.2f;
                a.Time2 = 80;
                // Easy uses 1.5 here, and every other difficulty uses 2.
                a.Velocity2 = Difficulty == DifficultLevel.Easy ? 1.5f : 2f;
                a.Region = 3;
                BaseDirection += 2 * Math.PI / DirectionNum;
            }
        }
    }

    /// <summary>
    /// Emitter that rides on the boss's position and sprays randomly aimed bullets; its initial
    /// Direction points at the player plane.
    /// </summary>
    class Boss_KomachiShoot02B : BaseBulleEmitter
    {
        public Boss_KomachiShoot02B(StageDataPackage StageData)
            : base(StageData)
        {
            // Without a boss the emitter keeps whatever position the base constructor gave it.
            if (Boss != null)
            {
                OriginalPosition = Boss.OriginalPosition;
            }
            Direction = GetDirection(MyPlane);
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Boss == null)
                return;
            // Copied after base.Ctrl, so the emitter follows the boss each frame; when Boss is
            // null it stays where it last was.
            OriginalPosition = Boss.OriginalPosition;
        }

        public override void Shoot()
        {
            // Every 8th frame the emitter fires Difficulty+1 bullets, each in a random
            // whole-degree direction, and plays the sound once per volley rather than once per
            // bullet.
            float FrontNum = (int)Difficulty + 1;
            if (Time % 8 != 0)
                return;
            for (int i = 0; i < FrontNum; i++)
            {
                Bullet_Touhou_01 a =
                    new Bullet_Touhou_01(StageData, "bullet13_2", OriginalPosition,
                        3f, Ran.Next(360) * Math.PI / 180, 14);
                a.AngularVelocityDegree = 1f;
                a.Time1 = 20;
                a.Velocity1 = 1.5f;
            }
            StageData.SoundPlay("se_tan00a.wav");
        }
    }

    /// <summary>
    /// Scrolling 3D floor built from one 1000-unit-wide, 6000-unit-long triangle strip textured
    /// with "4426-1".
    /// </summary>
    class BackgroundTouhouStage02_3D : BaseBackgroundTouhouStage_3D
    {
        public BackgroundTouhouStage02_3D(StageDataPackage StageData)
            : base(StageData, "4426-1")
        {
            // Sized for exactly 14 vertices, matching the array written in SetupVertex.
            vertexBuffer = new VertexBuffer(DeviceMain,
                14 * TexturedVertex.SizeBytes, Usage.WriteOnly,
                VertexFormat.None, Pool.Managed);
        }

        /// <summary>
        /// Vertices come in left/right pairs stepping from y=6000 down to 0 by 1000. The texture v
        /// coordinate alternates 0 and 1 between pairs, so every band shows the whole texture, with
        /// every other band mirrored so edges meet seamlessly.
        /// </summary>
        public override void SetupVertex()
        {
            // Vertexバッファをロック
            SlimDX.DataStream stream = vertexBuffer.Lock(0, 0, LockFlags.Discard);
            // Vertex描画に使用する座標とテクスチャ座標のデータ配列を作成
            stream.WriteRange<TexturedVertex>(new TexturedVertex[]
            {
                new TexturedVertex(new SlimDX.Vector3 (-500.0f , 6000f, 0.0f), 
                    new SlimDX.Vector2 (0f, 0f)),
                new TexturedVertex(new SlimDX.Vector3 (500.0f , 6000f, 0.0f), 
                    new SlimDX.Vector2 (1f, 0f)),
                new TexturedVertex(new SlimDX.Vector3 (-500.0f , 5000f, 0.0f), 
                    new SlimDX.Vector2 (0f, 1f)),
                new TexturedVertex(new SlimDX.Vector3 (500.0f , 5000f, 0.0f), 
                    new SlimDX.Vector2 (1f, 1f)),


                new TexturedVertex(new SlimDX.Vector3 (-500.0f , 4000f, 0.0f), 
                    new SlimDX.Vector2 (0f, 0f)),
                new TexturedVertex(new SlimDX.Vector3 (500.0f , 4000f, 0.0f), 
                    new SlimDX.Vector2 (1f, 0f)),
                new TexturedVertex(new SlimDX.Vector3 (-500.0f , 3000f, 0.0f), 
                    new SlimDX.Vector2 (0f, 1f)),
                new TexturedVertex(new SlimDX.Vector3 (500.0f , 3000f, 0.0f), 
                    new SlimDX.Vector2 (1f, 1f)),

                new TexturedVertex(new SlimDX.Vector3 (-500.0f , 2000f, 0.0f), 
                    new SlimDX.Vector2 (0f, 0f)),
                new TexturedVertex(new SlimDX.Vector3 (500.0f , 2000f, 0.0f), 
                    new SlimDX.Vector2 (1f, 0f)),
                new TexturedVertex(new SlimDX.Vector3 (-500.0f , 1000f, 0.0f), 
                    new SlimDX.Vector2 (0f, 1f)),
                new TexturedVertex(new SlimDX.Vector3 (500.0f , 1000f, 0.0f), 
                    new SlimDX.Vector2 (1f, 1f)),

                new TexturedVertex(new SlimDX.Vector3 (-500.0f , 0f, 0.0f), 
                    new SlimDX.Vector2 (0f, 0f)),
                new TexturedVertex(new SlimDX.Vector3 (500.0f , 0f, 0.0f), 
                    new SlimDX.Vector2 (1f, 0f)),
            });
            // 座標データをロックを解除
            vertexBuffer.Unlock();
        }

        public override void Show()
        {
            base.Show();
            // A strip of 14 vertices yields 14-2=12 triangles; changing the vertex count requires
            // changing both this number and the buffer size.
            DeviceMain.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 12);
        }
    }

    /// <summary>
    /// 3D particle that adds itself to the stage's particle list. It decelerates linearly so that
    /// it stops at LifeTime; for example, velocity 3 over 30 frames gives an acceleration of -0.1.
    /// </summary>
    public class Particle3D2 : BaseParticle3D
    {
        public Particle3D2(StageDataPackage StageData, string textureName,
            PointF OriginalPosition, float Velocity, double Direction, int LifeTime)
            : base(StageData, textureName, OriginalPosition, Velocity, Direction)
        {
            Active = true;
            StageData.Particle3D.ParticleList.Add(this);
            MaxTransparent = 128;
            TransparentValue = MaxTransparent;
            this.LifeTime = LifeTime;
            Accelerate = -Velocity / LifeTime;
        }

        public override void Ctrl()
        {
            base.Ctrl();

            // Fades only during the last third of its life; with LifeTime 30 that is Time 21 to
            // 30, ten steps of roughly a tenth of MaxTransparent each.
            if (LifeTime * 2 / 3 < Time && Time <= LifeTime)
            {
                TransparentValue -= MaxTransparent * 3 / LifeTime;
            }
            // At exactly the two-thirds mark (Time 20 for LifeTime 30) the particle also starts
            // shrinking.
            if (Time == LifeTime * 2 / 3)
            {
                ScaleVelocity = -0.1f;
            }

        }
    }

    //深度でのソートを定義するのに使うクラス
    public class CompareDepth : System.Collections.Generic.IComparer<BaseParticle3D>
    {
        /// <summary>
        /// Sorts by ascending depth at a resolution of 0.1: the difference is scaled by 10 and
        /// truncated, so depths 1.25 and 1.2 give 0.5, which becomes 0 and counts as equal.
        /// </summary>
        public int Compare(BaseParticle3D p1, BaseParticle3D p2)
        {
            return (int)(p1.Depth * 10 - p2.Depth * 10);
        }
    }

    class ErrorLog
    {
        /// <summary>
        /// Builds three CRLF-terminated lines (a minute-precision timestamp, then Message, then
        /// Description) and appends them to Log.txt in the working directory. The file is created
        /// first if it is absent.
        /// </summary>
        public static void SaveErrorLog(string Message, string Description)
        {
            string tmp = null;
            tmp += DateTime.Now.ToString("yyyy'/'MM'/'dd HH:mm");
            tmp += "\r\n";
            tmp += Message;
            tmp += "\r\n";
            tmp += Description;
            tmp += "\r\n";

            string filePath = "Log.txt";
            if (System.IO.File.Exists(filePath) == false)
            {
                System.IO.File.Create(filePath).Close();
            }
            System.IO.StreamWriter objWriter =
                new System.IO.StreamWriter(filePath, true);
            objWriter.Write(tmp);
            objWriter.Close();
        }
    }

    /// <summary>
    /// Short flash effect that starts at scale 0.1 and lives 30 frames.
    /// </summary>
    class ParticleBiger : BaseEffect
    {
        public ParticleBiger(StageDataPackage StageData, string textureName,
            PointF Position, float Velocity, double Direction)
            : base(StageData, textureName, Position, Velocity, Direction)
        {
            LifeTime = 30;
            Scale = 0.1f;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Time > 0)
            {
                // From the second frame on, it loses a 1/LifeTime share of opacity and grows by
                // 0.05 per frame, so by Time 30 its scale is about 1.6.
                TransparentValue -= MaxTransparent / LifeTime;
                Scale += 0.05f;
            }
        }
    }

    /// <summary>
    /// Title sprite that appears at (Width-10, 350) at double size, flies toward DestPoint while
    /// shrinking to normal size, fades late in its life and is removed after 400 frames.
    /// </summary>
    class BulletTitle : BaseEffect
    {
        /// <summary>
        /// Draw position, offset (29, 25) from OriginalPosition; Show draws at this point.
        /// </summary>
        public PointF Position
        {
            get { return new PointF(OriginalPosition.X + 29, OriginalPosition.Y + 25); }
        }
        public BulletTitle(StageDataPackage StageData, string textureName)
            : this(StageData, textureName, new Point(0, 0))
        {
            // The chained constructor first stores (0, 0); this body replaces it with a point near
            // the top-right of BoundRect.
            DestPoint = new Point(BoundRect.Width - 10, 20);
        }

        public BulletTitle(StageDataPackage StageData, string textureName, Point DestPoint)
            :base(StageData)
        {
            TxtureObject = TextureObjectDictionary[textureName];
            OriginalPosition = new PointF(BoundRect.Width - 10, 350);
            Velocity = 4;
            Direction = Math.PI / 2;
            Scale = 2f;
            this.DestPoint = DestPoint;
            LifeTime = 400;
        }

        public override void Move()
        {
            // Speed drops in steps as the target nears: above 50 it is 7, 36 to 50 gives 5, 16 to
            // 35 gives 3, 2 to 15 gives 1, and at 1 or less the sprite stops. A distance of 40
            // therefore moves at 5.
            float Distance = (float)GetDistance(DestPoint);
            if (Distance > 50)
            { Velocity = 7; }
            else if (Distance > 35)
            { Velocity = 5; }
            else if (Distance > 15)
            { Velocity = 3; }
            else if (Distance > 1)
            { Velocity = 1; }
            else
            { Velocity = 0; }
            Direction = GetDirection(DestPoint);
            // Rotates the sprite to face its travel direction.
            Angle = -(float)(Direction - Math.PI / 2);
            base.Move();
        }

        public override void Ctrl()
        {
            base.Ctrl();
            // Starting from 2, about 34 steps of 0.03 are needed, and it settles near 0.98, just
            // under 1.
            if (Scale > 1f)
            {
                Scale -= 0.03f;
            }
            // With LifeTime 400 fading starts after frame 100 and drops 2 per frame.
            if (Time > LifeTime - 300)
            {
                TransparentValue -= 2;
            }
        }

        public override bool OutBoundary()
        {
            // Removal depends only on age, not on position.
            if (Time > LifeTime)
                return true;
            return false;
        }

        public override void Show()
        {
            SizeF Size = new SizeF(TxtureObject.Width * Scale,
                TxtureObject.Height * Scale);
            SpriteMain.Draw2D(TxtureObject.TXTure, TxtureObject.PosRect, Size,
                TxtureObject.RightTop, 0, Position, Color.FromArgb(TransparentValue, Color.White));
        }
    }
}
