using UnityEngine;
using UnityEngine.Tilemaps;

/// <summary>
/// gridSize.x by gridSize.y rooms, column 0 at the left and row 0 at the top, and a path through
/// them from a Start room in the top row to a Finish room in the bottom row.
/// </summary>
public class RoomGrid
{
    Room[,] rooms;
    Vector2Int gridSize;
    Tilemap tileMap;

    public RoomGrid(Vector3Int gridStartingTile, Vector2Int gridSize, Vector2Int roomSize, Tilemap tileMap)
    {
        this.gridSize = gridSize;
        this.tileMap = tileMap;
        rooms = new Room[gridSize.x, gridSize.y];

        // Whole boxes side by side and downwards, so neighbours' gaps line up.
        for (int c = 0; c < gridSize.x; c++)
        {
            for (int r = 0; r < gridSize.y; r++)
            {
                Vector3Int startingTile = new Vector3Int(gridStartingTile.x + c * (roomSize.x + 2), gridStartingTile.y - r * (roomSize.y + 2), 0);
                rooms[c, r] = new Room(startingTile, roomSize, tileMap);
            }
        }
    }

    /// <summary>
    /// In each row the path moves sideways at least one room, then goes down where it stops, or
    /// ends there in the bottom row. A grid needs at least two columns.
    /// </summary>
    public void generatePath()
    {
        foreach (Room room in rooms) room.setRoomType(0);

        int c = Random.Range(0, gridSize.x);
        rooms[c, 0].setRoomType(1);

        for (int r = 0; r < gridSize.y; r++)
        {
            // Away from the edge where it stands at one, else either way.
            int step = c == 0 ? 1 : c == gridSize.x - 1 ? -1 : Random.Range(0, 2) * 2 - 1;
            do {
                c += step;
                rooms[c, r].setRoomType(2);
            } while (c + step >= 0 && c + step < gridSize.x && Random.Range(0, 2) == 0);

            if (r == gridSize.y - 1) {
                rooms[c, r].setRoomType(5);
            } else {
                rooms[c, r].setRoomType(3);
                rooms[c, r + 1].setRoomType(4);
            }
        }
    }

    public void drawRoomWalls()
    {
        foreach (Room room in rooms) room.drawWalls();
    }

    public void drawRoomCenter(string tile)
    {
        foreach (Room room in rooms) room.drawCenter(tile);
    }

    // Marks the centre of every room on the path.
    public void drawPath()
    {
        foreach (Room room in rooms) {
            if (room.getRoomType() != 0) room.drawCenter("Green");
        }
    }

    public void drawRooms()
    {
        foreach (Room room in rooms) room.drawRoom();
    }

    // Destroys the layouts that drawRooms placed under the tile map.
    public void removeTileMaps()
    {
        foreach (Transform child in tileMap.transform) Object.Destroy(child.gameObject);
    }
}
