/*
 * Checks the player plane and what it meets in stage 1: movement and its speeds, firing and bombs,
 * items, lives lost to bullets and enemy bodies, the motion schedules of bullet families, when an
 * enemy from outside is removed, and the hit shapes of round bullets and lasers. Each test starts
 * stage 1 on Easy with the first plane, then places bullets, items and enemies directly in the
 * StageDataPackage and steps frames. Hold presses keys for a set number of frames and releases
 * them, so a later step starts with them up.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Shooting.Tests
{
    public class PlayerTests
    {
        private static StageDataPackage Start(GameDriver game)
        {
            FlowTests.StartStage1(game, 0, 0);
            return game.StageData;
        }

        private static void Hold(GameDriver game, int frames, params Keys[] keys)
        {
            foreach (Keys k in keys) game.Press(k);
            game.Frames(frames);
            foreach (Keys k in keys) game.Release(k);
        }

        private static BaseBullet_Touhou Bullet(StageDataPackage sd, float x, float y, float v = 0)
        {
            // A bullet that stays where it is put unless v is given; other tests use it as a fixed
            // obstacle.
            return new BaseBullet_Touhou(sd, "bullet4_2", new PointF(x, y), v, 0, 2);
        }

        [Fact]
        public void ArrowsMoveThePlaneShiftSlowsItZShootsAndXBombsIfAny()
        {
            using (GameDriver game = new GameDriver())
            {
                var sd = Start(game);
                var p = sd.MyPlane;
                var far = Bullet(sd, 100, 100);
                // With no bombs, X does nothing: the bullet stays and no BulletRemover appears.
                p.Spell = 0;
                Hold(game, 30, Keys.X);
                Assert.Contains(far, sd.BulletList);
                Assert.Equal(0, p.Spell);
                Assert.DoesNotContain(sd.EffectList, e => e is BulletRemover);

                p.Spell = 2;
                // With bombs, X spends one and clears every bullet.
                Hold(game, 30, Keys.X);
                Assert.Empty(sd.BulletList);
                Assert.Equal(1, p.Spell);

                float x = p.OriginalPosition.X;
                Hold(game, 10, Keys.Right);
                // Ten frames at 4.5 px a frame move the plane right by 45.
                Assert.Equal(x + 45, p.OriginalPosition.X, 2);
                Hold(game, 10, Keys.ShiftKey, Keys.Left);
                // Shift slows it to 2 px a frame: 45 - 20 = 25.
                Assert.Equal(x + 25, p.OriginalPosition.X, 2);
                // 100 frames left at full speed would go far past the edge; the plane stops at 0.
                Hold(game, 100, Keys.Left);
                Assert.Equal(0, p.OriginalPosition.X, 2); // kept in the field

                Hold(game, 8, Keys.Z);
                Assert.True(sd.MyBulletList.Count >= 2);
                // The shots have to leave before the dialogue check, or the empty-list assertion
                // would see old shots.
                game.Until(() => sd.MyBulletList.Count == 0, 60);

                sd.TimeMain = 6199; // the boss's dialogue: Z fires nothing
                game.Until(() => sd.Story != null, 100);
                Hold(game, 8, Keys.Z);
                Assert.Empty(sd.MyBulletList);
            }
        }

        [Fact]
        public void EnemyHitByShotsLosesHealthDiesAndLeavesItsItem()
        {
            using (GameDriver game = new GameDriver())
            {
                var sd = Start(game);
                // One frame before the row appears, so the enemy straight above the plane can be
                // picked by its X.
                sd.TimeMain = 1079; // next frame: a row of seven, one above the plane
                game.Frames(1);
                BaseEnemyPlane enemy = sd.EnemyPlaneList.Single(e => Math.Abs(e.OriginalPosition.X - sd.MyPlane.OriginalPosition.X) < 1);
                int hp = enemy.HealthPoint;
                // Z stays held until the end of the test, firing all the time.
                game.Press(Keys.Z);
                game.Until(() => enemy.HealthPoint < hp, 60);
                game.Until(() => !sd.EnemyPlaneList.Contains(enemy), 60);
                Assert.True(enemy.HealthPoint <= 0);
                // The item has to drop near where the enemy died.
                Assert.Contains(sd.ItemList, i => i is PowerItem_Touhou && i.GetDistance(enemy) < 40);
            }
        }

        [Fact]
        public void ItemsRaisePowerScoreAndLivesFarOnesOnlyAboveTheLine()
        {
            using (GameDriver game = new GameDriver())
            {
                var sd = Start(game);
                var p = sd.MyPlane;
                // 392 sits just below 400, so collecting items can show the cap.
                p.Power = 392;
                int score = p.Score, life = p.Life;
                // 30 px above the plane, close enough to be taken at once.
                PointF near = new PointF(p.OriginalPosition.X, p.OriginalPosition.Y - 30);
                new PowerItem_Touhou(sd, near);
                new ScoreItem_Touhou(sd, near);
                new LifeItem_Touhou(sd, near);
                // Far below the line it stays put and isn't drawn in; at (300, -30) it rises out
                // first and is still there.
                var far = new PowerItem_Touhou(sd, new PointF(50, 200));
                var top = new PowerItem_Touhou(sd, new PointF(300, -30)); // rises out first
                // The three near items are taken; the far and top ones are left.
                game.Until(() => sd.ItemList.Count == 2, 60);
                Assert.Equal(397, p.Power);
                Assert.Equal(score + 500, p.Score);
                Assert.Equal(life + 1, p.Life);
                Assert.Equal(50, far.OriginalPosition.X, 2);
                Assert.Contains(top, sd.ItemList);
                // Up moves the plane above the line, which draws in every item; two more power
                // items from 397 end at 400.
                game.Press(Keys.Up);
                game.Until(() => sd.ItemList.Count == 0, 200);
                Assert.Equal(400, p.Power);
            }
        }

        [Fact]
        public void BulletCostsOneLifeNoneWhileInvincibleAndTheLastEndsTheGame()
        {
            using (GameDriver game = new GameDriver())
            {
                var sd = Start(game);
                var p = sd.MyPlane;
                int life = p.Life;
                PointF respawn = p.OriginalPosition;
                // Ten frames right move the plane 45 px off its spawn; one bullet sits on the
                // spawn point and one on the plane.
                Hold(game, 10, Keys.Right);
                Bullet(sd, respawn.X, respawn.Y);
                Bullet(sd, p.OriginalPosition.X, p.OriginalPosition.Y);
                game.Frames(1);
                Assert.Equal(life - 1, p.Life);
                // The miss puts the plane back on its spawn point, on top of the other bullet.
                Assert.Equal(respawn, p.OriginalPosition);
                // While invincible after the miss, the bullet under it costs nothing for 110
                // frames.
                game.Frames(110);
                Assert.Equal(life - 1, p.Life);
                // Once invincibility ends, the same bullet costs another life, and with the lives
                // of a new game that one leads to game over.
                game.Until(() => p.Life == life - 2, 20);
                game.Until(() => game.Game.CurrentState is GameState_GameOverMenu, 130);
            }
        }

        [Fact]
        public void BulletFamiliesChangeTheirMotionAtTheirTimes()
        {
            using (GameDriver game = new GameDriver())
            {
                var sd = Start(game);
                // Speed 1, then 3 at frame 5, then 0 at frame 10.
                var b = new Bullet_Touhou_01(sd, "bullet4_2", new PointF(50, 20), 1, Math.PI / 2, 2)
                { Time1 = 5, Velocity1 = 3, Time2 = 10, Velocity2 = 0 };
                var d = Bullet(sd, 350, 20, 1);
                // Speed 2 at frame 5, then 0.5 a frame added on frames 6 and 7, so 3 by frame 10;
                // turning 10 degrees a frame on frames 5 to 7 gives 30.
                d.VelocityDictionary[5] = 2; d.AccelerateDictionary[6] = 0.5f; d.AccelerateDictionary[8] = 0;
                d.DirectionVelocityDegreeDictionary[5] = 10; d.DirectionVelocityDegreeDictionary[8] = 0;
                var s3 = new Bullet_Touhou_01_03(sd, "bullet4_2", new PointF(100, 60), 0, 0, 2) { SubBulletName = "bullet4_" };
                var s4 = new Bullet_Touhou_01_04(sd, "bullet4_2", new PointF(250, 60), 0, 0, 2) { SubBulletName = "bullet4_" };
                game.Frames(4);
                Assert.Equal(1, b.Velocity, 3);
                Assert.Equal(1, d.Velocity, 3);
                game.Frames(1);
                Assert.Equal(3, b.Velocity, 3);
                Assert.Equal(2, d.Velocity, 3);
                game.Frames(5);
                Assert.Equal(0, b.Velocity, 3);
                Assert.Equal(3, d.Velocity, 3);
                Assert.Equal(30, d.DirectionDegree, 3);

                // Frames so far: 4 + 1 + 5 = 10; 29 more make 39, one before the split.
                game.Frames(29);
                Assert.Contains(s3, sd.BulletList);
                game.Frames(1); // splits at 40 into three, 01_04 at 60 into eight
                // At frame 40 the split leaves three new bullets at the parent's place; at 60 the
                // other leaves eight.
                Assert.Equal(3, sd.BulletList.Count(x => x != s3 && x.GetDistance(new PointF(100, 60)) < 1));
                game.Frames(19);
                Assert.Contains(s4, sd.BulletList);
                game.Frames(1);
                Assert.Equal(8, sd.BulletList.Count(x => x.GetDistance(new PointF(250, 60)) < 1));
                Assert.DoesNotContain(s3, sd.BulletList);
                // Both parents are gone once they have split.
                Assert.DoesNotContain(s4, sd.BulletList);
            }
        }

        [Fact]
        public void EnemyFromOutsideIsKeptUntilItHasEnteredAndLeft()
        {
            using (GameDriver game = new GameDriver())
            {
                var sd = Start(game);
                // Starts 100 px left of the field moving right at 4 px a frame; being outside at
                // the start must not get it removed.
                var enemy = new EnemyPlane_TouhouSmall(sd, "EnemyA0", new PointF(-100, 50), 4, 0, 0);
                game.Until(() => !sd.EnemyPlaneList.Contains(enemy), 200);
                // Removal comes 20 to 25 px past the right edge, a window of five, so one of the 4
                // px steps lands in it.
                Assert.InRange(enemy.OriginalPosition.X, sd.BoundRect.Width + 20, sd.BoundRect.Width + 25);
            }
        }

        [Fact]
        public void HitRadiiOfBulletsEnemyBodiesAndLasers()
        {
            using (GameDriver game = new GameDriver())
            {
                var sd = Start(game);
                var p = sd.MyPlane;
                PointF c = p.OriginalPosition;
                int life = p.Life;
                // The bullet is 6.5 px away against a region sum of 3 + 3 = 6, so it doesn't hit.
                Bullet(sd, c.X + 6.5f, c.Y); // regions 3 + 3: just outside
                game.Frames(3);
                Assert.Equal(life, p.Life);
                new EnemyPlane_TouhouSmall(sd, "EnemyA0", c, 0, 0, 0); // a body on the plane is a miss too
                game.Frames(1);
                Assert.Equal(life - 1, p.Life);
                // Moves an object to an offset from the plane's centre and checks whether it hits
                // the plane.
                Func<BaseObject, float, float, bool> hits = (b, dx, dy) =>
                    { b.OriginalPosition = new PointF(c.X + dx, c.Y + dy); return b.HitCheck(p); };
                // 5.5 px is inside the region sum of 6.
                Assert.True(hits(Bullet(sd, 0, 0), 5.5f, 0));

                // A 160 px beam: through the plane, away from it, 7 px beside it.
                var beam = new BulletLaser(sd, "bullet1_2", c, 0, Math.PI / 4) { ScaleLength = 10 };
                // Placed 60 px up-left and pointing down-right, the beam runs through the plane.
                Assert.True(hits(beam, -60, -60));
                beam.Direction = -Math.PI * 3 / 4;
                // Pointing up-left, the same beam points away from the plane.
                Assert.False(hits(beam, -60, -60));
                beam.Direction = Math.PI / 2;
                // Pointing straight down from 100 px above, it passes 7 px to one side, outside
                // its width.
                Assert.False(hits(beam, 7, -100));
                // A moving laser: up to Length behind its head, not behind its start.
                var laser = new Bullet_StraightLaser(sd, new PointF(c.X + 4, c.Y - 100), 0, Math.PI / 2, 2, 60, 5);
                // The head is 20 px below the plane, so the plane lies on the trail behind it.
                Assert.True(hits(laser, 4, 20));
                // The head hasn't reached the plane yet.
                Assert.False(hits(laser, 4, -10));
                // 70 px behind the head is beyond the laser's length.
                Assert.False(hits(laser, 4, 70));
                // This laser starts 10 px below the plane, so the plane, 30 px behind its head,
                // lies behind its start and is not hit.
                Assert.False(hits(new Bullet_StraightLaser(sd, new PointF(c.X + 4, c.Y + 10), 0, Math.PI / 2, 2, 60, 5), 4, 30));
            }
        }
    }
}
