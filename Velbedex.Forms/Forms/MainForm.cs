/*
 * Main window around a CubeScene control. Menu handlers load and save the scene's cube, show
 * serializer errors in message boxes, enable Undo and Redo from the scene's history, and start or
 * stop a solving method whose messages go to the status bar. Render is called from outside. Setup
 * runs on Load, which Show raises, so Setup comes before the first Render.
 */
using System;
using System.Windows.Forms;

using Velbedex.Data;
using Velbedex.Data.Algorithm;

namespace Velbedex.Forms.Forms
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// The method last started from Solve, kept so that Stop can abort it; null until Solve is
		/// first chosen.
		/// </summary>
		private IMethod method;

		public MainForm()
		{
			InitializeComponent();

			// ロード
			Load += (sender, e) =>
			{
				cubeScene1.Setup();
			};
		}

		public void Render()
		{
			cubeScene1.Render();
		}

		/// <summary>
		/// A file that is not a saved cube is refused with a message, and the cube stays as it was.
		/// </summary>
		internal void Open(string path)
		{
			try
			{
				cubeScene1.Cube = Cube.Deserialize(path);
			}
			catch (ApplicationException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Only an ApplicationException from the serializer is shown, as in Open; any other
		/// exception reaches the caller.
		/// </summary>
		internal void Save(string path)
		{
			try
			{
				Cube.Serialize(path, cubeScene1.Cube);
			}
			catch (ApplicationException ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				Open(openFileDialog1.FileName);
			}
		}

		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				Save(saveFileDialog1.FileName);
			}
		}

		private void editToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			// Both items are recomputed each time the menu opens, so they match the scene's
			// history at that moment.
			undoToolStripMenuItem.Enabled = cubeScene1.CanUndo();
			redoToolStripMenuItem.Enabled = cubeScene1.CanRedo();
		}

		private void undoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			cubeScene1.Undo();
		}

		private void redoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			cubeScene1.Redo();
		}

		private void layerByLayerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			method = new LayerByLayerMethod();
			// Terminate sends a null message, which clears the status bar.
			method.Notify += (s, args) => toolStripStatusLabel1.Text = args.Message;
			cubeScene1.Run(method);
		}

		private void stopToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// If no method has been started yet, only the scene is stopped.
			if (method != null)
			{
				method.Abort();
			}
			cubeScene1.Stop();
		}
	}
}
