/*
 * Value-type coordinate triple used to address cells of CubicArray and Cube; Equals compares all
 * three coordinates and nothing else.
 */
using System;

namespace Velbedex.Data.Arrays {
    public struct CubicIndex : IEquatable<CubicIndex> {
        private int x;
        private int y;
        private int z;

        /// <summary>
        /// No range check is made here; an index outside the cube fails only when it reaches an
        /// indexer.
        /// </summary>
        public CubicIndex(int x, int y, int z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public int X {
            get { return x; }
            set { x = value; }
        }

        public int Y {
            get { return y; }
            set { y = value; }
        }

        public int Z {
            get { return z; }
            set { z = value; }
        }

        public bool Equals(CubicIndex other) {
            if(x != other.x) return false;
            if(y != other.y) return false;
            if(z != other.z) return false;
            return true;
        }
    }
}
