/*
 * Draws an arrow mesh from an embedded .x resource, turned so that it lies on one cube face and
 * points toward a neighbouring face. The caller chooses a material through the Material property,
 * for example one of the half-transparent blue or red presets. The GetMaterial override returns
 * that single material for every subset index. Draw builds two rotations from the pair of faces,
 * one turning the arrow onto the from-face and one spinning it about that face's normal. It then
 * hands their product with the caller's matrix to the base Draw.
 */
using System;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Velbedex.Drawing.Models
{
	public class ArrowModel : XFileModel
	{
		/// <summary>
		/// Holds whatever was last assigned through Material; GetMaterial ignores the subset index
		/// and returns this value for all subsets.
		/// </summary>
		private Material material;

		public ArrowModel(Device device)
			: base(device)
		{
		}

		protected override string GetResourceName()
		{
			return "Velbedex.Drawing.Resources.Arrow2.x";
		}

		public Material Material
		{
			get
			{
				return material;
			}
			set
			{
				material = value;
			}
		}

		/// <summary>
		/// Each read builds a new material with all four colours equal, so the emissive part keeps
		/// the blue tint visible even where the scene lights are weak.
		/// </summary>
		public static Material BlueMaterial
		{
			get
			{
				// ColorValue maps these integer channels from 0..255 onto 0..1, so the alpha of
				// 128 makes the arrow about half transparent.
				int red = 32;
				int green = 64;
				int blue = 192;
				int alpha = 128;

				return new Material()
				{
					AmbientColor = new ColorValue(red, green, blue, alpha),
					DiffuseColor = new ColorValue(red, green, blue, alpha),
					SpecularColor = new ColorValue(red, green, blue, alpha),
					EmissiveColor = new ColorValue(red, green, blue, alpha),
				};
			}
		}

		/// <summary>
		/// Same recipe as BlueMaterial with the red and blue channels swapped, giving a red tint at
		/// the same alpha of 128.
		/// </summary>
		public static Material RedMaterial
		{
			get
			{
				int red = 192;
				int green = 32;
				int blue = 64;
				int alpha = 128;

				return new Material()
				{
					AmbientColor = new ColorValue(red, green, blue, alpha),
					DiffuseColor = new ColorValue(red, green, blue, alpha),
					SpecularColor = new ColorValue(red, green, blue, alpha),
					EmissiveColor = new ColorValue(red, green, blue, alpha),
				};
			}
		}

		protected override Material GetMaterial(int index)
		{
			return material;
		}

		/// <summary>
		/// Only faces that share an edge are accepted. A to-face equal or opposite to the
		/// from-face, or any face value outside the six listed, reaches a default branch and throws
		/// NotImplementedException. Example: Front to Right keeps the identity for mtxFrom and
		/// spins 90 degrees about Z.
		/// </summary>
		public void Draw(Matrix matrix, Velbedex.Data.Face from, Velbedex.Data.Face to)
		{
			Matrix mtxFrom = Matrix.Identity;
			Matrix mtxTo = Matrix.Identity;

			// The spin axis for each from-face is the one its first turn leaves the arrow facing
			// along: Z for Front and Back, Y for Up and Down, and X for Right and Left.
			switch (from)
			{
				case Velbedex.Data.Face.Front:
					mtxFrom = Matrix.Identity;
					switch (to)
					{
						case Velbedex.Data.Face.Up:
							mtxTo = Matrix.Identity;
							break;
						case Velbedex.Data.Face.Right:
							mtxTo = Matrix.RotationZ(Geometry.DegreeToRadian(90));
							break;
						case Velbedex.Data.Face.Down:
							mtxTo = Matrix.RotationZ(Geometry.DegreeToRadian(180));
							break;
						case Velbedex.Data.Face.Left:
							mtxTo = Matrix.RotationZ(Geometry.DegreeToRadian(-90));
							break;
						default:
							throw new NotImplementedException();
					}
					break;
				case Velbedex.Data.Face.Back:
					// Back reuses the Front spins after a half turn about Y, so each to-face keeps
					// the same Z angle as on Front.
					mtxFrom = Matrix.RotationY(Geometry.DegreeToRadian(180));
					switch (to)
					{
						case Velbedex.Data.Face.Up:
							mtxTo = Matrix.Identity;
							break;
						case Velbedex.Data.Face.Right:
							mtxTo = Matrix.RotationZ(Geometry.DegreeToRadian(90));
							break;
						case Velbedex.Data.Face.Down:
							mtxTo = Matrix.RotationZ(Geometry.DegreeToRadian(180));
							break;
						case Velbedex.Data.Face.Left:
							mtxTo = Matrix.RotationZ(Geometry.DegreeToRadian(-90));
							break;
						default:
							throw new NotImplementedException();
					}
					break;
				case Velbedex.Data.Face.Up:
					// For Up the zero spin points at Back; Left, Front and Right follow at +90,
					// 180 and -90 degrees about Y.
					mtxFrom = Matrix.RotationX(Geometry.DegreeToRadian(90));
					switch (to)
					{
						case Velbedex.Data.Face.Back:
							mtxTo = Matrix.Identity;
							break;
						case Velbedex.Data.Face.Left:
							mtxTo = Matrix.RotationY(Geometry.DegreeToRadian(90));
							break;
						case Velbedex.Data.Face.Front:
							mtxTo = Matrix.RotationY(Geometry.DegreeToRadian(180));
							break;
						case Velbedex.Data.Face.Right:
							mtxTo = Matrix.RotationY(Geometry.DegreeToRadian(-90));
							break;
						default:
							throw new NotImplementedException();
					}
					break;
				case Velbedex.Data.Face.Down:
					// For Down the zero spin points at Front instead, since the -90 X turn flips
					// which edge the arrow points to.
					mtxFrom = Matrix.RotationX(Geometry.DegreeToRadian(-90));
					switch (to)
					{
						case Velbedex.Data.Face.Front:
							mtxTo = Matrix.Identity;
							break;
						case Velbedex.Data.Face.Right:
							mtxTo = Matrix.RotationY(Geometry.DegreeToRadian(90));
							break;
						case Velbedex.Data.Face.Back:
							mtxTo = Matrix.RotationY(Geometry.DegreeToRadian(180));
							break;
						case Velbedex.Data.Face.Left:
							mtxTo = Matrix.RotationY(Geometry.DegreeToRadian(-90));
							break;
						default:
							throw new NotImplementedException();
					}
					break;
				case Velbedex.Data.Face.Right:
					// Right and Left share one table, each with zero spin pointing to Up and
					// quarter turns about X.
					mtxFrom = Matrix.RotationY(Geometry.DegreeToRadian(90));
					switch (to)
					{
						case Velbedex.Data.Face.Up:
							mtxTo = Matrix.Identity;
							break;
						case Velbedex.Data.Face.Back:
							mtxTo = Matrix.RotationX(Geometry.DegreeToRadian(90));
							break;
						case Velbedex.Data.Face.Down:
							mtxTo = Matrix.RotationX(Geometry.DegreeToRadian(180));
							break;
						case Velbedex.Data.Face.Front:
							mtxTo = Matrix.RotationX(Geometry.DegreeToRadian(-90));
							break;
						default:
							throw new NotImplementedException();
					}
					break;
				case Velbedex.Data.Face.Left:
					mtxFrom = Matrix.RotationY(Geometry.DegreeToRadian(-90));
					switch (to)
					{
						case Velbedex.Data.Face.Up:
							mtxTo = Matrix.Identity;
							break;
						case Velbedex.Data.Face.Back:
							mtxTo = Matrix.RotationX(Geometry.DegreeToRadian(90));
							break;
						case Velbedex.Data.Face.Down:
							mtxTo = Matrix.RotationX(Geometry.DegreeToRadian(180));
							break;
						case Velbedex.Data.Face.Front:
							mtxTo = Matrix.RotationX(Geometry.DegreeToRadian(-90));
							break;
						default:
							throw new NotImplementedException();
					}
					break;
				default:
					throw new NotImplementedException();
			}

			// With DirectX row vectors this product applies mtxFrom first, then the spin mtxTo,
			// then the caller's matrix. The spin therefore turns about a fixed axis after the
			// arrow already lies on its face.
			base.Draw(mtxFrom * mtxTo * matrix);
		}
	}
}
