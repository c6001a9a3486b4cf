/*
 * Represents one cell of the maze: its top-left tile, its interior size, the tilemap it draws into
 * and a type code. drawWalls outlines the cell with Ground tiles, and y decreases downward from
 * startingTile. drawRoom picks a prefab from Resources by type, places it under the tilemap and
 * then opens some sides with actionWall. So setRoomType must run before drawRoom, and walls opened
 * there only take effect on tiles that already exist.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

[System.Serializable]
public class Room
{
    //  0  RoomType 0 Empty
    //  1  RoomType 1 Start
    //  2  RoomType 2 Normal
    //  3  RoomType 3 Down  From 1 = 2
    //  4  RoomType 4 Up    From 3 = 2
    //  5  RoomType 5 Finish

    int roomType = 0;
    Vector3Int startingTile;
    Vector2Int size;
    Tilemap tileMap;

    public Room(Vector3Int startingTile, Vector2Int size, Tilemap tileMap)
    {
        this.startingTile = startingTile;
        this.size = size;
        this.tileMap = tileMap;
    }

    public void drawStartingTile()
    {
        MyUtils.drawTile(tileMap, startingTile, "Red");
    }

    /// <summary>
    /// Draws a frame of size.x + 2 columns by size.y + 2 rows. For example, with startingTile (0,0)
    /// and size (3,3), the frame covers x 0..4 and y 0..-4, and the interior is x 1..3, y -1..-3.
    /// </summary>
    public void drawWalls()
    {
        int i;
        int j;
        //Horizontal Up Walls
        i = startingTile.x;
        j = startingTile.y;
        // Top row: x runs from startingTile.x to startingTile.x + size.x + 1, which is 0..4 in the
        // example.
        for (i = startingTile.x; i < startingTile.x + size.x + 2; i++)
        {
            MyUtils.drawTile(tileMap, new Vector3Int(i, j, 0), "Ground");
        }

        //Vertical Right Walls
        i--;
        j = startingTile.y - 1;
        // Starts one row below the top row because the top corner is already drawn. In the example
        // this covers y -1..-4.
        for (j = startingTile.y - 1; j > startingTile.y - size.y - 2; j--)
        {
            MyUtils.drawTile(tileMap, new Vector3Int(i, j, 0), "Ground");
        }

        //Vertical Left Walls
        i = startingTile.x;
        j = startingTile.y - 1;
        for (j = startingTile.y - 1; j > startingTile.y - size.y - 2; j--)
        {
            MyUtils.drawTile(tileMap, new Vector3Int(i, j, 0), "Ground");
        }

        //Horizontal Down Walls
        j++;
        // Starts at x + 1 because the bottom-left corner was already drawn by the left wall.
        i = startingTile.x + 1;
        for (i = startingTile.x + 1; i < startingTile.x + size.x + 2; i++) {
            MyUtils.drawTile(tileMap, new Vector3Int(i, j, 0), "Ground");
        }
    }

    public void setRoomType(int type)
    {
        roomType = type;
    }

    public int getRoomType()
    {
        return roomType;
    }

    /// <summary>
    /// An even dimension has no single middle tile, so the marker grows. With even width it adds x
    /// - 1, with even height it adds y + 1, and when both are even it also adds the diagonal,
    /// giving a 2x2 block.
    /// </summary>
    public void drawCenter(string tile)
    {
        Vector2Int center = MyUtils.getRoomCenter(startingTile, size);

        MyUtils.drawTile(tileMap, new Vector3Int(center.x, center.y, 0), tile);

        if (size.x % 2 == 0) {
            MyUtils.drawTile(tileMap, new Vector3Int(center.x - 1, center.y, 0), tile);

            if(size.y % 2 == 0) MyUtils.drawTile(tileMap, new Vector3Int(center.x - 1, center.y + 1, 0), tile);


         }

        if (size.y % 2 == 0) MyUtils.drawTile(tileMap, new Vector3Int(center.x, center.y + 1, 0), tile);
    }

    public void drawRoom()
    {
        GameObject myRoom;
        GameObject drawnRoom;

        // Each case loads a prefab, parents it to the tilemap and then moves it in world space to
        // startingTile's coordinates. After that it opens walls: type 1 opens up, right and left;
        // types 2 and 0 open right and left; type 3 opens right, down and left; type 4 opens up,
        // right and left; type 5 opens right, down and left.
        switch (roomType)
            {
                case 1:
                    // Resources.Load returns null if no asset exists at this path under a
                    // Resources folder, and Instantiate then fails.
                    myRoom = (GameObject)Resources.Load("Rooms/10x7/Start/R1_1");
                    drawnRoom = Object.Instantiate(myRoom, tileMap.transform.position, tileMap.transform.rotation);
                    drawnRoom.transform.parent = tileMap.transform;
                    drawnRoom.transform.position = new Vector3(startingTile.x, startingTile.y, 0);
                actionWall(0, false);
                actionWall(1, false);
                actionWall(3, false);
                    break;
                case 2:
                // The integer overload excludes the upper bound, so this yields 1 to 7, one value
                // for each Normal prefab below.
                int randomRoom = Random.Range(1, 8);

                switch(randomRoom)
                {
                    case 1:
                        myRoom = (GameObject)Resources.Load("Rooms/10x7/Normal/R2_1");
                        break;
                    case 2:
                        myRoom = (GameObject)Resources.Load("Rooms/10x7/Normal/R2_2");
                        break;
                    case 3:
                        myRoom = (GameObject)Resources.Load("Rooms/10x7/Normal/R2_3");
                        break;
                    case 4:
                        myRoom = (GameObject)Resources.Load("Rooms/10x7/Normal/R2_4");
                        break;
                    case 5:
                        myRoom = (GameObject)Resources.Load("Rooms/10x7/Normal/R2_5");
                        break;
                    case 6:
                        myRoom = (GameObject)Resources.Load("Rooms/10x7/Normal/R2_6");
                        break;
                    case 7:
                        myRoom = (GameObject)Resources.Load("Rooms/10x7/Normal/R2_7");
                        break;
                    default:
                        myRoom = (GameObject)Resources.Load("Rooms/10x7/Normal/R2_1");
                        break;
                } 

                 drawnRoom = Object.Instantiate(myRoom, tileMap.transform.position, tileMap.transform.rotation);
                    drawnRoom.transform.parent = tileMap.transform;
                    drawnRoom.transform.position = new Vector3(startingTile.x, startingTile.y, 0);
                actionWall(1, false);
                actionWall(3, false);
                break;
                case 3:
                    myRoom = (GameObject)Resources.Load("Rooms/10x7/Down/R3_1");
                    drawnRoom = Object.Instantiate(myRoom, tileMap.transform.position, tileMap.transform.rotation);
                    drawnRoom.transform.parent = tileMap.transform;
                    drawnRoom.transform.position = new Vector3(startingTile.x, startingTile.y, 0);
                actionWall(1, false);
                actionWall(2, false);
                actionWall(3, false);
                break;
                case 4:
                    myRoom = (GameObject)Resources.Load("Rooms/10x7/Up/R4_1");
                    drawnRoom = Object.Instantiate(myRoom, tileMap.transform.position, tileMap.transform.rotation);
                    drawnRoom.transform.parent = tileMap.transform;
                    drawnRoom.transform.position = new Vector3(startingTile.x, startingTile.y, 0);
                actionWall(0, false);
                actionWall(1, false);
                actionWall(3, false);
                break;
                case 5:
                    myRoom = (GameObject)Resources.Load("Rooms/10x7/Finish/R5_1");
                    drawnRoom = Object.Instantiate(myRoom, tileMap.transform.position, tileMap.transform.rotation);
                    drawnRoom.transform.parent = tileMap.transform;
                    drawnRoom.transform.position = new Vector3(startingTile.x, startingTile.y, 0);
                actionWall(1, false);
                actionWall(2, false);
                actionWall(3, false);
                break;
                case 0:
                    myRoom = (GameObject)Resources.Load("Rooms/10x7/Fill");
                    drawnRoom = Object.Instantiate(myRoom, tileMap.transform.position, tileMap.transform.rotation);
                    drawnRoom.transform.parent = tileMap.transform;
                    drawnRoom.transform.position = new Vector3(startingTile.x, startingTile.y, 0);
                actionWall(1, false);
                actionWall(3, false);
                break;
            }   
    }

    /// <summary>
    /// Sides are 0 up, 1 right, 2 down and 3 left. When close is true the gap is filled with
    /// Ground; otherwise the tiles are set to null. Each side affects two tiles, except that up and
    /// down affect only one tile when size.x is odd.
    /// </summary>
    public void actionWall(int side, bool close) {
        Vector3Int newWall = new Vector3Int(0, 0, 0);
        switch (side)
        {
            //UP
            case 0:
                // The opening is centred on the top wall row. With an even width it also takes x -
                // 1, matching the two-tile centre drawn by drawCenter.
                newWall.x = MyUtils.getRoomCenter(startingTile, size).x;
                newWall.y = startingTile.y;
                if (close) MyUtils.drawTile(tileMap, newWall, "Ground"); else {
                    tileMap.SetTile(newWall, null);
                }

                if (size.x % 2 == 0) {
                    newWall.x--;
                    if (close) MyUtils.drawTile(tileMap, newWall, "Ground"); else {
                        tileMap.SetTile(newWall, null);
                    }
                }
                break;

                //RIGHT
            case 1:
                // This is the right wall column, startingTile.x + size.x + 1 (x = 4 for size 3).
                // It takes two rows starting at startingTile.y - size.y + 1; with start y 0 and
                // size 3 these are y -2 and -1.
                newWall.x = startingTile.x + size.x + 1;
                newWall.y = startingTile.y - size.y + 1;
                if (close) MyUtils.drawTile(tileMap, newWall, "Ground"); else {
                    tileMap.SetTile(newWall, null);
                }

                newWall.y++;
                if (close) MyUtils.drawTile(tileMap, newWall, "Ground"); else {
                    tileMap.SetTile(newWall, null);
                }
                break;

                //DOWN
            case 2:
                newWall.x = MyUtils.getRoomCenter(startingTile, size).x;
                // The bottom wall row: startingTile.y - size.y - 1, which is -4 for a start y of 0
                // and size 3, the same row drawWalls uses.
                newWall.y = startingTile.y - size.y - 1;
                if (close) MyUtils.drawTile(tileMap, newWall, "Ground"); else {
                    tileMap.SetTile(newWall, null);
                }
                if (size.x % 2 == 0) {
                    newWall.x--;
                    if (close) MyUtils.drawTile(tileMap, newWall, "Ground"); else {
                        tileMap.SetTile(newWall, null);
                    }
                }
                break;

                //LEFT
            case 3:
                // The left wall column at startingTile.x, using the same two rows as the right
                // side so that passages between horizontal neighbours line up.
                newWall.x = startingTile.x;
                newWall.y = startingTile.y - size.y + 1;
                if (close) MyUtils.drawTile(tileMap, newWall, "Ground"); else {
                    tileMap.SetTile(newWall, null);
                }

                newWall.y++;
                if (close) MyUtils.drawTile(tileMap, newWall, "Ground"); else {
                    tileMap.SetTile(newWall, null);
                }
                break;
        }
    }
}
