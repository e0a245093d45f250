/*
 * Draws a cube puzzle as a grid of blocks with seals, animates layer twists, lets the user pick
 * and twist layers with mouse and keys, and plays a solver's moves back through the same
 * animation. The four classes build on each other. CubeSceneA holds the models, the logical Cube
 * and the Space of per-unit matrices, and handles drawing, arrow hints and picking. CubeSceneB
 * adds a twist queue with undo and redo, and turns the current twist into per-frame matrix steps.
 * CubeSceneC maps input to camera moves, hover arrows and clicks, and CubeScene feeds an IMethod's
 * rotations batch by batch.
 */
namespace Velbedex.Drawing.Scenes
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using Microsoft.DirectX.Direct3D;

    using Velbedex.Drawing.Models;
    using Velbedex.Data;
    using Velbedex.Data.Algorithm;
    using Velbedex.Data.Arrays;
    using Velbedex.Data.Logic;
    using Velbedex.Drawing.Graphics;

    using Point = System.Drawing.Point;
    using Vector3 = Microsoft.DirectX.Vector3;
    using Matrix = Microsoft.DirectX.Matrix;

    /// <summary>
    /// 基礎的なキューブシーンを実装します。
    /// </summary>
    public class CubeSceneA : Scene {
        #region Fields

        /// <summary>
        /// The models are built once against the scene's device and then reused on every frame,
        /// each draw taking a different world matrix.
        /// </summary>
        protected readonly AxesModel axesModel;
        protected readonly BlockModel blockModel;
        protected readonly SealsModel sealsModel;
        protected readonly ArrowModel arrowModel;

        /// <summary>
        /// cube is the logical state that twists and solvers read; space holds the drawn placement
        /// of each unit. Set them through the Cube property so that space is always rebuilt from
        /// the cube it belongs to.
        /// </summary>
        protected Cube cube;
        protected Space space;

        #endregion

        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        public CubeSceneA() {
            // The constructor body runs after the base Scene constructor, so each model is built
            // against whatever device that constructor left in this.device.
            this.axesModel = new AxesModel(this.device);
            this.blockModel = new BlockModel(this.device);
            this.sealsModel = new SealsModel(this.device);
            this.arrowModel = new ArrowModel(this.device);

            // Goes through the setter rather than the field, so a default size-3 cube starts with
            // a matching Space.
            this.Cube = new Cube(3);
        }
        #region Properties

        /// <summary>
        /// キューブを取得または設定します。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cube Cube {
            get {
                return this.cube;
            }
            set {
                this.cube = value;
                // A new cube gets a fresh Space, so every unit starts again at the rest position
                // from Space.GetMatrix, with no partial twist angle carried over.
                this.space = new Space(this.cube);
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// X、Y、Z軸の単純な図を描画します。
        /// </summary>
        protected void DrawAxes() {
            this.axesModel.Draw(Matrix.Identity);
        }

        protected void DrawBlock(Matrix matrix) {
            this.blockModel.Draw(matrix);
        }

        /// <summary>
        /// Seals take the same matrix as their block, so the stickers move with the block during a
        /// twist.
        /// </summary>
        protected void DrawSeals(Matrix matrix, Cube.Element element) {
            this.sealsModel.Draw(matrix, element);
        }

        /// <summary>
        /// キューブを描く。
        /// </summary>
        protected void DrawCube() {
            // Visits all length³ units, for example 27 for size 3. Each block and its seals share
            // the unit's current matrix, so a layer that is mid-animation is drawn turned. Seals
            // come from the element the unit captured when the Space was built, not from a new
            // lookup in the cube.
            int length = this.cube.Size;

            for (int x = 0; x < length; x++) {
                for (int y = 0; y < length; y++) {
                    for (int z = 0; z < length; z++) {
                        Space.Unit unit = this.space[x, y, z];
                        Matrix matrix = unit.Matrix;
                        Cube.Element element = unit.Original;
                        this.DrawBlock(matrix);
                        this.DrawSeals(matrix, element);
                    }
                }
            }
        }

        /// <summary>
        /// reverse swaps the endpoints so the arrow points the other way. A half turn (opposite) is
        /// drawn in red, and any other twist in blue.
        /// </summary>
        private void DrawArrow(Matrix matrix, Face from, Face to, bool reverse, bool opposite) {
            if (reverse) {
                Face temp = from;
                from = to;
                to = temp;
            }

            this.arrowModel.Material = opposite
                ? ArrowModel.RedMaterial
                : ArrowModel.BlueMaterial;
                
            this.arrowModel.Draw(matrix, from, to);
        }

        /// <summary>
        /// 選択した回転を矢印を使い表現します。
        /// </summary>
        /// <param name="r">回転を表現した変数。</param>
        /// <param name="quad1">回転方向の象限。1-2-3-4で左上から時計回り。</param>
        /// <param name="quad2">回転方向の象限。1-2-3-4で左上から時計回り。</param>
        /// <param name="quad3">回転方向の象限。1-2-3-4で左上から時計回り。</param>
        /// <param name="quad4">回転方向の象限。1-2-3-4で左上から時計回り。</param>
        protected void DrawArrow(Rotation r, bool quad1, bool quad2, bool quad3, bool quad4) {
            // Culling is switched off so that arrow surfaces show whichever way they face the
            // camera. It is set back to counter-clockwise once all arrows are drawn.
            this.device.RenderState.CullMode = Cull.None;

            // When every layer turns, each arrow is scaled up to wrap the whole cube instead of
            // sitting on one edge unit.
            bool single = (r.Layers == Layers.All);
            bool plus = (r.Twist == Twist.Reverse);
            bool opposite = (r.Twist == Twist.Opposite);
            if (opposite) {
                // A half turn ends in the same place either way, so its arrow flips with the
                // clock. Millisecond/500 is 0 for 0–499 ms and 1 for 500–999 ms. For example, at
                // 730 ms: 730/500 = 1, and 1 % 2 = 1, so plus is false. The arrow therefore
                // reverses twice a second.
                plus = ((DateTime.Now.Millisecond / 500) % 2) == 0;
            }
            
            int length = this.cube.Size;

            // Scales about the origin by the cube size, so for size 3 the arrow is three times the
            // size of one unit.
            Matrix scale = Matrix.Scaling(length, length, length);

            switch (r.Axis) {
                case Velbedex.Data.Logic.Axis.X:
                    for (int x = 0; x < length; x++) {
                        // Layers is read as a bit mask in which bit x marks layer x. For example,
                        // a value of 5 (binary 101) draws arrows for layers 0 and 2, and skips
                        // layer 1 because (5 >> 1) & 1 is 0.
                        if ((((int)r.Layers >> x) & 1) != 0) {
                            if (quad1) {
                                // Each quadrant's arrow sits on the edge unit of the layer within
                                // that quadrant. Around X, the faces run in a loop: Up→Front,
                                // Front→Down, Down→Back, Back→Up. When called through
                                // DrawArrow(Rotation), exactly one quad flag is true.
                                Matrix m1 = single ? scale : Space.GetMatrix(length, x, length - 1, length - 1);
                                this.DrawArrow(m1, Face.Up, Face.Front, plus, opposite);
                            }
                            if (quad2) {
                                Matrix m1 = single ? scale : Space.GetMatrix(length, x, 0, length - 1);
                                this.DrawArrow(m1, Face.Front, Face.Down, plus, opposite);
                            }
                            if (quad3) {
                                Matrix m1 = single ? scale : Space.GetMatrix(length, x, 0, 0);
                                this.DrawArrow(m1, Face.Down, Face.Back, plus, opposite);
                            }
                            if (quad4) {
                                Matrix m1 = single ? scale : Space.GetMatrix(length, x, length - 1, 0);
                                this.DrawArrow(m1, Face.Back, Face.Up, plus, opposite);
                            }
                        }
                    }
                    break;
                case Velbedex.Data.Logic.Axis.Y:
                    for (int y = 0; y < length; y++) {
                        if ((((int)r.Layers >> y) & 1) != 0) {
                            if (quad1) {
                                // Around Y the loop runs Front→Right→Back→Left. quad1 uses the
                                // highest x and z indexes, and quad3 uses 0 for both.
                                Matrix m1 = single ? scale : Space.GetMatrix(length, length - 1, y, length - 1);
                                this.DrawArrow(m1, Face.Front, Face.Right, plus, opposite);
                            }
                            if (quad2) {
                                Matrix m1 = single ? scale : Space.GetMatrix(length, length - 1, y, 0);
                                this.DrawArrow(m1, Face.Right, Face.Back, plus, opposite);
                            }
                            if (quad3) {
                                Matrix m1 = single ? scale : Space.GetMatrix(length, 0, y, 0);
                                this.DrawArrow(m1, Face.Back, Face.Left, plus, opposite);
                            }
                            if (quad4) {
                                Matrix m1 = single ? scale : Space.GetMatrix(length, 0, y, length - 1);
                                this.DrawArrow(m1, Face.Left, Face.Front, plus, opposite);
                            }
                        }
                    }
                    break;
                case Velbedex.Data.Logic.Axis.Z:
                    for (int z = 0; z < length; z++) {
                        if ((((int)r.Layers >> z) & 1) != 0) {
                            if (quad1) {
                                // Around Z the loop runs Right→Up→Left→Down, placed by the x and y
                                // indexes of each corner.
                                Matrix m1 = single ? scale : Space.GetMatrix(length, length - 1, length - 1, z);
                                this.DrawArrow(m1, Face.Right, Face.Up, plus, opposite);
                            }
                            if (quad2) {
                                Matrix m1 = single ? scale : Space.GetMatrix(length, 0, length - 1, z);
                                this.DrawArrow(m1, Face.Up, Face.Left, plus, opposite);
                            }
                            if (quad3) {
                                Matrix m1 = single ? scale : Space.GetMatrix(length, 0, 0, z);
                                this.DrawArrow(m1, Face.Left, Face.Down, plus, opposite);
                            }
                            if (quad4) {
                                Matrix m1 = single ? scale : Space.GetMatrix(length, length - 1, 0, z);
                                this.DrawArrow(m1, Face.Down, Face.Right, plus, opposite);
                            }
                        }
                    }
                    break;
                default:
                    // Only the three axes X, Y and Z are handled.
                    throw new NotImplementedException();
            }

            this.device.RenderState.CullMode = Cull.CounterClockwise;
        }

        protected void DrawArrow(Rotation r) {
            Vector3 position = this.camera.Position;
            bool x = position.X >= 0;
            bool y = position.Y >= 0;
            // The z test is inverted because Space.GetMatrix negates z. The highest z index
            // therefore lies at negative world Z: for size 3, index 2 gives pz = -(-1 + 2) = -1.
            bool z = position.Z < 0;

            bool q1, q2, q3, q4;

            // Each axis picks a quadrant from the signs of the other two coordinates. The four
            // combinations exclude each other, so one arrow per selected layer faces the camera.
            // For example, on axis X with the camera at Y=5 and Z=-8, both y and z are true, which
            // gives q1: the top edge at the highest z index.
            switch (r.Axis) {
                case Axis.X:
                    q1 = (y) && (z);
                    q2 = (!y) && (z);
                    q3 = (!y) && (!z);
                    q4 = (y) && (!z);
                    break;
                case Axis.Y:
                    q1 = (z) && (x);
                    q2 = (!z) && (x);
                    q3 = (!z) && (!x);
                    q4 = (z) && (!x);
                    break;
                case Axis.Z:
                    q1 = (x) && (y);
                    q2 = (!x) && (y);
                    q3 = (!x) && (!y);
                    q4 = (x) && (!y);
                    break;
                default:
                    throw new NotImplementedException();
            }

            this.DrawArrow(r, q1, q2, q3, q4);
        }
        #endregion

        #region Scene Members

        /// <summary>
        /// Draws only the cube; the arrows and the animation are added by the derived scenes.
        /// </summary>
        protected override void RenderModels() {
            this.DrawCube();
        }

        #endregion

        /// <summary>
        /// Picks the sticker and edge under a screen point. It tests only the three faces that can
        /// face the camera, chosen by the sign of each camera coordinate, and checks them in the
        /// order Z face, Y face, X face, returning the first hit. Each sticker square is split into
        /// four triangles that fan out from its centre. The triangle that is hit gives the second
        /// Face, which is the sticker edge nearest the pointer. The triangle test is the base
        /// class's screen-coordinate Intersect.
        /// </summary>
        public IntersectInfo Intersect(Point pt) {
            int length = this.cube.Size;

            float width;
            float origin;
            // Uses the same layout as Space.GetMatrix. The offset is half a width, which reaches
            // the sticker edges: for size 3 the centres are at -1, 0 and 1, and the outer faces
            // are at ±1.5.
            Space.GetUnitInfo(length, out width, out origin);

            int x = 0;
            int y = 0;
            int z = 0;
            float offset = width / 2;

            // A camera at negative Z sees the layer at the highest z index, whose face is at world
            // Z -1.5 for size 3 and is called Front. Otherwise the face of the z-0 layer, at +1.5,
            // is tested and called Back.
            if (this.camera.Position.Z < 0) {
                z = length - 1;
                for (x = 0; x < length; x++) {
                    for (y = 0; y < length; y++) {
                        float px = origin + width * x;
                        float py = origin + width * y;
                        float pz = -(origin + width * z);

                        // v1 is the sticker centre. The corners are walked (-,-)→(-,+) for the
                        // left triangle, then (+,+) for the top, then (+,-) for the right, and
                        // back to (-,-) for the bottom. Each step reuses the previous v3 as v2.
                        var v1 = new Vector3(px, py, pz - offset);
                        var v2 = new Vector3(px - offset, py - offset, pz - offset);
                        var v3 = new Vector3(px - offset, py + offset, pz - offset);

                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Front, Face.Left);
                        }
                        v2 = v3;
                        v3 = new Vector3(px + offset, py + offset, pz - offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Front, Face.Up);
                        }
                        v2 = v3;
                        v3 = new Vector3(px + offset, py - offset, pz - offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Front, Face.Right);
                        }
                        v2 = v3;
                        v3 = new Vector3(px - offset, py - offset, pz - offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Front, Face.Down);
                        }
                    }
                }
            }
            else {
                z = 0;
                for (x = 0; x < length; x++) {
                    for (y = 0; y < length; y++) {
                        float px = origin + width * x;
                        float py = origin + width * y;
                        float pz = -(origin + width * z);

                        var v1 = new Vector3(px, py, pz + offset);
                        var v2 = new Vector3(px - offset, py - offset, pz + offset);
                        var v3 = new Vector3(px - offset, py + offset, pz + offset);

                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Back, Face.Left);
                        }
                        v2 = v3;
                        v3 = new Vector3(px + offset, py + offset, pz + offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Back, Face.Up);
                        }
                        v2 = v3;
                        v3 = new Vector3(px + offset, py - offset, pz + offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Back, Face.Right);
                        }
                        v2 = v3;
                        v3 = new Vector3(px - offset, py - offset, pz + offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Back, Face.Down);
                        }
                    }
                }
            }

            // The top or bottom layer is chosen by the sign of camera Y. On these faces the +z
            // corners map to Back and the -z corners to Front, because the z-0 side lies at
            // positive world Z.
            if (this.camera.Position.Y >= 0) {
                y = length - 1;
                for (z = 0; z < length; z++) {
                    for (x = 0; x < length; x++) {
                        float px = origin + width * x;
                        float py = origin + width * y;
                        float pz = -(origin + width * z);

                        var v1 = new Vector3(px, py + offset, pz);
                        var v2 = new Vector3(px - offset, py + offset, pz - offset);
                        var v3 = new Vector3(px - offset, py + offset, pz + offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Up, Face.Left);
                        }
                        v2 = v3;
                        v3 = new Vector3(px + offset, py + offset, pz + offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Up, Face.Back);
                        }
                        v2 = v3;
                        v3 = new Vector3(px + offset, py + offset, pz - offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Up, Face.Right);
                        }
                        v2 = v3;
                        v3 = new Vector3(px - offset, py + offset, pz - offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Up, Face.Front);
                        }
                    }
                }
            }
            else {
                y = 0;
                for (z = 0; z < length; z++) {
                    for (x = 0; x < length; x++) {
                        float px = origin + width * x;
                        float py = origin + width * y;
                        float pz = -(origin + width * z);

                        var v1 = new Vector3(px, py - offset, pz);
                        var v2 = new Vector3(px - offset, py - offset, pz - offset);
                        var v3 = new Vector3(px - offset, py - offset, pz + offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Down, Face.Left);
                        }
                        v2 = v3;
                        v3 = new Vector3(px + offset, py - offset, pz + offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Down, Face.Back);
                        }
                        v2 = v3;
                        v3 = new Vector3(px + offset, py - offset, pz - offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Down, Face.Right);
                        }
                        v2 = v3;
                        v3 = new Vector3(px - offset, py - offset, pz - offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Down, Face.Front);
                        }
                    }
                }
            }

            // The right or left face is chosen by the sign of camera X. The index length-1 lies at
            // +X, so its outer face is at px + offset.
            if (this.camera.Position.X >= 0) {
                x = length - 1;
                for (y = 0; y < length; y++) {
                    for (z = 0; z < length; z++) {
                        float px = origin + width * x;
                        float py = origin + width * y;
                        float pz = -(origin + width * z);

                        var v1 = new Vector3(px + offset, py, pz);
                        var v2 = new Vector3(px + offset, py - offset, pz - offset);
                        var v3 = new Vector3(px + offset, py + offset, pz - offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Right, Face.Front);
                        }
                        v2 = v3;
                        v3 = new Vector3(px + offset, py + offset, pz + offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Right, Face.Up);
                        }
                        v2 = v3;
                        v3 = new Vector3(px + offset, py - offset, pz + offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Right, Face.Back);
                        }
                        v2 = v3;
                        v3 = new Vector3(px + offset, py - offset, pz - offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Right, Face.Down);
                        }
                    }
                }
            }
            else {
                x = 0;
                for (y = 0; y < length; y++) {
                    for (z = 0; z < length; z++) {
                        float px = origin + width * x;
                        float py = origin + width * y;
                        float pz = -(origin + width * z);

                        var v1 = new Vector3(px - offset, py, pz);
                        var v2 = new Vector3(px - offset, py - offset, pz - offset);
                        var v3 = new Vector3(px - offset, py + offset, pz - offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Left, Face.Front);
                        }
                        v2 = v3;
                        v3 = new Vector3(px - offset, py + offset, pz + offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Left, Face.Up);
                        }
                        v2 = v3;
                        v3 = new Vector3(px - offset, py - offset, pz + offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Left, Face.Back);
                        }
                        v2 = v3;
                        v3 = new Vector3(px - offset, py - offset, pz - offset);
                        if (this.Intersect(pt.X, pt.Y, v1, v2, v3)) {
                            return new IntersectInfo(x, y, z, Face.Left, Face.Down);
                        }
                    }
                }
            }

            // null means no visible sticker lies under the point. CubeSceneC then neither draws a
            // hover arrow nor twists on a click.
            return null;
        }
    }

    //////

    /// <summary>
    /// 回転を可能にしたシーンを定義します。
    /// </summary>
    public class CubeSceneB : CubeSceneA {
        #region Fields

        /// <summary>
        /// Holds the twists still waiting to animate. IsRotating and the dequeue lock on it,
        /// because a solver's worker thread polls it.
        /// </summary>
        private readonly Queue<Rotation> queue = new Queue<Rotation>();

        /// <summary>
        /// Both stacks hold twists as they were requested. Undo queues the inverse of a twist, and
        /// redo queues the twist itself again.
        /// </summary>
        private readonly Stack<Rotation> undoList = new Stack<Rotation>();
        private readonly Stack<Rotation> redoList = new Stack<Rotation>();

        /// <summary>
        /// The twist being animated, or Rotation.Empty when the scene is idle.
        /// </summary>
        private Rotation currentRotation;

        /// <summary>
        /// remaining counts the degrees left, step is the degrees per frame, and rev negates the
        /// per-frame angle.
        /// </summary>
        private float remaining;
        private float step;
        private bool rev;

        #endregion

        #region Methods

        /// <summary>
        /// True while a twist is queued or still animating. Solver runs and hover picking wait for
        /// it to become false.
        /// </summary>
        public bool IsRotating() {
            lock (this.queue) {
                return (this.queue.Count > 0 || !this.currentRotation.IsEmpty);
            }
        }

        /// <summary>
        /// Undo and redo pass stack = false so that replaying a twist does not rewrite the history.
        /// Any new stacked twist empties the redo stack.
        /// </summary>
        public void Rotate(Rotation rotation, bool stack) {
            this.queue.Enqueue(rotation);
            if (stack) {
                this.undoList.Push(rotation);
                this.redoList.Clear();
            }
        }

        public void Rotate(Rotation rotation) {
            this.Rotate(rotation, true);
        }

        /// <summary>
        /// Each element is stacked on its own, so Undo reverts a batch one twist at a time.
        /// </summary>
        public void Rotate(Rotation[] rotations) {
            foreach (Rotation r in rotations) {
                this.Rotate(r);
            }
        }

        public void Stop() {
            // Drops only the waiting twists: the one being animated still finishes, and the undo
            // history is kept.
            this.queue.Clear();
        }

        public bool CanUndo() {
            return this.undoList.Count > 0;
        }

        public bool CanRedo() {
            return this.redoList.Count > 0;
        }

        /// <summary>
        /// Pops the last twist, queues its inverse unstacked, and moves the twist onto the redo
        /// stack. For example, after twists A then B, one Undo queues B's inverse and leaves
        /// undo=[A], redo=[B].
        /// </summary>
        public void Undo() {
            if (!this.CanUndo()) {
                return;
            }

            Rotation rotation = this.undoList.Pop();
            this.Rotate(rotation.Invert(), false);
            this.redoList.Push(rotation);
        }

        public void Redo() {
            if (!this.CanRedo()) {
                return;
            }

            Rotation rotation = this.redoList.Pop();
            this.Rotate(rotation, false);
            this.undoList.Push(rotation);
        }

        #endregion

        #region Events
        
        /// <summary>
        /// Raised from RenderModels once per twist as it commits, on the rendering thread. Twists
        /// queued by undo and redo raise it too.
        /// </summary>
        public event EventHandler RotateCompleted;

        #endregion

        #region Scene Members

        protected override void RenderModels() {
            // The next twist is taken only when no twist is current, so twists play strictly one
            // after another.
            if ((this.queue.Count > 0) && this.currentRotation.IsEmpty) {
                // The solver's worker polls IsRotating, so the twist leaves the queue and becomes
                // current in one step.
                lock (this.queue) {
                    this.currentRotation = this.queue.Dequeue();
                }
                if (this.currentRotation.Twist == Twist.Opposite) {
                    // A half turn runs 180 degrees in steps of 10. Its direction is random because
                    // both directions end in the same state.
                    this.remaining = 180;
                    this.step = 10;

                    Random rand = new Random();
                    this.rev = (rand.NextDouble() > 0.5);
                }
                else {
                    // A quarter turn runs 90 degrees in steps of 5, and Reverse turns it the
                    // negative way.
                    this.remaining = 90;
                    this.step = 5;

                    this.rev = (this.currentRotation.Twist == Twist.Reverse);
                }
            }

            if (!this.currentRotation.IsEmpty) {
                // For 90/5, remaining takes the values 85, 80, … 0 over 18 frames, each turning 5
                // degrees for 90 in total. The 19th frame gives -5 and commits without turning
                // further. 180/10 likewise takes 18 frames of 10 degrees.
                this.remaining -= this.step;
                float angle = this.step;
                if (this.rev) {
                    angle *= -1;
                }
                if (this.remaining < 0) {
                    // Commits the finished twist to both the logical cube and the space, so later
                    // frames and the next solver call see it. currentRotation is cleared before
                    // the event fires, so a handler finds IsRotating false when nothing else is
                    // queued.
                    this.cube.Rotate(currentRotation);
                    this.space.Rotate(currentRotation);

                    this.currentRotation = Rotation.Empty;

                    if (this.RotateCompleted != null) {
                        this.RotateCompleted(this, EventArgs.Empty);
                    }
                }
                else {
                    Matrix m = Matrix.Identity;
                    // X and Y negate the angle, while Z does not. The layout's z axis is likewise
                    // negated in Space.GetMatrix.
                    switch (this.currentRotation.Axis) {
                        case Velbedex.Data.Logic.Axis.X:
                            m = Matrix.RotationX(Geometry.DegreeToRadian(-angle));
                            break;
                        case Velbedex.Data.Logic.Axis.Y:
                            m = Matrix.RotationY(Geometry.DegreeToRadian(-angle));
                            break;
                        case Velbedex.Data.Logic.Axis.Z:
                            m = Matrix.RotationZ(Geometry.DegreeToRadian(angle));
                            break;
                    }

                    // Each frame multiplies the selected units' matrices by one step, so the angle
                    // builds up across frames.
                    this.space.Multiply(this.currentRotation, m);
                }
            }

            // The cube is drawn after this frame's step, so each frame shows the latest angle.
            base.RenderModels();
        }

        #endregion
    }

    //////

    /// <summary>
    /// 回転を直感的に制御できるシーンを定義します。
    /// </summary>
    public class CubeSceneC : CubeSceneB {
        #region Fields

        /// <summary>
        /// info is the sticker and edge under the mouse, refreshed on moves while idle. prevPoint
        /// is the last point of a right-button drag.
        /// </summary>
        private IntersectInfo info;
        private Point prevPoint;

        /// <summary>
        /// Modifier flags set while Shift or Control is held. They change the hover arrow and the
        /// click in the same way, so the arrow shows what a click will do.
        /// </summary>
        private Options options;

        #endregion

        #region Methods

        #endregion

        #region Control Members

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e) {
            base.OnMouseMove(e);

            if (!this.IsRotating()) {
                // While a twist runs, info keeps its last value and RenderModels hides the hover
                // arrow.
                this.info = this.Intersect(e.Location);
            }
            if (e.Button == System.Windows.Forms.MouseButtons.Right) {
                int dx = e.X - this.prevPoint.X;
                int dy = e.Y - this.prevPoint.Y;

                // Each pixel of a right drag adds 0.5, so 20 px to the right adds 10 to Pan.
                // prevPoint then moves so that the next move is measured from here.
                this.camera.Pan.Value += 0.5F * dx;
                this.camera.Tilt.Value += 0.5F * dy;

                this.prevPoint = e.Location;
            }
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e) {
            base.OnMouseDown(e);

            if (e.Button == System.Windows.Forms.MouseButtons.Right) {
                // A right press sets the drag anchor, so the first move does not jump from an old
                // point.
                this.prevPoint = e.Location;
            }
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e) {
            base.OnMouseUp(e);
        }

        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e) {
            base.OnMouseClick(e);

            if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                if (this.info != null) {
                    // Queues the hovered twist with the modifiers applied, and Rotate stacks it
                    // for undo. A click during an animation uses the info from before that
                    // animation and waits in the queue behind it.
                    Rotation r = this.info.CreateRotation();
                    if ((this.options & Options.AllLayers) != 0) {
                        r.Layers = Layers.All;
                    }
                    if ((this.options & Options.OppositeTwist) != 0) {
                        r.Twist = Twist.Opposite;
                    }

                    this.Rotate(r);
                }
            }
        }

        #endregion

        #region Control Methods

        /// <summary>
        /// Arrow and page keys are marked as input keys, so OnKeyDown receives them instead of
        /// WinForms using them for focus moves.
        /// </summary>
        protected override bool IsInputKey(System.Windows.Forms.Keys keyData) {
            switch (keyData) {
                case System.Windows.Forms.Keys.Left:
                case System.Windows.Forms.Keys.Up:
                case System.Windows.Forms.Keys.Right:
                case System.Windows.Forms.Keys.Down:
                    return true;
                case System.Windows.Forms.Keys.PageUp:
                case System.Windows.Forms.Keys.PageDown:
                    return true;
                default:
                    return base.IsInputKey(keyData);
            }
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e) {
            // The flags only build up while keys are pressed. Holding Shift and Control together
            // gives AllLayers | OppositeTwist (3).
            if (e.Shift) {
                this.options |= Options.AllLayers;
            }
            if (e.Control) {
                this.options |= Options.OppositeTwist;
            }

            // Each arrow key press turns the camera by 5. PageUp moves it 1 closer and PageDown 1
            // farther.
            float deg = 5;

            switch (e.KeyData) {
                case System.Windows.Forms.Keys.Up:
                    this.camera.Tilt.Value += deg;
                    break;
                case System.Windows.Forms.Keys.Down:
                    this.camera.Tilt.Value -= deg;
                    break;
                case System.Windows.Forms.Keys.Left:
                    this.camera.Pan.Value += deg;
                    break;
                case System.Windows.Forms.Keys.Right:
                    this.camera.Pan.Value -= deg;
                    break;
                case System.Windows.Forms.Keys.PageUp:
                    this.camera.Distance -= 1;
                    break;
                case System.Windows.Forms.Keys.PageDown:
                    this.camera.Distance += 1;
                    break;
                default:
                    // Only keys not handled here reach the base class.
                    base.OnKeyDown(e);
                    break;
            }
        }

        protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e) {
            base.OnKeyUp(e);

            // Releasing any key clears both flags, even if the other modifier is still held down.
            this.options = Options.None;
        }

        #endregion


        /// <summary>
        /// モデルを描画します。
        /// </summary>
        protected override void RenderModels() {
            // The base call comes first so that the animation steps and the cube is drawn before
            // the preview arrow. The arrow is built with the same option rules as OnMouseClick.
            base.RenderModels();

            if (this.info != null && !this.IsRotating()) {
                Rotation r = this.info.CreateRotation();
                if ((this.options & Options.AllLayers) != 0) {
                    r.Layers = Layers.All;
                }
                if ((this.options & Options.OppositeTwist) != 0) {
                    r.Twist = Twist.Opposite;
                }

                this.DrawArrow(r);
            }
        }

        /// <summary>
        /// The flags combine as bits, so None means no modifier and 3 means both.
        /// </summary>
        [Flags]
        private enum Options {
            None = 0,
            AllLayers = 1,
            OppositeTwist = 2,
        }
    }

    //////

    [DesignTimeVisible(true)]
    public class CubeScene : CubeSceneC {
        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Material BlockMaterial {
            get {
                return this.blockModel.Material;
            }
            set {
                this.blockModel.Material = value;
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// 指定したソリューションを解く。
        /// </summary>
        /// <param name="method">ソリューション。</param>
        public void Run(IMethod method) {
            // Calls Initialize once, then lets RunReflexive ask for batches until the method
            // returns none.
            if (method == null) {
                throw new ArgumentNullException("method");
            }

            method.Initialize();

            this.RunReflexive(method);
        }

        /// <summary>
        /// Each Execute sees the cube only after the previous batch has committed, because the next
        /// call waits for IsRotating to turn false. A null or empty batch calls Terminate and ends
        /// the run. Batches go through Rotate, so they can be undone like user twists.
        /// </summary>
        private void RunReflexive(IMethod method) {
            Rotation[] rr = method.Execute(this.cube);

            if (rr == null || rr.Length <= 0) {
                method.Terminate();

                return;
            }

            this.Rotate(rr);

            // The worker polls every 10 ms off the calling thread. When started from the UI
            // thread, BackgroundWorker raises RunWorkerCompleted back on it, so the next Execute
            // and Rotate run there. The chain moves on through events rather than nested calls.
            using (BackgroundWorker wait = new BackgroundWorker()) {
                wait.DoWork += (sender, e) => {
                    while (this.IsRotating()) {
                        System.Threading.Thread.Sleep(10);
                    }
                };
                wait.RunWorkerCompleted += (sender, e) => {
                    this.RunReflexive(method);
                };

                wait.RunWorkerAsync();
            }
        }
        #endregion
    }
}
