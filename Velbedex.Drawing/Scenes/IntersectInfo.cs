/*
 * Records a pick on the cube: the integer cell coordinates, the face that was hit and a second,
 * perpendicular face named side. CreateRotation turns that pair into a layer turn. For each valid
 * pair it picks one Logic.Axis, a twist from an exclusive-or over the two faces, and the layer bit
 * from the coordinate matching the axis (x for X, y for Y, z for Z).
 */
using System;
using Velbedex.Data.Logic;

namespace Velbedex.Drawing.Scenes
{
	public class IntersectInfo
	{
		private readonly int x;
		private readonly int y;
		private readonly int z;
		private readonly Data.Face hit;
		private readonly Data.Face side;

		internal IntersectInfo(int x, int y, int z,
			Data.Face hit, Data.Face side)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.hit = hit;
			this.side = side;
		}

		public int X
		{
			get
			{
				return this.x;
			}
		}

		public int Y
		{
			get
			{
				return this.y;
			}
		}

		public int Z
		{
			get
			{
				return this.z;
			}
		}

		public Data.Face Hit
		{
			get
			{
				return this.hit;
			}
		}

		public Data.Face Side
		{
			get
			{
				return this.side;
			}
		}

		/// <summary>
		/// Turns a 0-based coordinate into a single Layers flag: 0 gives 1, 1 gives 2, 2 gives 4.
		/// </summary>
		private Velbedex.Data.Logic.Layers GetLayer(int index)
		{
			return (Velbedex.Data.Logic.Layers)(1 << index);
		}

		public Rotation CreateRotation()
		{
			Velbedex.Data.Logic.Axis axis;
			Velbedex.Data.Logic.Twist twist;
			// Starts at None, but every case either sets a layer or throws.
			Velbedex.Data.Logic.Layers layer = Velbedex.Data.Logic.Layers.None;
			bool hitFront;
			bool sideUp;
			bool sideRight;
			// Pairs where side equals hit or is its opposite face have no case and throw
			// NotSupportedException, as does any hit outside the six faces.
			switch (hit)
			{
				case Velbedex.Data.Face.Front:
				case Velbedex.Data.Face.Back:
					hitFront = this.hit == Velbedex.Data.Face.Front;
					switch (side)
					{
						case Velbedex.Data.Face.Up:
						case Velbedex.Data.Face.Down:
							sideUp = this.side == Velbedex.Data.Face.Up;
							axis = Velbedex.Data.Logic.Axis.X;
							// Twist flips whenever exactly one of the pair flips: Front toward Up
							// and Back toward Down twist the same way.
							twist = hitFront ^ sideUp ? Velbedex.Data.Logic.Twist.Forward : Velbedex.Data.Logic.Twist.Reverse;
							layer = this.GetLayer(this.x);
							break;
						case Velbedex.Data.Face.Right:
						case Velbedex.Data.Face.Left:
							sideRight = side == Velbedex.Data.Face.Right;
							axis = Velbedex.Data.Logic.Axis.Y;
							twist = hitFront ^ sideRight ? Velbedex.Data.Logic.Twist.Forward : Velbedex.Data.Logic.Twist.Reverse;
							layer = this.GetLayer(this.y);
							break;
						default:
							throw new NotSupportedException();
					}
					break;
				case Velbedex.Data.Face.Up:
				case Velbedex.Data.Face.Down:
					switch (side)
					{
						case Velbedex.Data.Face.Right:
						case Velbedex.Data.Face.Left:
							axis = Velbedex.Data.Logic.Axis.Z;
							// Example: hit Up with side Right gives true ^ false, so Forward; hit
							// Down with side Left gives false ^ true, also Forward.
							twist = this.hit == Velbedex.Data.Face.Up ^ this.side == Velbedex.Data.Face.Left ? Velbedex.Data.Logic.Twist.Forward : Velbedex.Data.Logic.Twist.Reverse;
							layer = this.GetLayer(this.z);
							break;
						case Velbedex.Data.Face.Front:
						case Velbedex.Data.Face.Back:
							// This shares Axis X with the Front/Back-toward-Up/Down case above, so
							// both take the layer from the x coordinate.
							axis = Velbedex.Data.Logic.Axis.X;
							twist = this.hit == Velbedex.Data.Face.Up ^ this.side == Velbedex.Data.Face.Back ? Velbedex.Data.Logic.Twist.Forward : Velbedex.Data.Logic.Twist.Reverse;
							layer = this.GetLayer(this.x);
							break;
						default:
							throw new NotSupportedException();
					}
					break;
				case Velbedex.Data.Face.Right:
				case Velbedex.Data.Face.Left:
					switch (this.side)
					{
						case Velbedex.Data.Face.Front:
						case Velbedex.Data.Face.Back:
							axis = Velbedex.Data.Logic.Axis.Y;
							// Hit Right with side Front is true ^ false, giving Forward; hit Left
							// with side Front is false ^ false, giving Reverse.
							twist = this.hit == Velbedex.Data.Face.Right ^ this.side == Velbedex.Data.Face.Back ? Velbedex.Data.Logic.Twist.Forward : Velbedex.Data.Logic.Twist.Reverse;
							layer = this.GetLayer(this.y);
							break;
						case Velbedex.Data.Face.Up:
						case Velbedex.Data.Face.Down:
							axis = Velbedex.Data.Logic.Axis.Z;
							twist = this.hit == Velbedex.Data.Face.Left ^ this.side == Velbedex.Data.Face.Down ? Velbedex.Data.Logic.Twist.Forward : Velbedex.Data.Logic.Twist.Reverse;
							layer = this.GetLayer(this.z);
							break;
						default:
							throw new NotSupportedException();
					}
					break;
				default:
					throw new NotSupportedException();
			}
			return new Rotation(axis, twist, layer);
		}
	}
}
