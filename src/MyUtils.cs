using UnityEngine;
using UnityEngine.Tilemaps;

public static class MyUtils
{
    // Sets the tile Resources holds as Tiles/<tile>; case is ignored, so "Red" and "red" match.
    public static void drawTile(Tilemap tileMap, Vector3Int position, string tile)
    {
        tileMap.SetTile(position, Resources.Load<Tile>("Tiles/" + tile));
    }

    /// <summary>
    /// The middle inner tile. An even size takes the right or lower of the two middles, so a 10x7
    /// room at (0,0) has its centre at (6,-4).
    /// </summary>
    public static Vector2Int getRoomCenter(Vector3Int startingTile, Vector2Int size)
    {
        return new Vector2Int(startingTile.x + 1 + size.x / 2, startingTile.y - 1 - size.y / 2);
    }
}
