/*
 * Runs a spell card in which emitters spawn ghosts and some ghosts later burst into aimed bullets.
 * Shoot places GhostEmitter objects at Time 100 and 113, with more at higher difficulty. Each
 * emitter spawns EnemyPlane_TouhouGhost03 twice every 55 ticks and passes on its ShootFlag. After
 * Time 100, Ctrl repeats a 440-tick cycle: for 340 ticks the boss follows the player at 0.5, and
 * at tick 340 every ghost with ShootFlag set is removed and replaced by accelerating bullets aimed
 * at the player.
 */
using System;
using System.Drawing;
using SlimDX;

namespace Shooting
{
	class SpellCard03_03 : BaseSpellCard
	{
		public SpellCard03_03(StageDataPackage StageData):base(StageData)
		{
		}
		public override void Ctrl()
		{
			base.Ctrl();
			if(Boss==null)
			{
				return;
			}
			OriginalPosition = Boss.OriginalPosition;
			if(Time>100)
			{
				if(Time%440<340)
				{
					Boss.DestPoint = MyPlane.OriginalPosition;		//常に自機を見る
					Boss.Velocity = 0.5f;
					if(Difficulty>DifficultLevel.Normal)
					{
						// Above Normal, at tick 220 of the cycle, a ring of six bullets is fired
						// 60 degrees apart, with the first one aimed at the player.
						if(Time%440==220)
						{
							double Direction = Boss.GetDirection(MyPlane);
							for(int i=0;i<6;i++)
							{
								BaseBullet_Touhou BT = new BaseBullet_Touhou(StageData, "bullet26_1", Boss.OriginalPosition, 1.6f, Direction, 7);
								BT.Region = 20;
								BT.Active = true;
								BT.SizeValue = 80;
								BT.OutsideRegion = 32;
								Direction+=Math.PI/3;
							}
						}
					}
				}
				else if(Time%440==340)
				{
					// Walks the list backwards so that RemoveAt(i) does not shift entries that are
					// still to be visited.
					for(int i=EnemyPlaneList.Count-1;i >=0;i--)
					{
						if(EnemyPlaneList[i] is EnemyPlane_TouhouGhost03)
						{
							if(((EnemyPlane_TouhouGhost03)EnemyPlaneList[i]).ShootFlag)
							{
								BaseBullet_Touhou BT;
								// Above Hard each ghost leaves two bullets with slightly different
								// accelerations; otherwise it leaves one. All start at speed 0 and
								// are capped at 2.
								if(Difficulty>DifficultLevel.Hard)
								{
									BT = new BaseBullet_Touhou(StageData, "bullet21_4", EnemyPlaneList[i].OriginalPosition, 0, EnemyPlaneList[i].GetDirection(MyPlane), 7);
									BT.Region=8;
									BT.AccelerateDictionary.Add(15, 0.019f);
									BT.MaxVelocity = 2;
									BT.GhostingCount = 10;
									BT = new BaseBullet_Touhou(StageData, "bullet2_7", EnemyPlaneList[i].OriginalPosition, 0, EnemyPlaneList[i].GetDirection(MyPlane),7);
								}
								else	//ハードより下
								{
									BT = new BaseBullet_Touhou(StageData, "bullet2_7", EnemyPlaneList[i].OriginalPosition, 0, EnemyPlaneList[i].GetDirection(MyPlane),7);
								}
								BT.AccelerateDictionary.Add(15, 0.02f);
								BT.MaxVelocity = 2;
								BT.GhostingCount = 10;
								((EnemyPlane_TouhouGhost03)EnemyPlaneList[i]).GiveEndEffect();
								EnemyPlaneList.RemoveAt(i);
								StageData.SoundPlay("se_enep00.wav");
							}
						}
					}
				}
			}
		}
		public override void Shoot()
		{
			if(Time==100)
			{
				GhostEmitter GE = new GhostEmitter(StageData);
				GE.OriginalPosition = new PointF(0, 0);
				if(Difficulty>DifficultLevel.Normal)
				{
					GhostEmitter GE2 = new GhostEmitter(StageData);
					// The two centre emitters sit 5 pixels either side of the middle, one turned
					// to -π, and both mark their ghosts to shoot.
					GE2.OriginalPosition = new PointF(BoundRect.Width/2-5, 0);
					GE2.ShootFlag=true;
					GhostEmitter GE3 = new GhostEmitter(StageData);
					GE3.OriginalPosition = new PointF(BoundRect.Width/2+5, 0);
					GE3.Direction = -Math.PI;
					GE3.ShootFlag=true;
				}
			}
			else if (Time==113)
			{
				if(Difficulty>DifficultLevel.Easy)
				{
					GhostEmitter GE4 = new GhostEmitter(StageData);
					GE4.OriginalPosition = new PointF(BoundRect.Width, 0);
					GE4.Direction = -Math.PI;
				}
				if(Difficulty>DifficultLevel.Hard)
				{
					GhostEmitter GE4 = new GhostEmitter(StageData);
					GE4.OriginalPosition = new PointF(BoundRect.Width/4, 0);
					GE4.ShootFlag=true;
					GhostEmitter GE5 = new GhostEmitter(StageData);
					GE5.OriginalPosition = new PointF(BoundRect.Width*3/4, 0);
					GE5.Direction = -Math.PI;
					GE5.ShootFlag=true;
				}
			}
		}
	}
	class GhostEmitter : BaseBulleEmitter
	{
		private bool shootFlag;
		public bool ShootFlag{get{return shootFlag;}set{shootFlag=value;}}
		public GhostEmitter(StageDataPackage StageData):base(StageData)
		{
			Velocity=0;
			Accelerate = 0.005f;
		}
		public override void Shoot()
		{
			// Wraps the emitter across the field width so it keeps spawning after passing an edge.
			if(OriginalPosition.X>BoundRect.Width)
			{
				OriginalPosition = new PointF(OriginalPosition.X-BoundRect.Width, OriginalPosition.Y);
			}
			else if(OriginalPosition.X<0)
			{
				OriginalPosition = new PointF(OriginalPosition.X+BoundRect.Width, OriginalPosition.Y);
			}
			// Spawns twice per 55-tick period, at 13 and 41, each time jittered horizontally by
			// about 10 pixels.
			if(Time%55==13 || Time%55==41)
			{
				PointF P = new PointF(OriginalPosition.X+Ran.Next(-10,10), OriginalPosition.Y);
				EnemyPlane_TouhouGhost03 BB = new EnemyPlane_TouhouGhost03(StageData, P, 1.2f, Math.PI/2, 1);
				BB.ShootFlag=ShootFlag;
			}
		}
	}
}
