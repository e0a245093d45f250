/*
 * Base implementation of IMethod for derived methods. It keeps a step counter and raises Notify.
 * Initialize and Terminate reset the counter to 0, and Abort pushes it to int.MaxValue. Terminate
 * also sends a notification whose message is null.
 */
using System;

namespace Velbedex.Data.Algorithm {
    public abstract class BaseMethod : IMethod {
        protected int step;
        public event EventHandler<NotifyEventArgs> Notify;
        public virtual void Initialize() {
            step = 0;
        }
        public virtual void Terminate() {
            step = 0;
            OnNotify(new NotifyEventArgs(null));
        }
        public virtual Logic.Rotation[] Execute(Cube cube) {
            // The default has no moves to return and yields null rather than an empty array.
            return null;
        }
        public virtual void Abort() {
            step = int.MaxValue;
        }
        protected void OnNotify(NotifyEventArgs e) {
            // With no subscribers the event is null and nothing is raised.
            if(Notify != null) {
                Notify(this, e);
            }
        }
    }
}
