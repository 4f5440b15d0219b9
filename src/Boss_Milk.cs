/*
 * Runs a boss fight made of lives, where each life is a normal attack followed by a spell card.
 * Every tick, Ctrl runs the base step and picks Ctrl0, Ctrl1 or Ctrl2 from Life and the
 * difficulty. It then moves toward DestPoint and compares Time and HealthPoint with SpellTime and
 * SpellcardHP to enter the spell or move on to the next life. Ctrl and the sub-routines share
 * Time, OnSpell, SpellTime, DestPoint and Armon, and they set OnAction, which TextureCtrl reads to
 * choose a sprite frame. GiveItems runs when a spell is emptied of health, and GiveEndEffect runs
 * when the last life ends.
 */
using System;
using System.Drawing;
using SlimDX;
using SlimDX.Direct3D9;

namespace Shooting
{
	class Boss_Milk : BaseBossTouhou
	{
		public int TimeStart{get;set;}

		public Boss_Milk(StageDataPackage StageData) : base(StageData)
		{
			// A 3 by 4 frame grid: TextureCtrl uses the row as IndexY (0 idle, 1 sideways, 2
			// action) and the column as the frame IndexX.
			TextureObject[,] TH = new TextureObject[3,4];
			TH[0,0] = TextureObjectDictionary["BossElf04-00"];
			TH[0,1] = TextureObjectDictionary["BossElf04-01"];
			TH[0,2] = TextureObjectDictionary["BossElf04-02"];
			TH[0,3] = TextureObjectDictionary["BossElf04-03"];
			TH[1,0] = TextureObjectDictionary["BossElf04-10"];
			TH[1,1] = TextureObjectDictionary["BossElf04-11"];
			TH[1,2] = TextureObjectDictionary["BossElf04-12"];
			TH[1,3] = TextureObjectDictionary["BossElf04-13"];
			TH[2,0] = TextureObjectDictionary["BossElf04-20"];
			TH[2,1] = TextureObjectDictionary["BossElf04-21"];
			TH[2,2] = TextureObjectDictionary["BossElf04-22"];
			TH[2,3] = TextureObjectDictionary["BossElf04-22"];
			base.TxtureObjects = TH;
			TxtureObject = TxtureObjects[0,0];
			base.OriginalPosition = new PointF(BoundRect.Width/2, -20);
			base.DestPoint = new Point(BoundRect.Width/2, 150);
			base.MaxHP = 10000;
			HealthPoint = MaxHP;
			// Above Normal there are three lives, and Ctrl runs Ctrl2, Ctrl1 and then Ctrl0.
			// Otherwise there are two lives, running Ctrl2 and then Ctrl1.
			Life = (Difficulty>DifficultLevel.Normal) ? 3:2;
			Region = 20;
			Velocity = 3;
			DirectionDegree = 90;
			SpellTime = 1440;
			LifeTime = 100000;
			OnSpell = false;
			SetBossLifeLineTex();
		}
		
		public override void Ctrl()
		{
			base.Ctrl();
			if(OnSpell==false)
			{
				// Cleared at the start of every tick outside a spell. A sub-routine called below
				// may set it again within the same tick.
				Armon=0;
			}
			switch(Life)
			{
				case 3:	Ctrl2();
						break;
				case 2:	if(Difficulty>DifficultLevel.Normal){Ctrl1();}
						else {Ctrl2();}
						break;
				case 1:	if(Difficulty>DifficultLevel.Normal){Ctrl0();}
						else	{Ctrl1();}
						break;
				case 0:	Velocity = 0;
						DestPoint = new Point(Ran.Next(100,BoundRect.Width-100), Ran.Next(70, 200));
						break;
			}
			MoveToPoint(DestPoint);
			if(OnSpell==false)
			{
				// Entering the spell sets HealthPoint to SpellcardHP, whether it was above or
				// below that value. Time is reset so the spell's own timer starts from zero.
				if(HealthPoint<SpellcardHP || Time>SpellTime)
				{
					HealthPoint = SpellcardHP;
					Time = 0;//擬似ライフに
					OnSpell = true;
				}
			}
			else
			{
				// A spell ends by damage or by timeout; only the damage case gives items.
				if(HealthPoint<=0 || Time>SpellTime)
				{
					Life--;
					if(HealthPoint<=0 && Life>=-1)
					{
						GiveItems();
					}
					// While another life remains, bullets are cleared, HP is refilled to MaxHP,
					// and the boss returns to its normal attack at the top centre.
					if(Life>0)
					{
						new BulletRemover2(StageData, OriginalPosition);
						StageData.SoundPlay("se_tan00.wav");
						HealthPoint = MaxHP;
						Time = 0;
						OnSpell = false;//擬似ライフに
						DestPoint = new Point(BoundRect.Width/2, 120);
						Velocity = 4f;
					}
					else if(Life==0)
					{
						// With the last life gone, the boss drifts at 0.5 toward a random point 30
						// to 50 below, and within 30 to either side of, where it was.
						DestPoint = new Point(Ran.Next((int)OriginalPosition.X-30,(int)OriginalPosition.X+30), Ran.Next((int)OriginalPosition.Y+30,(int)OriginalPosition.Y+50));
						Velocity = 0.5f;
						new BulletRemover2(StageData, OriginalPosition);
						HealthPoint = 0;
						GiveEndEffect();
						// Setting Life to -1 keeps both branches above from running again, because
						// later ticks only lower Life further.
						Life=-1;
					}
				}
			}
		}
		public override void TextureCtrl()
		{
			Angle = (float)(Math.PI/2 - Direction);
			// Row and mirroring are packed into one signed number (left 1, right -1, idle 0,
			// action ±2), so a change in either one resets IndexX below.
			int lastType = (Mirrored==true) ? IndexY:-IndexY;
			if(OnAction>0)
			{
				IndexY=2;
				// During an action the frame advances 1/8 per tick, which is one column every 8
				// ticks, until the clamp at 3.
				IndexX+=0.125f;
				OnAction--;
			}
			else
			{
				// Speed bands: above 2, the frame climbs to 2 and then alternates between 2 and 3
				// every 8 ticks. Between 1 and 2 it holds frame 1, and slower speeds show frame 0.
				if(Vx<-0.05f)
				{
					Mirrored=true;
					IndexY = 1;
					if(Vx<-2)
					{
						if(IndexX<2)	{IndexX+=0.125f;}
						else	{IndexX=2+(TimeMain%16)/8;}
					}
					else if(Vx<-1f)
					{
						IndexX=1;
					}
					else
					{
						IndexX=0;
					}
				}
				else if(Vx>0.05f)
				{
					Mirrored=false;
					IndexY = 1;
					if(Vx>2)
					{
						if(IndexX<2)	{IndexX+=0.125f;}
						else	{IndexX=2+(TimeMain%16)/8;}
					}
					else if(Vx>1)
					{
						IndexX=1;
					}
					else
					{
						IndexX=0;
					}
				}
				else	//通常時テクスチャ
				{
					Mirrored=false;
					IndexY=0;
					IndexX=(TimeMain%32)/8;
				}
			}
			if(lastType!=((Mirrored==true) ? IndexY:-IndexY))
			{
				IndexX=0;	//モーションを切り替えた時
			}
			if(IndexX>3)
			{
				IndexX=3;//テクスチャ４分割なので
			}
			TxtureObject = TxtureObjects[IndexY,(int)IndexX];

		}
		public override void GiveEndEffect()
		{
			new EndBoss_Touhou01(StageData, OriginalPosition, System.Drawing.Color.Yellow, System.Drawing.Color.LightYellow);
		}
		#region サブルーチン
		/// <summary>
		/// The final life skips its normal attack, because this method turns OnSpell on directly.
		/// As a result, Ctrl's clamp to SpellcardHP never runs, and the card starts with the MaxHP
		/// refilled at the previous life.
		/// </summary>
		private void Ctrl0()
		{
			if(OnSpell == false)
			{
				if(Time==1)
				{
					SpellTime=2700;
					new Background2DRemover(StageData);
					DestPoint = new Point(BoundRect.Width/2, 120);
				}
				OnSpell = true;
			}
			else
			{
				// Spell setup happens at Time 150, the pattern object appears at 200, and
				// MoveUpDown starts after 250.
				if(Time==150)
				{
					Armon=0.1f;
					StageData.SoundPlay("se_cat00.wav");
					new BulletRemover2(StageData, OriginalPosition);
					BackgroundMove BM = new BackgroundMove(StageData, "card01");
					BM.DirectionDegree = 170;
					BackgroundMove BM2 = new BackgroundMove(StageData, "card01");
					BM2.DirectionDegree = 270;
					BM2.TransparentValue = 128;
					BackgroundSC BSC = new BackgroundSC(StageData, "card00");	//スペルカード背景
					BSC.Active=true;
					new BulletTitle(StageData, "花符「太阳花风暴」");
					new SpellCardAttack(StageData);
					new FullPic(StageData, "face01ct");
					DestPoint = new Point(BoundRect.Width/2, 120);
					Velocity = 4f;
				}
				else if(Time==200)	{new SpellCard01_03(StageData){TimeStart = TimeStart};}
				else if(Time>250)	{MoveUpDown();}
			}
		}
		private void Ctrl1()
		{
			if(OnSpell == false)
			{
				if(Time==1)
				{
					SpellTime = (Difficulty>DifficultLevel.Normal) ? 1400:1800;//3枚組なのでnation比率合わせるために短く
					new Background2DRemover(StageData);
					DestPoint = new Point(BoundRect.Width/2, 120);
					Armon=0.1f;
				}
				else	{RandomMove(182, 70, 2.5f,new Rectangle(100,100,BoundRect.Width-200,50));}
					if(Time%182==120)
					{
						// OnAction gets the shot's LifeTime, so TextureCtrl shows the action row
						// for that many ticks.
						OnAction = new Boss01Shoot01(StageData).LifeTime;
					}
			}
			else
			{
				if(Time==1)
				{
					SpellTime = 1800;
					Armon=0.8f;
					StageData.SoundPlay("se_cat00.wav");
					new BulletRemover2(StageData, OriginalPosition);
					BackgroundMove BM = new BackgroundMove(StageData, "card01");
					BM.DirectionDegree = 170;
					BackgroundMove BM2 = new BackgroundMove(StageData, "card01");
					BM2.DirectionDegree = 270;
					BM2.TransparentValue = 128;
					BackgroundSC BSC = new BackgroundSC(StageData, "card00");	//スペルカード背景
					BSC.Active=true;
					new BulletTitle(StageData, "阳符「阳光辐射」");
					new SpellCardAttack(StageData);
					new FullPic(StageData, "face01ct");
					DestPoint = new Point(BoundRect.Width/2, 180);
					Velocity = 4f;
				}
				else if(Time==UnmatchedTime)	{new SpellCard01_01(StageData) {TimeStart=TimeStart};}
				else if(Time>UnmatchedTime+50)	{MoveUpDown();}	//中で突っ込んでくるのでプレイヤーの近くに行くのは無理。
			}
		}
		private void Ctrl2()
		{
			if(OnSpell == false)
			{
				if(Time==1)
				{
					SpellTime = (Difficulty>DifficultLevel.Normal) ? 1400:1800;//3枚組なのでnation比率合わせるために短く
					new Background2DRemover(StageData);
					DestPoint = new Point(BoundRect.Width/2, 120);
					Armon=0.1f;
				}
				else	{RandomMove(182, 70, 2.5f,new Rectangle(100,100,BoundRect.Width-200,50));}
					// Fires at offset 100 of each 182-tick cycle, while Ctrl1 uses 120.
					if(Time%182==100)
					{
						OnAction = new Boss01Shoot02(StageData).LifeTime;
					}
			}
			else
			{
				if(Time==1)
				{
					SpellTime = (Difficulty>DifficultLevel.Normal) ? 1650:1800;//3枚組なのでnation比率合わせるために短く
					Armon=0.8f;
					StageData.SoundPlay("se_cat00.wav");
					new BulletRemover2(StageData, OriginalPosition);
					BackgroundMove BM = new BackgroundMove(StageData, "card01");
					BM.DirectionDegree = 170;
					BackgroundMove BM2 = new BackgroundMove(StageData, "card01");
					BM2.DirectionDegree = 270;
					BM2.TransparentValue = 128;
					BackgroundSC BSC = new BackgroundSC(StageData, "card00");	//スペルカード背景
					BSC.Active=true;
					new SpellCardAttack(StageData);
					new BulletTitle(StageData, "日符「太阳碎片」");
					new FullPic(StageData, "face01ct");
					DestPoint = new Point(BoundRect.Width/2, 120);
					Velocity = 4f;
				}
				else if(Time==UnmatchedTime)	{new SpellCard01_02(StageData);}
				else if(Time>UnmatchedTime+50)	{MoveUpDown();}	//中で突っ込んでくるのでプレイヤーの近くに行くのは無理。
			}
		}
		#endregion
		public override void GiveItems()
		{
			PointF Position;
			// Scatters 15 power items and 20 score items in a box roughly 100 pixels wide around
			// the boss.
			for(int i=0;i<15;i++)
			{
				Position = new PointF(OriginalPosition.X+Ran.Next(-49,50),OriginalPosition.Y+Ran.Next(-49,50));
				new PowerItem_Touhou(StageData, Position);
			}
			for(int i=0;i<20;i++)
			{
				Position = new PointF(OriginalPosition.X+Ran.Next(-49,50),OriginalPosition.Y+Ran.Next(-49,50));
				new ScoreItem_Touhou(StageData, Position);
			}
		}
	}
}
