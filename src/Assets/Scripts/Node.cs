/*
 * Builds a movement graph over shelf nodes on an integer x, y grid. Nodes gather in the static
 * list `all` through Add. Analyze sorts them by x and fills each node's `shelfNodes` lists with
 * linked nodes per route, using fixed jump rules between shelves. Clear drops the list before a
 * new layout is built.
 */
using UnityEngine;
using System.Collections.Generic;

public class Node
{
	public int x, y;
	public Shelf shelf;
	public bool isBusy = false;

	public const int START_COUNT = 3;
	public const int END_COUNT = 3;
	/// <summary>
	/// Indexes 0–2 hold links for the routes seeded by endNodes[0..2], index 3 for the leftward
	/// route seeded at (11, 4); each list keeps at most one node per shelf.
	/// </summary>
	public List<Node>[] shelfNodes = new List<Node>[4] { new List<Node>(), new List<Node>(), new List<Node>(), new List<Node>() };

	public Node( int x, int y, Shelf shelf )
	{
		this.x = x;
		this.y = y;
		this.shelf = shelf;
		isBusy = false;
	}

	/// <summary>
	/// The extra slots, startNodes[3], startNodes[4] and endNodes[3], are filled by Analyze.
	/// </summary>
	public static Node[] startNodes = new Node[START_COUNT + 2];
	public static Node[] endNodes = new Node[END_COUNT + 1];

	public override string ToString()
	{
		return "Node(x = " + x + ", y = " + y + ")";
	}


	public static List<Node> all = null;
	public static Node Add( Node node )
	{
		if( all == null )
			all = new List<Node>();
		all.Add( node );
		return node;
	}

	class CompareNode : IComparer<Node>{
		#region IComparer[Node] implementation
		public int Compare (Node x, Node y)
		{
			// Orders by x alone; List.Sort is unstable, so nodes with equal x keep no fixed order.
			return x.x - y.x;
		}
		#endregion
	}
	public static void Sort(){
		all.Sort( new CompareNode() );
	}

	/// <summary>
	/// Within one shelf, or into x 12, only a one-step move right in the same row is allowed.
	/// Between shelves, and only from x 1 to 10, the allowed forward jump depends on the row
	/// change: ±2 rows allow 1–2 columns, +1 row 1–3, same row or −1 row 2–3. E.g. from (4, 5), (6,
	/// 5) is reachable but (5, 5) is not.
	/// </summary>
	static bool CanMoveFromNextNode( Node currentNode, Node nextNode )
	{
		if( currentNode.shelf == nextNode.shelf || nextNode.x == 12 )
			return currentNode.y == nextNode.y && currentNode.x == nextNode.x - 1;

		if( currentNode.x >= 1 && currentNode.x < 11 )
		{
			return 
				( currentNode.y == nextNode.y - 2 && (currentNode.x == nextNode.x - 1 || currentNode.x == nextNode.x - 2) ) || 

				( currentNode.y == nextNode.y - 1 && (currentNode.x == nextNode.x - 1 || currentNode.x == nextNode.x - 2 || currentNode.x == nextNode.x - 3) ) || 

				( currentNode.y == nextNode.y && (currentNode.x == nextNode.x - 2 || currentNode.x == nextNode.x - 3) ) || 

				( currentNode.y == nextNode.y + 1 && (currentNode.x == nextNode.x - 2 || currentNode.x == nextNode.x - 3) ) || 
				( currentNode.y == nextNode.y + 2 && (currentNode.x == nextNode.x - 1 || currentNode.x == nextNode.x - 2) );
		}
		return false;
	}

	/// <summary>
	/// Mirror of the forward rule for moving left, allowed between shelves only when the current x
	/// is at least 3.
	/// </summary>
	static bool CanMoveFromNextNodeReverse( Node currentNode, Node nextNode )
	{
		if( currentNode.shelf == nextNode.shelf )
			return currentNode.y == nextNode.y && currentNode.x == nextNode.x + 1;
	
		if( currentNode.x >= 3 )
		{
			return 
				( currentNode.y == nextNode.y - 2 && (currentNode.x == nextNode.x + 1 || currentNode.x == nextNode.x + 2) ) || 
					
				( currentNode.y == nextNode.y - 1 && (currentNode.x == nextNode.x + 1 || currentNode.x == nextNode.x + 2 || currentNode.x == nextNode.x + 3) ) || 
				
				( currentNode.y == nextNode.y && (currentNode.x == nextNode.x + 2 || currentNode.x == nextNode.x + 3) ) || 
				
				( currentNode.y == nextNode.y + 1 && (currentNode.x == nextNode.x + 2 || currentNode.x == nextNode.x + 3) ) || 
				( currentNode.y == nextNode.y + 2 && (currentNode.x == nextNode.x + 1 || currentNode.x == nextNode.x + 2) );
		}
		return false;
	}

	public static void Analyze()
	{
		Sort();

		for( int i = 0; i < all.Count; i++ )
		{
			Node currentNode = all[i];
			// A node spreads route k forward only if it is that route's seed or was already linked
			// in an earlier iteration; the ascending x order lets links pass from left to right.
			bool[] processed = new bool[END_COUNT];
			for( int j = 0; j < END_COUNT; j++ )
				processed[j] = currentNode == endNodes[j] || currentNode.shelfNodes[j].Count > 0;
			List<Shelf>[] processedShelf = new List<Shelf>[END_COUNT] { new List<Shelf>(), new List<Shelf>(), new List<Shelf>()};
	
			for( int j = i + 1; j < all.Count; j++ )
			{
				Node nextNode = all[j];
				if( CanMoveFromNextNode( currentNode, nextNode ) )
				{
					for( int k = 0; k < END_COUNT; k++ )
					{
						if( processed[k] && !processedShelf[k].Contains( nextNode.shelf ) )
						{
							// Drops any older link from the current node's shelf, so the target
							// keeps one link per shelf, the latest and rightmost.
							for( int l = nextNode.shelfNodes[k].Count-1; l >= 0; l-- )
								if( nextNode.shelfNodes[k][l].shelf == currentNode.shelf )
								{
									nextNode.shelfNodes[k].Remove( nextNode.shelfNodes[k][l] );
								}
							nextNode.shelfNodes[k].Add( currentNode );
							processedShelf[k].Add( nextNode.shelf );
						}
					}
				}
			}
		}

		// The loop below looks for nodes at x -1 in rows 4 and 6 and stores them as startNodes[3]
		// and startNodes[4].
		Shelf.Add( new Shelf( -1, 4, 4 ) );
		Shelf.Add( new Shelf( -1, 6, 4 ) );
		Sort();

		// The second sweep runs from right to left and fills only route 3, skipping the seeds of
		// routes 0–2.
		for( int i = all.Count-1; i >= 0 ; i-- )
		{
			Node currentNode = all[i];
			if( currentNode == endNodes[0] || currentNode == endNodes[1] || currentNode == endNodes[2] )
				continue;
			if( currentNode.x == 11 && currentNode.y == 4 )
				endNodes[3] = currentNode;

			if( currentNode.x == -1 && currentNode.y == 4 )
				startNodes[3] = currentNode;
			if( currentNode.x == -1 && currentNode.y == 6 )
				startNodes[4] = currentNode;

			bool processed = (currentNode.x == 11 && currentNode.y == 4) || currentNode.shelfNodes[3].Count > 0;
			List<Shelf> processedShelf = new List<Shelf>();
	
			for( int j = i-1; j >= 0; j-- )
			{
				Node nextNode = all[j];
				if( CanMoveFromNextNodeReverse( currentNode, nextNode ) && processed && !processedShelf.Contains( nextNode.shelf ) )
				{
					for( int l = nextNode.shelfNodes[3].Count-1; l >= 0; l-- )
						if( nextNode.shelfNodes[3][l].shelf == currentNode.shelf )
						{
							nextNode.shelfNodes[3].Remove( nextNode.shelfNodes[3][l] );
						}
					nextNode.shelfNodes[3].Add( currentNode );
					processedShelf.Add( nextNode.shelf );
					
				}
			}
		}
	}

	public static void Clear()
	{
		if( all != null )
		{
			for( int i = 0; i < all.Count; i++ )
				all[i] = null;
			all = null;
		} 
	}
}
