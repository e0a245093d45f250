/*
 * Draws the block mesh from its embedded .x resource with one replaceable material. The material
 * starts as an opaque dark grey and GetMaterial returns it for every subset.
 */
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Velbedex.Drawing.Models
{
	public class BlockModel : XFileModel
	{
		private Material material;

		public BlockModel(Device device)
			: base(device)
		{
			material = new Material();

			// Alpha 255 keeps the block fully opaque, unlike the half-transparent arrow presets.
			int alpha = 255;

			material.AmbientColor = new ColorValue(32, 32, 32, alpha);
			material.DiffuseColor = new ColorValue(64, 64, 64, alpha);
			material.SpecularColor = new ColorValue(32, 32, 32, alpha);
		}

		protected override string GetResourceName()
		{
			return "Velbedex.Drawing.Resources.Block2.x";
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

		protected override Material GetMaterial(int index)
		{
			return material;
		}
	}
}
