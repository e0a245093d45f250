/*
 * Checks the cube model on a 3×3×3 Cube: how a Rotation moves stickers and pieces, that a turn
 * followed by its Invert gives back a cube equal to a fresh one, and how IndexToParts and Find
 * sort pieces by position and colour. It also saves and loads a cube through a temporary file and
 * checks the type converters for Seal, Face and Layers. Every test builds its own cubes with new
 * Cube(3), so no state passes between tests. The assembly attribute turns off parallel runs for
 * every test class in the assembly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using Velbedex.Data;
using Velbedex.Data.Arrays;
using Velbedex.Data.Logic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Velbedex.Tests
{
    public class DataTests
    {
        [Fact]
        public void Rotate_QuarterTurnMovesTheTurnedLayersStickers()
        {
            // An untouched cube is the reference for the colour each face started with, so the
            // assertions don't depend on the colour layout.
            var solved = new Cube(3);
            var cube = new Cube(3);

            // About X, Forward carries the top of the turned layer to the front.
            cube.Rotate(new Rotation(Axis.X, Twist.Forward, Layers.Third));

            // Indices are [x, y, z]: x == 2 is the turned layer, y == 2 is up and z == 2 is front.
            // a and b sweep the 3×3 cells of a face.
            for (int a = 0; a < 3; a++)
            {
                for (int b = 0; b < 3; b++)
                {
                    // The right face lies wholly in the turned layer, so all nine of its stickers
                    // keep the colour of the solved right center [2,1,1].
                    Assert.Equal(solved[2, 1, 1][Face.Right], cube[2, a, b][Face.Right]);
                    // The layer's column on the front face now carries the old up colour, which is
                    // taken from the solved up center [1,2,1].
                    Assert.Equal(solved[1, 2, 1][Face.Up], cube[2, a, 2][Face.Front]);
                    // The layer's column on the up face now carries the old back colour, which is
                    // taken from the back center [1,1,0].
                    Assert.Equal(solved[1, 1, 0][Face.Back], cube[2, 2, a][Face.Up]);
                    // The left column x == 0 is outside the turned layer, so it keeps the front
                    // colour.
                    Assert.Equal(solved[1, 1, 2][Face.Front], cube[0, a, 2][Face.Front]);
                }
            }
            // The piece that was at the top back of the layer is now at the top front.
            Assert.Equal(new CubicIndex(2, 2, 2), cube.Find(Cube.Parts.Corner, solved[2, 2, 0][Face.Back], solved[2, 2, 0][Face.Up], solved[2, 2, 0][Face.Right]).Single());
        }

        [Fact]
        public void Rotate_ThenInvert_GivesBackAnEqualCube()
        {
            // Tries every axis with each of the three twists, turning the first two layers
            // together.
            foreach (Axis axis in new[] { Axis.X, Axis.Y, Axis.Z })
            {
                foreach (Twist twist in new[] { Twist.Forward, Twist.Reverse, Twist.Opposite })
                {
                    var cube = new Cube(3);
                    var rotation = new Rotation(axis, twist, Layers.First | Layers.Second);
                    cube.Rotate(rotation);
                    // Two turned layers must change the cube; otherwise the equality check after
                    // the inverse would pass without proving anything.
                    Assert.False(cube.Equals(new Cube(3)));
                    cube.Rotate(rotation.Invert());
                    Assert.True(cube.Equals(new Cube(3)));
                }
            }
        }

        [Fact]
        public void Find_ReturnsThePiecesOfOneKindThatCarryTheColours()
        {
            var cube = new Cube(3);
            // Position alone sets the kind, by how many coordinates equal the middle index 1.
            // [0,1,2] has one and is an edge. [2,0,2] has none and is a corner. [1,1,0] has two
            // and is a center. [1,1,1] has three and is the inside piece.
            Assert.Equal(Cube.Parts.Edge, cube.IndexToParts(new CubicIndex(0, 1, 2)));
            Assert.Equal(Cube.Parts.Corner, cube.IndexToParts(new CubicIndex(2, 0, 2)));
            Assert.Equal(Cube.Parts.Center, cube.IndexToParts(new CubicIndex(1, 1, 0)));
            Assert.Equal(Cube.Parts.Inside, cube.IndexToParts(new CubicIndex(1, 1, 1)));

            // With no colours, Find returns every piece of the kind, and there are 12 edges. Each
            // colour given narrows the set: 4 edges carry White, and no edge carries both White
            // and Blue.
            Assert.Equal(12, cube.Find(Cube.Parts.Edge).Length);
            Assert.Equal(4, cube.Find(Cube.Parts.Edge, Seal.White).Length);
            Assert.Empty(cube.Find(Cube.Parts.Edge, Seal.White, Seal.Blue));

            // In the solved cube the White, Red and Green corner sits at [2,2,2], the up, right
            // and front corner.
            CubicIndex corner = cube.Find(Cube.Parts.Corner, Seal.White, Seal.Red, Seal.Green).Single();
            Assert.Equal(new CubicIndex(2, 2, 2), corner);
            // A half turn of the top layer carries the corner to the opposite corner of that layer.
            cube.Rotate(new Rotation(Axis.Y, Twist.Opposite, Layers.Third));
            Assert.Equal(new CubicIndex(0, 2, 0), cube.Find(Cube.Parts.Corner, Seal.White, Seal.Red, Seal.Green).Single());
        }

        [Fact]
        public void SerializeAndDeserialize_RoundTripATurnedCube()
        {
            // GetTempFileName creates an empty file. The finally block deletes it even if an
            // assertion fails.
            string path = Path.GetTempFileName();
            try
            {
                var cube = new Cube(3);
                // After two turns about different axes the cube differs from a fresh one, so the
                // round trip proves the turned stickers were written and read back.
                cube.Rotate(new Rotation(Axis.Z, Twist.Reverse, Layers.Second));
                cube.Rotate(new Rotation(Axis.Y, Twist.Forward, Layers.First));
                Cube.Serialize(path, cube);
                Cube loaded = Cube.Deserialize(path);
                Assert.True(cube.Equals(loaded));
                Assert.False(loaded.Equals(new Cube(3)));
            }
            finally
            {
                File.Delete(path);
            }
            // With the file deleted, Deserialize must throw exactly ApplicationException, because
            // Assert.Throws rejects subclasses.
            Assert.Throws<ApplicationException>(() => Cube.Deserialize(path));
        }

        [Fact]
        public void Converters_GiveColoursIndicesAndLayerPositions()
        {
            // Each Seal except None converts to a Color, and the six colours must have distinct
            // ARGB values. None has no colour, and converting it throws NotImplementedException.
            TypeConverter seals = TypeDescriptor.GetConverter(typeof(Seal));
            var colours = Enum.GetValues(typeof(Seal)).Cast<Seal>().Where(s => s != Seal.None)
                .Select(s => (Color)seals.ConvertTo(s, typeof(Color))).ToList();
            Assert.Equal(6, colours.Select(c => c.ToArgb()).Distinct().Count());
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), ((Color)seals.ConvertTo(Seal.Red, typeof(Color))).ToArgb());
            Assert.Throws<NotImplementedException>(() => seals.ConvertTo(Seal.None, typeof(Color)));

            TypeConverter faces = TypeDescriptor.GetConverter(typeof(Face));
            // Face converts to int in the order Front, Up, Right, Back, Down, Left, which gives 0
            // to 5.
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, new[] { Face.Front, Face.Up, Face.Right, Face.Back, Face.Down, Face.Left }
                .Select(f => (int)faces.ConvertTo(f, typeof(int))));

            TypeConverter layers = TypeDescriptor.GetConverter(typeof(Layers));
            // Layers is a set of flags. The converter lists the index of each set flag in rising
            // order, so First | Third gives {0, 2} and None gives an empty array.
            Assert.Equal(new[] { 0, 2 }, (int[])layers.ConvertTo(Layers.First | Layers.Third, typeof(int[])));
            Assert.Empty((int[])layers.ConvertTo(Layers.None, typeof(int[])));
        }

        [Fact]
        public void Rotation_InvertIndicesAndEmpty()
        {
            // Invert swaps Forward and Reverse. Opposite, a half turn, is its own inverse.
            Assert.Equal(Twist.Reverse, new Rotation(Axis.Y, Twist.Forward, Layers.All).Invert().Twist);
            Assert.Equal(Twist.Forward, new Rotation(Axis.Y, Twist.Reverse, Layers.All).Invert().Twist);
            Assert.Equal(Twist.Opposite, new Rotation(Axis.Y, Twist.Opposite, Layers.All).Invert().Twist);

            // GetIndices numbers layers the same way as the Layers converter, so Second | Third
            // gives {1, 2}.
            Assert.Equal(new[] { 1, 2 }, new Rotation(Axis.Z, Twist.Forward, Layers.Second | Layers.Third).GetIndices());

            // The default Rotation is empty. A rotation about Y with Layers.None is not empty, so
            // the axis counts as well as the layers.
            Assert.True(new Rotation().IsEmpty);
            Assert.False(new Rotation(Axis.X, Twist.Forward, Layers.First).IsEmpty);
            Assert.False(new Rotation(Axis.Y, Twist.Forward, Layers.None).IsEmpty);
        }
    }
}
