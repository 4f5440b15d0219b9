/*
 * Holds the state every game object shares and moves it on one frame per Ctrl call. Ctrl raises
 * Time, applies any changes scheduled for that frame in the four dictionaries, updates speed,
 * turn, spin, scale and alpha, stores the afterimage trail, then calls Move, which subclasses may
 * replace. Show draws the trail and then the object, offsetting field coordinates by BoundRect.
 * The second property region reads through the shared StageDataPackage, so objects reach their
 * stage's lists, random source and sprite drawer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 全てのゲームオブジェクトの基本クラス
    /// </summary>
    public class BaseObject
    {
        #region 定数
        public const float pi = (float)Math.PI;
        #endregion

        #region 属性组
        public StageDataPackage StageData { get; set; }
        public int Time { get; set; }
        /// <summary>
        /// 0 = unlimited.
        /// </summary>
        public int LifeTime { get; set; }
        public int Life { get; set; }

        public PointF OriginalPosition { get; set; }
        /// <summary>
        /// The same point as OriginalPosition.
        /// </summary>
        public PointF Position
        {
            get { return OriginalPosition; }
            set { OriginalPosition = value; }
        }
        public PointF DestPoint { get; set; }

        public float Velocity { get; set; }
        public float Accelerate { get; set; }
        public float MaxVelocity { get; set; }
        public float MinVelocity { get; set; }
        public float Vx { get; set; }
        public float Vy { get; set; }

        /// <summary>
        /// 進行方向（ラジアン）
        /// </summary>
        public double Direction { get; set; }
        public double DirectionDegree
        {
            get { return Direction * 180 / Math.PI; }
            set { Direction = value * Math.PI / 180; }
        }
        /// <summary>
        /// Turn of Direction per frame, in degrees.
        /// </summary>
        public float DirectionVelocityDegree { get; set; }

        /// <summary>
        /// 描画の回転（ラジアン）
        /// </summary>
        public float Angle { get; set; }
        public float AngleDegree
        {
            get { return Angle * 180 / pi; }
            set { Angle = value * pi / 180; }
        }
        public float AngularVelocity { get; set; }
        public float AngularVelocityDegree
        {
            get { return AngularVelocity * 180 / pi; }
            set { AngularVelocity = value * pi / 180; }
        }

        public float Scale { get; set; }
        public float ScaleVelocity { get; set; }
        public float MaxScale { get; set; }
        public float ScaleLength { get; set; }
        public float ScaleWidth { get; set; }

        /// <summary>
        /// Alpha, kept within 0..MaxTransparent.
        /// </summary>
        public int TransparentValue
        {
            get { return transparentValue; }
            // Clamps on every write, so adding TransparentVelocity cannot run out of range: with
            // MaxTransparent 255, 250 + 15 is stored as 255 and 10 - 15 as 0.
            set { transparentValue = Math.Max(0, Math.Min(MaxTransparent, value)); }
        }
        public int TransparentVelocity { get; set; }
        public int MaxTransparent
        {
            get { return maxTransparent; }
            set
            {
                maxTransparent = value;
                // Re-applies the clamp to the current alpha: alpha 200 drops to 128 when the cap
                // is set to 128, and raising the cap later does not bring back 200.
                TransparentValue = transparentValue;
            }
        }
        public Color ColorValue { get; set; }
        public bool Mirrored { get; set; }
        public bool Active { get; set; }
        public bool Enabled { get; set; }

        /// <summary>
        /// 当たり判定の半径
        /// </summary>
        public int Region { get; set; }
        /// <summary>
        /// How far outside the field the object may go before OutBoundary is true.
        /// </summary>
        public int OutsideRegion { get; set; }
        public int HealthPoint { get; set; }
        public int Damage { get; set; }

        public int GhostingCount { get; set; }
        public Color GhostingColor { get; set; }

        /// <summary>
        /// Each is keyed by the Time value at which the entry takes effect; Ctrl looks it up after
        /// raising Time, so key 1 applies on the first call and key 30 on the thirtieth.
        /// </summary>
        public Dictionary<int, float> VelocityDictionary { get; set; }
        public Dictionary<int, float> AccelerateDictionary { get; set; }
        public Dictionary<int, float> DirectionVelocityDegreeDictionary { get; set; }
        public Dictionary<int, PointF> DestPointDictionary { get; set; }

        public TextureObject TxtureObject { get; set; }
        #endregion

        #region StageDataから読む属性
        /// <summary>
        /// The parameterless constructor leaves StageData null, so a subclass using it must set
        /// StageData before reading any of these, as BaseMenuItem does.
        /// </summary>
        public int TimeMain
        {
            get { return StageData.TimeMain; }
            set { StageData.TimeMain = value; }
        }
        public BaseBossTouhou Boss
        {
            get { return StageData.Boss; }
            set { StageData.Boss = value; }
        }
        public MyPlane MyPlane
        {
            get { return StageData.MyPlane; }
        }
        public BaseStory Story
        {
            get { return StageData.Story; }
            set { StageData.Story = value; }
        }
        public Rectangle BoundRect
        {
            get { return StageData.BoundRect; }
        }
        public Random Ran
        {
            get { return StageData.Ran; }
        }
        public DifficultLevel Difficulty
        {
            get { return StageData.Difficulty; }
        }
        public List<BaseEnemyPlane> EnemyPlaneList
        {
            get { return StageData.EnemyPlaneList; }
        }
        public List<BaseBullet> BulletList
        {
            get { return StageData.BulletList; }
        }
        public List<BaseObject> MyBulletList
        {
            get { return StageData.MyBulletList; }
        }
        public List<BaseItem> ItemList
        {
            get { return StageData.ItemList; }
        }
        public List<BaseEffect> EffectList
        {
            get { return StageData.EffectList; }
        }
        public Background2D Background
        {
            get { return StageData.Background; }
        }
        public Background2D Background2
        {
            get { return StageData.Background2; }
        }
        public Background3D Background3D
        {
            get { return StageData.Background3D; }
        }
        public Dictionary<string, TextureObject> TextureObjectDictionary
        {
            get { return StageData.TextureObjectDictionary; }
        }
        public SpriteWrapper SpriteMain
        {
            get { return StageData.SpriteMain; }
        }
        #endregion

        #region 字段组
        private int transparentValue = 255;
        private int maxTransparent = 255;
        /// <summary>
        /// Earlier positions, newest at index 0, filled by Ctrl and drawn by Show.
        /// </summary>
        private readonly List<PointF> ghosts = new List<PointF>();
        #endregion

        #region 構築
        public BaseObject()
        {
            Scale = 1;
            ScaleLength = 1;
            ScaleWidth = 1;
            Enabled = true;
            ColorValue = Color.White;
            GhostingColor = Color.White;
            OutsideRegion = 20;
            VelocityDictionary = new Dictionary<int, float>();
            AccelerateDictionary = new Dictionary<int, float>();
            DirectionVelocityDegreeDictionary = new Dictionary<int, float>();
            DestPointDictionary = new Dictionary<int, PointF>();
        }

        /// <summary>
        /// Does not add the object to any list: the caller or the subclass does.
        /// </summary>
        public BaseObject(StageDataPackage StageData, string textureName, PointF Position, float Velocity, double Direction)
            : this(StageData, textureName, Position)
        {
            this.Velocity = Velocity;
            this.Direction = Direction;
        }

        public BaseObject(StageDataPackage StageData, string textureName, PointF Position)
            : this()
        {
            this.StageData = StageData;
            // A null name leaves TxtureObject null, so Show draws nothing; a name missing from the
            // dictionary throws.
            if (textureName != null)
            {
                TxtureObject = TextureObjectDictionary[textureName];
            }
            OriginalPosition = Position;
        }
        #endregion

        #region 方法组
        /// <summary>
        /// 1フレームの更新：時間、変化量、移動
        /// </summary>
        public virtual void Ctrl()
        {
            // Raised first, so the dictionary lookups and any subclass code after base.Ctrl see
            // frames numbered from 1.
            Time += 1;

            float f;
            PointF p;
            if (VelocityDictionary.TryGetValue(Time, out f)) Velocity = f;
            if (AccelerateDictionary.TryGetValue(Time, out f)) Accelerate = f;
            if (DirectionVelocityDegreeDictionary.TryGetValue(Time, out f)) DirectionVelocityDegree = f;
            if (DestPointDictionary.TryGetValue(Time, out p)) DestPoint = p;

            // Example: Velocity 2.95 with Accelerate 0.1 and MaxVelocity 3 becomes 3.05 and is cut
            // to 3. With both caps 0, deceleration is not stopped at 0 and speed can go negative,
            // which Move turns into motion opposite to Direction.
            Velocity += Accelerate;
            // The caps hold only while accelerating toward them, once they are set.
            if (Accelerate > 0 && MaxVelocity != 0 && Velocity > MaxVelocity) Velocity = MaxVelocity;
            if (Accelerate < 0 && (MaxVelocity != 0 || MinVelocity != 0) && Velocity < MinVelocity) Velocity = MinVelocity;

            // Goes through DirectionDegree so the turn rate stays in degrees while Direction stays
            // in radians; Move replaces the result whenever a DestPoint is set.
            DirectionDegree += DirectionVelocityDegree;
            Angle += AngularVelocity;
            Scale += ScaleVelocity;
            if (MaxScale != 0 && Scale > MaxScale) Scale = MaxScale;
            TransparentValue += TransparentVelocity;

            // The position is stored before Move, so the trail holds where the object stood on
            // earlier frames; entries past GhostingCount are dropped from the old end.
            if (GhostingCount > 0)
            {
                ghosts.Insert(0, OriginalPosition);
                if (ghosts.Count > GhostingCount) ghosts.RemoveRange(GhostingCount, ghosts.Count - GhostingCount);
            }
            // Runs last so the step uses the speed and direction updated above.
            Move();
        }

        /// <summary>
        /// Advances the position by Velocity along Direction. With a DestPoint other than (0,0) it
        /// steers to it and stops on arrival (Velocity 0); setting Velocity again restarts it.
        /// </summary>
        public virtual void Move()
        {
            // (0,0) means no destination, so an object never homes on the field origin.
            if (DestPoint.X != 0 || DestPoint.Y != 0)
            {
                // Example: at (0,100) heading for (0,103) with Velocity 4, the distance 3 fits in
                // one step, so it lands exactly there instead of overshooting.
                if (GetDistance(DestPoint) <= Velocity)
                {
                    OriginalPosition = DestPoint;
                    Velocity = 0;
                    Vx = 0;
                    Vy = 0;
                    return;
                }
                Direction = GetDirection(DestPoint);
            }
            // Vx and Vy keep this step's components; Boss_Komachi01.TextureCtrl reads Vx to pick
            // its pose.
            Vx = (float)(Velocity * Math.Cos(Direction));
            Vy = (float)(Velocity * Math.Sin(Direction));
            OriginalPosition = new PointF(OriginalPosition.X + Vx, OriginalPosition.Y + Vy);
        }

        /// <summary>
        /// Draws TxtureObject, with its afterimages, in the play field.
        /// </summary>
        public virtual void Show()
        {
            if (TxtureObject == null)
            {
                return;
            }
            for (int i = 0; i < ghosts.Count; i++)
            {
                // Older ghosts are fainter: with three ghosts and alpha 255 they get 191, 127 and
                // 63 by integer division, and are drawn before the object so it lies on top.
                Draw(ghosts[i], Color.FromArgb(TransparentValue * (ghosts.Count - i) / (ghosts.Count + 1), GhostingColor));
            }
            Draw(OriginalPosition, Color.FromArgb(TransparentValue, ColorValue));
        }

        private void Draw(PointF p, Color color)
        {
            // Active objects face their travel direction, with Angle added as an offset.
            float angle = Active ? (float)Direction + Angle : Angle;
            // A negative width flips the sprite horizontally when Mirrored.
            SizeF size = new SizeF(TxtureObject.Width * Scale * ScaleWidth * (Mirrored ? -1 : 1), TxtureObject.Height * Scale * ScaleLength);
            SpriteMain.Draw2D(TxtureObject.TXTure, TxtureObject.PosRect, size, TxtureObject.RotatingCenter, angle,
                new PointF(p.X + BoundRect.X, p.Y + BoundRect.Y), color);
        }

        /// <summary>
        /// Shoot and the empty hooks below do nothing here, and Ctrl calls none of them.
        /// </summary>
        public virtual void Shoot()
        {
        }

        public virtual bool OutBoundary()
        {
            // With LifeTime 60 this becomes true on frame 61, so the object lives through frame
            // 60.
            if (LifeTime != 0 && Time > LifeTime)
            {
                return true;
            }
            // The field spans 0 to BoundRect.Width and Height; with the default OutsideRegion 20,
            // X below -20 or above Width + 20 counts as outside.
            return OriginalPosition.X < -OutsideRegion || OriginalPosition.X > BoundRect.Width + OutsideRegion
                || OriginalPosition.Y < -OutsideRegion || OriginalPosition.Y > BoundRect.Height + OutsideRegion;
        }

        /// <summary>
        /// 円同士の当たり判定
        /// </summary>
        public virtual bool HitCheck(BaseObject other)
        {
            // Strictly less than the summed radii: Regions 3 and 2 hit at distance 4.9 but not at
            // 5.
            return HitCheck(other, Region + other.Region);
        }

        public bool HitCheck(BaseObject other, int radius)
        {
            return other != null && GetDistance(other) < radius;
        }

        public virtual void HitCheckAll()
        {
        }

        public virtual void GiveEndEffect()
        {
        }

        public virtual void GiveItems()
        {
        }

        public virtual void TextureCtrl()
        {
        }

        public double GetDirection(BaseObject target)
        {
            return GetDirection(target.OriginalPosition);
        }

        /// <summary>
        /// Direction toward p in radians, within 0..2π.
        /// </summary>
        public double GetDirection(PointF p)
        {
            double d = Math.Atan2(p.Y - OriginalPosition.Y, p.X - OriginalPosition.X);
            // Atan2 gives -π..π and negatives are shifted up, so a point at dx 0, dy -10 gives
            // -π/2, returned as 3π/2.
            return d < 0 ? d + 2 * Math.PI : d;
        }

        public double GetDistance(BaseObject target)
        {
            return GetDistance(target.OriginalPosition);
        }

        public double GetDistance(PointF p)
        {
            double dx = p.X - OriginalPosition.X;
            double dy = p.Y - OriginalPosition.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }
        #endregion
    }
}
