/*
 * Scene state for a scrolling 3D stage. Ctrl advances the camera, fog and light each frame, and
 * SetRenderPara pushes that state to the Direct3D device. Before the boss phase, the camera glides
 * along +Y and jumps back 2000 units after passing Y 3500. Once OnBossAttack is set, it keeps
 * climbing without the jump, and beyond Y 4600 its speed swings between -0.2 and 0.2. The fog
 * range widens over time, and the fog colour drifts by TimeMain, first toward green and later
 * toward sky blue.
 */
using System;
using System.Drawing;
using SlimDX.Direct3D9;
using SlimDX;

namespace Shooting
{   
    public class Environment02 : BaseObject,IEnvironment
    {
        public Device DeviceMain { get; set; }

        private Light light;
        private Color LightColor, FogColor;
        private float FogStart, FogEnd;
        public Vector3 CameraPosition;
        public Vector3 CameraTarget;
        public Vector3 CameraDirection;
        
        
        public bool OnBossAttack { get; set; }

        public float CameraAngle
        {
            get
            {
                // Pitch of the view line, computed as the Z drop over the Y run. With the initial
                // camera at (0,2200,150) looking at (0,2400,0), this is atan(-0.75) ≈ -0.64 rad. X
                // does not affect it, because both points share the same X.
                return (float)Math.Atan((CameraTarget.Z - CameraPosition.Z) / (CameraTarget.Y - CameraPosition.Y));
            }
        }

        public Environment02(StageDataPackage StageData)
        {
            this.StageData = StageData;
            DeviceMain = StageData.DeviceMain;

            Velocity = 2.0f;
            CameraPosition = new Vector3(0, 2200, 150);
            CameraTarget = new Vector3(0, 2400, 0);
            FogStart = 0;
            // The fog begins tight at 0..130. Ctrl widens it by 1 and 2 per frame until it reaches
            // 130..510.
            FogEnd = 130;
            LightColor = Color.White;
            light = new Light();
            light.Type = LightType.Directional;
            
        }
        public override void Ctrl()
        {
            Time += 1;
            Velocity += Accelerate;
            // At TimeMain 8000, this sets the boss flag on the environment held by Background3D.
            if (8000 == TimeMain)
            {
                ((Environment02)Background3D.Envi).OnBossAttack = true;            

            }
            if (OnBossAttack == false)
            {
                CameraPosition.Y += Velocity;
                CameraTarget.Y += Velocity;
                // The camera and target move back together, which keeps Y within 1500..3500
                // without changing the view direction.
                if (CameraPosition.Y > 3500)
                {
                    CameraPosition.Y -= 2000;
                    CameraTarget.Y -= 2000;
                }
                // Camera and target share the same ±40 X sway, so the view slides sideways without
                // turning. The up vector leans slightly at twice that frequency.
                CameraPosition.X = 40 * (float)Math.Sin(Time / 180.0f);
                CameraTarget.X = 40 * (float)Math.Sin(Time / 180.0f);
                CameraDirection = new Vector3(0.05f * (float)Math.Sin(Time / 90.0f), 1, 0);
            }
            else
            {
                CameraPosition.Y += Velocity;
                CameraTarget.Y += Velocity;
                CameraPosition.X = 40 * (float)Math.Sin(Time / 180.0f);
                CameraTarget.X = 40 * (float)Math.Sin(Time / 180.0f);
                CameraDirection = new Vector3(0.05f * (float)Math.Sin(Time / 90.0f), 1, 0);
                // Above Y 4600 the camera first slows by 0.001 per frame from speed 2. After that,
                // the acceleration reverses whenever the speed passes ±0.2.
                if (CameraPosition.Y > 4600)
                {
                    MaxVelocity = 0.2f;
                    MinVelocity = -0.2f;
                    if (Velocity >= MaxVelocity)
                    {
                        Accelerate = -0.001f;

                    }
                    else if (Velocity <= MinVelocity)
                    {
                        Accelerate = 0.001f;
                    }

                }
            }
             

            // The break makes this run at most once per call, raising green by one unit per frame
            // up to 90 between TimeMain 1100 and 9000.
            while (TimeMain > 1100 && TimeMain < 9000)
            {
                int r = (FogColor.R < 0) ? FogColor.R + 1 : FogColor.R;
                int g = (FogColor.G < 90) ? FogColor.G + 1 : FogColor.G;
                int b = (FogColor.B < 0) ? FogColor.B + 1 : FogColor.B;
                FogColor = Color.FromArgb(r, g, b);
                break;
            }
            // After 9000, the fog moves toward (70,170,240), with blue rising twice as fast.
            // Starting from (0,90,0), red takes 70 frames and blue takes 120.
            while (TimeMain > 9000)
            {
                int r = (FogColor.R < 70) ? FogColor.R + 1 : FogColor.R;
                int g = (FogColor.G < 170) ? FogColor.G + 1 : FogColor.G;
                int b = (FogColor.B < 240) ? FogColor.B + 2 : FogColor.B;
                FogColor = Color.FromArgb(r, g, b);
                break;
            }

            FogStart++;
            if (FogStart > 130)
            {
                FogStart = 130;
            }
            FogEnd += 2;
            if (FogEnd > 510)
            {
                FogEnd = 510;
            }

            
            light.Diffuse = LightColor;
            light.Ambient = LightColor;
            // A directional light pointing along -Z, refreshed from LightColor every frame.
            light.Direction = new Vector3(0, 0, -1);
        }

        public void SetRenderPara()
        {
            // Clearing to the fog colour makes the empty background match the fog. With depth
            // testing off, draw order alone decides what overlaps what.
            DeviceMain.Clear(ClearFlags.Target, FogColor, 0.0f, 0);
            DeviceMain.SetRenderState(RenderState.ZEnable, false);
            DeviceMain.SetRenderState(RenderState.CullMode, true);
            DeviceMain.SetRenderState(RenderState.AlphaBlendEnable, true);
            // Standard alpha blending, with texture alpha multiplied by vertex diffuse alpha
            // below.
            DeviceMain.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
            DeviceMain.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
            DeviceMain.SetTextureStageState(0, TextureStage.AlphaArg1, TextureArgument.Texture);
            DeviceMain.SetTextureStageState(0, TextureStage.AlphaOperation, TextureOperation.Modulate);
            DeviceMain.SetTextureStageState(0, TextureStage.AlphaArg2, TextureArgument.Diffuse);
            DeviceMain.SetTransform(TransformState.View, Matrix.LookAtLH(CameraPosition, CameraTarget, CameraDirection));
            // 90-degree field of view, square aspect ratio, and clip planes from 1 to 10000.
            DeviceMain.SetTransform(TransformState.Projection, Matrix.PerspectiveFovLH((float)Math.PI / 2, 1, 1, 10000));
            DeviceMain.SetRenderState(RenderState.FogEnable, true);
            // Linear fog between FogStart and FogEnd, using the current values from Ctrl.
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
