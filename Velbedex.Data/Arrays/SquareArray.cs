/*
 * Two-dimensional size × size grid that CubicArray uses for one slice at a time. Rotate turns the
 * contents a quarter turn either way or a half turn, in place, by reading from a snapshot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Velbedex.Data.Logic;

namespace Velbedex.Data.Arrays {
    [Serializable]
    public class SquareArray<T> : ICloneable, IEnumerable<T> {
        /// <summary>
        /// Stored as [y, x]; the indexer takes x first.
        /// </summary>
        private readonly Array data;

        public SquareArray(int size) {
            data = new T[size, size];
        }

        public T this[int x, int y] {
            get { return (T)data.GetValue(y, x); }
            set { data.SetValue(value, y, x); }
        }

        public int Size {
            get { return data.GetLength(0); }
        }

        public void Iterate(IterateCallback method) {
            for(int x = 0; x < Size; x++) {
                for(int y = 0; y < Size; y++) {
                    method.Invoke(x, y);
                }
            }
        }

        public void Rotate(Twist args) {
            // The snapshot is needed because each cell is written from another cell that may
            // already have been overwritten.
            var reference = this.Clone() as SquareArray<T>;
            switch(args) {
                case Twist.Forward:
                    // For Size 3, cell (0, 0) takes old (0, 2), (2, 0) takes old (0, 0) and (2, 2)
                    // takes old (2, 0); Reverse undoes this exactly.
                    Iterate((x, y) => this[x, y] = reference[y, Size - 1 - x]);
                    break;
                case Twist.Reverse:
                    // For Size 3, cell (0, 0) takes old (2, 0).
                    Iterate((x, y) => this[x, y] = reference[Size - 1 - y, x]);
                    break;
                case Twist.Opposite:
                    // Half turn: each cell takes the value diametrically opposite, so applying it
                    // twice restores the grid.
                    Iterate((x, y) => this[x, y] = reference[Size - 1 - x, Size - 1 - y]);
                    break;
                default: throw new NotImplementedException();
            }
        }

        public object Clone() {
            var clone = new SquareArray<T>(Size);
            Iterate((x, y) => clone[x, y] = this[x, y]);
            return clone;
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return data.GetEnumerator();
        }

        public IEnumerator<T> GetEnumerator() {
            foreach(T item in data) {
                yield return item;
            }
        }

        public delegate void IterateCallback(int x, int y);
    }
}
