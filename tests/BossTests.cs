using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Shooting.Tests
{
    public class BossTests
    {
        /// <summary>
        /// Stage 1 on Normal with the first plane; for another stage, the game's own switch to it.
        /// </summary>
        static void Start(GameDriver game, string stage)
        {
            FlowTests.StartStage1(game, 1, 0);
            if (stage != "St1")
            {
                game.StageData.StateSwitchData = new StateSwitchDataPackage { NextState = stage, NeedInit = true };
                game.Until(() => game.StageData.StageName == stage && game.StageData.TimeMain > 2, 10);
            }
        }

        /// <summary>
        /// Jumps the stage clock to just before the script creates a boss and returns it.
        /// </summary>
        static BaseBossTouhou Meet(GameDriver game, int bossTime)
        {
            game.StageData.TimeMain = bossTime - 5;
            game.Until(() => game.StageData.Boss != null, 10);
            return game.StageData.Boss;
        }

        /// <summary>
        /// Runs frames until done, doing each before every frame. Ctrl is held while a dialogue
        /// runs, so it skips through; a miss may not end the play.
        /// </summary>
        static void Play(GameDriver game, Func<bool> done, int limit, Action each = null)
        {
            BaseStory seen = null;
            for (int i = 0; i < limit && !done(); i++)
            {
                game.StageData.MyPlane.Life = 5;
                if (game.StageData.Story != null && game.StageData.Story == seen) game.Press(Keys.ControlKey);
                else game.Release(Keys.ControlKey);
                seen = game.StageData.Story;
                each?.Invoke();
                game.Frames(1);
            }
            Assert.True(done(), "not reached within " + limit + " frames");
        }

        static int Count<T>(System.Collections.IEnumerable list)
        {
            return list.OfType<T>().Count();
        }

        [Fact]
        public void BossAttacksThenLosesALifeToDamageAndOneToTimeAndLeaves()
        {
            using (GameDriver game = new GameDriver())
            {
                Start(game, "St1");
                StageDataPackage data = game.StageData;
                BaseBossTouhou boss = Meet(game, 6200);
                Assert.IsType<Boss_Milk>(boss);
                // It flies in from above the field while the dialogue holds it, then attacks.
                Assert.True(boss.OriginalPosition.Y < 0);
                Play(game, () => boss.Enabled && data.Story == null && data.BulletList.Count > 0, 300);
                Assert.False(boss.OnSpell);
                Assert.InRange(boss.OriginalPosition.Y, 50, 200);

                // First life: the card, beaten by damage: items, bonus, full HP for the next life.
                Play(game, () => boss.OnSpell, 10, () => boss.Hurt(10000));
                Play(game, () => Count<SpellCard01_02>(data.EnemyPlaneList) == 1, 60);
                Play(game, () => boss.Life == 1, 100, () => boss.Hurt(100000));
                Assert.True(Count<PowerItem_Touhou>(data.ItemList) >= 15);
                Assert.Single(data.EffectList.OfType<SpellCardBonus>());
                Assert.Equal(boss.MaxHP, boss.HealthPoint);

                // Last life: normal attack and card both run out of time: no items, no bonus.
                Play(game, () => Count<Boss01Shoot01>(data.EnemyPlaneList) == 1, 200);
                Play(game, () => boss.OnSpell && boss.Time == boss.SpellTime, 4000);
                Assert.Single(data.EnemyPlaneList.OfType<SpellCard01_01>());
                int items = Count<PowerItem_Touhou>(data.ItemList);
                Play(game, () => boss.Life < 0, 5);
                Assert.True(Count<PowerItem_Touhou>(data.ItemList) <= items);
                Assert.Empty(data.EffectList.OfType<SpellCardBonus>());
                Play(game, () => data.Boss == null, 160);
            }
        }

        [Fact]
        public void HardCardsBendingLasersTurnOneWayThenTheOther()
        {
            using (GameDriver game = new GameDriver())
            {
                FlowTests.StartStage1(game, 2, 0);
                StageDataPackage data = game.StageData;
                BaseBossTouhou boss = Meet(game, 6200);
                Play(game, () => boss.OnSpell, 400, () => { if (boss.Enabled && data.Story == null) boss.Hurt(10000); });
                Play(game, () => Count<Boss01Shoot0X5>(data.EnemyPlaneList) == 1, 300);
                data.BulletList.Clear();
                Play(game, () => Count<Boss01Shoot0X5>(data.EnemyPlaneList) == 0, 30);
                var turns = data.BulletList.OfType<Bullet_BendLaser>().Select(x => x.DirectionVelocityDegree);
                Assert.Equal(new float[] { -2, 2 }, turns.Distinct().OrderBy(x => x));
            }
        }

        [Fact]
        public void MidBossLeavingLetsStage3GoOn()
        {
            using (GameDriver game = new GameDriver())
            {
                Start(game, "St3");
                StageDataPackage data = game.StageData;
                BaseBossTouhou boss = Meet(game, 3860);
                Assert.IsType<Boss_Komachi01>(boss);
                Play(game, () => Count<Boss_KomachiShoot01>(data.EnemyPlaneList) == 1, 100);
                // Unbeaten, she leaves by her time limit, before the waves that wait for Boss == null.
                Play(game, () => data.Boss == null, 1300);
                Assert.InRange(data.TimeMain, 3860 + 1050, 5100);
                Play(game, () => Count<EnemyPlane_TouhouSmall07>(data.EnemyPlaneList) > 0, 100);
            }
        }

        [Fact]
        public void LastBossBeatenStartsThePostFightDialogue()
        {
            using (GameDriver game = new GameDriver())
            {
                Start(game, "St3");
                StageDataPackage data = game.StageData;
                BaseBossTouhou boss = Meet(game, 8360);
                Assert.IsType<Boss_Komachi02>(boss);
                // Four lives beaten, with the dialogue in the middle of the fight skipped.
                Play(game, () => boss.Life < 0, 3000, () => boss.Hurt(100000));
                Assert.Equal(boss, data.Boss);
                Play(game, () => data.Story is Story_TouhouStage03_02A, 400);
                Assert.Null(data.Boss);
            }
        }

        [Fact]
        public void ArmourAndTheCardsInvincibleStartCutDamage()
        {
            using (GameDriver game = new GameDriver())
            {
                Start(game, "St2");
                BaseBossTouhou boss = Meet(game, 4050);
                Assert.IsType<Boss_Yuka01>(boss);
                game.Frames(2);
                // No armour in the normal attack; none of the damage lands before UnmatchedTime;
                // then 80% armour, rounded, so even a 5 still hurts.
                boss.Hurt(1000);
                Assert.Equal(boss.MaxHP - 1000, boss.HealthPoint);
                Play(game, () => boss.OnSpell, 10, () => boss.Hurt(boss.MaxHP));
                Play(game, () => boss.Time == boss.UnmatchedTime - 1, 60);
                boss.Hurt(1000);
                Assert.Equal(boss.SpellcardHP, boss.HealthPoint);
                game.Frames(1);
                boss.Hurt(1000);
                boss.Hurt(5);
                Assert.Equal(boss.SpellcardHP - 201, boss.HealthPoint);
            }
        }

        [Fact]
        public void ACapturedCardPaysItsBonusOnce()
        {
            using (GameDriver game = new GameDriver())
            {
                Start(game, "St2");
                StageDataPackage data = game.StageData;
                BaseBossTouhou boss = Meet(game, 4050);
                // A normal attack beaten pays nothing; the card beaten pays for the frames left,
                // once, though the beaten boss stays on for a while.
                Play(game, () => boss.OnSpell, 10, () => boss.Hurt(boss.MaxHP));
                Assert.Empty(data.EffectList.OfType<SpellCardBonus>());
                Play(game, () => boss.Time == 300, 400);
                int score = data.MyPlane.Score;
                boss.Hurt(100000);
                game.Frames(1);
                Assert.InRange(data.MyPlane.Score - score - (boss.SpellTime - 301) * 1000, 0, 999);
                Play(game, () => boss.Time > 440, 200);
                Assert.Single(data.EffectList.OfType<SpellCardBonus>());
            }
        }
    }
}
