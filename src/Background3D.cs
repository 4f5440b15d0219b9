using System;
using System.Collections.Generic;
using System.Drawing;

namespace Shooting
{
    /// <summary>
    /// 3D背景の層: the environment (camera, fog, light), the scenery pieces in the order they are
    /// drawn, and the background particles. It is drawn first, under every 2D layer.
    /// </summary>
    public class Background3D
    {
        #region 属性组
        public IEnvironment Envi { get; set; }
        /// <summary>
        /// On while a boss fights: the scenery pulses toward the colour of WarpColorKey.
        /// </summary>
        public bool WarpEnabled { get; set; }
        /// <summary>
        /// 0 grey, 1 red, 2 violet.
        /// </summary>
        public int WarpColorKey { get; set; }
        /// <summary>
        /// The 3D pieces, drawn in the order they were added (the depth test is off).
        /// </summary>
        public List<BaseObject> BackgroundList { get; private set; }
        public List<BaseParticle3D> BackgroundParticleList { get; private set; }
        #endregion

        #region 字段组
        private static readonly Color[] WarpColors = { Color.Gray, Color.IndianRed, Color.MediumPurple };
        /// <summary>
        /// 0..60: rises while the warp is on and falls after it, so the tint fades in and out.
        /// </summary>
        private int warpLevel;
        private int warpTime;
        #endregion

        public Background3D(StageDataPackage StageData)
        {
            BackgroundList = new List<BaseObject>();
            BackgroundParticleList = new List<BaseParticle3D>();
        }

        #region 方法组
        public void Ctrl()
        {
            if (Envi != null)
            {
                Envi.Ctrl();
            }
            if (WarpEnabled)
            {
                warpTime++;
                if (warpLevel < 60) warpLevel++;
            }
            else if (warpLevel > 0)
            {
                warpLevel--;
            }
            // A piece or a particle leaves once it is passed (its OutBoundary).
            StageDataPackage.Run(BackgroundList, false);
            StageDataPackage.Run(BackgroundParticleList, false);
        }

        public void Show()
        {
            // Without an environment there is no camera to draw with.
            if (Envi == null)
            {
                return;
            }
            Envi.SetRenderPara();
            BackgroundList.ForEach(x => x.Show());
            // Back to front, as nothing else hides what is behind.
            BackgroundParticleList.Sort(new CompareDepth());
            BackgroundParticleList.ForEach(x => x.Show());
        }

        /// <summary>
        /// Empties the layer before the next stage's background: pieces, particles, environment
        /// and warp.
        /// </summary>
        public void Clear()
        {
            BackgroundList.Clear();
            BackgroundParticleList.Clear();
            Envi = null;
            WarpEnabled = false;
            WarpColorKey = 0;
            warpLevel = 0;
        }

        /// <summary>
        /// color as the warp tints it: a blend toward the key colour that swings with a period
        /// of about 250 frames, as deep as the warp has faded in.
        /// </summary>
        public Color WarpTint(Color color)
        {
            Color key = WarpColors[WarpColorKey % WarpColors.Length];
            float k = warpLevel / 60f * (0.5f + 0.5f * (float)Math.Sin(warpTime / 40.0));
            return Color.FromArgb(
                (int)(color.R + (color.R * key.R / 255 - color.R) * k),
                (int)(color.G + (color.G * key.G / 255 - color.G) * k),
                (int)(color.B + (color.B * key.B / 255 - color.B) * k));
        }
        #endregion
    }
}
