/*
 * Drives the Direct3D CubeScene control inside a real 300×300 form, covering animated turns, undo
 * and redo, running an IMethod in batches, picking a cell under the mouse, the camera keys and
 * drag, and the ColorMixer control. The constructor builds a fresh form and scene for each test,
 * shows the form, sets the scene up and renders once. xUnit then calls Dispose. Input is simulated
 * by invoking the protected On... methods through Raise, and animation advances only when a test
 * calls Render. FormsTests also uses Raise and RenderUntilIdle.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Velbedex.Data;
using Velbedex.Data.Algorithm;
using Velbedex.Data.Logic;
using Velbedex.Drawing.Controls;
using Velbedex.Drawing.Scenes;
using Xunit;

namespace Velbedex.Tests
{
    public class DrawingTests : IDisposable
    {
        /// <summary>
        /// A fixed client size gives ScreenPoint a square aspect ratio and known pixel positions.
        /// </summary>
        private readonly Form form = new Form { ClientSize = new Size(300, 300) };
        private readonly CubeScene scene;

        public DrawingTests()
        {
            // As under Application.Run, work posted back to the UI thread runs when messages are pumped.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            scene = new CubeScene { Dock = DockStyle.Fill };
            form.Controls.Add(scene);
            form.Show();
            // The scene is set up only after the form is shown, then rendered once so every test
            // starts from a drawn frame.
            scene.Setup();
            scene.Render();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Calls a control's protected event method, as the message loop does for real input.
        /// </summary>
        internal static void Raise(Control control, string name, EventArgs e)
        {
            // Looks the method up on Control by name and exact argument type, so OnKeyDown needs
            // KeyEventArgs and OnMouseMove needs MouseEventArgs. Invoke dispatches virtually, so
            // the scene's overrides run. An unknown name leaves GetMethod returning null, and the
            // call then fails.
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Renders frames while the scene reports a turn under way and returns how many it
        /// rendered, which is 0 if nothing was turning. The 1000-frame bound turns an endless turn
        /// into a failed assertion instead of a hang.
        /// </summary>
        internal static int RenderUntilIdle(CubeSceneB scene)
        {
            int frames = 0;
            for (; scene.IsRotating(); frames++)
            {
                Assert.True(frames < 1000, "the turn never ends");
                scene.Render();
            }
            return frames;
        }

        /// <summary>
        /// Applies the rotations in order to a fresh cube, giving the state the scene's cube is
        /// compared against.
        /// </summary>
        private static Cube Turned(params Rotation[] rotations)
        {
            var cube = new Cube(3);
            foreach (Rotation rotation in rotations) cube.Rotate(rotation);
            return cube;
        }

        [Fact]
        public void Rotate_PlaysTheTurnOverFramesThenCommitsIt()
        {
            int completed = 0;
            scene.RotateCompleted += (sender, e) => completed++;
            var quarter = new Rotation(Axis.Y, Twist.Forward, Layers.First);
            var half = new Rotation(Axis.Z, Twist.Opposite, Layers.Third);

            foreach (Rotation rotation in new[] { quarter, half })
            {
                // The scene's cube must stay equal to this copy on every frame of the animation,
                // which shows that the turn is applied only when it finishes.
                Cube before = (Cube)scene.Cube.Clone();
                scene.Rotate(rotation);
                // Both kinds take 18 frames before the finishing one.
                for (int i = 0; i < 18; i++)
                {
                    scene.Render();
                    Assert.True(scene.IsRotating());
                    Assert.True(scene.Cube.Equals(before));
                }
                // The 19th Render commits the turn, after which IsRotating is false.
                scene.Render();
                Assert.False(scene.IsRotating());
            }
            // Both turns were committed in order, and RotateCompleted fired once for each.
            Assert.True(scene.Cube.Equals(Turned(quarter, half)));
            Assert.Equal(2, completed);
        }

        [Fact]
        public void UndoRedoAndStop_FollowTheHistory()
        {
            var first = new Rotation(Axis.X, Twist.Reverse, Layers.Second);
            scene.Rotate(first);
            RenderUntilIdle(scene);

            // Undo plays the inverse of the last turn, and that turn also has to be rendered out
            // before the cube changes.
            scene.Undo();
            RenderUntilIdle(scene);
            Assert.True(scene.Cube.Equals(new Cube(3)));
            Assert.True(scene.CanRedo());

            scene.Redo();
            RenderUntilIdle(scene);
            Assert.True(scene.Cube.Equals(Turned(first)));

            // This Undo leaves the cube solved with first in the redo history. The next Rotate
            // clears that history, so CanRedo becomes false.
            scene.Undo();
            RenderUntilIdle(scene);
            var second = new Rotation(Axis.Y, Twist.Opposite, Layers.All);
            // The array overload queues the three turns to play one after another.
            scene.Rotate(new[] { second, first, first });
            Assert.False(scene.CanRedo());

            // Stop drops the queued turns; the one under way finishes.
            scene.Render();
            // One Render has already started second, so Stop cancels only the two queued first
            // turns.
            scene.Stop();
            RenderUntilIdle(scene);
            Assert.True(scene.Cube.Equals(Turned(second)));
        }

        /// <summary>
        /// An IMethod stub that hands out two fixed batches and then null, which ends the run.
        /// Terminate records that the scene has finished with it.
        /// </summary>
        private class TwoBatches : IMethod
        {
            internal static readonly Rotation[][] Batches =
            {
                new[] { new Rotation(Axis.X, Twist.Forward, Layers.Third), new Rotation(Axis.Y, Twist.Reverse, Layers.First) },
                new[] { new Rotation(Axis.Z, Twist.Opposite, Layers.Second) },
            };

            /// <summary>
            /// Index of the next batch to return. Initialize resets it, so the stub can be run
            /// again.
            /// </summary>
            private int calls;
            /// <summary>
            /// Polled by Run_PlaysEachBatchThenTerminates to learn that the run has ended.
            /// </summary>
            internal bool Terminated;

            /// <summary>
            /// The stub sends no notifications, so subscribing does nothing.
            /// </summary>
            public event EventHandler<NotifyEventArgs> Notify { add { } remove { } }

            public void Initialize()
            {
                calls = 0;
            }

            public Rotation[] Execute(Cube cube)
            {
                // Returns batch 0, then batch 1, then null on every later call.
                return calls < Batches.Length ? Batches[calls++] : null;
            }

            public void Terminate()
            {
                Terminated = true;
            }

            public void Abort()
            {
            }
        }

        [Fact]
        public void Run_PlaysEachBatchThenTerminates()
        {
            var method = new TwoBatches();
            scene.Run(method);
            // The loop renders and pumps messages with DoEvents until Terminate is called, so work
            // posted through the synchronization context set in the constructor can run. It fails
            // after 30 seconds.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!method.Terminated)
            {
                Assert.True(DateTime.Now < end, "the method never ended");
                scene.Render();
                Application.DoEvents();
            }
            // The cube must hold all three rotations, applied in batch order.
            Assert.True(scene.Cube.Equals(Turned(TwoBatches.Batches[0][0], TwoBatches.Batches[0][1], TwoBatches.Batches[1][0])));
        }

        /// <summary>
        /// The client pixel where a world point is drawn, from the camera and the projection that
        /// Render sets.
        /// </summary>
        private Point ScreenPoint(Vector3 point)
        {
            Size size = scene.ClientSize;
            // Projects the point through the camera's view and a 45° perspective with near plane 1
            // and far plane 100, which gives device coordinates from -1 to 1.
            point.TransformCoordinate(scene.Camera.ToView() * Matrix.PerspectiveFovLH((float)Math.PI / 4, (float)size.Width / size.Height, 1, 100));
            // Maps device coordinates to pixels, flipping Y because screen rows grow downward. For
            // example, x = 0 maps to pixel 150 of the 300-pixel width.
            return new Point((int)Math.Round((point.X + 1) / 2 * size.Width), (int)Math.Round((1 - point.Y) / 2 * size.Height));
        }

        [Fact]
        public void PickingAndClicking_TwistTheLayerUnderTheCursor()
        {
            // The upper triangle of the front face's middle cell: its center is at z = -1.5.
            Point point = ScreenPoint(new Vector3(0, 1f / 3, -1.5f));
            // Intersect should pick cell [1,1,2] on the front face, with Side Up for the upper
            // triangle. CreateRotation builds the turn from the cell, the face hit and the side.
            IntersectInfo info = scene.Intersect(point);
            Assert.Equal(new[] { 1, 1, 2 }, new[] { info.X, info.Y, info.Z });
            Assert.Equal(Face.Front, info.Hit);
            Assert.Equal(Face.Up, info.Side);
            Rotation rotation = info.CreateRotation();

            // The click is preceded by a move to the same point, as real input would be.
            var move = new MouseEventArgs(MouseButtons.None, 0, point.X, point.Y, 0);
            var click = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
            Raise(scene, "OnMouseMove", move);
            Raise(scene, "OnMouseClick", click);
            RenderUntilIdle(scene);
            Cube expected = Turned(rotation);
            Assert.True(scene.Cube.Equals(expected));

            // Shift turns all layers, Ctrl makes a half turn; releasing a key clears both.
            foreach (Keys modifier in new[] { Keys.Shift, Keys.Control })
            {
                Raise(scene, "OnMouseMove", move);
                // KeyEventArgs gets both the modifier flag and its key code, as a real key press
                // reports them.
                Raise(scene, "OnKeyDown", new KeyEventArgs(modifier | (modifier == Keys.Shift ? Keys.ShiftKey : Keys.ControlKey)));
                Raise(scene, "OnMouseClick", click);
                Raise(scene, "OnKeyUp", new KeyEventArgs(Keys.None));
                RenderUntilIdle(scene);
                // The expected turn is the picked one with all layers under Shift, or with
                // Opposite under Ctrl, applied on top of the previous expected state.
                Rotation turn = info.CreateRotation();
                if (modifier == Keys.Shift) turn.Layers = Layers.All;
                else turn.Twist = Twist.Opposite;
                expected.Rotate(turn);
                Assert.True(scene.Cube.Equals(expected));
            }

            // A side that lies on the hit face's own axis, such as Back for a Front hit or Up for
            // an Up hit, names no turn, so CreateRotation throws NotSupportedException.
            Assert.Throws<NotSupportedException>(() => new IntersectInfo(1, 1, 2, Face.Front, Face.Back).CreateRotation());
            Assert.Throws<NotSupportedException>(() => new IntersectInfo(1, 2, 1, Face.Up, Face.Up).CreateRotation());
        }

        [Fact]
        public void CameraKeysAndDrag_MoveTheCameraWithinItsLimits()
        {
            Velbedex.Drawing.Graphics.Camera camera = scene.Camera;
            float pan = camera.Pan.Value, tilt = camera.Tilt.Value, distance = camera.Distance;

            // Keys move the camera in fixed steps. Up and Left together add 5 to both pan and
            // tilt, and PageUp brings it 1 closer. The opposite keys undo each step exactly.
            Raise(scene, "OnKeyDown", new KeyEventArgs(Keys.Up));
            Raise(scene, "OnKeyDown", new KeyEventArgs(Keys.Left));
            Raise(scene, "OnKeyDown", new KeyEventArgs(Keys.PageUp));
            Assert.Equal(new[] { pan + 5, tilt + 5, distance - 1 }, new[] { camera.Pan.Value, camera.Tilt.Value, camera.Distance });
            Raise(scene, "OnKeyDown", new KeyEventArgs(Keys.Right));
            Raise(scene, "OnKeyDown", new KeyEventArgs(Keys.Down));
            Raise(scene, "OnKeyDown", new KeyEventArgs(Keys.PageDown));
            Assert.Equal(new[] { pan, tilt, distance }, new[] { camera.Pan.Value, camera.Tilt.Value, camera.Distance });

            // A right-button drag turns the camera half a degree a pixel.
            Raise(scene, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0));
            // The drag from (10,10) to (30,14) covers 20 pixels across and 4 down, so pan grows by
            // 10 and tilt by 2.
            Raise(scene, "OnMouseMove", new MouseEventArgs(MouseButtons.Right, 0, 30, 14, 0));
            Assert.Equal(new[] { pan + 10, tilt + 2 }, new[] { camera.Pan.Value, camera.Tilt.Value });

            // Tilt is clamped to its limits when set outside them.
            camera.Tilt.Value = camera.Tilt.UpperLimit + 15;
            Assert.Equal(camera.Tilt.UpperLimit, camera.Tilt.Value);
            camera.Tilt.Value = camera.Tilt.LowerLimit - 15;
            Assert.Equal(camera.Tilt.LowerLimit, camera.Tilt.Value);
            // Pan wraps around instead of clamping: 190 becomes 190 - 360 = -170.
            camera.Pan.Value = 190;
            Assert.Equal(-170, camera.Pan.Value);
        }

        [Fact]
        public void ColorMixer_ReadsBackTheColourSetChannelByChannel()
        {
            var mixer = new ColorMixer();
            form.Controls.Add(mixer);
            // Channels read back as bytes: alpha 0.8 × 255 = 204, red 51, green 102 and blue 153.
            mixer.ColorValue = new ColorValue(0.2f, 0.4f, 0.6f, 0.8f);
            Assert.Equal(new[] { 0.8 * 255, 0.2 * 255, 0.4 * 255, 0.6 * 255 }.Select(v => (int)Math.Round(v)), new[] { mixer.A, mixer.R, mixer.G, mixer.B });
            ColorValue value = mixer.ColorValue;
            // Reading ColorValue back divides each byte by 255, so it returns the byte-rounded
            // colour rather than the exact floats that were set.
            Assert.Equal(new[] { mixer.A, mixer.R, mixer.G, mixer.B }.Select(v => v / 255f), new[] { value.Alpha, value.Red, value.Green, value.Blue });

            // A channel above 1 is refused with an ArgumentException or a subclass of it.
            Assert.ThrowsAny<ArgumentException>(() => mixer.ColorValue = new ColorValue(1.5f, 0, 0, 1));
        }
    }
}
