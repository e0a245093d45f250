/*
 * Produces the next batch of rotations that solves a cube layer by layer, one batch for each call
 * to Execute. Execute walks a stage counter kept in the base class through the nested classes
 * Cross, Cross2, F2L, OLL and PLL. Each stage reads the cube it is handed and either returns null,
 * meaning its goal already holds, or returns a short move list. The caller applies that list and
 * calls again until a stage reports it is done. Cross builds a White cross on the top layer,
 * Cross2 flips the cube so the cross lies below and turns the middle layer to line up its centers,
 * and F2L fills the first two layers one front-right slot at a time. Positions are CubicIndex
 * values with X, Y and Z each 0, 1 or 2, and Y == 2 is the layer read through the Up sticker.
 */
using System;
using System.Collections.Generic;
using Velbedex.Data;
using Velbedex.Data.Arrays;
using Velbedex.Data.Algorithm;
using Velbedex.Data.Logic;

namespace Velbedex.Forms {
	/// <summary>
	/// Progress lives in base.step, which only ever increases in this class. Once a stage is
	/// passed, its check is never made again, even if later moves disturb what it built.
	/// </summary>
	public class LayerByLayerMethod
		: BaseMethod {
		/// <summary>
		/// Starts at the current value of base.step and falls through to the next stage in the same
		/// call whenever a stage returns null. Example: step is 0 and the top cross is finished, so
		/// Cross returns null and step becomes 1. Cross2 is then asked at once, and if it returns
		/// moves the caller gets them with the "After Cross." notice while step stays 1. One
		/// OnNotify call naming the stage comes before every non-null result.
		/// </summary>
		public override Velbedex.Data.Logic.Rotation[] Execute(Cube cube) {
			// Each stage block uses its own if rather than else-if, so the increment at the end of
			// one block lets the next block run in the same call.
			if(base.step == 0) {
				Rotation[] r = LayerByLayerMethod.Cross.Execute(cube);
				if(r != null) {
					this.OnNotify(new NotifyEventArgs("Cross."));
					return r;
				} else {
					base.step++;
				}
			}
			// Cross2 looks for the cross on the bottom layer and flips the whole cube when it is
			// not there. Arriving here straight from a finished top cross therefore yields a flip
			// first, and the alignment moves come on later calls.
			if(base.step == 1) {
				Rotation[] r = LayerByLayerMethod.Cross2.Execute(cube);
				if(r != null) {
					this.OnNotify(new NotifyEventArgs("After Cross."));
					return r;
				} else {
					base.step++;
				}
			}
			if(base.step == 2) {
				// F2L hard-codes White as the bottom color, which matches the cross that Cross
				// built around the White center and that Cross2 turned downward.
				Rotation[] r = LayerByLayerMethod.F2L.Execute(cube);
				if(r != null) {
					this.OnNotify(new NotifyEventArgs("First Two Layer."));
					return r;
				} else {
					base.step++;
				}
			}
			// OLL.Execute and PLL.Execute return null for any cube. On reaching step 3 the call
			// therefore runs through both blocks and leaves step at 5.
			if(base.step == 3) {
				Rotation[] r = LayerByLayerMethod.OLL.Execute(cube);
				if(r != null) {
					this.OnNotify(new NotifyEventArgs("Orienting LastLayer."));
					return r;
				} else {
					base.step++;
				}
			}
			if(base.step == 4) {
				Rotation[] r = LayerByLayerMethod.PLL.Execute(cube);
				if(r != null) {
					this.OnNotify(new NotifyEventArgs("Permuting Last Layer."));
					return r;
				} else {
					base.step++;
				}
			}
			// With step at 5 or more, no block matches, so null here means every stage has
			// reported done.
			return null;
		}

		#region Cross
		/// <summary>
		/// Builds the top cross one batch per call. First the White center is brought up. Then the
		/// White edges are seated in a fixed order: White-Orange at Z == 2, White-Green at X == 2,
		/// White-Red at Z == 0 and White-Yellow at X == 0, each with White on its Up sticker. Last,
		/// the whole cube is reoriented by the Orange center.
		/// </summary>
		static class Cross {
			/// <summary>
			/// Returns null only when Check already passes. Otherwise it returns the first batch
			/// that applies, or throws. The next call reads the positions again, so an edge usually
			/// needs several calls to travel from the bottom or middle layer to its target. Code
			/// after an edge's block is reached only when that edge already sits at its target with
			/// White up.
			/// </summary>
			public static Velbedex.Data.Logic.Rotation[] Execute(Cube cube) {
				if(LayerByLayerMethod.Cross.Check(cube)) {
					return null;
				}

				// The cross is built on the top layer, so a White center on a side is first
				// brought to the top with one whole-cube quarter turn.
				CubicIndex center = cube.Find(Cube.Parts.Center, Seal.White)[0];
				// Y == 1 means the center is on one of the four sides, and the X and Z tests say
				// which one. A White center on the top or the bottom skips this block.
				if(center.Y == 1) {
					List<Rotation> r = new List<Rotation>();
					// Z == 2 and Z == 0 are opposite faces and get opposite twists about X. X == 2
					// and the remaining case, X == 0, get opposite twists about Z.
					if(center.Z == 2) {
						r.Add(new Rotation(Axis.X, Twist.Up, Layers.All));
					} else if(center.Z == 0) {
						r.Add(new Rotation(Axis.X, Twist.Base, Layers.All));
					} else if(center.X == 2) {
						r.Add(new Rotation(Axis.Z, Twist.Base, Layers.All));
					} else {
						r.Add(new Rotation(Axis.Z, Twist.Up, Layers.All));
					}
					return r.ToArray();
				}

				// Every search below takes the first Find result, so each color pair is expected
				// to name exactly one edge piece. On a 3x3 cube an edge has exactly one coordinate
				// equal to 1, which is how two coordinate tests pin down a single position.
				Cube.Parts parts = Cube.Parts.Edge;
				CubicIndex[] index;
				
				CubicIndex m;

				// White-Orange is placed first, and its target is the one edge with Y == 2 and Z
				// == 2, position (1, 2, 2).
				index = cube.Find(parts, Seal.White, Seal.Orange);
				m = index[0];
				if(m.Y == 2) {
					if(m.Z == 2) {
						// Up holds the sticker facing the top layer. If that sticker is not
						// White, the edge sits in place but flipped, and the six moves below
						// re-insert it the other way round.
						if(cube[m][Face.Up] != Seal.White) {
							List<Rotation> r = new List<Rotation>();
							r.Add(new Rotation(Axis.X, Twist.Base, Layers.Center));
							r.Add(new Rotation(Axis.Y, Twist.Half, Layers.West));
							r.Add(new Rotation(Axis.X, Twist.Up, Layers.Center));
							r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
							r.Add(new Rotation(Axis.Y, Twist.Base, Layers.Center));
							r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
							return r.ToArray();
						}
					} else {
						// The other three top positions are handled with one turn of the East
						// layer about Y, the layer holding these Y == 2 edges: a half turn from Z
						// == 0, and opposite quarter turns from X == 0 and X == 2. No other edge
						// is seated yet, so turning the top layer disturbs nothing already placed.
						if(m.Z == 0) {
							List<Rotation> r = new List<Rotation>();
							r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
							return r.ToArray();
						}
						if(m.X == 0) {
							List<Rotation> r = new List<Rotation>();
							r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
							return r.ToArray();
						}
						if(m.X == 2) {
							List<Rotation> r = new List<Rotation>();
							r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
							return r.ToArray();
						}
					}
				} else if(m.Y == 0) {
					// On the Y == 0 layer the edge gets a half turn of the side layer it lies in.
					// Layers.West goes with coordinate 0 and Layers.East with 2 along the turning
					// axis. Example: an edge at (1, 0, 0) gets a Z half turn of West, which maps
					// (X, Y) to (2 - X, 2 - Y) = (1, 2), so the next call finds it at (1, 2, 0)
					// and the top half turn above carries it to Z == 2.
					if(m.Z == 0) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.Z, Twist.Half, Layers.West));
						return r.ToArray();
					}
					if(m.Z == 2) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.Z, Twist.Half, Layers.East));
						return r.ToArray();
					}
					if(m.X == 0) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.X, Twist.Half, Layers.West));
						return r.ToArray();
					}
					if(m.X == 2) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.X, Twist.Half, Layers.East));
						return r.ToArray();
					}
				} else {
					// A Y == 1 edge lies between two side faces. One quarter turn of the Z layer
					// it lies in lifts it out: West for Z == 0, East for Z == 2, with Up for X ==
					// 0 and Base for X == 2. Example: (0, 1, 2) gets Z, Up, East.
					List<Rotation> r = new List<Rotation>();
					r.Add(new Rotation(Axis.Z
						, m.X == 0 ? Twist.Up : Twist.Base
						, m.Z == 0 ? Layers.West : Layers.East));
					return r.ToArray();
				}

				// White-Green is placed second, at (2, 2, 1). From here on no top-layer turns are
				// used, because Orange holds (1, 2, 2). A Green edge elsewhere on top is dropped
				// instead with a side-layer half turn, and the West X and West Z layers used below
				// contain no position with X == 1 and Z == 2.
				index = cube.Find(parts, Seal.White, Seal.Green);
				m = index[0];
				if(m.Y == 2) {
					if(m.X == 2) {
						// Same six-move shape as the flipped Orange sequence, turned toward X ==
						// 2. It is a Center-layer turn, a West Y half turn and the Center turn
						// back, then a side-layer turn, a Center Y turn and the side turn back.
						if(cube[m][Face.Up] != Seal.White) {
							List<Rotation> r = new List<Rotation>();
							r.Add(new Rotation(Axis.Z, Twist.Up, Layers.Center));
							r.Add(new Rotation(Axis.Y, Twist.Half, Layers.West));
							r.Add(new Rotation(Axis.Z, Twist.Base, Layers.Center));
							r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
							r.Add(new Rotation(Axis.Y, Twist.Base, Layers.Center));
							r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
							return r.ToArray();
						}
					} else {
						if(m.X == 0) {
							List<Rotation> r = new List<Rotation>();
							r.Add(new Rotation(Axis.X, Twist.Half, Layers.West));
							return r.ToArray();
						}
						if(m.Z == 0) {
							List<Rotation> r = new List<Rotation>();
							r.Add(new Rotation(Axis.Z, Twist.Half, Layers.West));
							return r.ToArray();
						}
						// The only top position left is (1, 2, 2), which Orange holds whenever
						// this code runs, so the method treats arriving here as an impossible cube
						// state.
						throw new InvalidProgramException();
					}
				} else if(m.Y == 0) {
					// A bottom edge at X == 2 lies under the target and is lifted by an East half
					// turn about X. The other three bottom positions get turns of the West Y
					// layer: a half turn from X == 0, and quarter turns from Z == 0 and Z == 2.
					// Example: a half turn about Y maps (X, Z) = (0, 1) to (2, 1).
					if(m.X == 2) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.X, Twist.Half, Layers.East));
						return r.ToArray();
					}
					if(m.X == 0) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.Y, Twist.Half, Layers.West));
						return r.ToArray();
					}
					if(m.Z == 0) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.Y, Twist.Up, Layers.West));
						return r.ToArray();
					}
					if(m.Z == 2) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.Y, Twist.Base, Layers.West));
						return r.ToArray();
					}
				} else {
					// A middle edge at X == 2 needs one quarter turn of the East X layer to reach
					// the top.
					if(m.X == 2) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
						return r.ToArray();
					}
					{
						List<Rotation> r = new List<Rotation>();
						// Any other middle edge gets a half turn of the Center Y layer, which maps
						// (X, Z) to (2 - X, 2 - Z). So (0, 1, 2) becomes (2, 1, 0) and takes the X
						// == 2 branch on the next call. The turn also swaps opposite side centers,
						// which leaves their cyclic order unchanged, and that order is all Check
						// compares.
						r.Add(new Rotation(Axis.Y, Twist.Half, Layers.Center));
						return r.ToArray();
					}
				}

				// White-Red is placed third, at (1, 2, 0).
				index = cube.Find(parts, Seal.White, Seal.Red);
				m = index[0];
				if(m.Y == 2) {
					if(m.Z == 0) {
						// Same six-move shape as the other flipped-edge sequences, built around
						// the West Z layer that holds (1, 2, 0).
						if(cube[m][Face.Up] != Seal.White) {
							List<Rotation> r = new List<Rotation>();
							r.Add(new Rotation(Axis.X, Twist.Up, Layers.Center));
							r.Add(new Rotation(Axis.Y, Twist.Half, Layers.West));
							r.Add(new Rotation(Axis.X, Twist.Base, Layers.Center));
							r.Add(new Rotation(Axis.Z, Twist.Base, Layers.West));
							r.Add(new Rotation(Axis.Y, Twist.Up, Layers.Center));
							r.Add(new Rotation(Axis.Z, Twist.Up, Layers.West));
							return r.ToArray();
						}
					} else {
						// With Orange and Green seated, (0, 2, 1) is the only other top position
						// Red can hold, and a West X half turn drops it to the bottom.
						if(m.X == 0) {
							List<Rotation> r = new List<Rotation>();
							r.Add(new Rotation(Axis.X, Twist.Half, Layers.West));
							return r.ToArray();
						}
						// The remaining top positions with Z != 0, namely (2, 2, 1) and (1, 2, 2),
						// belong to Green and Orange.
						throw new InvalidProgramException();
					}
				} else if(m.Y == 0) {
					// Z == 0 lies under the target and takes a West Z half turn. The other bottom
					// positions are first brought round by turns of the West Y layer.
					if(m.Z == 0) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.Z, Twist.Half, Layers.West));
						return r.ToArray();
					}
					if(m.Z == 2) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.Y, Twist.Half, Layers.West));
						return r.ToArray();
					}
					if(m.X == 0) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.Y, Twist.Up, Layers.West));
						return r.ToArray();
					}
					if(m.X == 2) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.Y, Twist.Base, Layers.West));
						return r.ToArray();
					}
				} else {
					// Z == 0 is the middle edge next to Red's target and takes one West Z quarter
					// turn. Z == 2 is sent across by the Center Y half turn.
					if(m.Z == 0) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.Z, Twist.Base, Layers.West));
						return r.ToArray();
					}
					{
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.Y, Twist.Half, Layers.Center));
						return r.ToArray();
					}
				}

				// White-Yellow is placed last, at (0, 2, 1). Every other top position is already
				// taken.
				index = cube.Find(parts, Seal.White, Seal.Yellow);
				m = index[0];
				if(m.Y == 2) {
					if(m.X == 0) {
						// Same six-move shape again, around the West X layer that holds (0, 2, 1).
						if(cube[m][Face.Up] != Seal.White) {
							List<Rotation> r = new List<Rotation>();
							r.Add(new Rotation(Axis.Z, Twist.Base, Layers.Center));
							r.Add(new Rotation(Axis.Y, Twist.Half, Layers.West));
							r.Add(new Rotation(Axis.Z, Twist.Up, Layers.Center));
							r.Add(new Rotation(Axis.X, Twist.Base, Layers.West));
							r.Add(new Rotation(Axis.Y, Twist.Up, Layers.Center));
							r.Add(new Rotation(Axis.X, Twist.Up, Layers.West));
							return r.ToArray();
						}
					} else {
						// Any other Y == 2 position belongs to an edge already seated, so the
						// method treats this as an impossible state.
						throw new InvalidProgramException();
					}
				} else if(m.Y == 0) {
					// X == 0 lies under the target and takes a West X half turn. X == 2 takes a
					// West Y half turn, and Z == 0 and Z == 2 take opposite West Y quarter turns.
					if(m.X == 0) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.X, Twist.Half, Layers.West));
						return r.ToArray();
					}
					if(m.X == 2) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.Y, Twist.Half, Layers.West));
						return r.ToArray();
					}
					if(m.Z == 0) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.Y, Twist.Base, Layers.West));
						return r.ToArray();
					}
					if(m.Z == 2) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.Y, Twist.Up, Layers.West));
						return r.ToArray();
					}
				} else {
					// X == 0 is beside the target and takes one West X quarter turn. X == 2 is
					// sent across by the Center Y half turn.
					if(m.X == 0) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.X, Twist.Base, Layers.West));
						return r.ToArray();
					}
					{
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.Y, Twist.Half, Layers.Center));
						return r.ToArray();
					}
				}

				// Reached only when all four edges sit at their targets with White up and Check
				// still fails. The edges' side stickers are then fixed, so the failing test
				// depends on the top center or the side centers.
				index = cube.Find(Cube.Parts.Center, Seal.Orange);
				m = index[0];
				// While the Orange center is not at Z == 2, the whole cube is turned about Y: a
				// half turn from Z == 0 and opposite quarter turns from X == 2 and X == 0. A
				// whole-cube turn carries the seated edges with it, so the next call runs the edge
				// blocks again from their new positions.
				if(m.Z != 2) {
					List<Rotation> r = new List<Rotation>();
					if(m.Z == 0) {
						r.Add(new Rotation(Axis.Y, Twist.Half, Layers.All));
					} else if(m.X == 2) {
						r.Add(new Rotation(Axis.Y, Twist.Up, Layers.All));
					} else if(m.X == 0) {
						r.Add(new Rotation(Axis.Y, Twist.Base, Layers.All));
					}
					return r.ToArray();
				}else{
					Rotation[] r = new Rotation[1];
					r[0] = new Rotation(Axis.Z, Twist.Half, Layers.All);
					return r;
				}

			}

			/// <summary>
			/// The cross counts as done when all four top edges match the top center on their Up
			/// sticker and their side colors follow the same cyclic order as the middle-layer
			/// centers. They only need to follow that order, not match each center. Example: if the
			/// Front-side edge color is colors[2], the Right, Back and Left edges must be colors[3],
			/// colors[0] and colors[1].
			/// </summary>
			public static bool Check(Cube cube) {
				// The reference color comes from the top center's Up sticker, so the check passes
				// for a cross of whatever color is on top, not only White.
				Seal face = cube[1, 2, 1][Face.Up];
				// The four side centers are listed in cyclic order Front, Right, Back, Left. The
				// wrap-around checks below depend on this order.
				Seal[] colors = new Seal[] {
					cube[1, 1, 2][Face.Front]
					, cube[2, 1, 1][Face.Right]
					, cube[1, 1, 0][Face.Back]
					, cube[0, 1, 1][Face.Left]
				};

				// Each top edge must show the top color on its Up sticker. The first mismatch
				// returns false before any side color is read.
				if(cube[1, 2, 2][Face.Up] != face) return false;
				if(cube[2, 2, 1][Face.Up] != face) return false;
				if(cube[1, 2, 0][Face.Up] != face) return false;
				if(cube[0, 2, 1][Face.Up] != face) return false;

				// Each edge's side sticker is read through the face its position touches: Z == 2
				// through Front, X == 2 through Right, Z == 0 through Back and X == 0 through
				// Left.
				Seal front = cube[1, 2, 2][Face.Front];
				Seal right = cube[2, 2, 1][Face.Right];
				Seal back = cube[1, 2, 0][Face.Back];
				Seal left = cube[0, 2, 1][Face.Left];

				// p starts at the index of the front edge's color in colors, and each step adds
				// one, wrapping from 4 to 0. Example: front matches colors[3], so right must be
				// colors[0], back colors[1] and left colors[2]. Array.IndexOf returns -1 for a
				// color that matches no center, and the first increment then makes p 0.
				int p = Array.IndexOf(colors, front);
				if(++p >= 4) p = 0;
				if(Array.IndexOf(colors, right) != p) return false;
				if(++p >= 4) p = 0;
				if(Array.IndexOf(colors, back) != p) return false;
				if(++p >= 4) p = 0;
				if(Array.IndexOf(colors, left) != p) return false;
				return true;
			}
		}


		#endregion

		#region Cross2
		/// <summary>
		/// Checks that the cross now lies on the bottom layer (Y == 0, read through the Down
		/// sticker). If it does not, the cube is flipped. If it does, the middle Y layer is turned
		/// until the center under the Z == 2 edge matches that edge.
		/// </summary>
		static class Cross2 {
			/// <summary>
			/// Returns null only when the bottom cross passes Check and the center named by the
			/// bottom front edge has X == 1 and Z != 0. For a side center that is (1, 1, 2),
			/// directly above the edge.
			/// </summary>
			public static Velbedex.Data.Logic.Rotation[] Execute(Cube cube) {
				// 十字の確認
				if(!Check(cube)) {
					// Any failure, including a cross that is still on top, is answered with a half
					// turn of the whole cube. The next call checks again.
					return UpsideDown();
				}

				// 十字が成立している。
				Seal target = cube[1, 0, 2][Face.Front];

				Cube.Parts parts = Cube.Parts.Center;
				CubicIndex m = cube.Find(parts, target)[0];
				// Only the Center Y layer turns, so the bottom cross stays where it is. The move
				// is a half turn from Z == 0 and opposite quarter turns from X == 0 and X == 2.
				// Example: a center at (1, 1, 0) maps to (2 - 1, 1, 2 - 0) = (1, 1, 2).
				if(m.X == 1 && m.Z == 0) {
					return new Rotation[] { new Rotation(Axis.Y, Twist.Half, Layers.Center) };
				} else if(m.X == 0) {
					return new Rotation[] { new Rotation(Axis.Y,Twist.Base,Layers.Center) };
				} else if(m.X == 2) {
					return new Rotation[] { new Rotation(Axis.Y, Twist.Up, Layers.Center) };
				}
				return null;
			}

			/// <summary>
			/// Works the same way as Cross.Check, but on the bottom layer. The Down sticker is the
			/// one facing down there.
			/// </summary>
			public static bool Check(Cube cube) {
				// The reference is the bottom center's Down sticker. colors keeps the Front,
				// Right, Back, Left order used by Cross.Check, and the wrap-around below depends
				// on it.
				Seal down = cube[1, 0, 1][Face.Down];
				Seal[] colors = new Seal[] {
					cube[1, 1, 2][Face.Front]
					, cube[2, 1, 1][Face.Right]
					, cube[1, 1, 0][Face.Back]
					, cube[0, 1, 1][Face.Left]
				};
				// 十字を確認
				if(cube[1, 0, 2][Face.Down] != down) return false;
				if(cube[2, 0, 1][Face.Down] != down) return false;
				if(cube[1, 0, 0][Face.Down] != down) return false;
				if(cube[0, 0, 1][Face.Down] != down) return false;

				// 十字が成立して前提とする。
				Seal front = cube[1, 0, 2][Face.Front];
				Seal right = cube[2, 0, 1][Face.Right];
				Seal back = cube[1, 0, 0][Face.Back];
				Seal left = cube[0, 0, 1][Face.Left];

				// Example: the bottom front edge shows colors[1], so right must be colors[2], back
				// colors[3], and left colors[0] after the wrap.
				int p = Array.IndexOf(colors, front);
				if(++p >= 4) p = 0;
				if(Array.IndexOf(colors, right) != p) return false;
				if(++p >= 4) p = 0;
				if(Array.IndexOf(colors, back) != p) return false;
				if(++p >= 4) p = 0;
				if(Array.IndexOf(colors, left) != p) return false;
				return true;
			}


			/// <summary>
			/// Both choices are a half turn of the whole cube about a horizontal axis, so the Y ==
			/// 0 and Y == 2 layers trade places either way.
			/// </summary>
			static Rotation[] UpsideDown() {
				List<Rotation> list = new List<Rotation>();
				Random rnd = new Random();
				// rnd.Next(2) returns 0 or 1, so each axis is picked about half the time and the
				// returned moves can differ between runs. A new Random is created on every call.
				if(rnd.Next(2) == 0) {
					list.Add(new Rotation(Axis.Z, Twist.Half, Layers.All));
				} else {
					list.Add(new Rotation(Axis.X, Twist.Half, Layers.All));
				}
				return list.ToArray();
			}
		}
		#endregion

		#region F2L
		/// <summary>
		/// Solves the first two layers one slot at a time, always the slot at X == 2, Z == 2. That
		/// slot takes the corner of the down, front and right colors and the edge of the front and
		/// right colors. When the two pieces match a Fit pattern, Execute returns that pattern's
		/// ready-made sequence. Otherwise Pairing moves a piece toward a pattern or turns the whole
		/// cube to bring another slot to the front-right.
		/// </summary>
		static class F2L {
			/// <summary>
			/// down is fixed to White, while front and right come from the current centers at Z ==
			/// 2 and X == 2. A whole-cube Y turn between calls therefore points the same code at a
			/// new slot.
			/// </summary>
			public static Velbedex.Data.Logic.Rotation[] Execute(Cube cube) {
				if(LayerByLayerMethod.F2L.Check(cube)) {
					return null;
				}
				Seal down = Seal.White;
				Seal front = cube[1, 1, 2][Face.Front];
				Seal right = cube[2, 1, 1][Face.Right];

				// The first Fit test that matches decides the algorithm, so this order matters.
				if(LayerByLayerMethod.F2L.FitA0(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetA0();
				}else if(LayerByLayerMethod.F2L.FitA1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetA1();
				}else if(LayerByLayerMethod.F2L.FitA2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetA2();
				}else if(LayerByLayerMethod.F2L.FitB1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetB1();
				}else if(LayerByLayerMethod.F2L.FitB2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetB2();
				}else if(LayerByLayerMethod.F2L.FitC1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetC1();
				}else if(LayerByLayerMethod.F2L.FitC2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetC2();
				}else if(LayerByLayerMethod.F2L.FitD1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetD1();
				}else if(LayerByLayerMethod.F2L.FitD2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetD2();
				}else if(LayerByLayerMethod.F2L.FitE1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetE1();
				}else if(LayerByLayerMethod.F2L.FitE2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetE2();
				}else if(LayerByLayerMethod.F2L.FitF1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetF1();
				}else if(LayerByLayerMethod.F2L.FitF2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetF2();
				}else if(LayerByLayerMethod.F2L.FitG1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetG1();
				}else if(LayerByLayerMethod.F2L.FitG2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetG2();
				}else if(LayerByLayerMethod.F2L.FitH1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetH1();
				}else if(LayerByLayerMethod.F2L.FitH2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetH2();
				}else if(LayerByLayerMethod.F2L.FitI1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetI1();
				}else if(LayerByLayerMethod.F2L.FitI2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetI2();
				}else if(LayerByLayerMethod.F2L.FitJ1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetJ1();
				}else if(LayerByLayerMethod.F2L.FitJ2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetJ2();
				}else if(LayerByLayerMethod.F2L.FitK1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetK1();
				}else if(LayerByLayerMethod.F2L.FitK2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetK2();
				}else if(LayerByLayerMethod.F2L.FitL1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetL1();
				}else if(LayerByLayerMethod.F2L.FitL2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetL2();
				}else if(LayerByLayerMethod.F2L.FitM1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetM1();
				}else if(LayerByLayerMethod.F2L.FitM2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetM2();
				}else if(LayerByLayerMethod.F2L.FitN1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetN1();
				}else if(LayerByLayerMethod.F2L.FitN2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetN2();
				}else if(LayerByLayerMethod.F2L.FitQ1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetQ1();
				}else if(LayerByLayerMethod.F2L.FitQ2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetQ2();
				}else if(LayerByLayerMethod.F2L.FitR1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetR1();
				}else if(LayerByLayerMethod.F2L.FitR2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetR2();
				}else if(LayerByLayerMethod.F2L.FitS1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetS1();
				}else if(LayerByLayerMethod.F2L.FitS2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetS2();
				}else if(LayerByLayerMethod.F2L.FitT1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetT1();
				}else if(LayerByLayerMethod.F2L.FitT2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetT2();
				}else if(LayerByLayerMethod.F2L.FitU1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetU1();
				}else if(LayerByLayerMethod.F2L.FitU2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetU2();
				}else if(LayerByLayerMethod.F2L.FitV1(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetV1();
				}else if(LayerByLayerMethod.F2L.FitV2(cube, down, front, right)) {
					return LayerByLayerMethod.F2L.GetV2();
				}
				// Pairing runs only when none of the Fit tests above matches.
				return LayerByLayerMethod.F2L.Pairing(cube, down, front, right);
			}

			/// <summary>
			/// Passes when the whole bottom face matches its center and, on each of the four sides,
			/// the two lower rows match that side's center.
			/// </summary>
			public static bool Check(Cube cube) {
				Seal face = cube[1, 0, 1][Face.Down];
				// In this loop the second index walks Z, so cube[x, 0, y] covers all nine bottom
				// positions.
				for(int x = 0; x < cube.Size; x++) {
					for(int y = 0; y < cube.Size; y++) {
						if(cube[x, 0, y][Face.Down] != face) {
							return false;
						}
					}
				}
				Seal face2 = cube[1, 1, 2][Face.Front];
				for(int x = 0; x < cube.Size; x++) {
					// With Size 3, y < Size - 1 covers rows 0 and 1 and leaves row 2, the top
					// layer, unchecked. The same bound holds for the Right, Back and Left loops.
					for(int y = 0; y < (cube.Size-1); y++) {
						if(cube[x, y, 2][Face.Front] != face2) {
							return false;
						}
					}
				}
				Seal face3 = cube[2, 1, 1][Face.Right];
				for(int y = 0; y < (cube.Size - 1); y++) {
					for(int z = 0; z < cube.Size; z++) {
						if(cube[2, y, z][Face.Right] != face3) {
							return false;
						}
					}
				}
				Seal face4 = cube[1, 1, 0][Face.Back];
				for(int x = 0; x < cube.Size; x++) {
					for(int y = 0; y < (cube.Size - 1); y++) {
						if(cube[x, y, 0][Face.Back] != face4) {
							return false;
						}
					}
				}
				Seal face5 = cube[0, 1, 1][Face.Left];
				for(int y = 0; y < (cube.Size - 1); y++) {
					for(int z = 0; z < cube.Size; z++) {
						if(cube[0, y, z][Face.Left] != face5) {
							return false;
						}
					}
				}
				return true;
			}

			/// <summary>
			/// Runs when no Fit matches and returns one short sequence or a single turn, chosen by
			/// where the slot's corner is. It tests in order: the corner in the slot column, the
			/// corner in another bottom slot, and the corner elsewhere on top. If none of these
			/// applies, it returns a whole-cube Y turn.
			/// </summary>
			public static Rotation[] Pairing(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				
				CubicIndex m = cube.Find(parts, down, front, right)[0];

				// The corner is already in the slot's column. An edge stuck in one of the other
				// three middle-layer slots is pulled out here, and an edge on the top layer is
				// turned round. Each sequence leaves the slot's corner where it was.
				if(m.Z == 2 && m.X == 2) {
					// The edge has colors front and right and no White, so it is never on the Y ==
					// 0 layer, which holds the cross. Only Y == 1 and Y == 2 are tested.
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 1) {
						// Each of the three middle-slot cases has the same shape: turn that slot's
						// side layer, make one top turn, then turn the side layer back.
						if(m2.Z == 2 && m2.X == 0) {
							List<Rotation> r = new List<Rotation>();
							r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
							r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
							r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
							return r.ToArray();
						}
						if(m2.Z == 0 && m2.X == 0) {
							List<Rotation> r = new List<Rotation>();
							r.Add(new Rotation(Axis.X, Twist.Base, Layers.West));
							r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
							r.Add(new Rotation(Axis.X, Twist.Up, Layers.West));
							return r.ToArray();
						}
						if(m2.Z == 0 && m2.X == 2) {
							List<Rotation> r = new List<Rotation>();
							r.Add(new Rotation(Axis.Z, Twist.Base, Layers.West));
							r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
							r.Add(new Rotation(Axis.Z, Twist.Up, Layers.West));
							return r.ToArray();
						}
					}
					// An edge waiting on the top layer at a place no Fit names is brought round
					// by one turn of the top layer.
					if(m2.Y == 2) {
						return new Rotation[] { new Rotation(Axis.Y, Twist.Base, Layers.East) };
					}
				} else {
					// The corner is in one of the other three bottom slots, and each gets a
					// side-layer, top, side-layer-back sequence. A corner at (2, 0, 2) is taken by
					// the first branch, so these three cover the rest of the bottom corners.
					if(m.Y == 0 && m.Z == 2 && m.X == 0) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.X, Twist.Up, Layers.West));
						r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
						r.Add(new Rotation(Axis.X, Twist.Base, Layers.West));
						return r.ToArray();
					}
					if(m.Y == 0 && m.Z == 0 && m.X == 0) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.Z, Twist.Up, Layers.West));
						r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
						r.Add(new Rotation(Axis.Z, Twist.Base, Layers.West));
						return r.ToArray();
					}
					if(m.Y == 0 && m.Z == 0 && m.X == 2) {
						List<Rotation> r = new List<Rotation>();
						r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
						r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
						r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
						return r.ToArray();
					}
				}

				// A corner elsewhere on top is brought over the slot by one turn of the top layer:
				// a half turn from (0, 2, 0), and quarter turns from (0, 2, 2) and (2, 2, 0).
				// Example: a half turn maps (X, Z) = (0, 0) to (2 - 0, 2 - 0) = (2, 2).
				if(m.Y == 2) {
					if(m.X == 0 && m.Z == 0) {
						return new Rotation[] { new Rotation(Axis.Y, Twist.Half, Layers.East) };
					}
					if(m.X == 0 && m.Z == 2) {
						return new Rotation[] { new Rotation(Axis.Y, Twist.Base, Layers.East) };
					}
					if(m.X == 2 && m.Z == 0) {
						return new Rotation[] { new Rotation(Axis.Y, Twist.Up, Layers.East) };
					}
				}
				// This includes a finished slot, where a seated corner and edge match no Fit and
				// none of the branches above. The whole cube turns about Y, and the next call
				// works on the slot that is now at front-right.
				return new Rotation[] { new Rotation(Axis.Y, Twist.Base, Layers.All) };
			}



			/// <summary>
			/// Every Fit method has the same shape. It finds the corner and requires a position and
			/// one sticker color, then finds the edge and requires a position and one sticker
			/// color. In A0 the corner is seated with front on its Front sticker, and the edge is
			/// at (2, 1, 2) with right on its Front sticker.
			/// </summary>
			public static bool FitA0(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 0 && m.Z == 2 && m.X == 2 && cube[m][Face.Front] == front) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Z == 2 && m2.X == 2 && cube[m2][Face.Front] == right) {
						return true;
					}
				}
				return false;
			}
			/// <summary>
			/// The corner is seated as in A0, and the edge is on top at (1, 2, 2) with front on its
			/// Front sticker. A2 is the matching case at (2, 2, 1) with right on its Right sticker.
			/// </summary>
			public static bool FitA1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 0 && m.Z == 2 && m.X == 2 && cube[m][Face.Front] == front) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.Z == 2 && cube[m2][Face.Front] == front) {
						return true;
					}
				}
				return false;
			}
			public static bool FitA2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 0 && m.Z == 2 && m.X == 2 && cube[m][Face.Front] == front) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.X == 2 && cube[m2][Face.Right] == right) {
						return true;
					}
				}
				return false;
			}
			/// <summary>
			/// Nine moves, all on East layers, returned when FitA0 matches.
			/// </summary>
			public static Rotation[] GetA0() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Z, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}
			/// <summary>
			/// Two four-move halves: Y Up, X Up, Y Base, X Base, which is the same list as GetI2,
			/// then Y Base, Z Base, Y Up, Z Up, which is the same list as GetI1.
			/// </summary>
			public static Rotation[] GetA1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}
			/// <summary>
			/// The same two halves as GetA1, in the opposite order.
			/// </summary>
			public static Rotation[] GetA2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				return r.ToArray();
			}



			/// <summary>
			/// In B the corner is above the slot at (2, 2, 2) with right on its Front sticker, and
			/// the edge is at (2, 1, 2). B1 has front on the edge's Front sticker, B2 has right.
			/// </summary>
			public static bool FitB1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Front] == right) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Z == 2 && m2.X == 2 && cube[m2][Face.Front] == front) {
						return true;
					}
				}
				return false;
			}
			public static bool FitB2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Front] == right) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Z == 2 && m2.X == 2 && cube[m2][Face.Front] == right) {
						return true;
					}
				}
				return false;
			}
			/// <summary>
			/// Seven moves that alternate half turns of the East Z layer with turns of the East Y
			/// layer.
			/// </summary>
			public static Rotation[] GetB1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Z, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Half, Layers.East));
				return r.ToArray();
			}
			/// <summary>
			/// Six moves: an X side-layer, top, X-back group, then a Z group with a top half turn
			/// in the middle.
			/// </summary>
			public static Rotation[] GetB2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}



			/// <summary>
			/// C and D keep the corner at its home (2, 0, 2) but twisted, with Front showing right
			/// in C1 and D1 and down in C2 and D2. In C the edge's Front sticker is front, and in D
			/// it is right.
			/// </summary>
			public static bool FitC1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 0 && m.Z == 2 && m.X == 2 && cube[m][Face.Front] == right) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Z == 2 && m2.X == 2 && cube[m2][Face.Front] == front) {
						return true;
					}
				}
				return false;
			}
			public static bool FitC2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 0 && m.Z == 2 && m.X == 2 && cube[m][Face.Front] == down) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Z == 2 && m2.X == 2 && cube[m2][Face.Front] == front) {
						return true;
					}
				}
				return false;
			}
			/// <summary>
			/// Nine moves on the East X and East Y layers only.
			/// </summary>
			public static Rotation[] GetC1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Half, Layers.East));
				return r.ToArray();
			}
			/// <summary>
			/// GetC1 read backward, with every Up and Base swapped and the half turns kept.
			/// </summary>
			public static Rotation[] GetC2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.X, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				return r.ToArray();
			}



			public static bool FitD1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 0 && m.Z == 2 && m.X == 2 && cube[m][Face.Front] == right) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Z == 2 && m2.X == 2 && cube[m2][Face.Front] == right) {
						return true;
					}
				}
				return false;
			}
			public static bool FitD2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 0 && m.Z == 2 && m.X == 2 && cube[m][Face.Front] == down) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Z == 2 && m2.X == 2 && cube[m2][Face.Front] == right) {
						return true;
					}
				}
				return false;
			}
			/// <summary>
			/// Eight moves, mixing East Z and East Y turns with two West X turns.
			/// </summary>
			public static Rotation[] GetD1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.West));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.West));
				r.Add(new Rotation(Axis.Z, Twist.Half, Layers.East));
				return r.ToArray();
			}
			/// <summary>
			/// GetD1 with the X and Z axes exchanged and every Up and Base swapped. The same
			/// relation holds for each later pair from E through V.
			/// </summary>
			public static Rotation[] GetD2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.West));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.West));
				r.Add(new Rotation(Axis.X, Twist.Half, Layers.East));
				return r.ToArray();
			}



			/// <summary>
			/// In E the corner is home but twisted, and the edge is on top next to the slot: E1 at
			/// (1, 2, 2) with right on Up, E2 at (2, 2, 1) with front on Up.
			/// </summary>
			public static bool FitE1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 0 && m.Z == 2 && m.X == 2 && cube[m][Face.Front] == right) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.Z == 2 && cube[m2][Face.Up] == right) {
						return true;
					}
				}
				return false;
			}
			public static bool FitE2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;

				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 0 && m.Z == 2 && m.X == 2 && cube[m][Face.Front] == down) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.X == 2 && cube[m2][Face.Up] == front) {
						return true;
					}
				}
				return false;
			}
			/// <summary>
			/// Six moves: an East Z group around a top quarter turn, then a Z half turn, then an
			/// East X group.
			/// </summary>
			public static Rotation[] GetE1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				return r.ToArray();
			}
			public static Rotation[] GetE2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				return r.ToArray();
			}



			/// <summary>
			/// F reads the twisted home corner through its Down sticker instead of its Front
			/// sticker. F1 pairs it with the edge at (1, 2, 2) showing front on Up, and F2 with the
			/// edge at (2, 2, 1) showing right on Up.
			/// </summary>
			public static bool FitF1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 0 && m.Z == 2 && m.X == 2 && cube[m][Face.Down] == front) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.Z == 2 && cube[m2][Face.Up] == front) {
						return true;
					}
				}
				return false;
			}
			public static bool FitF2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;

				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 0 && m.Z == 2 && m.X == 2 && cube[m][Face.Down] == right) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.X == 2 && cube[m2][Face.Up] == right) {
						return true;
					}
				}
				return false;
			}
			public static Rotation[] GetF1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				return r.ToArray();
			}
			public static Rotation[] GetF2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}



			/// <summary>
			/// From G on the corner is above the slot at (2, 2, 2), and the letter decides what its
			/// Up sticker shows and where the edge is. G and H keep the edge at (2, 1, 2), with
			/// front on its Front sticker in G and right in H. In both, the 1 case has right on the
			/// corner's Up sticker and the 2 case has front.
			/// </summary>
			public static bool FitG1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == right) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Z == 2 && m2.X == 2 && cube[m2][Face.Front] == front) {
						return true;
					}
				}
				return false;
			}
			public static bool FitG2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == front) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Z == 2 && m2.X == 2 && cube[m2][Face.Front] == front) {
						return true;
					}
				}
				return false;
			}
			/// <summary>
			/// An opening Y Up, then two copies of Z Base, Y Up, Z Up with a top half turn between
			/// them.
			/// </summary>
			public static Rotation[] GetG1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}
			public static Rotation[] GetG2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				return r.ToArray();
			}



			/// <summary>
			/// H uses the same corner test as G, but the edge's Front sticker shows right.
			/// </summary>
			public static bool FitH1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == right) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Z == 2 && m2.X == 2 && cube[m2][Face.Front] == right) {
						return true;
					}
				}
				return false;
			}
			public static bool FitH2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == front) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Z == 2 && m2.X == 2 && cube[m2][Face.Front] == right) {
						return true;
					}
				}
				return false;
			}
			public static Rotation[] GetH1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				return r.ToArray();
			}
			public static Rotation[] GetH2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}



			public static bool FitI1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == right) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.Z == 2 && cube[m2][Face.Up] == right) {
						return true;
					}
				}
				return false;
			}
			public static bool FitI2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;

				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == front) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.X == 2 && cube[m2][Face.Up] == front) {
						return true;
					}
				}
				return false;
			}
			/// <summary>
			/// Four moves. This list and GetI2 reappear as the halves of GetA1 and GetA2.
			/// </summary>
			public static Rotation[] GetI1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}
			public static Rotation[] GetI2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				return r.ToArray();
			}


			public static bool FitJ1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == right) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.Z == 2 && cube[m2][Face.Up] == front) {
						return true;
					}
				}
				return false;
			}
			public static bool FitJ2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;

				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == front) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.X == 2 && cube[m2][Face.Up] == right) {
						return true;
					}
				}
				return false;
			}
			public static Rotation[] GetJ1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				return r.ToArray();
			}
			public static Rotation[] GetJ2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}


			public static bool FitK1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == right) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.X == 2 && cube[m2][Face.Up] == right) {
						return true;
					}
				}
				return false;
			}
			public static bool FitK2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;

				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == front) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.Z == 2 && cube[m2][Face.Up] == front) {
						return true;
					}
				}
				return false;
			}
			public static Rotation[] GetK1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}
			public static Rotation[] GetK2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				return r.ToArray();
			}


			public static bool FitL1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == right) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.X == 2 && cube[m2][Face.Up] == front) {
						return true;
					}
				}
				return false;
			}
			public static bool FitL2(Cube cube, Seal down, Seal front, Seal right) {

				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == front) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.Z == 2 && cube[m2][Face.Up] == right) {
						return true;
					}
				}
				return false;
			}
			public static Rotation[] GetL1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				return r.ToArray();
			}
			public static Rotation[] GetL2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}


			/// <summary>
			/// M and N have the corner above the slot with down, the White passed in by Execute, on
			/// its Up sticker, and the edge on top beside it.
			/// </summary>
			public static bool FitM1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == down) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.Z == 2 && cube[m2][Face.Up] == front) {
						return true;
					}
				}
				return false;
			}
			public static bool FitM2(Cube cube, Seal down, Seal front, Seal right) {

				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == down) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.X == 2 && cube[m2][Face.Up] == right) {
						return true;
					}
				}
				return false;
			}
			/// <summary>
			/// Eight moves, including a West Z turn and its reverse between two East X turns.
			/// </summary>
			public static Rotation[] GetM1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.West));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.West));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				return r.ToArray();
			}
			public static Rotation[] GetM2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.West));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.West));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}


			/// <summary>
			/// N has the same corner as M, with the edge's Up sticker showing the other color.
			/// </summary>
			public static bool FitN1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == down) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.Z == 2 && cube[m2][Face.Up] == right) {
						return true;
					}
				}
				return false;
			}
			public static bool FitN2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;

				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == down) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.X == 2 && cube[m2][Face.Up] == front) {
						return true;
					}
				}
				return false;
			}
			public static Rotation[] GetN1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}
			public static Rotation[] GetN2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				return r.ToArray();
			}


			/// <summary>
			/// Q through T have the edge on the far side of the top layer, with X == 0 meaning (0,
			/// 2, 1) and Z == 0 meaning (1, 2, 0). The 1 cases keep right on the corner's Up
			/// sticker and the 2 cases front.
			/// </summary>
			public static bool FitQ1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == right) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.X == 0 && cube[m2][Face.Up] == right) {
						return true;
					}
				}
				return false;
			}
			public static bool FitQ2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == front) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.Z == 0 && cube[m2][Face.Up] == front) {
						return true;
					}
				}
				return false;
			}
			/// <summary>
			/// Eight moves: a Y Up, Z Base, Y Base, Z Up group, a top half turn, then Z Base, Y Up,
			/// Z Up.
			/// </summary>
			public static Rotation[] GetQ1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}
			public static Rotation[] GetQ2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				return r.ToArray();
			}



			/// <summary>
			/// R uses the same corner and far edge positions as Q, but the edge's Up sticker shows
			/// the other color.
			/// </summary>
			public static bool FitR1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == right) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.X == 0 && cube[m2][Face.Up] == front) {
						return true;
					}
				}
				return false;
			}
			public static bool FitR2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == front) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.Z == 0 && cube[m2][Face.Up] == right) {
						return true;
					}
				}
				return false;
			}
			public static Rotation[] GetR1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				return r.ToArray();
			}
			public static Rotation[] GetR2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}


			/// <summary>
			/// In S the X1 and X2 edge positions are swapped compared with Q and R: S1 looks at Z
			/// == 0 and S2 at X == 0.
			/// </summary>
			public static bool FitS1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == right) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.Z == 0 && cube[m2][Face.Up] == right) {
						return true;
					}
				}
				return false;
			}
			public static bool FitS2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == front) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.X == 0 && cube[m2][Face.Up] == front) {
						return true;
					}
				}
				return false;
			}
			public static Rotation[] GetS1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}
			public static Rotation[] GetS2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				return r.ToArray();
			}


			/// <summary>
			/// T pairs the far edge positions of S with the opposite edge Up colors.
			/// </summary>
			public static bool FitT1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == right) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.Z == 0 && cube[m2][Face.Up] == front) {
						return true;
					}
				}
				return false;
			}
			public static bool FitT2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == front) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.X == 0 && cube[m2][Face.Up] == right) {
						return true;
					}
				}
				return false;
			}
			/// <summary>
			/// The shortest sequences in this class: side layer, top turn, side layer back.
			/// </summary>
			public static Rotation[] GetT1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				return r.ToArray();
			}
			public static Rotation[] GetT2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}


			/// <summary>
			/// U and V combine a corner above the slot with down on its Up sticker and an edge on
			/// the far side of the top layer.
			/// </summary>
			public static bool FitU1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == down) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.X == 0 && cube[m2][Face.Up] == right) {
						return true;
					}
				}
				return false;
			}
			public static bool FitU2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == down) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.Z == 0 && cube[m2][Face.Up] == front) {
						return true;
					}
				}
				return false;
			}
			public static Rotation[] GetU1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}
			public static Rotation[] GetU2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				return r.ToArray();
			}



			public static bool FitV1(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == down) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.X == 0 && cube[m2][Face.Up] == front) {
						return true;
					}
				}
				return false;
			}
			public static bool FitV2(Cube cube, Seal down, Seal front, Seal right) {
				Cube.Parts parts = Cube.Parts.Corner;
				CubicIndex m = cube.Find(parts, down, front, right)[0];
				if(m.Y == 2 && m.Z == 2 && m.X == 2 && cube[m][Face.Up] == down) {
					Cube.Parts parts2 = Cube.Parts.Edge;
					CubicIndex m2 = cube.Find(parts2, front, right)[0];
					if(m2.Y == 2 && m2.Z == 0 && cube[m2][Face.Up] == right) {
						return true;
					}
				}
				return false;
			}
			/// <summary>
			/// Opens with a half turn of the top layer, while GetU1 and GetU2 open with quarter
			/// turns.
			/// </summary>
			public static Rotation[] GetV1() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.X, Twist.Base, Layers.East));
				return r.ToArray();
			}
			public static Rotation[] GetV2() {
				List<Rotation> r = new List<Rotation>();
				r.Add(new Rotation(Axis.Y, Twist.Half, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Base, Layers.East));
				r.Add(new Rotation(Axis.Y, Twist.Up, Layers.East));
				r.Add(new Rotation(Axis.Z, Twist.Up, Layers.East));
				return r.ToArray();
			}
		}
		#endregion

		#region OLL
		/// <summary>
		/// Returns null for every cube, so Execute counts this stage as done and advances step
		/// straight past it.
		/// </summary>
		static class OLL {
			public static Rotation[] Execute(Cube cube) {
				return null;
			}
		}
		#endregion

		#region PLL
		/// <summary>
		/// Like OLL, returns null for every cube. After it, step reaches 5.
		/// </summary>
		static class PLL {
			public static Rotation[] Execute(Cube cube) {
				return null;
			}
		}
		#endregion
	}
}
