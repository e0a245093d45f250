/*
 * Generic cube-shaped store of size³ cells addressed by (x, y, z), which Cube uses to hold its
 * pieces. Rotate turns whole slices: for each layer bit set in a Rotation it copies that slice out
 * to a SquareArray with GetPlane, turns it there, and writes it back with SetPlane, so both
 * helpers must use the same coordinate mapping. Find reads the same slices, in the same order,
 * without moving anything.
 */
using Velbedex.Data.Logic;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Velbedex.Data.Arrays {
    [Serializable]
    public class CubicArray<T> : ICloneable, IEnumerable<T> {
        /// <summary>
        /// The backing array is indexed [z, y, x]; the indexers reverse the order so callers always
        /// pass x first.
        /// </summary>
        private readonly Array data;

        public CubicArray(int size) {
            data = new T[size, size, size];
        }

        public T this[int x, int y, int z] {
            get { return (T)data.GetValue(z, y, x); }
            set { data.SetValue(value, z, y, x); }
        }

        public T this[CubicIndex index] {
            get { return this[index.X, index.Y, index.Z]; }
            set { this[index.X, index.Y, index.Z] = value; }
        }

        public int Size {
            // All three dimensions are equal, so the length of dimension 0 is the edge length.
            get { return data.GetLength(0); }
        }

        public void Iterate(IterateCallback method) {
            for(int i = Size, x = 0; x < i; x++) {
                for(int y = 0; y < i; y++) {
                    for(int z = 0; z < i; z++) {
                        method.Invoke(x, y, z);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the slice at coordinate index along axis into a square grid: for X the grid's (x,
        /// y) are the cube's (y, z), for Y they are the cube's (z, x), and for Z they are the
        /// cube's (x, y).
        /// </summary>
        private SquareArray<T> GetPlane(Axis axis, int index) {
            var data = new SquareArray<T>(Size);
            data.Iterate((x, y) => {
                switch(axis) {
                    case Axis.X: data[x, y] = this[index, x, y]; break;
                    case Axis.Y: data[x, y] = this[y, index, x]; break;
                    case Axis.Z: data[x, y] = this[x, y, index]; break;
                    default: throw new NotImplementedException();
                }
            });
            return data;
        }

        /// <summary>
        /// Mirror of GetPlane with the identical mapping, so writing back an unchanged grid leaves
        /// the cube as it was.
        /// </summary>
        private void SetPlane(Axis axis, int index, SquareArray<T> data) {
            data.Iterate((x, y) => {
                switch(axis) {
                    case Axis.X: this[index, x, y] = data[x, y]; break;
                    case Axis.Y: this[y, index, x] = data[x, y]; break;
                    case Axis.Z: this[x, y, index] = data[x, y]; break;
                    default: throw new NotImplementedException();
                }
            });
        }

        /// <summary>
        /// Returns every cell in the selected layers, slice by slice in ascending layer order, each
        /// slice in the same grid order GetPlane uses; for Size 3 and First | Third that is 18
        /// cells, and Layers.None yields an empty array.
        /// </summary>
        public T[] Find(Rotation args) {
            var results = new List<T>();
            for(int i = 0; i < Size; i++) {
                // Bit i of the Layers flags selects the slice at coordinate i: First is 0, Second
                // 1, Third 2.
                Layers layers = (Layers)(1 << i);
                if((args.Layers & layers) != 0) {
                    for(int x = 0; x < Size; x++) {
                        for(int y = 0; y < Size; y++) {
                            switch(args.Axis) {
                                case Axis.X: results.Add(this[i, x, y]); break;
                                case Axis.Y: results.Add(this[y, i, x]); break;
                                case Axis.Z: results.Add(this[x, y, i]); break;
                                default: throw new NotImplementedException();
                            }
                        }
                    }
                }
            }
            return results.ToArray();
        }

        /// <summary>
        /// Each selected slice turns on its own around the axis, so cells never move from one slice
        /// to another.
        /// </summary>
        public void Rotate(Rotation args) {
            for(int i = 0; i < Size; i++) {
                Layers layers = (Layers)(1 << i);
                if((args.Layers & layers) != 0) {
                    SquareArray<T> data = GetPlane(args.Axis, i);
                    data.Rotate(args.Twist);
                    SetPlane(args.Axis, i, data);
                }
            }
        }

        /// <summary>
        /// Copies cell values one by one; for a reference type such as Cube.Element the clone holds
        /// the same objects, and Cube.Clone does not use this method but clones each element
        /// itself.
        /// </summary>
        public object Clone() {
            var clone = new CubicArray<T>(Size);
            Iterate((x, y, z) => clone[x, y, z] = this[x, y, z]);
            return clone;
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return data.GetEnumerator();
        }

        /// <summary>
        /// Follows the backing array's row-major order, so z varies slowest and x fastest.
        /// </summary>
        public IEnumerator<T> GetEnumerator() {
            foreach(T item in data) {
                yield return item;
            }
        }

        public delegate void IterateCallback(int x, int y, int z);
    }
}
