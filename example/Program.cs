// The start: does the engine's part for the scripts in src/. Arguments: GRID_W GRID_H ROOM_W
// ROOM_H (default 3 3 10 7). Each line of standard input is a frame: the time moves on 0.5 s, the
// key named on the line ("space", "d", or none) is pressed, and Update runs.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Tilemaps;

int arg(int i, int value) => i < args.Length ? int.Parse(args[i]) : value;

GameObject maze = new GameObject("Maze");
Tilemap map = maze.AddComponent<Tilemap>();
Maze_Controller controller = maze.AddComponent<Maze_Controller>();
controller.gridSize = new Vector2Int(arg(0, 3), arg(1, 3));
controller.roomSize = new Vector2Int(arg(2, 10), arg(3, 7));
controller.drawRoomWalls = controller.drawRoomCenter = controller.drawPath = controller.drawRooms = true;
controller.debugControls = true;

GameObject camera = new GameObject("Camera");
camera.AddComponent<Camera>();
camera.AddComponent<CameraBackground>();

void frame(string method)
{
    maze.SendMessage(method);
    camera.SendMessage(method);
    Console.WriteLine($"-- {method} at {Time.time} s");
    int width = controller.gridSize.x * (controller.roomSize.x + 2);
    int height = controller.gridSize.y * (controller.roomSize.y + 2);
    for (int y = 0; y > -height; y--) {
        Console.WriteLine(string.Concat(Enumerable.Range(0, width).Select(x => map.GetTile(new Vector3Int(x, y, 0))?.name switch {
            "Ground" => '#', "Red" => 'r', "Green" => 'g', _ => '.' })));
    }
    foreach (Transform layout in maze.transform) Console.WriteLine($"{layout.gameObject.name} at {layout.position.x},{layout.position.y}");
    Console.WriteLine($"camera background {camera.GetComponent<Camera>().backgroundColor}");
}

frame("Start");
while (Console.ReadLine() is string key) {
    Time.time += 0.5f;
    Input.pressed = key;
    frame("Update");
}
