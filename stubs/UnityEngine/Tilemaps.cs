// A plain stand-in for the Unity engine's tile maps, not the engine: only the members called.
using System.Collections.Generic;

namespace UnityEngine.Tilemaps;

public class TileBase : Object { }

public class Tile : TileBase { }

public class Tilemap : Component
{
    readonly Dictionary<Vector3Int, TileBase> tiles = new Dictionary<Vector3Int, TileBase>();

    // A null tile erases.
    public void SetTile(Vector3Int position, TileBase tile)
    {
        if (tile == null) tiles.Remove(position); else tiles[position] = tile;
    }

    public TileBase GetTile(Vector3Int position) => tiles.GetValueOrDefault(position);

    public void ClearAllTiles() => tiles.Clear();
}
