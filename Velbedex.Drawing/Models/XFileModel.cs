/*
 * Loads a mesh and its materials from an X file that is embedded as a resource in this assembly.
 * It adds vertex normals when the file has none, and loads one texture per material where a file
 * name is given. Draw renders each subset with its matching material and texture. Subclasses
 * choose which subsets are visible, and which material and texture each uses, through the virtual
 * getters. GetResourceName is called from this base constructor, before the subclass constructor
 * body runs, so it must not depend on fields set there.
 */
using System.IO;
using System.Reflection;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Velbedex.Drawing.Models
{
    public abstract class XFileModel : Model
    {
        public XFileModel(Device device)
            : base(device)
        {
            string resourceName = GetResourceName();

            // GetExecutingAssembly is the assembly holding this class, so the resource must live
            // here, not in a subclass's assembly.
            Assembly asm = Assembly.GetExecutingAssembly();
            using (Stream stream = asm.GetManifestResourceStream(resourceName))
            {
                // Xファイルを独自マテリアルの配列と共に読み込む
                mesh = Mesh.FromStream(stream, MeshFlags.Managed, this.device, out materials);
            }

            // データに法線が含まれていない場合は拡張して再生成
            if ((mesh.VertexFormat & VertexFormats.Normal) == 0)
            {
                // The clone adds a normal slot to the vertex format. ComputeNormals fills it, and
                // the original mesh is released and replaced.
                Mesh cloneMesh = mesh.Clone(mesh.Options.Value, (mesh.VertexFormat | VertexFormats.Normal), this.device);
                cloneMesh.ComputeNormals();
                mesh.Dispose();
                mesh = cloneMesh;
            }

            // テクスチャオブジェクトを作成
            if (materials.Length >= 1)
            {
                // With no materials, textures stays null and Draw loops zero times.
                textures = new Texture[materials.Length];
                for (int n = 0; n < materials.Length; n++)
                {
                    textures[n] = null;

                    if (materials[n].TextureFilename != null && materials[n].TextureFilename.Length >= 1)
                    {
                        try
                        {
                            // A path that does not load leaves a null slot. SetTexture then binds
                            // nothing, and that subset is drawn untextured.
                            textures[n] = TextureLoader.FromFile(this.device, materials[n].TextureFilename);
                        }
                        catch (DirectXException) { }
                    }
                }
            }
        }

        protected Mesh mesh;
        protected ExtendedMaterial[] materials;
        protected Texture[] textures;

        protected abstract string GetResourceName();

        /// <summary>
        /// Fields are nulled after release, so a second call, as from Model's finalizer, finds
        /// nothing to dispose.
        /// </summary>
        public override void Dispose()
        {
            if (textures != null)
            {
                foreach (Texture tex in textures)
                {
                    if (tex != null) { tex.Dispose(); }
                }
                textures = null;
            }

            if (mesh != null)
            {
                mesh.Dispose();
                mesh = null;
            }
        }

        protected virtual bool GetVisible(int index)
        {
            return true;
        }

        protected virtual Material GetMaterial(int index)
        {
            return materials[index].Material3D;
        }

        protected virtual Texture GetTexture(int index)
        {
            return textures[index];
        }

        public override void Draw(Matrix matrix)
        {
            // Subset i is drawn with material i and texture i; a subset that GetVisible rejects is
            // skipped.
            for (int i = 0; i < materials.Length; i++)
            {
                if (GetVisible(i))
                {
                    device.Material = GetMaterial(i);
                    device.SetTexture(0, GetTexture(i));
                    device.SetTransform(TransformType.World, matrix);
                    mesh.DrawSubset(i);
                }
            }
        }
    }
}
