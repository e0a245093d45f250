/*
 * Contract for a cube algorithm: set up with Initialize, run Execute on a Cube to get a rotation
 * sequence, stop with Abort or Terminate, and report progress through Notify.
 */
using System;

using Velbedex.Data.Logic;

namespace Velbedex.Data.Algorithm {
    public interface IMethod {
        void Initialize();

        void Terminate();

        Rotation[] Execute(Cube cube);

        void Abort();

        event EventHandler<NotifyEventArgs> Notify;
    }
}
