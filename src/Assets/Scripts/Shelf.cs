/*
 * Models a horizontal shelf covering width grid cells from column x on row y, with a collision
 * segment along its bottom edge. Shelves live in the static list all. The first Add seeds six
 * fixed shelves whose nodes become Node's end and start nodes. The three-argument constructor also
 * registers one Node per covered cell, and Clear drops the list so the next Add seeds again.
 */
using UnityEngine;
using System.Collections.Generic;


public class Shelf
{
			public int x;
			public int y;
			public int width;
			
			public Shelf(int x, int y, int width, bool mustGenerateNodes)
			{
					this.x = x;
					this.y = y;
					this.width = width;
					
					
					if(mustGenerateNodes)
					{
							for(int i = 0; i < width; i++)
								Node.Add(new Node(x + i, y, this));
					}

					// Runs from the left edge of column x to the left edge of column x + width,
					// which is the last cell's right edge.
					_collider = new TorreNor.Segment(new Vector2(PathClass.XToCellLeftX(this.x), PathClass.YToCellBottomY(this.y)),
					                              new Vector2(PathClass.XToCellLeftX(this.x + this.width), PathClass.YToCellBottomY(this.y)));
			}

			public Shelf(int x, int y, int width):this(x, y, width, true)
			{
			}

			public static List<Shelf> all = null;

			public override string ToString()
			{
					return "Shelf(x = " + x + ", y = " + y + ", width = " + width + ")";
			}

			private TorreNor.Segment _collider;

			public TorreNor.IntersectResult IsCollision(TorreNor.Circle circle)
			{
					TorreNor.IntersectResult intersectResult = TorreNor.IntersectResult.noExist;

					// Circles are tested only when their centre is at or above the segment's
					// height, so objects coming from below pass through.
					if (circle.center.y >= _collider.center.y)
							intersectResult = TorreNor.CollisionClass.GetIntersect(circle, _collider);

					return intersectResult;
			}

			public TorreNor.IntersectResult IsCollision(TorreNor.Segment segment)
			{
					return TorreNor.CollisionClass.GetIntersect(segment, _collider);
			}

			public static Shelf Add(Shelf shelf)
			{
					// Seeding calls Add recursively; those calls find the list already created and
					// only append, so the fixed shelves precede the one passed in.
					if(all == null)
					{
							all = new List<Shelf>();

							Shelf s;

							s = Add(new Shelf(2, 4, 1, false));
							Node.endNodes[0] = Node.Add(new Node(2, 4, s));
							
							s = Add(new Shelf(2, 6, 1, false));
							Node.endNodes[1] = Node.Add(new Node(2, 6, s));
							
							s = Add(new Shelf(1, 2, 1, false));
							Node.endNodes[2] = Node.Add(new Node(1, 2, s));

                            s = Add(new Shelf(11, 2, 2, false));
                            Node.Add(new Node(11, 2, s));
                            Node.startNodes[0] = Node.Add(new Node(12, 2, s));

                            s = Add(new Shelf(11, 4, 2, false));
                            Node.Add(new Node(11, 4, s));
                            Node.startNodes[1] = Node.Add(new Node(12, 4, s));

                            s = Add(new Shelf(11, 6, 2, false));
                            Node.Add(new Node(11, 6, s));
                            Node.startNodes[2] = Node.Add(new Node(12, 6, s));
					}

					all.Add(shelf);
					
			
						return shelf;
			}

			public static void Clear()
			{
					if(all != null)
					{
						    for (int i = 0; i < all.Count; i++) 
							{
									all [i] = null;
							}
							all = null;
					}
			}
}
