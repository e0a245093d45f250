// Stand-in for Managed DirectX: meshes and textures. A mesh keeps its options, vertex format and,
// from an X file, the materials of its subsets; drawing does nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Microsoft.DirectX.Direct3D
{
    [Flags]
    public enum MeshFlags { Managed = 0x220 }

    [Flags]
    public enum VertexFormats { Position = 0x2, Normal = 0x10 }

    public class MeshOptions
    {
        public MeshFlags Value { get; set; }
    }

    public struct ExtendedMaterial
    {
        public Material Material3D { get; set; }
        public string TextureFilename { get; set; }
    }

    public class Mesh : IDisposable
    {
        private readonly MeshOptions options = new MeshOptions();
        private readonly VertexFormats vertexFormat;

        private Mesh(MeshFlags options, VertexFormats vertexFormat)
        {
            this.options.Value = options;
            this.vertexFormat = vertexFormat;
        }

        public MeshOptions Options
        {
            get { return options; }
        }

        public VertexFormats VertexFormat
        {
            get { return vertexFormat; }
        }

        /// <summary>
        /// Reads a text X file: one material for each Material block, from its face colour and
        /// texture file name; the normals are there when the file has a MeshNormals block.
        /// </summary>
        public static Mesh FromStream(Stream stream, MeshFlags options, Device device, out ExtendedMaterial[] materials)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            // Reads only a text X file's Material blocks and the MeshNormals keyword, and ignores
            // the device; Managed DirectX also loads the geometry and the specular and emissive
            // colours.
            string text = new StreamReader(stream).ReadToEnd();
            var list = new List<ExtendedMaterial>();
            foreach (Match block in Regex.Matches(text, @"\bMaterial\b\s*\w*\s*\{([^{}]*)(\{[^{}]*\})?"))
            {
                MatchCollection numbers = Regex.Matches(block.Groups[1].Value, @"-?\d+(\.\d+)?");
                Func<int, float> n = i => float.Parse(numbers[i].Value, CultureInfo.InvariantCulture);
                var material = new Material();
                material.DiffuseColor = new ColorValue(n(0), n(1), n(2), n(3));
                Match name = Regex.Match(block.Groups[2].Value, "\"([^\"]*)\"");
                list.Add(new ExtendedMaterial { Material3D = material, TextureFilename = name.Success ? name.Groups[1].Value : null });
            }
            materials = list.ToArray();
            VertexFormats format = VertexFormats.Position;
            if (Regex.IsMatch(text, @"\bMeshNormals\b")) { format |= VertexFormats.Normal; }
            return new Mesh(options, format);
        }

        /// <summary>
        /// A one-subset cylinder along Z, with normals.
        /// </summary>
        public static Mesh Cylinder(Device device, float radius1, float radius2, float length, int slices, int stacks)
        {
            // The sizes, slices and stacks are ignored and no geometry is built, unlike in Managed
            // DirectX.
            return new Mesh(MeshFlags.Managed, VertexFormats.Position | VertexFormats.Normal);
        }

        public Mesh Clone(MeshFlags options, VertexFormats vertexFormat, Device device)
        {
            return new Mesh(options, vertexFormat);
        }

        public void ComputeNormals()
        {
        }

        public void DrawSubset(int attributeID)
        {
        }

        public void Dispose()
        {
        }
    }

    public class Texture : IDisposable
    {
        public void Dispose()
        {
        }
    }

    public static class TextureLoader
    {
        public static Texture FromFile(Device device, string srcFile)
        {
            // Only checks that the file exists, whereas Managed DirectX also decodes the image.
            if (!File.Exists(srcFile))
            {
                throw new DirectXException(string.Format("cannot load texture {0}.", srcFile));
            }
            return new Texture();
        }
    }
}
