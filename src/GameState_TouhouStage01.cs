/*
 * Scripts the first stage as a timeline keyed on TimeMain. Each call to Drama walks one if-else
 * chain, so at most one branch runs per tick. Single events match an exact tick, while waves match
 * a window and pace their spawns by the offset from the window start, taken modulo a period.
 * TimeEvent holds the start ticks, and with these values the windows do not overlap. The chain
 * brings in the mid-boss BossElf01 and then Boss_Milk, switches the background warp on and off
 * around them, and starts the dialogue after Boss_Milk appears.
 */
using System;
using System.Drawing;

using SlimDX;
using SlimDX.Direct3D9;

namespace Shooting
{
	class GameState_TouhouStage01:BaseStage, IGameState
	{
		/// <summary>
		/// When this is larger than TimeMain at tick 1, TimeMain jumps forward to it and the
		/// earlier events are passed over. At 0 nothing changes.
		/// </summary>
		int testStartTime = 0;
		#region 構築・廃棄
		public GameState_TouhouStage01(GlobalDataPackage GlobalData):base(GlobalData)
		{
			StageName = "St1";
		}
		#endregion
		#region 中盤
		public override void Drama()
		{
			// Declared inside Drama, so it is rebuilt on every call. Each branch below measures
			// from these start ticks.
			int[]	TimeEvent = {110, 470, 860, 1235, 1630, 2000, 2380, 2760, 3110, 4600, 4970, 5350, 5720, 6200};
			if(TimeMain==1)	//0
			{
				new TransitionIn(StageData);
				Background3D.Envi = new Environment01(StageData);
				new BackgroundGroup01(StageData);
				
				// The music title is created at the bottom right, but its OriginalPosition is then
				// set 100 pixels below the field.
				BulletTitle tmpBT = new BulletTitle(StageData, "春色小路 ～ ｔhe Colorful Alley", new Point(BoundRect.Width,BoundRect.Height-30));
				tmpBT.OriginalPosition = new PointF(BoundRect.Width, BoundRect.Height+100);
				tmpBT.Scale = 0.5f;
				
				BackgroundTransitionIn tmpBTI = new BackgroundTransitionIn(StageData);
				tmpBTI.TransparentValue=230;
				// The background fade starts at TimeEvent[1] = 470 and ends 255 ticks later, at 725.
				tmpBTI.Delay = TimeEvent[1];
				tmpBTI.LifeTime = TimeEvent[1]+255;
				
				
				// This follows the tick-1 setup, so the background, title and fade are already
				// created before TimeMain jumps.
				if(testStartTime>TimeMain){TimeMain=testStartTime;}
				
				TextTwinkle tmpTexT = new TextTwinkle(StageData, StageData.Difficulty.ToString(), new PointF(BoundRect.X + BoundRect.Width/2, BoundRect.Y+16));
				tmpTexT.TwinkleColor = System.Drawing.Color.Gray;
				tmpTexT.Circle = 10;
				tmpTexT.LifeTime = 150;
			}
			else if(TimeMain==30)
			{
				// Three markers at y 130: one centred, and two at -168 and +158 from the centre.
				new TextTwinkle(StageData, "ItemGetBorderLine", new PointF(BoundRect.X + BoundRect.Width/2, BoundRect.Y+130)).TwinkleColor = System.Drawing.Color.OrangeRed;
				new TextTwinkle(StageData, "ItemGetBorderLine01", new PointF(BoundRect.X + BoundRect.Width/2-168, BoundRect.Y+130)).TwinkleColor = System.Drawing.Color.OrangeRed;
				new TextTwinkle(StageData, "ItemGetBorderLine01", new PointF(BoundRect.X + BoundRect.Width/2+158, BoundRect.Y+130)).TwinkleColor = System.Drawing.Color.OrangeRed;
			}
			else if(TimeEvent[ 0] <= TimeMain && TimeMain < TimeEvent[ 0]+280)
			{
				// A 44-tick cycle: a left enemy at 0, a right enemy at 22, over a 280-tick window,
				// so i runs 0..6. For example, at TimeEvent[0]+88, i=2 spawns at x=60 with speed 3.2.
				int i = (TimeMain-TimeEvent[ 0])/44;
				if((TimeMain-TimeEvent[ 0])%44==0)
				{
					new EnemyPlane_TouhouSmall01(StageData, "EnemyA0", new PointF(  30*i,-5), 3+0.1f*i, Math.PI/2, 0);
				}
				else if((TimeMain-TimeEvent[ 0])%44==22)
				{
					new EnemyPlane_TouhouSmall01(StageData, "EnemyA1", new PointF(BoundRect.Width- 30*(i+1),-5), 3+0.1f*(i+1), Math.PI/2, 1);
				}
			}
			else if(TimeEvent[ 1] <= TimeMain && TimeMain < TimeEvent[ 1]+280)
			{
				// Uses the same 44-tick pattern as the first wave, but spawns fan out from the
				// centre: the left one at Width/2-22i and the right one at Width/2+22(i+1).
				int i = (TimeMain-TimeEvent[ 1])/44;
				if((TimeMain-TimeEvent[ 1])%44==0)
				{
					new EnemyPlane_TouhouSmall01(StageData, "EnemyA2", new PointF(BoundRect.Width/2-22*(i+0),-5), 3+0.1f*i, Math.PI/2, 2);
				}
				else if((TimeMain-TimeEvent[ 1])%44==22)
				{
					new EnemyPlane_TouhouSmall01(StageData, "EnemyA3", new PointF(BoundRect.Width/2+22*(i+1),-5), 3+0.1f*(i+1), Math.PI/2, 3);
				}
			}
			else if(TimeEvent[ 2] <= TimeMain && TimeMain < TimeEvent[ 2]+185)
			{
				// A 22-tick cycle over 185 ticks. Left spawns at offsets 0..176 give i from 0 to
				// 8, right spawns at 11..165 give i from 0 to 7, and speed rises by 0.2 per step.
				int i = (TimeMain-TimeEvent[ 2])/22;
				if((TimeMain-TimeEvent[ 2])%22==0)
				{
					new EnemyPlane_TouhouSmall01(StageData, "EnemyA3", new PointF(BoundRect.Width/2-22*(i+0),-5), 3+0.2f*i, Math.PI/2, 3);
				}
				else if((TimeMain-TimeEvent[ 2])%22==11)
				{
					new EnemyPlane_TouhouSmall01(StageData, "EnemyA2", new PointF(BoundRect.Width/2+22*(i+1),-5), 3+0.2f*(i+1), Math.PI/2, 2);
				}
			}
			else if(TimeEvent[ 2]+220 == TimeMain)
			{
				// A row of seven enemies 44 apart, from Width/2-132 to Width/2+132.
				for(int i=0;i<7;i++)
				{
					new EnemyPlane_TouhouSmall01(StageData, "EnemyA1", new PointF(BoundRect.Width/2- 132+i* 44,-10), 3, Math.PI/2, 1);
				}
			}
			else if(TimeMain == TimeEvent[ 3])
			{
				new StageTitle3D(StageData, "StageTitle01");
				new StageTitlePetal2(StageData);
			}
			else if(TimeMain == TimeEvent[ 3] + 80)
			{
				StageTitle tmpST = new StageTitle(StageData, "StageTitle01");
				tmpST.ColorValue = Color.Black;
				tmpST.MaxTransparent=180;
			}
			else if(TimeEvent[ 4] == TimeMain)
			{
				for(int i=0;i<8;i++)
				{
					// x runs 0, -40 … -280, so the eight are lined up at and beyond the left edge,
					// all moving with direction 0.
					int x = -i*40;
					new EnemyPlane_TouhouSmall(StageData, "EnemyA0", new PointF(x,50), 3.5f, 0, 0);
				}
			}
			else if(TimeEvent[ 4] + 120 == TimeMain)
			{
				for(int i=0;i<8;i++)
				{
					int x = -i*40;
					new EnemyPlane_TouhouSmall(StageData, "EnemyA1", new PointF(BoundRect.Width- x,100), 3.5f, -Math.PI, 1);
				}
			}
			else if(TimeEvent[ 5] <= TimeMain && TimeMain < TimeEvent[ 5] +150)
			{
				// The 300-tick window is split in half. The first half sends a big enemy on the
				// right and small ones every 25 ticks on the left half; the second half reverses
				// the sides. The modulo is still measured from TimeEvent[5], so the 25-tick beat
				// carries across the split.
				if(TimeMain == TimeEvent[ 5])	{new EnemyPlane_TouhouBig01(StageData, "EnemyA8", new PointF(BoundRect.Width-100,-5), 2.5f+(float)Ran.NextDouble(), Math.PI/2, 1);}
				if((TimeMain-TimeEvent[ 5])%25==0)	{new EnemyPlane_TouhouSmall02(StageData, "EnemyA0", new PointF(Ran.Next(50, BoundRect.Width/2),-5), 2.5f+(float)Ran.NextDouble(), Math.PI/2, 0);}
			}
			else if(TimeEvent[ 5]+150 <= TimeMain && TimeMain < TimeEvent[ 5] +300)
			{
				if(TimeMain == TimeEvent[ 5]+150)	{new EnemyPlane_TouhouBig01(StageData, "EnemyA8", new PointF(100,-5), 2.5f+(float)Ran.NextDouble(), Math.PI/2, 0);}
				if((TimeMain-TimeEvent[ 5])%25==0)	{new EnemyPlane_TouhouSmall02(StageData, "EnemyA1", new PointF(Ran.Next(BoundRect.Width/2, BoundRect.Width-50),-5), 2.5f+(float)Ran.NextDouble(), Math.PI/2, 1);}
			}
			else if(TimeEvent[ 6]-25 <= TimeMain && TimeMain <= TimeEvent[ 6]-25 +250)
			{
				// The window opens 25 ticks early and includes its end. Offsets 0..250 therefore
				// give six of the first kind (every 50) and five of the second (25, 75 … 225).
				if((TimeMain-TimeEvent[ 6]+25)%50==0)	{new EnemyPlane_TouhouSmall03(StageData, "EnemyA0", new PointF(Ran.Next(50, BoundRect.Width/2),-5), 2.5f+(float)Ran.NextDouble(), Math.PI/2, 0);}
				else if((TimeMain-TimeEvent[ 6]+25)%50==25){new EnemyPlane_TouhouSmall02(StageData, "EnemyA1", new PointF(Ran.Next(BoundRect.Width/2, BoundRect.Width-50),-5), 2.5f+(float)Ran.NextDouble(), Math.PI/2, 1);}
			}
			else if(TimeEvent[ 7]-25 <= TimeMain && TimeMain <= TimeEvent[ 7]-25 +250)
			{
				if((TimeMain-TimeEvent[ 7]+25)%50==0)	{new EnemyPlane_TouhouSmall03(StageData, "EnemyA1", new PointF(Ran.Next(BoundRect.Width/2, BoundRect.Width-50),-5), 2.5f+(float)Ran.NextDouble(), Math.PI/2, 1);}
				else if((TimeMain-TimeEvent[ 7]+25)%50==25){new EnemyPlane_TouhouSmall02(StageData, "EnemyA0", new PointF(Ran.Next(50, BoundRect.Width/2),-5), 2.5f+(float)Ran.NextDouble(), Math.PI/2, 0);}
			}
			else if(TimeEvent[ 8]-40 == TimeMain)
			{
				// Clears bullets, brings in the mid-boss with a fire emitter and magic circle, and
				// switches on the warp that the Boss_Milk entry switches off.
				StageData.RemoveBullets();
				new BossElf01(StageData);
				new EmitterBossFire(StageData, Boss.OriginalPosition, Color.Yellow);
				MagicCircle tmpMCFC = new MagicCircle(StageData, "MagicCircleSix");
				tmpMCFC.Scale = 1.5f;
				Background3D.WarpEnabled = true;
				Background3D.WarpColorKey = 2;
			}
			else if(TimeEvent[ 8] + 760 <= TimeMain && TimeMain<=TimeEvent[ 8]+1300)
			{
				// Filler enemies come only while no boss is present. The phase is
				// TimeMain-TimeEvent[8]+760, so with these values a pair comes whenever
				// TimeMain-2350 is a multiple of 60, first at 3910.
				if(Boss==null)
				{
					if((TimeMain-TimeEvent[ 8]+760)%60==0)
					{
						new EnemyPlane_TouhouSmall03(StageData, "EnemyA0", new PointF(Ran.Next(50, BoundRect.Width/2),-5), 2.5f+(float)Ran.NextDouble(), Math.PI/2, 0);
						new EnemyPlane_TouhouSmall03(StageData, "EnemyA1", new PointF(Ran.Next(BoundRect.Width/2, BoundRect.Width-50),-5), 2.5f+(float)Ran.NextDouble(), Math.PI/2, 1);
					}
				}
			}
			else if(TimeEvent[ 9]-25 <= TimeMain && TimeMain < TimeEvent[ 9] +250)
			{
				// The big enemy comes on the exact event tick. Small ones come every 25 ticks
				// starting 25 ticks early, 11 in all (offsets 0..250).
				if(TimeMain == TimeEvent[ 9]){new EnemyPlane_TouhouBig01(StageData, "EnemyA8", new PointF(BoundRect.Width-100,-5), 2.5f+(float)Ran.NextDouble(), Math.PI/2, 1);}
				if((TimeMain-TimeEvent[ 9]+25)%25==0)
				{
					EnemyPlane_TouhouSmall04 tmpEPTS04 = new EnemyPlane_TouhouSmall04(StageData, "EnemyA0", new PointF(-5,150), 2.5f, -Math.PI/8, 0);
					// Below Lunatic, only the ones at offsets 0, 125 and 250 keep shooting.
					if((TimeMain-TimeEvent[ 9]+25)%125!=0 && StageData.Difficulty!=DifficultLevel.Lunatic){tmpEPTS04.ShootEnabled=false;}
				}
			}
			else if(TimeEvent[10]-25 <= TimeMain && TimeMain < TimeEvent[10] +250)
			{
				if(TimeMain == TimeEvent[10]){new EnemyPlane_TouhouBig01(StageData, "EnemyA8", new PointF(100,-5), 2.5f+(float)Ran.NextDouble(), Math.PI/2, 0);}
				if((TimeMain-TimeEvent[10]+25)%25==0)
				{
					EnemyPlane_TouhouSmall04 tmpEPTS04 = new EnemyPlane_TouhouSmall04(StageData, "EnemyA1", new PointF(BoundRect.Width+5,150), 2.5f, Math.PI+Math.PI/8, 1);
					if((TimeMain-TimeEvent[10]+25)%125!=0 && StageData.Difficulty!=DifficultLevel.Lunatic){tmpEPTS04.ShootEnabled=false;}
				}
			}
			else if(TimeEvent[11]-25 <= TimeMain && TimeMain < TimeEvent[11] +250)
			{
				if(TimeMain == TimeEvent[11]){new EnemyPlane_TouhouBig01(StageData, "EnemyA8", new PointF(BoundRect.Width-100,-5), 2.5f+(float)Ran.NextDouble(), Math.PI/2, 1);}
				if((TimeMain-TimeEvent[11]+25)%25==0)
				{
					EnemyPlane_TouhouSmall04 tmpEPTS04 = new EnemyPlane_TouhouSmall04(StageData, "EnemyA0", new PointF(-5,150), 2.5f, -Math.PI/8, 0);
					if((TimeMain-TimeEvent[11]+25)%125!=0 && StageData.Difficulty!=DifficultLevel.Lunatic){tmpEPTS04.ShootEnabled=false;}
				}
			}
			else if(TimeEvent[12]-25 <= TimeMain && TimeMain < TimeEvent[12] +250)
			{
				if(TimeMain == TimeEvent[12]){new EnemyPlane_TouhouBig01(StageData, "EnemyA8", new PointF(100,-5), 2.5f+(float)Ran.NextDouble(), Math.PI/2, 0);}
				if((TimeMain-TimeEvent[12]+25)%25==0)
				{
					EnemyPlane_TouhouSmall04 tmpEPTS04 = new EnemyPlane_TouhouSmall04(StageData, "EnemyA1", new PointF(BoundRect.Width+5,150), 2.5f, Math.PI+Math.PI/8, 1);
					if((TimeMain-TimeEvent[12]+25)%125!=0 && StageData.Difficulty!=DifficultLevel.Lunatic){tmpEPTS04.ShootEnabled=false;}
				}
			}
			else if(TimeEvent[13] == TimeMain)
			{
				StageData.RemoveBullets();
				new Boss_Milk(StageData);
				Background3D.WarpEnabled = false;
				Background3D.WarpColorKey = 0;
			}
			else if(TimeEvent[13] + 80 == TimeMain)
			{
				// Which dialogue starts depends on whether the player's plane is MyPlane_Aya.
				if(MyPlane is MyPlane_Aya){new Story_TouhouStage01_01(StageData);}
				else {new Story_TouhouStage01_01A(StageData);}
			}
		}
		#endregion
		#region リフレクション
		public override void BGM_ON()
		{
			GlobalData.BGM_Play(@".\BGM\春色小路 ～ ｔhe Colorful Alley.wav");
		}
		#endregion
	}
}
