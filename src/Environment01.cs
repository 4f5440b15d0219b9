using System;
using System.Drawing;
using SlimDX.Direct3D9;
using SlimDX;

namespace Shooting
{
    /// <summary>
    /// Stage 1: a slow flight over a spring lane in a pink haze, with petals drifting in the air.
    /// The pieces of BackgroundGroup01 repeat every 1000 in Y, so the camera loops within Y
    /// 500..1500.
    /// </summary>
    public class Environment01 : BaseObject, IEnvironment
    {
        public Device DeviceMain { get; set; }

        private Light light;
        private Color FogColor;
        private float FogStart, FogEnd;
        public Vector3 CameraPosition;
        public Vector3 CameraTarget;
        public Vector3 CameraDirection;

        /// <summary>
        /// Pitch of the view: atan(-150/200), about -0.64 rad.
        /// </summary>
        public float CameraAngle
        {
            get
            {
                return (float)Math.Atan((CameraTarget.Z - CameraPosition.Z) / (CameraTarget.Y - CameraPosition.Y));
            }
        }

        public Environment01(StageDataPackage StageData)
        {
            this.StageData = StageData;
            DeviceMain = StageData.DeviceMain;

            Velocity = 1.5f;
            CameraPosition = new Vector3(0, 500, 150);
            CameraTarget = new Vector3(0, 700, 0);
            CameraDirection = new Vector3(0, 1, 0);
            FogColor = Color.FromArgb(250, 215, 225);
            FogStart = 0;
            FogEnd = 150;
            light = new Light();
            light.Type = LightType.Directional;
            light.Diffuse = Color.White;
            light.Ambient = Color.White;
            light.Direction = new Vector3(0, 0, -1);
        }

        public override void Ctrl()
        {
            Time++;
            CameraPosition.Y += Velocity;
            CameraTarget.Y += Velocity;
            // Back by one tile period. The petals go back with the camera, so that they keep
            // their place in the view.
            if (CameraPosition.Y > 1500)
            {
                CameraPosition.Y -= 1000;
                CameraTarget.Y -= 1000;
                foreach (BaseParticle3D p in Background3D.BackgroundParticleList)
                {
                    p.OriginalPosition = new PointF(p.OriginalPosition.X, p.OriginalPosition.Y - 1000);
                }
            }
            // Sideways sway of ±30 and a slight roll at twice its rate.
            CameraPosition.X = 30 * (float)Math.Sin(Time / 200f);
            CameraTarget.X = CameraPosition.X;
            CameraDirection = new Vector3(0.03f * (float)Math.Sin(Time / 100f), 1, 0);
            // The haze opens out to 100..480 over the first 165 frames.
            if (FogStart < 100) FogStart++;
            if (FogEnd < 480) FogEnd += 2;

            // A petal every 6 frames, 150..450 ahead of the camera and up to 120 above the lane.
            if (Time % 6 == 0)
            {
                BackgroundParticle3D1 p = new BackgroundParticle3D1(StageData, "Effect-0",
                    new PointF(CameraPosition.X + Ran.Next(-300, 300), CameraPosition.Y + Ran.Next(150, 450)),
                    0.5f, Ran.Next(360) * pi / 180, 120);
                p.Depth = Ran.Next(10, 120);
                p.Scale = Ran.Next(5, 10) / 10f;
                p.Angle = Ran.Next(360) * pi / 180;
                p.AngularVelocity3D = Ran.Next(5, 15) / 100f;
                p.RotatingAxis = new Vector3(Ran.Next(-100, 100), Ran.Next(-100, 100), Ran.Next(-100, 100));
                p.ColorValue = Color.Pink;
            }
        }

        public void SetRenderPara()
        {
            // Clearing to the fog colour makes the empty sky match the far haze.
            DeviceMain.Clear(ClearFlags.Target, FogColor, 0.0f, 0);
            // Depth testing is off, so draw order alone decides what covers what.
            DeviceMain.SetRenderState(RenderState.ZEnable, false);
            DeviceMain.SetRenderState(RenderState.CullMode, Cull.None);
            DeviceMain.SetRenderState(RenderState.AlphaBlendEnable, true);
            DeviceMain.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
            DeviceMain.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
            // Output alpha is the texture alpha times the vertex diffuse alpha.
            DeviceMain.SetTextureStageState(0, TextureStage.AlphaArg1, TextureArgument.Texture);
            DeviceMain.SetTextureStageState(0, TextureStage.AlphaOperation, TextureOperation.Modulate);
            DeviceMain.SetTextureStageState(0, TextureStage.AlphaArg2, TextureArgument.Diffuse);
            DeviceMain.SetTransform(TransformState.View, Matrix.LookAtLH(CameraPosition, CameraTarget, CameraDirection));
            // 90° field of view, square aspect, depth range 1 to 10000.
            DeviceMain.SetTransform(TransformState.Projection, Matrix.PerspectiveFovLH((float)Math.PI / 2, 1, 1, 10000));
            DeviceMain.SetRenderState(RenderState.FogEnable, true);
            DeviceMain.SetRenderState(RenderState.FogTableMode, FogMode.Linear);
            DeviceMain.SetRenderState(RenderState.FogColor, FogColor.ToArgb());
            DeviceMain.SetRenderState(RenderState.FogStart, FogStart);
            DeviceMain.SetRenderState(RenderState.FogEnd, FogEnd);
            DeviceMain.SetLight(0, light);
            DeviceMain.SetRenderState(RenderState.Lighting, true);
            DeviceMain.EnableLight(0, true);
        }
    }
}
