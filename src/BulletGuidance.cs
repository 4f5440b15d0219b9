/*
 * A homing bullet that adds itself to MyBulletList and steers toward a target. At creation it aims
 * at the boss if one exists. While it has no target, each Ctrl picks the nearest enemy plane
 * within 200 units. Ctrl first runs the base update, then finds a target, then steers toward it,
 * and finally removes the bullet from MyBulletList once OutBoundary reports it finished.
 * GiveEndEffect leaves an enlarging particle that copies the bullet's texture and angle.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace Shooting
{
    public class BulletGuidance : BaseObject
    {
        private BaseObject _target;
        
        public BaseObject Target
        {
            get
            {
                return _target;
            }
            set
            {
                _target = value;
            }
        }

        public BulletGuidance(StageDataPackage StageData, string textureName, PointF Position, float Velocity, double Direction)
            : base(StageData, textureName, Position, Velocity, Direction)
        {
            this.Damage = 5;
            this.Region = 15;
            this.LifeTime = 100;
            // Registering here is what puts the bullet in the list; the only removal in this class
            // is in Ctrl, once OutBoundary returns true.
            MyBulletList.Add(this);

            if (Boss != null)
            {
                this.Target = Boss;
            }

            // Points the initial Direction at the boss so the bullet starts already aimed; with no
            // boss it keeps the Direction it was given.
            if (this.Target != null)
            {
                this.Direction = GetDirection(Target);
            }

            GhostingCount = 5;
        }

        public override void Ctrl()
        {
            base.Ctrl();


            if (Target == null)
            {
                // Starts at 200, so only enemies closer than 200 can be chosen; each closer hit
                // lowers dist, so the loop ends holding the nearest one.
                double dist = 200;
                EnemyPlaneList.ForEach(delegate(BaseEnemyPlane x)
                {
                    double d = this.GetDistance(x);
                    if (d < dist)
                    {
                        Target = x;
                        dist = d;
                    }
                });
            }
            
            if (Target != null)
            {
                // A target with no health left is dropped, so the next Ctrl searches the enemy
                // list again.
                if (Target.HealthPoint > 0)
                {
                    double dir = this.GetDirection(Target);
                    double thisDir = this.Direction;
                    // Angles above π are moved down by 2π so both headings are compared in the
                    // same range.
                    if (dir > Math.PI)
                    {
                        dir -= 2 * Math.PI;
                    }
                    if (thisDir > Math.PI)
                    {
                        thisDir -= 2 * Math.PI;
                    }

                    // Wraps the difference into [-π, π] so the bullet turns the short way; e.g.
                    // dir 0.1 and Direction 6.2 give thisDir -0.083 and disDir 0.183, not -6.1.
                    double disDir = dir - thisDir;

                    if (disDir > Math.PI)
                    {
                        disDir -= 2 * Math.PI;
                    }
                    else if (disDir < -Math.PI)
                    {
                        disDir += 2 * Math.PI;
                    }

                    // Far from the target with a noticeable error, it turns a quarter of the
                    // remaining angle per frame (0.8 rad becomes a 0.2 turn); otherwise it snaps
                    // straight onto the target.
                    if (Math.Abs(disDir) > 0.02f && GetDistance(Target) > 50)
                    {
                        Direction += disDir / 4;
                    }
                    else
                    {
                        Direction += disDir;
                    }
                }
                else
                {
                    Target = null;
                }
            }

            if (this.OutBoundary())
            {
                MyBulletList.Remove(this);
            }
        }

        public override bool OutBoundary()
        {
            // A LifeTime of 0 disables the time limit; the first 10 frames never count as out of
            // bounds.
            if (LifeTime != 0 && Time > LifeTime)
            {
                return true;
            }
            else if (Time < 10)
            {
                return false;
            }
            else
            {
                // Leaves the bullet alive until its position is more than 2 units past any edge of
                // BoundRect.
                int margin = 2;
                if (-margin < OriginalPosition.X && OriginalPosition.X < BoundRect.Width + margin
                    && -margin < OriginalPosition.Y && OriginalPosition.Y < BoundRect.Height + margin)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public override void GiveEndEffect()
        {
            ParticleBiger p = new ParticleBiger(StageData, null, this.Position, 2.0F, this.Direction);
            p.Scale = 1.2f;
            p.LifeTime = 15;
            p.TxtureObject = TxtureObject;
            p.Angle = this.Angle;
        }
    }
}
