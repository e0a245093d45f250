using System;
using System.Collections.Generic;
using Velbedex.Data;
using Velbedex.Data.Logic;
using Velbedex.Forms;
using Xunit;

namespace Velbedex.Tests
{
    public class LayerByLayerTests
    {
        internal static readonly string[] Stages = { "Cross.", "After Cross.", "First Two Layer." };

        internal static Cube Scramble(int seed, bool outerOnly)
        {
            var random = new Random(seed);
            var cube = new Cube(3);
            for (int i = 0; i < 25; i++)
            {
                Layers layers = outerOnly ? (random.Next(2) == 0 ? Layers.First : Layers.Third) : (Layers)(1 << random.Next(3));
                cube.Rotate(new Rotation((Axis)random.Next(3), (Twist)random.Next(3), layers));
            }
            return cube;
        }

        /// <summary>
        /// The bottom face and the lower two rows of every side match their centers.
        /// </summary>
        internal static bool FirstTwoLayersSolved(Cube cube)
        {
            for (int a = 0; a < 3; a++)
            {
                for (int b = 0; b < 3; b++)
                {
                    if (cube[a, 0, b][Face.Down] != cube[1, 0, 1][Face.Down]) return false;
                    if (b == 2) continue;
                    if (cube[a, b, 2][Face.Front] != cube[1, 1, 2][Face.Front]) return false;
                    if (cube[a, b, 0][Face.Back] != cube[1, 1, 0][Face.Back]) return false;
                    if (cube[2, b, a][Face.Right] != cube[2, 1, 1][Face.Right]) return false;
                    if (cube[0, b, a][Face.Left] != cube[0, 1, 1][Face.Left]) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Plays the method the way CubeScene.Run does, with a bound on the batches.
        /// </summary>
        private static List<string> Solve(Cube cube)
        {
            var method = new LayerByLayerMethod();
            var messages = new List<string>();
            method.Notify += (sender, e) => messages.Add(e.Message);
            method.Initialize();
            for (int batch = 0; ; batch++)
            {
                Assert.True(batch < 1000, "the method never stops");
                Rotation[] rotations = method.Execute(cube);
                if (rotations == null || rotations.Length == 0) break;
                foreach (Rotation rotation in rotations) cube.Rotate(rotation);
            }
            method.Terminate();
            return messages;
        }

        [Theory]
        [InlineData(1, false)] // a K case comes up in F2L
        [InlineData(20, false)] // an L case comes up in F2L
        [InlineData(11, false)] // an edge is stuck at X == 0, Z == 0 beside the placed corner
        [InlineData(1, true)] // an edge waits on top over the placed corner
        [InlineData(0, true)] // outer turns only leave the White center on a side
        public void Execute_SolvesTheFirstTwoLayersOfAScramble(int seed, bool outerOnly)
        {
            Cube cube = Scramble(seed, outerOnly);
            List<string> messages = Solve(cube);

            Assert.True(FirstTwoLayersSolved(cube));
            Assert.Null(messages[messages.Count - 1]);
            messages.RemoveAt(messages.Count - 1);
            Assert.Contains("First Two Layer.", messages);
            for (int i = 1; i < messages.Count; i++)
            {
                Assert.True(Array.IndexOf(Stages, messages[i - 1]) <= Array.IndexOf(Stages, messages[i]), messages[i - 1] + " after " + messages[i]);
            }
        }

        [Fact]
        public void Abort_MakesTheNextExecuteReturnNull()
        {
            var method = new LayerByLayerMethod();
            method.Initialize();
            Assert.NotNull(method.Execute(Scramble(3, false)));
            method.Abort();
            Assert.Null(method.Execute(Scramble(3, false)));
        }
    }
}
