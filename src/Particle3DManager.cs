using System;
using System.Collections.Generic;
using System.Drawing;
using SlimDX;
using SlimDX.Direct3D9;

namespace Shooting
{
    /// <summary>
    /// 前景の3D粒子: drawn over the bullets, with a camera that looks down on the play field so
    /// that at Depth 0 one unit is one field pixel (X right, Y down, Depth toward the viewer).
    /// </summary>
    public class Particle3DManager
    {
        public List<BaseParticle3D> ParticleList { get; private set; }

        private StageDataPackage StageData;
        private Light light;

        public Particle3DManager(StageDataPackage StageData)
        {
            this.StageData = StageData;
            ParticleList = new List<BaseParticle3D>();
            // The particles have no normals: only the ambient part of this light reaches them.
            light = new Light();
            light.Type = LightType.Directional;
            light.Diffuse = Color.White;
            light.Ambient = Color.White;
            light.Direction = new Vector3(0, 0, -1);
        }

        public void Ctrl()
        {
            StageDataPackage.Run(ParticleList, false);
        }

        public void Show()
        {
            Device device = StageData.DeviceMain;
            Rectangle r = StageData.BoundRect;
            device.SetRenderState(RenderState.ZEnable, false);
            device.SetRenderState(RenderState.FogEnable, false);
            device.SetRenderState(RenderState.CullMode, Cull.None);
            device.SetRenderState(RenderState.AlphaBlendEnable, true);
            device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
            device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
            device.SetTextureStageState(0, TextureStage.AlphaArg1, TextureArgument.Texture);
            device.SetTextureStageState(0, TextureStage.AlphaOperation, TextureOperation.Modulate);
            device.SetTextureStageState(0, TextureStage.AlphaArg2, TextureArgument.Diffuse);
            // Half the field's height above its centre with a 90° view: the field fills the view
            // at Depth 0. The up vector -Y keeps field Y pointing down the screen.
            Vector3 centre = new Vector3(r.Width / 2f, r.Height / 2f, 0);
            device.SetTransform(TransformState.View, Matrix.LookAtLH(new Vector3(centre.X, centre.Y, r.Height / 2f), centre, new Vector3(0, -1, 0)));
            device.SetTransform(TransformState.Projection, Matrix.PerspectiveFovLH((float)Math.PI / 2, (float)r.Width / r.Height, 1, 10000));
            device.SetLight(0, light);
            device.SetRenderState(RenderState.Lighting, true);
            device.EnableLight(0, true);
            // Back to front, as the depth test is off.
            ParticleList.Sort(new CompareDepth());
            ParticleList.ForEach(x => x.Show());
        }
    }
}
