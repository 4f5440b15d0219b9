/*
 * Drives a top-down perspective scene. Ctrl advances a frame counter, moves the camera and its
 * target together along Y, sways them sideways, widens the fog and refreshes a white directional
 * light. SetRenderPara pushes that state to the device. Ctrl must run once before SetRenderPara,
 * since CameraDirection, the up vector, starts as the zero vector.
 */
using System;
using SlimDX.Direct3D9;
using System.Drawing;
using SlimDX;

namespace Shooting{
    /// <summary>
    /// Perspective projection 俯视环境
    /// </summary>
    public class Environment03 : BaseObject, IEnvironment{
        private Light light;

        private Device deviceMain;
        public Device DeviceMain {
            get { return deviceMain; }
            set { this.deviceMain = value; }
        }
        private Color LightColor;

        private Color FogColor;
        private float FogStart, FogEnd;

        public Vector3 CameraPosition;
        public Vector3 CameraTarget;
        public Vector3 CameraDirection;

        /// <summary>
        /// Camera and target always shift by the same amounts, so their difference stays at Y 185,
        /// Z -140, giving atan(-140/185), about -0.65 radians.
        /// </summary>
        public float CameraAngle {
            get {
                return (float)Math.Atan((CameraTarget.Z - CameraPosition.Z) / (CameraTarget.Y - CameraPosition.Y));
            }
        }

        public Environment03(StageDataPackage StageData) {
            this.StageData = StageData;
            this.DeviceMain = StageData.DeviceMain;
            Velocity = 1;
            CameraPosition = new Vector3(0, 500, 140);
            CameraTarget = new Vector3(0, 685, 0);
            FogColor = Color.FromArgb(160, 190, 230);
            FogStart = 20;
            FogEnd = 200;
            light = new Light();
            light.Type = LightType.Directional;
        }

        public override void Ctrl() {
            Time++;
            // From frame 585 the velocity grows by 0.2 each frame, because Accelerate is added
            // below on every call.
            if (Time == 585) {
                Accelerate = 0.2f;
                MaxVelocity = 4.0f;
            }
            Velocity += Accelerate;
            CameraPosition.Y += Velocity;
            CameraTarget.Y += Velocity;
            // Moving both back by 1000 keeps their offset, so the view is unchanged; for example Y
            // 1502 becomes 502.
            if (CameraPosition.Y > 1500) { 
                CameraPosition.Y -= 1000;
                CameraTarget.Y -= 1000;
            }
            // Camera and target share one X, so the sway slides the view sideways without turning
            // it; one cycle takes about 1131 frames.
            CameraPosition.X = 40 * (float)Math.Sin(Time / 180f);
            CameraTarget.X = 40 * (float)Math.Sin(Time / 180f);
            CameraDirection = new Vector3(0.03f * (float)Math.Sin(Time / 90f),1,0);
            // From frame 306, FogStart rises 1 per frame from 20 to its cap of 80 in 60 frames,
            // and FogEnd rises 2 per frame from 200 to 470 in 135.
            if (Time > 305) {
                FogStart++;
                if (FogStart > 80) FogStart = 80;
                FogEnd += 2;
                if (FogEnd > 470) FogEnd = 470;
            }
            LightColor = Color.White;
            light.Diffuse = LightColor;
            light.Ambient = LightColor;
            light.Direction = new Vector3(0f, 0.0f, -1.0f);
        }

        public void SetRenderPara() {
            // Clearing to the fog colour makes the background match fully fogged geometry.
            DeviceMain.Clear(ClearFlags.Target, FogColor, 0.0f, 0);
            //SlimDX.Direct3D9 设定 
            DeviceMain.SetRenderState(RenderState.ZEnable, false);
            DeviceMain.SetRenderState(RenderState.CullMode, true);
            DeviceMain.SetRenderState(RenderState.AlphaBlendEnable, true);
            DeviceMain.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
            DeviceMain.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
            //对所有精灵使用D3DTOP_MODULATE来混合漫反射颜色以及贴图的所有Alpha像素
            DeviceMain.SetTextureStageState(0, TextureStage.AlphaArg1, TextureArgument.Texture);
            DeviceMain.SetTextureStageState(0, TextureStage.AlphaOperation, TextureOperation.Modulate);
            DeviceMain.SetTextureStageState(0, TextureStage.AlphaArg2, TextureArgument.Diffuse);

            //设定相机
            DeviceMain.SetTransform(TransformState.View, Matrix.LookAtLH(CameraPosition, CameraTarget, CameraDirection));
            //投影3D图形
            DeviceMain.SetTransform(TransformState.Projection, Matrix.PerspectiveFovLH((float)Math.PI / 2, 1, 1, 10000));

            //开启雾效果
            DeviceMain.SetRenderState(RenderState.FogEnable, true);
            // Linear table fog leaves geometry clear before FogStart and fully fog-coloured beyond
            // FogEnd.
            DeviceMain.SetRenderState(RenderState.FogTableMode, FogMode.Linear);
            DeviceMain.SetRenderState(RenderState.FogColor, FogColor.ToArgb());
            DeviceMain.SetRenderState(RenderState.FogStart, FogStart); //开始距离
            DeviceMain.SetRenderState(RenderState.FogEnd, FogEnd);   //结束距离

            DeviceMain.SetLight(0, light);//灯光
            DeviceMain.SetRenderState(RenderState.Lighting, true);//灯光
            DeviceMain.EnableLight(0, true);//灯光
        }
    }
}
