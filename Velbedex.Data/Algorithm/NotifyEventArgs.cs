/*
 * Immutable event data carrying one message string for IMethod.Notify; the message may be null, as
 * BaseMethod.Terminate passes.
 */
using System;

namespace Velbedex.Data.Algorithm {
    public class NotifyEventArgs : EventArgs {
        private readonly string message;
        public NotifyEventArgs(string message) {
            this.message = message;
        }

        public string Message {
            get { return message; }
        }
    }
}
