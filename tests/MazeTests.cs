/*
 * Builds a maze the way the engine would, with a tile map and Maze_Controller on one GameObject
 * and a Start message, then checks the tiles and the layout children under the controller's
 * transform. The helpers flatten the 36 by 27 cells into a string, flood-fill empty cells to find
 * a route, and press one key for one Update.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Tilemaps;
using Xunit;

public class MazeTests
{
    // A 3x3 grid of 10x7 rooms, 36 by 27 cells, with walls and layouts, started as the engine does.
    static Maze_Controller startMaze(bool overlays = false)
    {
        GameObject maze = new GameObject("Maze");
        maze.AddComponent<Tilemap>();
        Maze_Controller controller = maze.AddComponent<Maze_Controller>();
        controller.gridSize = new Vector2Int(3, 3);
        controller.roomSize = new Vector2Int(10, 7);
        controller.drawRoomWalls = controller.drawRooms = true;
        controller.drawRoomCenter = controller.drawPath = overlays;
        maze.SendMessage("Start");
        return controller;
    }

    static List<Transform> layouts(Maze_Controller controller) => controller.transform.Cast<Transform>().ToList();

    /// <summary>
    /// Reads with x outer and y inner, negating y because rows run downward; an empty cell gives
    /// ".", so two snapshots compare the whole map.
    /// </summary>
    static string tileNames(Tilemap map) => string.Concat(from x in Enumerable.Range(0, 36) from y in Enumerable.Range(0, 27)
        select map.GetTile(new Vector3Int(x, -y, 0))?.name ?? ".");

    // Whether empty cells of the grid lead from one empty cell to the other.
    static bool joined(Tilemap map, Vector3Int from, Vector3Int to)
    {
        HashSet<Vector3Int> seen = new HashSet<Vector3Int>();
        Stack<Vector3Int> next = new Stack<Vector3Int>(new[] { from });
        while (next.Count > 0) {
            Vector3Int c = next.Pop();
            // Skips cells outside the grid, cells holding a tile, and cells already seen; seen.Add
            // also marks the visit, so each empty cell spreads only once.
            if (c.x < 0 || c.x >= 36 || c.y > 0 || c.y <= -27 || map.GetTile(c) != null || !seen.Add(c)) continue;
            foreach ((int dx, int dy) in new[] { (1, 0), (-1, 0), (0, 1), (0, -1) }) next.Push(new Vector3Int(c.x + dx, c.y + dy, 0));
        }
        return seen.Contains(to);
    }

    static void press(Maze_Controller controller, string key)
    {
        Input.pressed = key;
        controller.gameObject.SendMessage("Update");
        // Clearing the key stops GetKeyDown from still matching it in a later Update.
        Input.pressed = null;
    }

    [Fact]
    public void mazeOnStartLeadsFromStartToFinish()
    {
        // Repeated because the path is chosen with Random.
        for (int i = 0; i < 50; i++) {
            Maze_Controller controller = startMaze();
            List<Transform> rooms = layouts(controller);
            Assert.Equal(9, rooms.Count);
            Transform start = Assert.Single(rooms, room => room.gameObject.name == "R1_1(Clone)");
            Transform finish = Assert.Single(rooms, room => room.gameObject.name == "R5_1(Clone)");
            // Room rows are 9 cells apart (7 inner plus 2 walls), so the bottom row's corner sits
            // at y -18.
            Assert.Equal(0, start.position.y);
            Assert.Equal(-18, finish.position.y);
            // From the Start's top gap to the Finish's bottom gap.
            Assert.True(joined(controller.myMap, new Vector3Int((int)start.position.x + 6, 0, 0), new Vector3Int((int)finish.position.x + 6, -26, 0)));
        }
    }

    [Fact]
    public void pathCentresAreGreenAmongRed()
    {
        Maze_Controller controller = startMaze(true);
        foreach (Transform room in layouts(controller)) {
            // Fill(Clone) layouts are expected to have a red centre and every other layout a green
            // one; +6 and -4 give the centre getRoomCenter returns for a 10x7 room.
            string centre = room.gameObject.name == "Fill(Clone)" ? "Red" : "Green";
            Assert.Equal(centre, controller.myMap.GetTile(new Vector3Int((int)room.position.x + 6, (int)room.position.y - 4, 0)).name);
        }
    }

    [Fact]
    public void debugKeysRebuildAndClear()
    {
        Maze_Controller controller = startMaze();
        string before = tileNames(controller.myMap);
        press(controller, "space");
        press(controller, "d");
        // With debugControls still false, neither key changes the tiles or the layouts.
        Assert.Equal(before, tileNames(controller.myMap));
        Assert.Equal(9, layouts(controller).Count);

        controller.debugControls = true;
        press(controller, "space");
        Assert.Equal(9, layouts(controller).Count);
        Assert.Equal("Ground", controller.myMap.GetTile(new Vector3Int(0, 0, 0)).name);
        press(controller, "d");
        Assert.Empty(layouts(controller));
        Assert.Equal(new string('.', 36 * 27), tileNames(controller.myMap));
    }

    [Fact]
    public void redoMazeBuildsANewMaze()
    {
        Maze_Controller controller = startMaze();
        controller.redoMaze();
        Assert.Equal(9, layouts(controller).Count);
        Assert.Equal("Ground", controller.myMap.GetTile(new Vector3Int(0, 0, 0)).name);
    }
}
