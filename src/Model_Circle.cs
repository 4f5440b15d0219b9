/*
 * A textured Direct3D 9 ring. The constructor sizes a vertex buffer, SetupVertex fills it with
 * points on the inner and outer rims, and Draw renders the whole ring as one triangle strip.
 */
using System;
using System.Drawing;
using SlimDX;
using SlimDX.Direct3D9;
using SlimDX.Windows;

namespace Shooting {
	public class Model_Circle :Model,IModel{
		int Length = 64;
		int Width = 16;
		int Radius = 100;

		public Model_Circle(Device DeviceMain,TextureObject TxtureObject,string Name) {
			TransparentValue = 255;
			ColorValue = Color.White;

			this.DeviceMain = DeviceMain;
			this.TxtureObject = TxtureObject;
			this.Name = Name;
			
			vertexDecl = new VertexDeclaration(DeviceMain,TexturedVertex.VertexElements);
			// Two vertices per step, with one extra step so the ring closes, gives 130 vertices
			// for Length 64.
			vertexBuffer = new VertexBuffer(DeviceMain,2*(Length+1)*TexturedVertex.SizeBytes,Usage.WriteOnly,VertexFormat.None,Pool.Managed);
			material = new Material();
			//あらかじめ頂点を設定しておく
			this.SetupVertex();
		}

		public override void SetupVertex() {
			float x1 =  (float)(TxtureObject.PosRect.X)/TxtureObject.SrcWidth;
			float x2 = (float)(TxtureObject.PosRect.X+TxtureObject.Width)/TxtureObject.SrcWidth;

			TexturedVertex[] vertices = new TexturedVertex[2*(Length+1)];
			double d;
			int i;
			int r;
			float V;
			for(i = 0;i <= Length;i++) {
				d = i*2*Math.PI/Length;
				
				r = Radius - Width/2;
				// V rises from 0 toward 1 over each 21 steps and then restarts, so the texture
				// repeats around the ring; i=21 gives 0 again.
				V = i % (Length/3) / (float)(Length/3);
				vertices[2*i] = new TexturedVertex(new Vector3(r*(float)Math.Cos(d),r*(float)Math.Sin(d),0),new Vector2(x1,V));
				
				r = Radius + Width/2;
				vertices[2*i+1] = new TexturedVertex(new Vector3(r*(float)Math.Cos(d),r*(float)Math.Sin(d),0),new Vector2(x2,V));
			}
			
			DataStream DS = vertexBuffer.Lock(0,0,LockFlags.Discard);
			DS.WriteRange(vertices);
			vertexBuffer.Unlock();
		}
		public override void Draw() {
			SetupMaterial();
			
			// A strip of 130 vertices makes 128 triangles, hence 2*Length.
			DeviceMain.DrawPrimitives(PrimitiveType.TriangleStrip,0,2*Length);
		}
	}
}
