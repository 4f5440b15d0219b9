/*
 * Shows the stage name as a 3D particle a third of the way down the play field, and adds itself to
 * StageData's 3D particle list when it is built. Ctrl stops the turn at frame 40. From 50 frames
 * before its 300-frame life ends, it reverses the fade at a rate of 6 a frame.
 */
using System.Drawing;
using SlimDX;

namespace Shooting
{
    /// <summary>
    /// 3D的关卡名：从侧面翻转到正面，停留后渐隐。StageTitle在80帧后作为它的影子出现。
    /// </summary>
    public class StageTitle3D : BaseParticle3D
    {
        public StageTitle3D(StageDataPackage StageData, string textureName)
            : base(StageData, textureName, new PointF(StageData.BoundRect.Width / 2, StageData.BoundRect.Height / 3), 0, 0)
        {
            StageData.Particle3D.ParticleList.Add(this);
            LifeTime = 300;
            // Starts edge-on about the vertical axis and turns a quarter turn in 40 frames while it fades in.
            RotatingAxis = new Vector3(0, 1, 0);
            Angle = -pi / 2;
            AngularVelocity3D = pi / 2 / 40;
            TransparentValue = 0;
            TransparentVelocity = 7;
        }

        public override void Ctrl()
        {
            base.Ctrl();
            if (Time == 40)
            {
                // Angle is set to exactly 0, so the title faces front whatever rounding the 40
                // steps left behind.
                Angle = 0;
                AngularVelocity3D = 0;
            }
            else if (Time == LifeTime - 50)
            {
                TransparentVelocity = -6;
            }
        }
    }
}
