/*
 * Exercises whole forms: MainForm solving a scramble from its Solve menu, MainForm refusing a file
 * that isn't a saved cube, and ScreenSaverForm animating until input arrives. Like DrawingTests,
 * the constructor installs a WindowsFormsSynchronizationContext, so work posted back to the UI
 * thread runs while a test pumps messages with Application.DoEvents. The tests reuse Scramble,
 * Stages and FirstTwoLayersSolved from LayerByLayerTests and Raise from DrawingTests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Velbedex.Data;
using Velbedex.Forms.Forms;
using Velbedex.ScreenSaver.Forms;
using Velbedex.Drawing.Scenes;
using Xunit;

namespace Velbedex.Tests
{
    public class FormsTests
    {
        public FormsTests()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        [Fact]
        public void MainForm_SolvesTheFirstTwoLayersFromTheSolveMenu()
        {
            using (var form = new MainForm())
            {
                form.Show();
                // Seed 5 with turns of any single layer gives a fixed scramble for the solver.
                form.cubeScene1.Cube = LayerByLayerTests.Scramble(5, false);
                var messages = new List<string>();
                // Each status text is recorded. The solve counts as over once an empty text
                // follows at least one message.
                form.toolStripStatusLabel1.TextChanged += (sender, e) => messages.Add(form.toolStripStatusLabel1.Text);

                form.layerByLayerToolStripMenuItem.PerformClick();
                DateTime end = DateTime.Now.AddMinutes(3);
                while (messages.Count == 0 || !string.IsNullOrEmpty(messages[messages.Count - 1]))
                {
                    Assert.True(DateTime.Now < end, "the method never ended");
                    form.Render();
                    Application.DoEvents();
                }

                // After the final empty text is dropped, the recorded messages must be exactly the
                // three stage texts, each once and in order.
                Assert.True(LayerByLayerTests.FirstTwoLayersSolved(form.cubeScene1.Cube));
                messages.RemoveAt(messages.Count - 1);
                Assert.Equal(LayerByLayerTests.Stages, messages.ToArray());
            }
        }

        [Fact]
        public void MainForm_RefusesAFileThatIsNotASavedCube()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "not a cube");
            using (var form = new MainForm())
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                form.Show();
                Cube cube = form.cubeScene1.Cube;
                var shown = new List<string>();
                // The timer ticks on the UI thread, so it can close a form that appears while Open
                // runs. It records the caption of the first form other than the main one and
                // closes it.
                timer.Tick += (sender, e) =>
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open != form)
                        {
                            shown.Add(open.Text);
                            open.Close();
                            return;
                        }
                    }
                };
                timer.Start();
                form.Open(path);

                // Exactly one other form appeared, captioned like the main form. The scene still
                // holds the same Cube object, so the bad file left the current cube in place.
                Assert.Equal(new[] { form.Text }, shown);
                Assert.Same(cube, form.cubeScene1.Cube);
            }
            File.Delete(path);
        }

        [Fact]
        public void ScreenSaverForm_TurnsAndPansUntilAKeyOrAMouseMove()
        {
            using (var form = new ScreenSaverForm())
            {
                form.Show();
                // The scene is the form's first control.
                var scene = (CubeSceneB)form.Controls[0];
                float pan = scene.Camera.Pan.Value;
                form.Render();
                // A single Render pans the camera by 2.
                Assert.Equal(pan + 2, scene.Camera.Pan.Value);
                // A random turn of no layers about X, Forward is the empty turn; a later Render picks again.
                DateTime end = DateTime.Now.AddSeconds(5);
                while (!scene.IsRotating() && DateTime.Now < end) form.Render();
                Assert.True(scene.IsRotating());

                // The form stays shown after the first two moves and is disposed after the third.
                DrawingTests.Raise(scene, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 100, 100, 0));
                DrawingTests.Raise(scene, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 110, 90, 0));
                Assert.True(form.Visible);
                DrawingTests.Raise(scene, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 111, 100, 0));
                Assert.True(form.IsDisposed);
            }
            using (var form = new ScreenSaverForm())
            {
                form.Show();
                // Pressing a key such as A on the scene closes and disposes the form.
                DrawingTests.Raise(form.Controls[0], "OnKeyDown", new KeyEventArgs(Keys.A));
                Assert.True(form.IsDisposed);
            }
        }
    }
}
