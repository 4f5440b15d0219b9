using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// Base of the bosses. The boss is the stage's Boss and is kept out of EnemyPlaneList. Life
    /// counts its phases: a normal attack down to SpellcardHP, then a spell card down to 0 HP or
    /// until SpellTime. The subclass runs the phases; this class moves, guards and removes it.
    /// </summary>
    public class BaseBossTouhou : BaseEnemyPlane
    {
        #region 属性组
        /// <summary>
        /// Sheet of frames, [row, column]: row 0 idle, row 1 sideways, row 2 the action pose.
        /// </summary>
        public TextureObject[,] TxtureObjects { get; set; }
        public float IndexX { get; set; }
        public int IndexY { get; set; }
        /// <summary>
        /// Frames left in the action pose.
        /// </summary>
        public int OnAction { get; set; }
        public int MaxHP { get; set; }
        /// <summary>
        /// HP the spell card starts with: the normal attack ends below it.
        /// </summary>
        public int SpellcardHP
        {
            get { return MaxHP / 4; }
        }
        /// <summary>
        /// Frame limit of the current phase.
        /// </summary>
        public int SpellTime { get; set; }
        public bool OnSpell { get; set; }
        /// <summary>
        /// Armour: damage is multiplied by 1 - Armon.
        /// </summary>
        public float Armon { get; set; }
        /// <summary>
        /// 無敵時間: a spell card takes no damage before this Time; the card starts at it.
        /// </summary>
        public int UnmatchedTime
        {
            get { return 50; }
        }
        #endregion

        public BaseBossTouhou(StageDataPackage StageData)
        {
            this.StageData = StageData;
            Boss = this;
        }

        #region 方法组
        /// <summary>
        /// While a dialogue disables the boss, its Time stands still and it neither shoots nor
        /// takes damage, but it keeps flying to DestPoint.
        /// </summary>
        public override void Ctrl()
        {
            if (Enabled)
            {
                base.Ctrl();
                // The subclass ends the card later in this frame; beaten by damage, not by time,
                // it pays a bonus for the frames left.
                if (OnSpell && HealthPoint <= 0 && Life > 0)
                {
                    new SpellCardBonus(StageData, (SpellTime - Time) * 1000);
                    new ItemBonus(StageData);
                }
            }
            else
            {
                Move();
            }
            TextureCtrl();
        }

        /// <summary>
        /// Flies straight to DestPoint at Velocity and stops on it. Direction is left as it is,
        /// since TextureCtrl turns it into the sprite's angle.
        /// </summary>
        public override void Move()
        {
            float dx = DestPoint.X - OriginalPosition.X;
            float dy = DestPoint.Y - OriginalPosition.Y;
            float d = (float)Math.Sqrt(dx * dx + dy * dy);
            float k = (d > Velocity) ? Velocity / d : 1;
            Vx = dx * k;
            Vy = dy * k;
            OriginalPosition = new PointF(OriginalPosition.X + Vx, OriginalPosition.Y + Vy);
        }

        /// <summary>
        /// The boss heads for Point; Move() takes one step a frame.
        /// </summary>
        public void MoveToPoint(PointF Point)
        {
            DestPoint = Point;
        }

        /// <summary>
        /// At Time % period == phase, a new DestPoint somewhere in area, reached at speed v.
        /// </summary>
        public void RandomMove(int period, int phase, float v, Rectangle area)
        {
            if (Time % period == phase)
            {
                DestPoint = new PointF(Ran.Next(area.Left, area.Right + 1), Ran.Next(area.Top, area.Bottom + 1));
                Velocity = v;
            }
        }

        public void RandomMove(int period, float v, Rectangle area)
        {
            RandomMove(period, 0, v, area);
        }

        /// <summary>
        /// RandomMove over the upper part of the field.
        /// </summary>
        public void RandomMove1(int period, float v)
        {
            RandomMove(period, 0, v, new Rectangle(60, 60, BoundRect.Width - 120, 100));
        }

        /// <summary>
        /// ふわふわ: DestPoint swings about 10 px up and down over 120 frames.
        /// </summary>
        public void MoveUpDown()
        {
            DestPoint = new PointF(DestPoint.X, DestPoint.Y + (float)Math.Sin(Time * Math.PI / 60) / 2);
        }

        /// <summary>
        /// The stage's HP bar refills from empty for this boss.
        /// </summary>
        public void SetBossLifeLineTex()
        {
            foreach (BaseObject x in StageData.InterfaceList)
            {
                if (x is HP_Line)
                {
                    ((HP_Line)x).HP = 0;
                }
            }
        }

        public override void Hurt(int damage)
        {
            if (!Enabled || (OnSpell && Time < UnmatchedTime))
            {
                return;
            }
            // Rounded: 1 - 0.8f is a hair below 0.2, so truncation would turn a 5 into 0.
            base.Hurt((int)Math.Round(damage * (1 - Armon)));
        }

        /// <summary>
        /// After the hits, the boss leaves Boss when its LifeTime is over, or at once when
        /// BossElf01 is beaten (Life 0 with HealthPoint below 0, which would repeat its defeat
        /// every frame). After the last defeat (Life below 0) it stays at most 150 frames.
        /// </summary>
        public override void HitCheckAll()
        {
            base.HitCheckAll();
            if (Life < 0 && LifeTime > Time + 150)
            {
                LifeTime = Time + 150;
            }
            if ((LifeTime != 0 && Time > LifeTime) || (Life == 0 && HealthPoint < 0))
            {
                Boss = null;
            }
        }

        /// <summary>
        /// The boss runs its own phases at zero HP.
        /// </summary>
        protected override void Die()
        {
        }
        #endregion
    }
}
