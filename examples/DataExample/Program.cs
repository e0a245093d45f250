/*
 * Builds a size-3 cube and applies each argument except the last as a rotation. It then prints the
 * position and face seals of one edge and one corner. Finally it writes the cube to the path given
 * as the last argument and reads it back to compare.
 */
using System;

using Velbedex.Data;
using Velbedex.Data.Arrays;
using Velbedex.Data.Logic;

namespace Velbedex.Examples {
    /// <summary>
    /// Turns a solved cube by the moves given as Axis:Twist:Layers, shows where the White-Red edge
    /// and the White-Red-Green corner went, then saves the cube to the last argument and loads it
    /// back.
    /// </summary>
    static class Program {
        static void Main(string[] args) {
            if(args.Length == 0) {
                Console.WriteLine("usage: DataExample.exe [Axis:Twist:Layers ...] path");
                return;
            }
            var cube = new Cube(3);
            // The loop stops before the last argument, which is the save path, so a single
            // argument means no moves.
            for(int i = 0; i < args.Length - 1; i++) {
                string[] move = args[i].Split(':');
                // A part that is not an enum name throws ArgumentException, and fewer than three
                // parts throw IndexOutOfRangeException; either way the move is skipped and the
                // rest are still applied.
                try {
                    cube.Rotate(new Rotation(
                        (Axis)Enum.Parse(typeof(Axis), move[0]),
                        (Twist)Enum.Parse(typeof(Twist), move[1]),
                        (Layers)Enum.Parse(typeof(Layers), move[2])));
                } catch(Exception ex) when(ex is ArgumentException || ex is IndexOutOfRangeException) {
                    Console.WriteLine("skipped {0}: {1}", args[i], ex.Message);
                }
            }
            Print(cube, Cube.Parts.Edge, Seal.White, Seal.Red);
            Print(cube, Cube.Parts.Corner, Seal.White, Seal.Red, Seal.Green);

            string path = args[args.Length - 1];
            Cube.Serialize(path, cube);
            Console.WriteLine("saved to {0}; loaded back equal: {1}", path, Cube.Deserialize(path).Equals(cube));
        }

        static void Print(Cube cube, Cube.Parts parts, params Seal[] seals) {
            // Only the first index that Find returns is shown.
            CubicIndex index = cube.Find(parts, seals)[0];
            Console.Write("{0} {1} at ({2}, {3}, {4}):", parts, string.Join("-", seals), index.X, index.Y, index.Z);
            // Each string is parsed as a Face, so these must be names of that enum; faces whose
            // seal is None are not printed.
            foreach(string name in new[] { "Front", "Up", "Right", "Back", "Down", "Left" }) {
                Seal seal = cube[index][(Face)Enum.Parse(typeof(Face), name)];
                if(seal != Seal.None) Console.Write(" {0} {1}", name, seal);
            }
            Console.WriteLine();
        }
    }
}
