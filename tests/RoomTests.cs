/*
 * Draws single rooms on one tile map and checks the exact cells that hold tiles. A 3x3 room's
 * walls fill its 5x5 border, and opening and closing each side only removes and restores border
 * tiles. Layouts are expected under the tile map, and centres cover one or more tiles depending on
 * the room's size.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Tilemaps;
using Xunit;

public class RoomTests
{
    Tilemap map = new GameObject("Map").AddComponent<Tilemap>();

    // The cells holding a tile in x 0..11, y 0..-9.
    List<(int, int)> tiles() => (from x in Enumerable.Range(0, 12) from y in Enumerable.Range(0, 10)
        where map.GetTile(new Vector3Int(x, -y, 0)) != null select (x, -y)).ToList();

    [Fact]
    public void wallsGapsCentresAndLayouts()
    {
        Room room = new Room(new Vector3Int(0, 0, 0), new Vector2Int(3, 3), map);
        room.drawWalls();
        // x % 4 == 0 or y % 4 == 0 picks the outer ring of the 5x5 box: 16 cells.
        List<(int, int)> border = (from x in Enumerable.Range(0, 5) from y in Enumerable.Range(0, 5)
            where x % 4 == 0 || y % 4 == 0 select (x, -y)).ToList();
        Assert.Equal(border, tiles());

        for (int side = 0; side < 4; side++) {
            room.actionWall(side, false);
            Assert.True(tiles().Count < 16);
            Assert.All(tiles(), cell => Assert.Contains(cell, border));
            room.actionWall(side, true);
            Assert.Equal(border, tiles());
        }

        // Layouts are placed under the tile map, at the room's corner.
        map.transform.position = new Vector3(1, 1, 0);
        room.setRoomType(6);
        room.drawRoom();
        Assert.Empty(map.transform);
        Assert.Equal(border, tiles());
        room.setRoomType(1);
        room.drawRoom();
        Transform layout = Assert.Single(map.transform.Cast<Transform>());
        Assert.Equal("R1_1(Clone)", layout.gameObject.name);
        Assert.Equal(new Vector3(0, 0, 0), layout.position);
        // After the R1 layout is drawn, (2,0), the middle of the top wall, is expected to hold no
        // tile.
        Assert.Null(map.GetTile(new Vector3Int(2, 0, 0)));

        map.ClearAllTiles();
        new Room(new Vector3Int(0, 0, 0), new Vector2Int(10, 7), map).drawCenter("Red");
        // A width of 10 has two middle columns and a height of 7 one middle row, so two tiles; a
        // height of 8 doubles the rows, giving four.
        Assert.Equal(2, tiles().Count);
        map.ClearAllTiles();
        new Room(new Vector3Int(0, 0, 0), new Vector2Int(10, 8), map).drawCenter("Red");
        Assert.Equal(4, tiles().Count);
    }
}
