/*
 * Builds a maze of rooms on the Tilemap attached to this GameObject and can rebuild it at runtime.
 * Start creates one RoomGrid from the inspector values and generates a path through it, then draws
 * only the debug layers whose flags are set. Every rebuild, whether from the debug keys in Update
 * or from redoMaze, clears the tiles, calls removeTileMaps and then regenerates the path on that
 * same grid. Update and redoMaze both rely on Start having created roomGrid first.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class Maze_Controller : MonoBehaviour
{
    public Vector3Int gridStartingTile = new Vector3Int(0, 0, 0);
    public Vector2Int gridSize = new Vector2Int(2, 2);
    public Vector2Int roomSize = new Vector2Int(3, 3);

    public bool drawRoomWalls = false;
    public bool drawRoomCenter = false;
    public bool drawPath = false;
    public bool drawRooms = false;

    public bool debugControls = false;

    //Publics     
    public Tilemap myMap;

    RoomGrid roomGrid;

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Tilemap set in the inspector, so a Tilemap component must sit on this same
        // GameObject.
        myMap = GetComponent<Tilemap>();

        // The vector settings are structs passed by value, so editing them in the inspector after
        // Start does not affect this grid.
        roomGrid = new RoomGrid(gridStartingTile, gridSize, roomSize, myMap);

        roomGrid.generatePath();

        // Debug Options
        if (drawRoomWalls) roomGrid.drawRoomWalls();
        if (drawRoomCenter) roomGrid.drawRoomCenter("red");
        if (drawPath) roomGrid.drawPath();
        if (drawRooms) roomGrid.drawRooms();
    }

    // Update is called once per frame
    void Update()
    {
        // With debugControls off, Space and D do nothing and the maze only changes through
        // redoMaze.
        if (debugControls) {
            if (Input.GetKeyDown("space")) {
                myMap.ClearAllTiles();
                roomGrid.removeTileMaps();

                roomGrid.generatePath();

                //Debug options
                if (drawRoomWalls) roomGrid.drawRoomWalls();
                if (drawRoomCenter) roomGrid.drawRoomCenter("red");
                if (drawPath) roomGrid.drawPath();
                if (drawRooms) roomGrid.drawRooms();
            }

            // D only clears the maze and does not regenerate it, so the map stays empty until
            // Space or redoMaze runs.
            if (Input.GetKeyDown("d")) {
                myMap.ClearAllTiles();
                roomGrid.removeTileMaps();
            }
        }
    }

    /// <summary>
    /// Public entry point for regenerating the maze from other scripts, applying the same debug
    /// flags as Start.
    /// </summary>
    public void redoMaze() {
        myMap.ClearAllTiles();
        roomGrid.removeTileMaps();
        myMap.ClearAllTiles();
        roomGrid.removeTileMaps();

        roomGrid.generatePath();

        //Debug Options
        if (drawRoomWalls) roomGrid.drawRoomWalls();
        if (drawRoomCenter) roomGrid.drawRoomCenter("red");
        if (drawPath) roomGrid.drawPath();
        if (drawRooms) roomGrid.drawRooms();
    }
}
