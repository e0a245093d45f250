/*
 * Draws three coloured axis markers, each a thin cylinder shaft with a cone tip. One pair of
 * meshes is reused for all three axes. For each axis, Draw sets a material and a rotation, draws
 * the shaft, then offsets the same transform to draw the tip.
 */
using System;
using System.Drawing;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Velbedex.Drawing.Models
{
	public class AxesModel : Model
	{
		private enum Axis
		{
			X,
			Y,
			Z,
		}

		private readonly Mesh axis;
		private readonly Mesh hat;
		/// <summary>
		/// Shaft length. The shaft mesh is centred on the origin, so shifting the tip by half of
		/// it, 0.9, places the tip at one end.
		/// </summary>
		private readonly float axisLength = 1.8f;

		public AxesModel(Device device)
			: base(device)
		{
			axis = Mesh.Cylinder(device, 0.01f, 0.01f, axisLength, 16, 1);
			// A first radius of 0 puts the cone's point at the cylinder's negative-Z end.
			hat = Mesh.Cylinder(device, 0f, 0.05f, 0.1f, 16, 1);
		}

		public override void Dispose()
		{
			axis.Dispose();
			hat.Dispose();
		}

		private Material GetMaterial(Axis axis)
		{
			Material material = new Material();
			switch (axis)
			{
				case Axis.X:
					material.Diffuse = Color.FromArgb(255, 128, 128);
					break;
				case Axis.Y:
					material.Diffuse = Color.FromArgb(128, 255, 128);
					break;
				case Axis.Z:
					material.Diffuse = Color.FromArgb(128, 128, 255);
					break;
				default:
					throw new NotImplementedException();
			}
			return material;
		}

		private Matrix GetMatrix(Axis axis)
		{
			Matrix matrix = new Matrix();
			switch (axis)
			{
				case Axis.X:
					matrix = Matrix.RotationY(Geometry.DegreeToRadian(-90));
					break;
				case Axis.Y:
					matrix = Matrix.RotationX(Geometry.DegreeToRadian(90));
					break;
				case Axis.Z:
					matrix = Matrix.Identity;
					break;
				default:
					throw new NotImplementedException();
			}
			return matrix;
		}

		public override void Draw(Matrix matrix)
		{
			foreach (Axis value in new Axis[] { Axis.X, Axis.Y, Axis.Z })
			{
				device.Material = GetMaterial(value);
				Matrix mtx = GetMatrix(value) * matrix;
				device.SetTransform(TransformType.World, mtx);
				axis.DrawSubset(0);
				// The translation comes first, so the tip moves 0.9 along the shaft's own negative
				// Z before the axis rotation and the caller's matrix apply.
				device.SetTransform(TransformType.World, Matrix.Translation(0, 0, -axisLength / 2) * mtx);
				hat.DrawSubset(0);
			}
		}
	}
}
