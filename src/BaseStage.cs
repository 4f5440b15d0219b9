/*
 * Runs one stage as a game state over its own StageDataPackage. Init must come before Ctrl, since
 * it creates the player's plane and the score display that Ctrl updates. Each Ctrl checks for a
 * new ESC press, advances TimeMain, lets the subclass's Drama act for that frame, updates all
 * objects through StageData, then copies the score to the HUD. Show only draws what StageData
 * holds.
 */
using System;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// ステージの基本クラス：台本(Drama)を毎フレーム進め、自機とHUDを持つ。
    /// </summary>
    public class BaseStage : IGameState
    {
        #region 属性组
        public GlobalDataPackage GlobalData { get; private set; }
        public StageDataPackage StageData { get; private set; }
        public string StageName
        {
            get { return StageData.StageName; }
            set { StageData.StageName = value; }
        }
        public int TimeMain
        {
            get { return StageData.TimeMain; }
            set { StageData.TimeMain = value; }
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
        public Rectangle BoundRect
        {
            get { return StageData.BoundRect; }
        }
        public Random Ran
        {
            get { return StageData.Ran; }
        }
        public BaseBossTouhou Boss
        {
            get { return StageData.Boss; }
        }
        public MyPlane MyPlane
        {
            get { return StageData.MyPlane; }
        }
        #endregion

        private BaseNum ScoreNum;
        /// <summary>
        /// Starts true, so an ESC already held when the stage begins is not taken as a press; only
        /// a change from released to pressed pauses.
        /// </summary>
        private bool LastESC = true;

        public BaseStage(GlobalDataPackage GlobalData)
        {
            this.GlobalData = GlobalData;
            StageData = new StageDataPackage(GlobalData);
        }

        /// <summary>
        /// Creates the chosen plane, with what it carries from the stage before, the HUD, and starts the music.
        /// </summary>
        public virtual void Init()
        {
            // Any name other than MyPlane_Aya gives the default plane.
            MyPlane plane = GlobalData.PlaneName == "MyPlane_Aya" ? new MyPlane_Aya(StageData) : new MyPlane(StageData);
            MyPlane last = GlobalData.LastPlane;
            // LastPlane is null on a first stage, so the new plane keeps its own starting values.
            if (last != null)
            {
                plane.Score = last.Score;
                plane.Life = last.Life;
                plane.Spell = last.Spell;
                plane.Power = last.Power;
            }
            StageData.MyPlane = plane;

            // The HUD column sits 24 units right of the play field; the HP line instead sits
            // inside the field's top-left corner.
            int x = BoundRect.Right + 24;
            ScoreNum = new BaseNum(StageData, new PointF(x, 40)) { Count = 9 };
            StageData.InterfaceList.Add(ScoreNum);
            StageData.InterfaceList.Add(new Life_Line(StageData, "Myplane", new PointF(x, 80)));
            StageData.InterfaceList.Add(new MySpell_Line(StageData, "595-1", new PointF(x, 110)));
            StageData.InterfaceList.Add(new InterfaceDifficulty(StageData, new PointF(x + 60, 160)));
            StageData.InterfaceList.Add(new HP_Line(StageData, "HP_Line", new PointF(BoundRect.X + 8, BoundRect.Y + 4)));
            StageData.InterfaceList.Add(new SpellClock(StageData));

            BGM_ON();
        }

        /// <summary>
        /// ステージの台本。TimeMainが1の時が最初のフレーム。
        /// </summary>
        public virtual void Drama()
        {
        }

        /// <summary>
        /// Empty here; Init calls it last, so a stage subclass starts its music by overriding it.
        /// </summary>
        public virtual void BGM_ON()
        {
        }

        public void Ctrl()
        {
            if (KClass.Key_ESC && !LastESC)
            {
                // The switch is only recorded in StateSwitchData, with this stage's data as
                // SDPswitch; the rest of this frame still runs.
                StageData.StateSwitchData = new StateSwitchDataPackage { NextState = "Pause", NeedInit = true, SDPswitch = StageData };
            }
            LastESC = KClass.Key_ESC;

            // Raised before Drama so the script's first frame is 1.
            TimeMain += 1;
            Drama();
            StageData.CtrlAll();
            // Read after CtrlAll, so a score change made during it shows this frame.
            ScoreNum.Num = MyPlane.Score;
        }

        public void Show()
        {
            StageData.ShowAll();
        }
    }
}
