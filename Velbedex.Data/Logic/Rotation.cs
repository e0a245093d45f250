/*
 * Value describing one move: an axis, a direction of turn and a set of layers. Equality compares
 * all three fields, and Invert gives the move that undoes it.
 */
using System;
using System.Collections.Generic;

namespace Velbedex.Data.Logic {
    public struct Rotation : IEquatable<Rotation> {
        /// <summary>
        /// Default value: Axis.X, Twist.Forward and Layers.None, so IsEmpty is true only for
        /// exactly that combination.
        /// </summary>
        public static readonly Rotation Empty = default(Rotation);

        private Axis axis;
        private Twist twist;
        private Layers layers;

        public Rotation(Axis axis, Twist twist, Layers layers) {
            this.axis = axis;
            this.twist = twist;
            this.layers = layers;
        }

        public Axis Axis {
            get { return axis; }
            set { axis = value; }
        }

        public Twist Twist {
            get { return twist; }
            set { twist = value; }
        }

        public Layers Layers {
            get { return layers; }
            set { layers = value; }
        }

        public bool IsEmpty {
            get { return this == Rotation.Empty; }
        }

        /// <summary>
        /// Lists indices 0 to 2 in ascending order for the first three layer flags; any higher bits
        /// are ignored.
        /// </summary>
        public int[] GetIndices() {
            var list = new List<int>();

            if((layers & Layers.First) != 0) list.Add(0);
            if((layers & Layers.Second) != 0) list.Add(1);
            if((layers & Layers.Third) != 0) list.Add(2);

            return list.ToArray();
        }

        /// <summary>
        /// Swaps Forward and Reverse and leaves Opposite as it is, since a half turn is its own
        /// inverse; axis and layers stay the same.
        /// </summary>
        public Rotation Invert() {
            Axis axis = this.Axis;
            Twist twist = this.Twist;
            Layers layers = this.Layers;

            if(twist == Twist.Forward) twist = Twist.Reverse;
            else if(twist == Twist.Reverse) twist = Twist.Forward;

            return new Rotation(axis, twist, layers);
        }

        public bool Equals(Rotation other) {
            if(axis != other.axis) return false;
            if(twist != other.twist) return false;
            if(layers != other.layers) return false;
            return true;
        }

        public override bool Equals(object obj) {
            if(obj is Rotation == false) return false;
            return Equals((Rotation)obj);
        }

        public override int GetHashCode() {
            // Equal rotations give equal hashes; different rotations may still collide.
            return axis.GetHashCode() ^ twist.GetHashCode() ^ layers.GetHashCode();
        }

        public static bool operator ==(Rotation obj1, Rotation obj2) {
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Rotation obj1, Rotation obj2) {
            return !obj1.Equals(obj2);
        }
    }
}
