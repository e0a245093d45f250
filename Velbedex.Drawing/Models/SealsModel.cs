/*
 * Draws the seal mesh for one cube element, colouring or hiding each subset by the seal the
 * element holds on the matching face. Draw stores the element before calling the base Draw.
 * GetMaterial and GetVisible read that stored element, casting the subset index straight to a
 * Face, so subset order must match the Face values.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Velbedex.Drawing.Models
{
	public class SealsModel : XFileModel
	{
		private Data.Cube.Element drawingElement;

		public SealsModel(Device device)
			: base(device)
		{
		}

		protected override string GetResourceName()
		{
			return "Velbedex.Drawing.Resources.Seals2.x";
		}

		protected override Material GetMaterial(int index)
		{
			Color color = this.GetColor(index);
			int alpha = 255;
			return new Material()
			{
				AmbientColor = new ColorValue(192, 192, 192, alpha),
				DiffuseColor = new ColorValue(color.R, color.G, color.B, alpha),
			};
		}

		private Color GetColor(int index)
		{
			// Seal to Color goes through the TypeConverter registered for the seal's type, so the
			// colour for each seal is decided by that converter.
			Data.Seal seal = this.drawingElement[(Data.Face)index];
			TypeConverter converter = TypeDescriptor.GetConverter(seal);
			return (Color)converter.ConvertTo(seal, typeof(Color));
		}

		public void Draw(Matrix matrix, Velbedex.Data.Cube.Element element)
		{
			this.drawingElement = element;
			base.Draw(matrix);
		}

		protected override bool GetVisible(int index)
		{
			Data.Face face = (Data.Face)index;
			Data.Seal seal = this.drawingElement[face];
			// None means no sticker on that face, so its subset is skipped.
			if (seal == Data.Seal.None)
			{
				return false;
			}
			return this.drawingElement.Has(seal);
		}
	}
}
