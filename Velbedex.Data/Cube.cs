/*
 * Models an N×N×N puzzle as a CubicArray of Element pieces, each holding one Seal per Face. A
 * Rotation is applied in two parts: Element.Rotate relabels the seals of the pieces in the chosen
 * layers, then CubicArray.Rotate moves those same pieces to their new positions. Find classifies
 * positions by how many outer boundaries they touch and filters them by colour. Cubes can be
 * cloned, compared piece by piece, and saved to or loaded from a file with binary serialization,
 * where loading resolves types only through CubeBinder.
 */
using System;
using System.Collections.Generic;

using Velbedex.Data.Arrays;
using Velbedex.Data.Logic;

namespace Velbedex.Data {
    [Serializable(), System.Reflection.Obfuscation]
    public class Cube : ICloneable, IEquatable<Cube> {
        /// <summary>
        /// Holds the pieces by reference; Rotate changes these Element objects in place.
        /// </summary>
        private readonly CubicArray<Element> elements;

        /// <summary>
        /// Counts how many coordinates lie on an outer boundary and maps a count of 0, 1, 2 or 3 to
        /// Inside, Center, Edge or Corner. For Size 3, (0, 1, 2) touches x = 0 and z = 2, so the
        /// count is 2 and the result is Edge; for Size 1 every coordinate is on the boundary,
        /// giving Corner.
        /// </summary>
        public Parts IndexToParts(CubicIndex index) {
            int max = Size - 1, parts = 0;
            if(index.X == 0 || index.X == max) parts++;
            if(index.Y == 0 || index.Y == max) parts++;
            if(index.Z == 0 || index.Z == max) parts++;
            return (Parts)(1 << parts);
        }

        /// <summary>
        /// Scans every position and keeps those whose class equals parts exactly and whose piece
        /// shows all the given seals. Because IndexToParts returns a single flag, a combined value
        /// such as Parts.All matches nothing; with no seals, every position of that class is
        /// returned.
        /// </summary>
        public CubicIndex[] Find(Parts parts, params Seal[] seals) {
            var indexes = new List<CubicIndex>();
            elements.Iterate((x, y, z) => {
                CubicIndex index = new CubicIndex(x, y, z);
                if(IndexToParts(index) == parts && elements[index].Has(seals)) {
                    indexes.Add(index);
                }
            });
            return indexes.ToArray();
        }

        /// <summary>
        /// Builds a solved cube: each piece gets the colour of every outer face it lies on and
        /// Seal.None on faces pointing inward. z = length - 1 is Front, y = length - 1 is Up and x
        /// = length - 1 is Right, while the zero planes are Back, Down and Left.
        /// </summary>
        public Cube(int length) {
            elements = new CubicArray<Element>(length);
            for(int x = 0; x < length; x++) {
                for(int y = 0; y < length; y++) {
                    for(int z = 0; z < length; z++) {
                        Seal front = z == length - 1 ? Seal.White : Seal.None;
                        Seal up = y == length - 1 ? Seal.Red : Seal.None;
                        Seal right = x == length - 1 ? Seal.Green : Seal.None;
                        Seal back = z == 0 ? Seal.Blue : Seal.None;
                        Seal down = y == 0 ? Seal.Orange : Seal.None;
                        Seal left = x == 0 ? Seal.Yellow : Seal.None;
                        elements[x, y, z] = new Element(
                            front, up, right, back, down, left);
                    }
                }
            }
        }

        public Element this[int x, int y, int z] {
            get { return elements[x, y, z]; }
        }

        public Element this[CubicIndex index] {
            get { return elements[index]; }
        }

        public int Size {
            get { return elements.Size; }
        }

        public void Rotate(Rotation args) {
            // Find returns the Element objects themselves, so rotating them here changes the
            // pieces stored in the cube. Slices turn within themselves, so the same pieces are in
            // these layers before and after the array rotation.
            Element[] elements = this.elements.Find(args);
            foreach(Element element in elements) {
                element.Rotate(args.Axis, args.Twist);
            }
            this.elements.Rotate(args);
        }

        public object Clone() {
            // The constructor fills a solved cube and every cell is then replaced, so the clone
            // copies this cube's state with its own Element objects.
            var clone = new Cube(Size);
            elements.Iterate((x, y, z) => clone.elements[x, y, z] = (Element)elements[x, y, z].Clone());
            return clone;
        }

        public bool Equals(Cube other) {
            if(other == null) return false;
            // Cubes of different size are never equal; otherwise every position must hold pieces
            // with the same seals on all six faces.
            if(other.elements.Size != elements.Size) return false;

            for(int x = 0; x < elements.Size; x++) {
                for(int y = 0; y < elements.Size; y++) {
                    for(int z = 0; z < elements.Size; z++) {
                        if(!other.elements[x, y, z].Equals(elements[x, y, z])) return false;
                    }
                }
            }
            return true;
        }

        [Serializable]
        public class Element : ICloneable, IEquatable<Element> {
            private Seal front, up, right, back, down, left;

            public Element(Seal front, Seal up, Seal right, Seal back, Seal down, Seal left) {
                this.front = front;
                this.up = up;
                this.right = right;
                this.back = back;
                this.down = down;
                this.left = left;
            }

            /// <summary>
            /// Maps a Face to its field; an undefined Face value throws NotImplementedException on
            /// both get and set.
            /// </summary>
            public Seal this[Face face] {
                get {
                    switch(face) {
                        case Face.Front: return front;
                        case Face.Up: return up;
                        case Face.Right: return right;
                        case Face.Back: return back;
                        case Face.Down: return down;
                        case Face.Left: return left;
                        default: throw new NotImplementedException();
                    }
                }
                set {
                    switch(face) {
                        case Face.Front: front = value; break;
                        case Face.Up: up = value; break;
                        case Face.Right: right = value; break;
                        case Face.Back: back = value; break;
                        case Face.Down: down = value; break;
                        case Face.Left: left = value; break;
                        default: throw new NotImplementedException();
                    }
                }
            }

            /// <summary>
            /// True if any face carries the seal; passing Seal.None asks whether some face is
            /// uncoloured.
            /// </summary>
            public bool Has(Seal seal) {
                foreach(Face face in Enum.GetValues(typeof(Face))) {
                    if(this[face] == seal) return true;
                }
                return false;
            }

            /// <summary>
            /// All the given seals must be present, on any faces and in any order; an empty array
            /// gives true.
            /// </summary>
            public bool Has(params Seal[] seals) {
                foreach(Seal seal in seals) {
                    if(!Has(seal)) return false;
                }
                return true;
            }

            /// <summary>
            /// Exchanges two faces' seals; Rotate chains three swaps to cycle four faces.
            /// </summary>
            private void Swap(Face face1, Face face2) {
                Seal temp = this[face1];
                this[face1] = this[face2];
                this[face2] = temp;
            }

            /// <summary>
            /// Relabels faces for a piece turning with its slice. A quarter turn is three swaps
            /// that cycle four faces, and a half turn is two swaps that exchange opposite faces.
            /// The two faces on the rotation axis keep their seals.
            /// </summary>
            public void Rotate(Axis axis, Twist twist) {
                switch(axis) {
                    case Axis.X:
                        switch(twist) {
                            case Twist.Forward:
                                // Result: Front gets old Up, Up gets old Back, Back gets old Down,
                                // and Down gets old Front.
                                Swap(Face.Front, Face.Up);
                                Swap(Face.Up, Face.Back);
                                Swap(Face.Back, Face.Down);
                                break;
                            case Twist.Reverse:
                                // Result: Front gets old Down, Down gets old Back, Back gets old
                                // Up, and Up gets old Front, which undoes X Forward.
                                Swap(Face.Front, Face.Down);
                                Swap(Face.Down, Face.Back);
                                Swap(Face.Back, Face.Up);
                                break;
                            case Twist.Opposite:
                                Swap(Face.Front, Face.Back);
                                Swap(Face.Up, Face.Down);
                                break;
                            default: throw new NotImplementedException();
                        }
                        break;
                    case Axis.Y:
                        switch(twist) {
                            case Twist.Forward:
                                // Result: Front gets old Left, Left gets old Back, Back gets old
                                // Right, and Right gets old Front.
                                Swap(Face.Front, Face.Left);
                                Swap(Face.Left, Face.Back);
                                Swap(Face.Back, Face.Right);
                                break;
                            case Twist.Reverse:
                                Swap(Face.Front, Face.Right);
                                Swap(Face.Right, Face.Back);
                                Swap(Face.Back, Face.Left);
                                break;
                            case Twist.Opposite:
                                Swap(Face.Front, Face.Back);
                                Swap(Face.Left, Face.Right);
                                break;
                            default: throw new NotImplementedException();
                        }
                        break;
                    case Axis.Z:
                        switch(twist) {
                            case Twist.Forward:
                                // Result: Up gets old Right, Right gets old Down, Down gets old
                                // Left, and Left gets old Up.
                                Swap(Face.Up, Face.Right);
                                Swap(Face.Right, Face.Down);
                                Swap(Face.Down, Face.Left);
                                break;
                            case Twist.Reverse:
                                Swap(Face.Up, Face.Left);
                                Swap(Face.Left, Face.Down);
                                Swap(Face.Down, Face.Right);
                                break;
                            case Twist.Opposite:
                                Swap(Face.Up, Face.Down);
                                Swap(Face.Right, Face.Left);
                                break;
                            default: throw new NotImplementedException();
                        }
                        break;
                    default: throw new NotImplementedException();
                }
            }

            public object Clone() {
                // All fields are enum values, so the shallow copy is a full, independent copy.
                return MemberwiseClone();
            }

            public bool Equals(Element other) {
                // Compares the six faces in Face order and stops at the first difference.
                foreach(Face face in Enum.GetValues(typeof(Face))) {
                    if(this[face] != other[face]) return false;
                }
                return true;
            }
        }

        [Flags]
        public enum Parts {
            None = 0,
            Inside = 1,
            Center = 2,
            Edge = 4,
            Corner = 8,
            All = Inside | Center | Edge | Corner
        }

        /// <summary>
        /// Writes the whole object graph to path with BinaryFormatter, replacing any existing file.
        /// Any failure, including I/O errors, is rethrown as an ApplicationException that names the
        /// path and carries the original as its inner exception.
        /// </summary>
        public static void Serialize(string path, Cube obj) {
            try {
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                using(var stream = new System.IO.FileStream(path, System.IO.FileMode.Create)) {
                    formatter.Serialize(stream, obj);
                }
            } catch(Exception ex) {
                string message = string.Format("cannot serialize {0}.", path);
                throw new ApplicationException(message, ex);
            }
        }

        public static Cube Deserialize(string path) {
            try {
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // The binder must be set before Deserialize runs, so that every type name in the
                // stream passes through CubeBinder.
                formatter.Binder = new CubeBinder();
                using(var stream = new System.IO.FileStream(path, System.IO.FileMode.Open)) {
                    // A missing file, a rejected type, or a stream whose root is not a Cube all
                    // surface as the ApplicationException below.
                    return (Cube)formatter.Deserialize(stream);
                }
            } catch(Exception ex) {
                string message = string.Format("cannot deserialize {0}.", path);
                throw new ApplicationException(message, ex);
            }
        }

        /// <summary>
        /// Resolves each serialized type name and accepts it only if it loads and is either defined
        /// in the same assembly as Cube or is a primitive type; anything else raises
        /// SerializationException.
        /// </summary>
        private sealed class CubeBinder : System.Runtime.Serialization.SerializationBinder {
            public override Type BindToType(string assemblyName, string typeName) {
                // Type.GetType returns null when the assembly-qualified name cannot be loaded, and
                // that case falls through to the exception.
                Type type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
                if(type != null && (type.Assembly == typeof(Cube).Assembly || type.IsPrimitive)) {
                    return type;
                }
                string message = string.Format("type {0} is not allowed.", typeName);
                throw new System.Runtime.Serialization.SerializationException(message);
            }
        }
    }
}
