/*
 * Finds a shortest four-way path between two map chips on a stage's floor-and-wall layer using A*
 * search, where each step costs 1 and the estimate is the Manhattan distance to the goal.
 * CalcRoute resets the per-search state and opens the start chip. It then repeatedly expands the
 * open node with the lowest cost plus estimate until the goal is picked or the open list runs dry.
 * Nodes are pooled per chip number in a dictionary that is cleared at the start of each search. A
 * chip is passable only if it is in range, is not a wall for the moving object and its entry
 * direction, and holds no live object outside the exclusion list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Evlelia {
public class RouteSearch
{
	/// <summary>
	/// Search state for one chip: its status, the steps taken from the start (cost), the Manhattan
	/// estimate to the goal (heuristic) and the node it was reached from.
	/// </summary>
	private class Node
	{
		public enum Status
		{
			None = 0,
			Open,
			Closed
		}

		public Status			status;
		public int				mapChipNo;
		public int				cost;
		public int				heuristic;
		public Node				parent;

		public Node(int mapChipNo)
		{
			this.mapChipNo = mapChipNo;
		}

		public void Open(Node parent, int cost)
		{
			status = Status.Open;

			this.parent = parent;
			this.cost = cost;
		}

		public void Close()
		{
			status = Status.Closed;
		}

		/// <summary>
		/// Follows parent links from this node back to the start, so the list comes out goal first.
		/// </summary>
		public void GetRoute(List<int> list)
		{
			list.Add(mapChipNo);

			if(parent != null) {
				parent.GetRoute(list);
			}
		}
	}

	private MapObject		f_userMapObject;
	private Stage			f_targetStage;
	private MapChip[]		f_mapChips;
	private List<int>		f_resultList = new List<int>();
	private Size			f_mapSize = new Size();
	private List<Node>		f_openList = new List<Node>();
	/// <summary>
	/// Maps a chip number to its node for the current search. Because a node keeps its non-None
	/// status after leaving the open list, each chip is opened at most once per search.
	/// </summary>
	private Dictionary<int, Node> f_poolDictionary = new Dictionary<int, Node>();
	private List<MapObject>	f_excludeMapObjectList;
	private int				f_startMapChipNo;
	private int				f_goalMapChipNo;

	public RouteSearch()
	{
	}

	/// <summary>
	/// Returns null when start equals goal, when either end is outside the map, or when no path
	/// exists. The goal itself must be passable, so a live object standing on it blocks the search
	/// unless that object is excluded.
	/// </summary>
	public int[] CalcRoute(MapObject userMapObject, Stage targetStage, int startMapChipNo, int goalMapChipNo, List<MapObject> excludeMapObjectList)
	{
		if(startMapChipNo == goalMapChipNo) {
			return null;
		}

		f_userMapObject = userMapObject;
		f_targetStage = targetStage;
		f_excludeMapObjectList = excludeMapObjectList;
		f_mapChips = f_targetStage.GetMapChips(Stage.Layer.FloorAndWall);
		f_mapSize = f_targetStage.GetMapSize(Stage.Layer.FloorAndWall);

		// 目的が探索範囲外の場合はnullが返る
		if(IsOutOfRange(goalMapChipNo)) {
			return null;
		}

		// 始点が探索範囲外の場合はnullが返る
		if(IsOutOfRange(startMapChipNo)) {
			return null;
		}

		f_startMapChipNo = startMapChipNo;
		f_goalMapChipNo = goalMapChipNo;

		f_resultList.Clear();
		f_openList.Clear();
		f_poolDictionary.Clear();

		// The start chip is exempt from the wall test, so the default direction 0 does not matter
		// for it.
		Node	node = OpenNode(startMapChipNo, 0, null);

		f_openList.Add(node);

		for( ; ; ) {
			// 前回（初回以外）に見つかったスコアが最も小さいノードをオープンリストから外し、周囲をオープンする

			if(node != null) {
				f_openList.Remove(node);
				OpenAround(node);
			}

			// オープンリストに残っている経路のスコアが最も小さいノードを探す

			node = SearchMinScoreNode();

			// オープンリストが空の場合は目的へ到達しなかったので失敗のためnullが返される

			if(node == null) {
				return null;
			}

			// スコアが最も小さいノードが目的の場合は終了

			if(node.mapChipNo == f_goalMapChipNo) {
				f_openList.Remove(node);
				node.GetRoute(f_resultList);
				// GetRoute builds the list goal to start, so reversing puts the start first; e.g.
				// a two-step path yields three chip numbers.
				f_resultList.Reverse();
				break;
			}
		}

		// ToArray gives the caller a new array, so reusing f_resultList in the next search does
		// not change an earlier result.
		return f_resultList.ToArray();
	}

	/// <summary>
	/// Wraps a single exclusion in a list. The cast selects the list overload rather than calling
	/// this overload again.
	/// </summary>
	public int[] CalcRoute(MapObject userMapObject, Stage targetStage, int startMapChipNo, int goalMapChipNo, MapObject excludeMapObject = null)
	{
		if(excludeMapObject != null) {
			List<MapObject> excludeMapObjectList = new List<MapObject>();
			excludeMapObjectList.Add(excludeMapObject);

			return CalcRoute(userMapObject, targetStage, startMapChipNo, goalMapChipNo, excludeMapObjectList);
		}

		return CalcRoute(userMapObject, targetStage, startMapChipNo, goalMapChipNo, (List<MapObject>)null);
	}

	///////////////////////////////////////////////////////////

	private Node GetNode(int mapChipNo)
	{
		if( f_poolDictionary.ContainsKey(mapChipNo)) {
			return f_poolDictionary[mapChipNo];
		}

		// プールに無い場合は新規に作成してプールへ保存する

		Node node = new Node(mapChipNo);

		f_poolDictionary[mapChipNo] = node;

		// マップチップとの距離を計算して推定距離を算出しておく

		int x = mapChipNo % f_mapSize.w;
		int y = mapChipNo / f_mapSize.w;

		int goalX = f_goalMapChipNo % f_mapSize.w;
		int goalY = f_goalMapChipNo / f_mapSize.w;

		// Manhattan distance; e.g. with width 10, chip 23 at (3,2) and goal 47 at (7,4) give an
		// estimate of 4 + 2 = 6.
		node.heuristic = Abs(goalX - x) + Abs(goalY - y);

		return node;
	}

	private Node OpenNode(int mapChipNo, int cost, Node parent, int direction = 0)
	{
		Node node;

		// 探索範囲外、壁、マップ用物体が存在するマップチップの場合は開けない
		if(IsOutOfRange(mapChipNo) || IsWall(mapChipNo, direction) || IsMapObject(mapChipNo)) {
			return null;
		}

		// オープンリストへ入れるのはプールからとってくるためオープンリスト側に実体が存在しない
		node = GetNode(mapChipNo);

		// A chip already opened in this search is not reopened, so the first cost and parent found
		// for it stand.
		if(node.status != Node.Status.None) {
			return null;
		}

		node.Open(parent, cost);

		f_openList.Add(node);

		return node;
	}

	private void OpenAround(Node parent)
	{
		int		mapChipNo = parent.mapChipNo;
		int		cost = parent.cost;

		cost++;

		// 0:左 1:右 2:下 3:上
		int[]	offsets = new int[]{ -1, 1, f_mapSize.w, -f_mapSize.w };

		// The loop index is the direction code, and IsWall checks stair entry against the same
		// codes. A vertical step past the top or bottom row gives a chip number outside 0 to
		// w*h-1, which IsOutOfRange rejects.
		for(int direction=0; direction<offsets.Length; direction++) {
			// Horizontal offsets stop at the row edge, so no left step is taken from column 0 and
			// no right step from the last column.
			if((direction == 0 && mapChipNo % f_mapSize.w == 0) || (direction == 1 && mapChipNo % f_mapSize.w == f_mapSize.w - 1)) {
				continue;
			}
			OpenNode(mapChipNo + offsets[direction], cost, parent, direction);
		}
	}

	private Node SearchMinScoreNode()
	{
		int		minScore = int.MaxValue;
		int		minCost = int.MaxValue;
		Node	result = null;

		foreach(Node node in f_openList) {
			if(node != null) {
				// スコアが最小の経路を見つける

				int score = node.heuristic + node.cost;

				// Ties on score go to the lower cost; e.g. cost 2 plus estimate 3 beats cost 4
				// plus estimate 1. Among full ties, the node earliest in the open list is kept.
				if(score > minScore) {
					continue;
				}

				// スコアが最小のものが複数ある場合はコストが少ない方を採用する

				if(score == minScore && node.cost >= minCost) {
					continue;
				}

				minScore = score;
				minCost = node.cost;

				result = node;
			}
		}

		return result;
	}

	// 壁（移動不能なマップチップ、進入方向が合わない階段）を判定する
	// 壁ではない場合はfalseを返す

	private bool IsWall(int mapChipNo, int direction = -1)
	{
		// The direction is the move made onto this chip: 0 left, 1 right, 2 down, 3 up. A stair
		// chip can be entered only with its listed codes (e.g. StairsFromTop_12 only with 3); any
		// other code, including the default -1, makes it a wall.
		MapChip.MovableDirection movableDirection = f_mapChips[mapChipNo].movableDirection;

		if(
			movableDirection == MapChip.MovableDirection.Unmovable
			||
			(movableDirection == MapChip.MovableDirection.UnmovableEnemyOnly && f_userMapObject is Enemy)
			||
			(movableDirection == MapChip.MovableDirection.UnmovableCharacterAndEnemy && (f_userMapObject is Enemy || f_userMapObject is Character))
			||
			(movableDirection == MapChip.MovableDirection.StairsFromTop_12 && direction != 3)
			||
			(movableDirection == MapChip.MovableDirection.StairsFromBottom_12 && direction != 2)
			||
			(movableDirection == MapChip.MovableDirection.StairsFromLeft_12 && direction != 0)
			||
			(movableDirection == MapChip.MovableDirection.StairsFromRight_12 && direction != 1)
			||
			(movableDirection == MapChip.MovableDirection.StairsFromTopAndBottom_12 && direction != 2 && direction != 3)
			||
			(movableDirection == MapChip.MovableDirection.StairsFromLeftAndRight_12 && direction != 0 && direction != 1)
		) {
			// 目的地と現在地の壁判定はすり抜けることを許可する（壁の中や外に目的地があった場合に無駄な処理を行わないようにするため）

			if(mapChipNo != f_goalMapChipNo && mapChipNo != f_startMapChipNo) {
				return true;
			}
		}

		return false;
	}

	// マップオブジェクトを判定する

	private bool IsMapObject(int mapChipNo)
	{
		// A live object on the chip blocks it unless it is the same instance as an entry in the
		// exclusion list.
		MapObject mapObject = f_targetStage.GetMapObjectOnMapChip(mapChipNo);

		if(mapObject != null) {
			if(f_excludeMapObjectList != null) {
				foreach(MapObject excludeMapObject in f_excludeMapObjectList) {
					if(excludeMapObject == mapObject) {
						return false;
					}
				}
			}

			// 死亡中のマップオブジェクトはすり抜けることを許可する（実体は死亡しても残っているため）

			if(mapObject.IsDead()) {
				return false;
			}
		}

		// マップオブジェクトが存在する場合は通行不可とする

		return mapObject != null;
	}

	// 探索範囲外を判定する

	private bool IsOutOfRange(int mapChipNo)
	{
		// Valid chip numbers run from 0 up to width times height minus 1.
		return mapChipNo < 0 || !(mapChipNo < f_mapSize.w * f_mapSize.h);
	}

	private int CalcCostToGoalNode(int mapChipNo)
	{
		int x = mapChipNo % f_mapSize.w;
		int y = mapChipNo / f_mapSize.w;

		int goalX = f_goalMapChipNo % f_mapSize.w;
		int goalY = f_goalMapChipNo / f_mapSize.w;

		return Abs(goalX - x) + Abs(goalY - y);
	}

	private int CalcCostToGoalNode(Node node)
	{
		return CalcCostToGoalNode(node.mapChipNo);
	}

	private int Abs(int a)
	{
		return a < 0 ? -a : a;
	}
}
} // namespace
