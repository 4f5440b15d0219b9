/*
 * A stage boss that runs three life phases, each with a normal attack followed by a spell card, on
 * a per-phase frame counter. Ctrl picks the phase from Life, and the chosen handler places attack
 * objects at set Time values. Ctrl then switches from normal to spell on low health or timeout,
 * and ends the spell on death or timeout. Each spell end drops a life and resets Time, HealthPoint
 * and OnSpell. When no lives remain, GiveEndEffect shortens LifeTime so the boss is removed.
 * TextureCtrl picks a sprite frame from movement and OnAction.
 */
using System;
using System.Drawing;

namespace Shooting
{
	class Boss_Yuka02 : BaseBossTouhou
	{
		public Boss_Yuka02(StageDataPackage StageData)
			: base(StageData)
		{
			
			// Rows are idle, sideways movement and attack pose, with four frames each. The attack
			// row repeats each texture twice, so its four slots show only two images.
			TextureObject[,] texs = new TextureObject[3, 4];
			texs[0, 0] = TextureObjectDictionary["BossYuka-00"];
			texs[0, 1] = TextureObjectDictionary["BossYuka-01"];
			texs[0, 2] = TextureObjectDictionary["BossYuka-02"];
			texs[0, 3] = TextureObjectDictionary["BossYuka-03"];
			texs[1, 0] = TextureObjectDictionary["BossYuka-10"];
			texs[1, 1] = TextureObjectDictionary["BossYuka-11"];
			texs[1, 2] = TextureObjectDictionary["BossYuka-12"];
			texs[1, 3] = TextureObjectDictionary["BossYuka-13"];
			texs[2, 0] = TextureObjectDictionary["BossYuka-20"];
			texs[2, 1] = TextureObjectDictionary["BossYuka-20"];
			texs[2, 2] = TextureObjectDictionary["BossYuka-21"];
			texs[2, 3] = TextureObjectDictionary["BossYuka-21"];

			TxtureObjects = texs;
			TxtureObject = TxtureObjects[0, 0];

			// Spawns above the top edge, 150 left of centre, and flies to the centre at y = 150.
			OriginalPosition = new PointF(BoundRect.Width/2 - 150, -20);
			DestPoint = new Point(BoundRect.Width/2, 150);
			MaxHP = 10000;
			HealthPoint = MaxHP;
			Life = 3;
			Region = 20;
			Velocity = 4;
			DirectionDegree = 90;

			SpellTime = 100 * 24;
			LifeTime = 200 * 500;
			OnSpell = false;

			SetBossLifeLineTex();

		}
		public override void Ctrl()
		{
			base.Ctrl();

			// Cleared every frame outside a spell; the phase handlers then set their own value.
			if (!OnSpell)
				Armon = 0;

			switch (Life)
			{
				case 3:
					Ctrl3(); break;
				case 2:
					Ctrl2(); break;
				case 1:
					Ctrl1(); break;
				case 0:
					Velocity = 0;
					DestPoint = new Point(Ran.Next(100, BoundRect.Width - 100), Ran.Next(70, 200));
					break;
			}
			MoveToPoint(DestPoint);

			if (!OnSpell)
			{
				// HealthPoint is clamped to SpellcardHP, so damage beyond the threshold does not
				// carry into the spell.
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
					Life --;

					// Items drop only when the spell is beaten, not when it times out.
					if (HealthPoint <= 0 && Life >= -1)
						GiveItems();

					if (Life <= 0)
					{
						// Life is set to -1 in the same frame, so this finishing block runs once.
						if (Life == 0)
						{
							DestPoint = new Point(Ran.Next((int)OriginalPosition.X - 30, (int)OriginalPosition.X + 30), Ran.Next((int)OriginalPosition.Y + 30, (int)OriginalPosition.Y + 50));
							Velocity = 0.5f;
		
							new BulletRemover2(StageData, OriginalPosition);
							HealthPoint = 0;
							GiveEndEffect();
							Life = -1;
						}
					}
					else
					{
						new BulletRemover2(StageData, OriginalPosition);
						StageData.SoundPlay("se_tan00.wav");

						HealthPoint = MaxHP;
						Time = 0;
						OnSpell = false;
						DestPoint = new Point(BoundRect.Width / 2, 120);
						Velocity = 4;
					}
				}
			}
		}
		public override void TextureCtrl()
		{
			Angle = (float)(Math.PI / 2 - Direction);

			// Row and facing are packed into one signed value, positive when mirrored and negative
			// otherwise. A change in either restarts the frame index below; at row 0 the sign
			// carries no difference.
			var oldIndexY = Mirrored ? IndexY : -IndexY;
			// 左右状態は0、ボムモーション
			if (OnAction > 0)
			{
				IndexY = 2;
				// Advances one slot every 8 frames. With the doubled textures, each attack image
				// lasts 16 frames.
				IndexX = IndexX + 0.125f;
				OnAction -= 1;
			}
			else if (Vx < -0.05)
			{
				Mirrored = true;
				IndexY = 1;
				if (Vx < -1f)
				{
					if (IndexX < 3)
						IndexX = IndexX + 0.25f;
				}
				else if (Vx < -0.5f)
					IndexX = 1;
				else
					IndexX = 0;
			}
			else if (Vx > 0.05)
			{
				Mirrored = false;
				IndexY = 1;
				if (Vx > 1f)
				{
					if (IndexX < 3)
						IndexX = IndexX + 0.25f;
				}
				else if (Vx > 0.5f)
					IndexX = 1;
				else
					IndexX = 0;
			}
			else
			{
				Mirrored = false;
				IndexY = 0;
				// Cycles through frames 0–3 and holds each for 8 ticks. For example, TimeMain = 20
				// gives 20 % 32 = 20, and 20 / 8 gives frame 2.
				IndexX = (TimeMain % (8 * 4)) / 8;
			}

			//以前の状態と異なる場合インデックスリセット
			if (oldIndexY != (Mirrored ? IndexY : -IndexY))
				IndexX = 0;
			//インデックスの補正
			if (IndexX > 3)
				IndexX = 3;


			TxtureObject = TxtureObjects[IndexY, (int)IndexX];
			

		}

		public override void GiveEndEffect()
		{
			new Background2DRemover(StageData);
			Background3D.WarpEnabled = false;
			// Keeps the boss alive for 150 more frames, counted from now, for the exit effect.
			LifeTime = Time + 2 * 75;
			Region = 0;
			StageData.SoundPlay("se_tan01.wav");
			new EndBoss_Touhou02(StageData, OriginalPosition, Color.Red, Color.Yellow);
		}


		void Ctrl3()
		{
			//通常
			if (!OnSpell)
			{
				Armon = 0.6f;
				if (Time == 1)
				{
					new Background2DRemover(StageData);
					DestPoint = new Point(BoundRect.Width / 2, 120);
				}
				else if (Time > 2 * 60 && Time < 100 * 13)
					RandomMove(94, 2, new Rectangle((BoundRect.Width / 2) - 10 * 2, 100, 20 * 2, 40));
				if (Time < 100 * 8)
				{
					// Before 800 frames the boss fires on every 94th frame. Boss_YukaShoot02
					// starts after 120 frames, and Boss_YukaShoot02A joins after 500. OnAction
					// takes the shot's LifeTime, so the attack pose lasts as long as the shot.
					if (Time % 94 == 40)
					{
                        if (Time > 2 * 60)
                            OnAction = new Boss_YukaShoot02(StageData).LifeTime;
                        if (Time > 500)
                            new Boss_YukaShoot02A(StageData);
					}
				}
				else if (Time < 100 * 13)
				{
					// From 800 to 1300 frames, normal and mirrored shots alternate every 94
					// frames, at offsets 40 and 134 of a 188-frame cycle.
					if (Time % 188 == 40)
					{
						OnAction = new Boss_YukaShoot02B(StageData).LifeTime;
					}
					else if (Time % 188 == 94 + 40)
					{
						OnAction = new Boss_YukaShoot02B(StageData) { Mirrored = true }.LifeTime;
					}
				}
				else
				{
					// After 1300 frames the rate doubles, with a normal shot at offset 40 and a
					// mirrored one at offset 7 of each 47 frames.
					if (Time % 47 == 40)
					{
						OnAction = new Boss_YukaShoot02B(StageData).LifeTime;
					}
					else if (Time % 47 == 7)
					{
						OnAction = new Boss_YukaShoot02B(StageData) { Mirrored = true }.LifeTime;
					}
				}
			}

			//スペル
			else
			{
				// Time was reset to 0 when the spell began, so Time == 1 is the spell's first
				// frame. This frame clears bullets and sets up backgrounds, title, portrait and
				// position.
				if (Time == 1)
				{
					Armon = 0.8f;
					StageData.SoundPlay("se_cat00.wav");
					new BulletRemover2(StageData, OriginalPosition);
					var back = new BackgroundMove(StageData, "Background_Sunflower02");
					back.DirectionDegree = 270;
					var back2 = new BackgroundRotate(StageData, "Background_Sunflower");
					back2.Scale = 2;
					back2.Active = true;
					new BulletTitle(StageData, "撒花「向日葵天降」");
					new SpellCardAttack(StageData);
					var pic = new FullPic(StageData, "FaceYuka_ct");
					pic.Mirrored = true;
					DestPoint = new Point(BoundRect.Width / 2, 150);
					Velocity = 4;
				}
				else if (Time == UnmatchedTime)
				{
					new SpellCard02_02(StageData);
				}
				else if (Time > UnmatchedTime + 50)
				{
					//ランダムにふわふわしましょう
					MoveUpDown();
				}
			}
		}
		void Ctrl2()
		{
			//通常
			if (!OnSpell)
			{
				Armon = 0.2f;
				if (Time == 1)
				{
					new Background2DRemover(StageData);
					DestPoint = new Point(BoundRect.Width / 2, 120);
				}
				else if (Time > 2 * 60)//このタイミングから開始
				{
					//ランダムにふわふわしましょう
					RandomMove1(374, 3);
				}
				//通常攻撃タイミングコントロール
				if (Time > 2 * 60)//このタイミングから開始
				{
					// The cycle is 374 frames, counted from frame 120. At offset 1, two shots
					// start 10 apart and live 240 frames. Above Easy the right shot turns 180
					// degrees. Shoot03 follows at offset 140, at offset 180 above Easy, and at
					// offset 220.
					if ((Time - 120) % 374 == 1)
					{
						var shoot = new Boss_YukaShoot02B(StageData, new PointF(OriginalPosition.X - 10, OriginalPosition.Y));
						shoot.LifeTime = 4 * 60;
						var shoot2 = new Boss_YukaShoot02B(StageData, new PointF(OriginalPosition.X + 10, OriginalPosition.Y));
						shoot2.LifeTime = 4 * 60;
						if (Difficulty > DifficultLevel.Easy)
							shoot2.DirectionDegree = shoot2.DirectionDegree + 180;
					}
					else if ((Time - 120) % 374 == 2 * 60 + 20)
					{
						OnAction = new Boss_YukaShoot03(StageData).LifeTime;
					}
					else if ((Time - 120) % 374 == 3 * 60)
					{
						if (Difficulty > DifficultLevel.Easy)
							OnAction = new Boss_YukaShoot03(StageData).LifeTime;
					}
					else if ((Time - 120) % 374 == 3 * 60 + 40)
					{
						if (Difficulty >= DifficultLevel.Easy)
							OnAction = new Boss_YukaShoot03(StageData).LifeTime;
					}
				}
			}
			//スペル
			else
			{
				if (Time == 1)
				{
					Armon = 0.8f;
					StageData.SoundPlay("se_cat00.wav");
					new BulletRemover2(StageData, OriginalPosition);
					var back = new BackgroundMove(StageData, "Background_Sunflower02");
					back.DirectionDegree = 270;
					var back2 = new BackgroundRotate(StageData, "Background_Sunflower");
					back2.Scale = 2;
					back2.Active = true;
					new SpellCardAttack(StageData);
					new BulletTitle(StageData, "爆破「向日葵炸弹」");
					var pic = new FullPic(StageData, "FaceYuka_ct");
					pic.Mirrored = true;
					DestPoint = new Point(BoundRect.Width / 2, 180);
					Velocity = 4;
				}
				else if (Time == UnmatchedTime)
				{
					new SpellCard02_03(StageData);
				}
			}
		}
		void Ctrl1()
		{
			if (!OnSpell)
			{
				if (Time == 1)
				{
					new Background2DRemover(StageData);
					DestPoint = new Point(BoundRect.Width / 2, 180);
				}
				else
				{
					//ランダムにふわふわしましょう
					RandomMove1(150, 4);
				}
				// This phase starts its own spell at frame 150 without resetting Time. The spell
				// setup therefore keys on 151, and the 3000-frame SpellTime counts from the start
				// of the phase.
				if (Time == 150)
				{
					OnSpell = true;
					SpellTime = 50 * 60;
				}
			}
			//スペル開始
			else
			{
				if (Time == 151)
				{
					Armon = 0;
					StageData.SoundPlay("se_cat00.wav");
					new BulletRemover2(StageData, OriginalPosition);
					var back = new BackgroundMove(StageData, "Background_Sunflower02");
					back.DirectionDegree = 270;
					new SpellCardAttack(StageData);
					var back2 = new BackgroundRotate(StageData, "Background_Sunflower");
					back2.Scale = 2;
					back2.Active = true;
					new BulletTitle(StageData, "星降「向日葵流星」");
					var pic = new FullPic(StageData, "FaceYuka_ct");
					pic.Mirrored = true;
					// Moves quickly to the top-right corner.
					DestPoint = new Point(BoundRect.Width - 50, 50);
					Velocity = 7;
				}
				else if (Time == 180 && Difficulty > DifficultLevel.Easy)
				{
					var title = new BulletTitle(StageData, "恋符「Master Spark」");
					// Above Easy, a second title is placed at the right edge just under the first.
					title.DestPoint = new PointF(BoundRect.Width - 10, 52);
				}
				else if (Time == 200)
				{
					// Both spell cards run together above Easy.
					new SpellCard02_04(StageData);
					if (Difficulty > DifficultLevel.Easy)
						new SpellCard02_05(StageData);
				}
			}
		}

		public override void GiveItems()
		{
			// Scatters 15 power items and 20 score items, each offset on both axes by
			// Ran.Next(-49, 50) from the boss.
			for (int i = 0; i < 15; i++)
			{
				var p = new PointF(OriginalPosition.X + Ran.Next(-49, 50), OriginalPosition.Y + Ran.Next(-49, 50));
				new PowerItem_Touhou(StageData, p);
			}
			for (int i = 0; i < 20; i++)
			{
				var p = new PointF(OriginalPosition.X + Ran.Next(-49, 50), OriginalPosition.Y + Ran.Next(-49, 50));
				new ScoreItem_Touhou(StageData, p);
			}
		}
	}
}
