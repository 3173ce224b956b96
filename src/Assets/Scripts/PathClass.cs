/*
 * Builds the shelf level in the scene and converts between grid cells and world positions.
 * Generate needs an instance registered by Awake. It clears the previous build, resets the Shelf
 * and Node registries, creates one mesh-textured shelf per GameLogic shelf position, places
 * matching decoration prefabs, then runs Node.Analyze. Created objects hang under one static
 * container and created meshes sit in a static list, so Clear can destroy both. The static helpers
 * map grid cells to world space and give straight-line and gravity motion.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathClass : MonoBehaviour
{
								private const float D_Y = 40.0f;

								public GameObject shelfPrefab;

		public GameObject[] shelfStuff;

                /// <summary>
                /// Root of everything Generate creates; destroying it in Clear removes all shelves
                /// and decorations at once.
                /// </summary>
                private static GameObject _container;
                /// <summary>
                /// Meshes built in AddAndSetupShelf, kept so Clear can destroy them explicitly
                /// alongside the container.
                /// </summary>
                private static List<Mesh> _meshes = new List<Mesh>();

			/// <summary>
			/// Instance set by Awake; the static Generate and Clear do nothing while it is null.
			/// </summary>
			private static PathClass _this = null;

			public PathClass()
			{
							   
			}

				
				/// <summary>
				/// Registers a Shelf, which also adds one Node per covered cell, then centres a
				/// shelfPrefab copy across those cells and gives it a freshly built strip mesh. The
				/// centre column is x + 0.5*width - 0.5, so x = 3 and width = 2 give 3.5, midway
				/// between cells 3 and 4.
				/// </summary>
				GameObject AddAndSetupShelf(int x, int y, int width)
				{
						
						Shelf.Add(new Shelf(x, y, width));

						GameObject go_platform = (GameObject)Instantiate(shelfPrefab);

						// Sits 0.615 cell heights below the cells' bottom edge; z drops by 0.001
						// per row, so lower rows get lower z.
						go_platform.transform.position = XYToCellBottom(x + 0.5f * width - 0.5f, y) + new Vector3(0, -0.615f * CONST.CELL_SIZE.y, 0.9f - 0.001f * y);
						go_platform.transform.localScale = new Vector3(CONST.CELL_SIZE.x * width, CONST.CELL_SIZE.y *0.80f, 1.0f);
						go_platform.transform.parent = _container.transform;
						
						#region generate mesh   cube side 1

						Mesh msh = new Mesh();
						_meshes.Add(msh);

						
						// Two quads per cell, each with four vertices and six triangle indices;
						// width 0 yields an empty mesh.
						Vector3[] v = new Vector3[width * 2 * 4];

						Vector2[] uv = new Vector2[width * 2 * 4];

						int[] tri = new int[width * 2 * 6];
						
						float height = 1.0f;
						float originY = 0.0f;

						// Quads span the prefab's local x from -0.5 to 0.5; width 2 gives four
						// quads 0.25 wide.
						float widthCell = 1 / (width * 2.0f);

						for (int i = 0; i < width * 2; i++)
						{
								if (i == 0)
								{
										// The first quad starts 0.2 of a quad further left, so
										// with width 2 it spans -0.55 to -0.25 and the strip
										// overhangs the scaled object. With width 1 the first and
										// last quads are the only two and the middle branch never
										// runs.
										v[i * 4] = new Vector3((i - 0.20f) * widthCell - 0.5f, originY, 0.0f);
										v[i * 4 + 1] = new Vector3((i - 0.20f) * widthCell - 0.5f, height, 0.0f);
										v[i * 4 + 2] = new Vector3((i + 1) * widthCell - 0.5f, height, 0.0f);
										v[i * 4 + 3] = new Vector3((i + 1) * widthCell - 0.5f, originY, 0.0f);

										// End pieces pick one of two texture corners at random;
										// the last quad uses the same two regions, each mirrored
										// relative to the first quad.
										if (Random.value > 0.50f)
										{
												uv[i * 4] = new Vector2(0, 0.5f);
												uv[i * 4 + 1] = new Vector2(0, 1.0f);
												uv[i * 4 + 2] = new Vector2(0.375f, 1.0f);
												uv[i * 4 + 3] = new Vector2(0.375f, 0.5f);
										}
										else
										{
												uv[i * 4] = new Vector2(1, 0);
												uv[i * 4 + 1] = new Vector2(1, 0.5f);
												uv[i * 4 + 2] = new Vector2(0.625f, 0.5f);
												uv[i * 4 + 3] = new Vector2(0.625f, 0);
										}
								}
								else if (i == width * 2 - 1)
								{
										v[i * 4] = new Vector3(i * widthCell - 0.5f, originY, 0.0f);
										v[i * 4 + 1] = new Vector3(i * widthCell - 0.5f, height, 0.0f);
										// Ends 0.2 of a quad beyond the right edge, matching the
										// left overhang.
										v[i * 4 + 2] = new Vector3((i + 1.2f) * widthCell - 0.5f, height, 0.0f);
										v[i * 4 + 3] = new Vector3((i + 1.2f) * widthCell - 0.5f, originY, 0.0f);

										if (Random.value > 0.50f)
										{
												uv[i * 4] = new Vector2(0.625f, 0);
												uv[i * 4 + 1] = new Vector2(0.625f, 0.5f);
												uv[i * 4 + 2] = new Vector2(1, 0.5f);
												uv[i * 4 + 3] = new Vector2(1, 0);
										}
										else
										{
												uv[i * 4] = new Vector2(0.375f, 0.5f);
												uv[i * 4 + 1] = new Vector2(0.375f, 1.0f);
												uv[i * 4 + 2] = new Vector2(0, 1.0f);
												uv[i * 4 + 3] = new Vector2(0, 0.5f);
										}
								}
								else
								{
										v[i * 4] = new Vector3(i * widthCell - 0.5f, originY, 0.0f);
										v[i * 4 + 1] = new Vector3(i * widthCell - 0.5f, height, 0.0f);
										v[i * 4 + 2] = new Vector3((i + 1) * widthCell - 0.5f, height, 0.0f);
										v[i * 4 + 3] = new Vector3((i + 1) * widthCell - 0.5f, originY, 0.0f);

										// Middle quads pick one of four slots 0.3125 wide (0.25 *
										// 2 / 1.6). Slots 0 and 1 cover u 0.375 to 0.6875 and
										// 0.6875 to 1 in the upper half; slots 2 and 3 cover u 0
										// to 0.3125 and 0.3125 to 0.625 in the lower half.
										int indexHook = Mathf.FloorToInt(Random.value * 4.0f);
								
										if (Random.value > 0.50f)
										{
												uv[i * 4] = new Vector2(indexHook * 0.25f * (2.0f / 1.6f) + (indexHook < 2 ? 0.375f  : -0.625f), indexHook >= 2 ? 0 : 0.5f);
												uv[i * 4 + 1] = new Vector2(indexHook * 0.25f * (2.0f / 1.6f) + (indexHook < 2 ? 0.375f  : -0.625f), indexHook >= 2 ? 0.5f : 1.0f);
												uv[i * 4 + 2] = new Vector2((indexHook + 1) * 0.25f * (2.0f / 1.6f) + (indexHook < 2 ? 0.375f  : -0.625f), indexHook >= 2 ? 0.5f : 1.0f);
												uv[i * 4 + 3] = new Vector2((indexHook + 1) * 0.25f * (2.0f / 1.6f) + (indexHook < 2 ? 0.375f  : -0.625f), indexHook >= 2 ? 0 : 0.5f);
										}
										else
										{
												// Same slot with left and right u swapped, mirroring
												// it horizontally.
												uv[i * 4] = new Vector2((indexHook + 1) * 0.25f	* (2.0f / 1.6f) + (indexHook < 2 ? 0.375f  : -0.625f), indexHook >= 2 ? 0 : 0.5f);
												uv[i * 4 + 1] = new Vector2((indexHook + 1) * 0.25f	* (2.0f / 1.6f) + (indexHook < 2 ? 0.375f  : -0.625f), indexHook >= 2 ? 0.5f : 1.0f);
												uv[i * 4 + 2] = new Vector2(indexHook  * 0.25f		* (2.0f / 1.6f) + (indexHook < 2 ? 0.375f : -0.625f), indexHook >= 2 ? 0.5f : 1.0f);
												uv[i * 4 + 3] = new Vector2(indexHook  * 0.25f		* (2.0f / 1.6f) + (indexHook < 2 ? 0.375f : -0.625f), indexHook >= 2 ? 0 : 0.5f);
										}
								}

								// Triangles (0,1,2) and (2,3,0) over bottom-left, top-left,
								// top-right and bottom-right run clockwise seen from negative z,
								// the side Unity renders as the front.
								tri[i * 6 + 0] = i * 4;
								tri[i * 6 + 1] = i * 4 + 1;
								tri[i * 6 + 2] = i * 4 + 2;
								tri[i * 6 + 3] = i * 4 + 2;
								tri[i * 6 + 4] = i * 4 + 3;
								tri[i * 6 + 5] = i * 4;
								
						}

						msh.vertices = v;
						msh.uv = uv;
						msh.triangles = tri;

						// shelfPrefab needs a MeshFilter for this assignment.
						go_platform.GetComponent<MeshFilter>().mesh = msh;	
						
						#endregion

						return go_platform;
				}
			
			public void Awake()
			{
					_this = this;
			}

			public void OnDestroy()
			{
					_this = null;
			}

			/// <summary>
			/// Destroying the container also destroys every child shelf and decoration; the meshes
			/// are destroyed one by one and the list is emptied.
			/// </summary>
			public static void Clear()
			{
										if(_this == null)
													return;

										if(_container != null)
												Destroy(_container);

										foreach(Mesh msh in _meshes)
												Destroy(msh);
										_meshes.Clear();
			}

			public static bool Generate()
			{
				if (_this == null)
								return false;

						Clear();

						_container = new GameObject("Shelfs");
						_container.transform.parent = _this.transform;

						// Both registries are emptied before any shelf is added, so the first
						// Shelf.Add seeds the fixed start and end shelves again.
						Shelf.Clear();
						Node.Clear();
						
						foreach(var shelfPosition in GameLogic.shelfPositions)
						{
							_this.AddAndSetupShelf(shelfPosition.x, shelfPosition.y, shelfPosition.width);
						}

						// Each decoration entry instantiates every shelfStuff prefab whose name
						// matches, so a duplicated name places several objects and an unknown name
						// places none.
						foreach(var shelfStuff in GameLogic.shelfStuffs)
						{
								foreach(var stuff in _this.shelfStuff)
								{
					  	 			if(stuff.name != shelfStuff.name)
											continue;

								 	var go = (GameObject) Instantiate(stuff);

								 	// z uses y + 0.5, putting a decoration 0.0005 lower in z than
								 	// a shelf on the same row.
								 	go.transform.position = XYToCellBottom(shelfStuff.x, shelfStuff.y) + new Vector3(0, 0, 0.9f - 0.001f * (shelfStuff.y + 0.5f));
									// Multiplies the prefab's own scale by 3.2 * CELL_RADIUS *
									// scale; flip negates x to mirror it.
									go.transform.localScale = Vector3.Scale(go.transform.localScale, new Vector3(3.2f * CONST.CELL_RADIUS * shelfStuff.scale * (shelfStuff.flip ? -1 : 1), 3.2f * CONST.CELL_RADIUS * shelfStuff.scale, 1));
								 	go.transform.parent = _container.transform;
								  
									}
							 }
								
						// Runs last, once every shelf's nodes exist.
						Node.Analyze();

						return true;
			
			}

			public void Update()
			{
			}

						
			public static Vector3 NodeToCellCenter(Node node)
			{
					return new Vector3(XToCellCenterX(node.x), YToCellCenterY(node.y), 0);
			}

			public static Vector3 NodeToCellBottom(Node node)
			{
					return new Vector3(XToCellCenterX(node.x), YToCellBottomY(node.y), 0);
			}

			public static Vector3 XYToCellCenter(float x, float y)
			{
					return new Vector3(XToCellCenterX(x), YToCellCenterY(y), 0);
			}

			public static Vector3 XYToCellBottom(float x, float y)
			{
					return new Vector3(XToCellCenterX(x), YToCellBottomY(y), 0);
			}

			public static float XToCellLeftX(float x)
			{
					return XToCellCenterX(x - 0.5f);
			}

			/// <summary>
			/// Column 5.5 maps to world x 0, so x = 0 gives -5.5 * CELL_SIZE.x; the left and right
			/// edges lie half a cell either side.
			/// </summary>
			public static float XToCellCenterX(float x)
			{
					return (x - 5.5f) * CONST.CELL_SIZE.x;
			}

			public static float XToCellRightX(float x)
			{
					return XToCellCenterX(x + 0.5f);
			}

																				
			/// <summary>
			/// Grid y grows downward, so a cell's bottom edge is at y + 0.5 and its top edge at y -
			/// 0.5.
			/// </summary>
			public static float YToCellBottomY(float y)
			{
					return YToCellCenterY(y + 0.5f);
			}

			public static float YToCellCenterY(float y)
			{
					// Row 3.5 maps to world y 0, and row 0 gives 3.5 * CELL_SIZE.y.
					return (3.5f - y) * CONST.CELL_SIZE.y;
			}

			public static float YToCellTopY(float y)
			{
					return YToCellCenterY(y - 0.5f);
			}

			public static float CellCenterXToX(float x)
			{
					// Inverse of XToCellCenterX, so world 0 gives column 5.5.
					return 5.5f + x / CONST.CELL_SIZE.x;
			}

			public static float CellCenterYToY(float y)
			{
					return 3.5f - y / CONST.CELL_SIZE.y;
			}

			public static Vector3 CalculatePositionParabola(Vector3 startPosition, Vector3 startVelocity, float time)
			{
					// Computes p0 + v*t + 0.5*g*t^2, factored as (v + 0.5*g*t)*t.
					var translation = (startVelocity + 0.5f * CONST.GRAVITY * time) * time;
	
					return startPosition + translation;
			}

			public static Vector3 CalculatePositionLine(Vector3 startPosition, Vector3 startVelocity, float time)
			{
					var translation = startVelocity * time;

					return startPosition + translation;
			}

}
