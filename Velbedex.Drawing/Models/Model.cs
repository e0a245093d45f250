/*
 * Abstract base for objects drawn with a Direct3D device under a world matrix. It rejects a null
 * device. The finalizer also calls Dispose, so an override can run twice and must tolerate a
 * repeated call.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Velbedex.Drawing.Models
{
    public abstract class Model : IDisposable
    {
        protected readonly Device device;

        public abstract void Dispose();
        public abstract void Draw(Matrix matrix);

        public Model(Device device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            this.device = device;
        }

        ~Model()
        {
            Dispose();
        }
    }
}
