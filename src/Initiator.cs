/*
 * Fills a fixed level layout into four public arrays: soul positions, trigger fields with a
 * category string and a size, stone positions with a second copy of each starting position, and
 * wall collision rectangles. Coordinates are written as a tile column and row multiplied by the
 * static Game1.tileSize, so the stored values are pixels. Game1.tileSize must therefore hold its
 * final value before any Initiate method runs, because later changes to it do not update what was
 * written. Each method writes only into its own array and sets members of elements that are
 * already there, without creating any, so the four can be called in any order.
 */
using Microsoft.Xna.Framework;

namespace PELVENOR
{
    /// <summary>
    /// Exposes the layout arrays as public fields so other code reads them directly. The class does
    /// no collision testing or drawing; its methods only write values in place and return nothing.
    /// </summary>
    public class Initiator
    {   
        /// <summary>
        /// InitiateStones indexes this array with literal numbers up to 36, so the length of 37
        /// must not shrink, or that method throws IndexOutOfRangeException partway through.
        /// </summary>
        public Stone[] stones = new Stone[37];
        /// <summary>
        /// InitiateWalls writes by literal index up to 223, so the length must stay above that. A
        /// shorter array makes the method throw partway through, after the earlier walls have
        /// already been set.
        /// </summary>
        public CollisionRectangle[] walls = new CollisionRectangle[225];
        /// <summary>
        /// Sized to the six entries InitiateSouls writes, indices 0 through 5.
        /// </summary>
        public Soul[] souls = new Soul[6];
        /// <summary>
        /// InitiateFields indexes this array with literal numbers up to 8, so the length must stay
        /// above 8.
        /// </summary>
        public Field[] fields = new Field[10];
        /// <summary>
        /// Added to most scaled wall widths and heights to shrink each rectangle by six pixels per
        /// axis. Together with the +2 added to the position, a wall over tiles c to c+n-1 runs from
        /// c*tileSize+2 to (c+n)*tileSize-4, leaving 2 pixels free at the left or top and 4 at the
        /// right or bottom. Walls in neighbouring tiles therefore end up 6 pixels apart. A one-tile
        /// wall gets tileSize-6, which stays positive only while tileSize is above 6.
        /// </summary>
        int wallSizeOffset = -6;

        /// <summary>
        /// The body is empty. The arrays exist once the field initializers have run, but their
        /// elements keep the default value of their type until other code assigns them, and no
        /// Initiate method is called from here.
        /// </summary>
        public Initiator()
        {
            
        }

        /// <summary>
        /// Sets only the position of each soul, in pixels. Each element must already hold an
        /// instance; otherwise the first assignment throws NullReferenceException.
        /// </summary>
        public void InitiateSouls()
        {
            // Each soul sits exactly on the top-left corner of its tile, without the +2 inset used
            // for walls. For souls[0] at column 35, row 97, x = 35*tileSize and y = 97*tileSize.
            // The product is computed as an int first and then converted to float for Vector2.
            souls[0].soulPositionOffset = new Vector2(35*Game1.tileSize, 97*Game1.tileSize);
            souls[1].soulPositionOffset = new Vector2(46*Game1.tileSize, 77*Game1.tileSize);
            souls[2].soulPositionOffset = new Vector2(12*Game1.tileSize, 77*Game1.tileSize);
            souls[3].soulPositionOffset = new Vector2(34*Game1.tileSize, 53*Game1.tileSize);
            souls[4].soulPositionOffset = new Vector2(12*Game1.tileSize, 34*Game1.tileSize);
            // Row numbers never rise with the index (97, 77, 77, 53, 34, 13), so souls[5] is the
            // highest on the map. souls[1] and souls[2] share row 77, at columns 46 and 12.
            souls[5].soulPositionOffset = new Vector2(21*Game1.tileSize, 13*Game1.tileSize);
        }

        /// <summary>
        /// Gives each trigger field a pixel position, a category string and a collision size in
        /// whole tiles. Position and size go to separate members: fieldPositionOffset takes the
        /// location, and only Width and Height of fieldCollisionRect are written, so that
        /// rectangle's X and Y keep whatever they held. Several reset fields sit exactly in gaps
        /// left by the walls from InitiateWalls, so moving such a wall also means moving its field
        /// if the two should keep lining up.
        /// </summary>
        public void InitiateFields()
        {   
            // fields[0] covers columns 27 to 31 on row 92, the same row on which the thin strips
            // walls[19] (column 27) and walls[18] (column 31) begin.
            fields[0].fieldPositionOffset = new Vector2(27*Game1.tileSize, 92*Game1.tileSize);
            // The category is a plain string, so a misspelling is not caught by the compiler. Five
            // fields here use "reset", and the four others are named progress1 to progress4.
            fields[0].category = "reset";
            // Five tiles wide and one tall, the same size as fields[5]. Neither the position nor
            // the size gets the wall inset or wallSizeOffset, so a field fills its tiles edge to
            // edge.
            fields[0].fieldCollisionRect.Width = Game1.tileSize*5;
            fields[0].fieldCollisionRect.Height = Game1.tileSize;

            // fields[1] and fields[2] mirror each other on row 85, at columns 21 and 37, each one
            // tile wide and two tall (rows 85 and 86). At column 21 the field fills the rows
            // between walls[61], which ends at row 84, and walls[83], which starts at row 87.
            fields[1].fieldPositionOffset = new Vector2(21*Game1.tileSize, 85*Game1.tileSize);
            fields[1].category = "reset";
            fields[1].fieldCollisionRect.Width = Game1.tileSize;
            fields[1].fieldCollisionRect.Height = Game1.tileSize * 2;

            // At column 37 the field sits between walls[37], which covers rows 81 to 84, and
            // walls[26], which starts at row 87, so its two tiles fill exactly rows 85 and 86.
            fields[2].fieldPositionOffset = new Vector2(37*Game1.tileSize, 85*Game1.tileSize);
            fields[2].category = "reset";
            fields[2].fieldCollisionRect.Width = Game1.tileSize;
            fields[2].fieldCollisionRect.Height = Game1.tileSize * 2;

            // fields[3] fills rows 61 and 62 of column 37, the rows left open between walls[107]
            // (rows 59 to 60) and walls[108] (rows 63 to 69).
            fields[3].fieldPositionOffset = new Vector2(37*Game1.tileSize, 61*Game1.tileSize);
            fields[3].category = "reset";
            fields[3].fieldCollisionRect.Width = Game1.tileSize;
            fields[3].fieldCollisionRect.Height = Game1.tileSize * 2;

            // fields[4] is one tile wide and three tall, covering rows 32 to 34 at column 32.
            // Those are exactly the rows between walls[142] on row 31 and walls[143] on row 35,
            // and both of those walls cross column 32.
            fields[4].fieldPositionOffset = new Vector2(32*Game1.tileSize, 32*Game1.tileSize);
            fields[4].category = "reset";
            fields[4].fieldCollisionRect.Width = Game1.tileSize;
            fields[4].fieldCollisionRect.Height = Game1.tileSize * 3;

            // Shares columns 27 to 31 with fields[0] and lies directly below it. The two bands
            // touch without overlapping: fields[0] ends at y = 93*tileSize, where this one begins.
            fields[5].fieldPositionOffset = new Vector2(27*Game1.tileSize, 93*Game1.tileSize);
            fields[5].category = "progress1";
            fields[5].fieldCollisionRect.Width = Game1.tileSize*5;
            fields[5].fieldCollisionRect.Height = Game1.tileSize;

            // fields[6] covers columns 27 to 31 on row 69, one row above where walls[55],
            // walls[56], walls[94] and walls[95] begin on row 70. It repeats the five-tile band of
            // fields[5] twenty-four rows higher.
            fields[6].fieldPositionOffset = new Vector2(27*Game1.tileSize, 69*Game1.tileSize);
            fields[6].category = "progress2";
            fields[6].fieldCollisionRect.Width = Game1.tileSize*5;
            fields[6].fieldCollisionRect.Height = Game1.tileSize;

            // fields[7] spans columns 42 and 43 on row 46, between walls[136] at column 41 and
            // walls[137] at column 44. Both of those walls cover rows 45 and 46 of the corridor
            // bounded by walls[134] and walls[135].
            fields[7].fieldPositionOffset = new Vector2(42*Game1.tileSize, 46*Game1.tileSize);
            fields[7].category = "progress3";
            fields[7].fieldCollisionRect.Width = Game1.tileSize*2;
            fields[7].fieldCollisionRect.Height = Game1.tileSize;

            // fields[8] is a single tile at column 22, row 6, the highest field on the map.
            // walls[208] covers column 23 from row 6 to 8 beside it, and walls[198] begins one row
            // lower at column 21.
            fields[8].fieldPositionOffset = new Vector2(22*Game1.tileSize, 6*Game1.tileSize);
            fields[8].category = "progress4";
            fields[8].fieldCollisionRect.Width = Game1.tileSize;
            fields[8].fieldCollisionRect.Height = Game1.tileSize;
        }

        /// <summary>
        /// Writes each stone's tile position twice, first into stonePositionOffset and then, in a
        /// second pass, the same tile into originalStonePositionOffset. Vector2 is a value type, so
        /// the two members hold separate copies, and a later change to one leaves the other as set
        /// here. The two passes must be kept equal by hand: editing a coordinate in only one of
        /// them makes a stone's two starting values disagree. Like souls, stones use the tile
        /// corner with no inset.
        /// </summary>
        public void InitiateStones()
        {
            // stones[0] goes to column 29, row 13, directly above walls[189], which covers column
            // 29 from row 14 to 17.
            stones[0].stonePositionOffset = new Vector2(29*Game1.tileSize,13*Game1.tileSize);
            // stones[1] to stones[4] line up on row 18 at columns 18, 20, 22 and 24. They sit one
            // row above the four-tall columns walls[164], walls[163] and walls[162] and alternate
            // with them; those walls stand at columns 19, 21 and 23 from row 19 to 22.
            stones[1].stonePositionOffset = new Vector2(18*Game1.tileSize,18*Game1.tileSize);
            stones[2].stonePositionOffset = new Vector2(20*Game1.tileSize,18*Game1.tileSize);
            stones[3].stonePositionOffset = new Vector2(22*Game1.tileSize,18*Game1.tileSize);
            stones[4].stonePositionOffset = new Vector2(24*Game1.tileSize,18*Game1.tileSize);
            stones[5].stonePositionOffset = new Vector2(18*Game1.tileSize,22*Game1.tileSize);
            stones[6].stonePositionOffset = new Vector2(17*Game1.tileSize,22*Game1.tileSize);
            stones[7].stonePositionOffset = new Vector2(19*Game1.tileSize,23*Game1.tileSize);
            stones[8].stonePositionOffset = new Vector2(25*Game1.tileSize,23*Game1.tileSize);
            // stones[10] at column 13, row 23 lies between walls[168] at column 12 on the same row
            // and walls[169], which runs down column 14 from row 23.
            stones[10].stonePositionOffset = new Vector2(13*Game1.tileSize,23*Game1.tileSize);
            stones[11].stonePositionOffset = new Vector2(12*Game1.tileSize,31*Game1.tileSize);
            // stones[12] and stones[13] share row 29 at columns 22 and 24. stones[12] sits just
            // below the last tile of walls[148] (row 28, columns 18 to 22), and walls[151] at
            // column 23 lies between the two from row 30.
            stones[12].stonePositionOffset = new Vector2(22*Game1.tileSize,29*Game1.tileSize);
            stones[13].stonePositionOffset = new Vector2(24*Game1.tileSize,29*Game1.tileSize);
            // stones[14] and stones[15] stack in column 28 on rows 33 and 34, between walls[144]
            // on row 32 and walls[143] on row 35, both of which cover column 28.
            stones[14].stonePositionOffset = new Vector2(28*Game1.tileSize,33*Game1.tileSize);
            stones[15].stonePositionOffset = new Vector2(28*Game1.tileSize,34*Game1.tileSize);
            // stones[16] to stones[21] cluster within columns 39 to 46 and rows 54 to 59, the area
            // framed by walls[126] in column 37 and walls[218] in column 48.
            stones[16].stonePositionOffset = new Vector2(39*Game1.tileSize,54*Game1.tileSize);
            stones[17].stonePositionOffset = new Vector2(42*Game1.tileSize,55*Game1.tileSize);
            stones[18].stonePositionOffset = new Vector2(46*Game1.tileSize,55*Game1.tileSize);
            stones[19].stonePositionOffset = new Vector2(44*Game1.tileSize,57*Game1.tileSize);
            stones[20].stonePositionOffset = new Vector2(43*Game1.tileSize,59*Game1.tileSize);
            stones[21].stonePositionOffset = new Vector2(39*Game1.tileSize,58*Game1.tileSize);
            // stones[22] at column 40, row 66 sits directly below walls[112] (column 40, rows 63
            // to 65) and above walls[113] on row 67.
            stones[22].stonePositionOffset = new Vector2(40*Game1.tileSize,66*Game1.tileSize);
            // stones[23] to stones[29] lie within columns 41 to 46 and rows 78 to 86, among
            // walls[26] to walls[47] from InitiateWalls.
            stones[23].stonePositionOffset = new Vector2(43*Game1.tileSize,78*Game1.tileSize);
            stones[24].stonePositionOffset = new Vector2(41*Game1.tileSize,79*Game1.tileSize);
            stones[25].stonePositionOffset = new Vector2(41*Game1.tileSize,80*Game1.tileSize);
            stones[26].stonePositionOffset = new Vector2(42*Game1.tileSize,83*Game1.tileSize);
            stones[27].stonePositionOffset = new Vector2(44*Game1.tileSize,86*Game1.tileSize);
            stones[28].stonePositionOffset = new Vector2(46*Game1.tileSize,86*Game1.tileSize);
            stones[29].stonePositionOffset = new Vector2(41*Game1.tileSize,86*Game1.tileSize);
            // stones[30] to stones[35] lie between columns 13 and 20 and rows 79 to 88, the area
            // where walls[62] to walls[81] are placed.
            stones[30].stonePositionOffset = new Vector2(20*Game1.tileSize,87*Game1.tileSize);
            stones[31].stonePositionOffset = new Vector2(19*Game1.tileSize,88*Game1.tileSize);
            stones[32].stonePositionOffset = new Vector2(17*Game1.tileSize,88*Game1.tileSize);
            stones[33].stonePositionOffset = new Vector2(13*Game1.tileSize,86*Game1.tileSize);
            stones[34].stonePositionOffset = new Vector2(15*Game1.tileSize,82*Game1.tileSize);
            stones[35].stonePositionOffset = new Vector2(16*Game1.tileSize,79*Game1.tileSize);
            // stones[36] is the lowest stone, at column 24, row 102. That is the one-tile space on
            // that row between walls[0] (columns 22 to 23) and walls[1] (columns 25 to 26).
            stones[36].stonePositionOffset = new Vector2(24*Game1.tileSize,102*Game1.tileSize);

            // The second pass uses the same coordinates in the same index order, so each line here
            // must match its counterpart in the pass above.
            stones[0].originalStonePositionOffset = new Vector2(29*Game1.tileSize,13*Game1.tileSize);
            stones[1].originalStonePositionOffset = new Vector2(18*Game1.tileSize,18*Game1.tileSize);
            stones[2].originalStonePositionOffset = new Vector2(20*Game1.tileSize,18*Game1.tileSize);
            stones[3].originalStonePositionOffset = new Vector2(22*Game1.tileSize,18*Game1.tileSize);
            stones[4].originalStonePositionOffset = new Vector2(24*Game1.tileSize,18*Game1.tileSize);
            stones[5].originalStonePositionOffset = new Vector2(18*Game1.tileSize,22*Game1.tileSize);
            stones[6].originalStonePositionOffset = new Vector2(17*Game1.tileSize,22*Game1.tileSize);
            stones[7].originalStonePositionOffset = new Vector2(19*Game1.tileSize,23*Game1.tileSize);
            stones[8].originalStonePositionOffset = new Vector2(25*Game1.tileSize,23*Game1.tileSize);
            stones[10].originalStonePositionOffset = new Vector2(13*Game1.tileSize,23*Game1.tileSize);
            stones[11].originalStonePositionOffset = new Vector2(12*Game1.tileSize,31*Game1.tileSize);
            stones[12].originalStonePositionOffset = new Vector2(22*Game1.tileSize,29*Game1.tileSize);
            stones[13].originalStonePositionOffset = new Vector2(24*Game1.tileSize,29*Game1.tileSize);
            stones[14].originalStonePositionOffset = new Vector2(28*Game1.tileSize,33*Game1.tileSize);
            stones[15].originalStonePositionOffset = new Vector2(28*Game1.tileSize,34*Game1.tileSize);
            stones[16].originalStonePositionOffset = new Vector2(39*Game1.tileSize,54*Game1.tileSize);
            stones[17].originalStonePositionOffset = new Vector2(42*Game1.tileSize,55*Game1.tileSize);
            stones[18].originalStonePositionOffset = new Vector2(46*Game1.tileSize,55*Game1.tileSize);
            stones[19].originalStonePositionOffset = new Vector2(44*Game1.tileSize,57*Game1.tileSize);
            stones[20].originalStonePositionOffset = new Vector2(43*Game1.tileSize,59*Game1.tileSize);
            stones[21].originalStonePositionOffset = new Vector2(39*Game1.tileSize,58*Game1.tileSize);
            stones[22].originalStonePositionOffset = new Vector2(40*Game1.tileSize,66*Game1.tileSize);
            stones[23].originalStonePositionOffset = new Vector2(43*Game1.tileSize,78*Game1.tileSize);
            stones[24].originalStonePositionOffset = new Vector2(41*Game1.tileSize,79*Game1.tileSize);
            stones[25].originalStonePositionOffset = new Vector2(41*Game1.tileSize,80*Game1.tileSize);
            stones[26].originalStonePositionOffset = new Vector2(42*Game1.tileSize,83*Game1.tileSize);
            stones[27].originalStonePositionOffset = new Vector2(44*Game1.tileSize,86*Game1.tileSize);
            stones[28].originalStonePositionOffset = new Vector2(46*Game1.tileSize,86*Game1.tileSize);
            stones[29].originalStonePositionOffset = new Vector2(41*Game1.tileSize,86*Game1.tileSize);
            stones[30].originalStonePositionOffset = new Vector2(20*Game1.tileSize,87*Game1.tileSize);
            stones[31].originalStonePositionOffset = new Vector2(19*Game1.tileSize,88*Game1.tileSize);
            stones[32].originalStonePositionOffset = new Vector2(17*Game1.tileSize,88*Game1.tileSize);
            stones[33].originalStonePositionOffset = new Vector2(13*Game1.tileSize,86*Game1.tileSize);
            stones[34].originalStonePositionOffset = new Vector2(15*Game1.tileSize,82*Game1.tileSize);
            stones[35].originalStonePositionOffset = new Vector2(16*Game1.tileSize,79*Game1.tileSize);
            stones[36].originalStonePositionOffset = new Vector2(24*Game1.tileSize,102*Game1.tileSize);
        }

        /// <summary>
        /// Sets the wall collision rectangles one by one. For most entries the position is
        /// column*tileSize+2, row*tileSize+2 and each side is tiles*tileSize plus wallSizeOffset.
        /// walls[18], walls[19], walls[55] and walls[56] use a fixed 16-pixel width, and walls[198]
        /// uses a fixed width and height, so those extents do not scale with tileSize. As with
        /// fields, the position goes into collisionPositionOffset and only Width and Height of
        /// collisionRect are written. Entries are grouped roughly by map area, from the bottom of
        /// the map upward, rather than in one scan order.
        /// </summary>
        public void InitiateWalls()
        {   
            // walls[0] starts at column 22, row 102, so x = 22*tileSize + 2 and y = 102*tileSize +
            // 2. Its width of 2*tileSize - 6 puts the right edge at 24*tileSize - 4, so it covers
            // columns 22 and 23 less 2 pixels at the left and 4 at the right.
            walls[0].collisionPositionOffset = new Vector2(22*Game1.tileSize+2, 102*Game1.tileSize+2);
            walls[0].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[0].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            // walls[1] mirrors walls[0] at columns 25 to 26, leaving column 24 of row 102 open;
            // stones[36] is placed there.
            walls[1].collisionPositionOffset = new Vector2(25*Game1.tileSize+2, 102*Game1.tileSize+2);
            walls[1].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[1].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            // walls[2] and walls[3] drop down columns 22 and 26 from row 103 to 105, and walls[4]
            // steps the right side out to column 27 for rows 104 and 105.
            walls[2].collisionPositionOffset = new Vector2(22*Game1.tileSize+2, 103*Game1.tileSize+2);
            walls[2].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[2].collisionRect.Height = wallSizeOffset + Game1.tileSize * 3;
            walls[3].collisionPositionOffset = new Vector2(26*Game1.tileSize+2, 103*Game1.tileSize+2);
            walls[3].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[3].collisionRect.Height = wallSizeOffset + Game1.tileSize * 3;
            walls[4].collisionPositionOffset = new Vector2(27*Game1.tileSize+2, 104*Game1.tileSize+2);
            walls[4].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[4].collisionRect.Height = wallSizeOffset + Game1.tileSize * 2;
            // walls[5] runs nine tiles along row 106, columns 22 to 30. The pieces after it, up to
            // walls[12], add single tiles and short runs on rows 106 to 108 between columns 31 and
            // 36.
            walls[5].collisionPositionOffset = new Vector2(22*Game1.tileSize+2, 106*Game1.tileSize+2);
            walls[5].collisionRect.Width = wallSizeOffset + Game1.tileSize * 9;
            walls[5].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[6].collisionPositionOffset = new Vector2(31*Game1.tileSize+2, 107*Game1.tileSize+2);
            walls[6].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[6].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[7].collisionPositionOffset = new Vector2(33*Game1.tileSize+2, 107*Game1.tileSize+2);
            walls[7].collisionRect.Width = wallSizeOffset + Game1.tileSize * 3;
            walls[7].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[8].collisionPositionOffset = new Vector2(33*Game1.tileSize+2, 106*Game1.tileSize+2);
            walls[8].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[8].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            // walls[9] and walls[10] are long vertical runs starting on row 96, at columns 21 and
            // 37. walls[9] is seven tiles tall (rows 96 to 102) and walls[10] twelve (rows 96 to
            // 107). Their heights of 7*tileSize - 6 and 12*tileSize - 6 show that the shrink is
            // applied once to the whole run, not once per tile.
            walls[9].collisionPositionOffset = new Vector2(21*Game1.tileSize+2, 96*Game1.tileSize+2);
            walls[9].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[9].collisionRect.Height = wallSizeOffset + Game1.tileSize * 7;
            walls[10].collisionPositionOffset = new Vector2(37*Game1.tileSize+2, 96*Game1.tileSize+2);
            walls[10].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[10].collisionRect.Height = wallSizeOffset + Game1.tileSize * 12;
            walls[11].collisionPositionOffset = new Vector2(36*Game1.tileSize+2, 108*Game1.tileSize+2);
            walls[11].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[11].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[12].collisionPositionOffset = new Vector2(32*Game1.tileSize+2, 108*Game1.tileSize+2);
            walls[12].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[12].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            // walls[13] to walls[17] form inner blocks between those two sides. On the left,
            // column 23 is covered from row 97 to 100, and walls[14] reaches right to column 25 on
            // row 98. On the right, the blocks cover columns 32 to 35 across rows 99 to 102.
            walls[13].collisionPositionOffset = new Vector2(23*Game1.tileSize+2, 97*Game1.tileSize+2);
            walls[13].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[13].collisionRect.Height = wallSizeOffset + Game1.tileSize * 4;
            walls[14].collisionPositionOffset = new Vector2(24*Game1.tileSize+2, 98*Game1.tileSize+2);
            walls[14].collisionRect.Width = wallSizeOffset + Game1.tileSize * 2;
            walls[14].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[15].collisionPositionOffset = new Vector2(32*Game1.tileSize+2, 99*Game1.tileSize+2);
            walls[15].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[15].collisionRect.Height = wallSizeOffset + Game1.tileSize * 4;
            walls[16].collisionPositionOffset = new Vector2(33*Game1.tileSize+2, 100*Game1.tileSize+2);
            walls[16].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[16].collisionRect.Height = wallSizeOffset + Game1.tileSize * 3;
            walls[17].collisionPositionOffset = new Vector2(34*Game1.tileSize+2, 101*Game1.tileSize+2);
            walls[17].collisionRect.Width = wallSizeOffset + Game1.tileSize * 2;
            walls[17].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            // walls[18] breaks the usual pattern: x is 31*tileSize + 16 and the width is a fixed
            // 16 pixels. Its horizontal extent therefore does not grow with tileSize, while its
            // height (rows 92 to 96, less 6 pixels) does.
            walls[18].collisionPositionOffset = new Vector2(31*Game1.tileSize+16, 92*Game1.tileSize+2);
            walls[18].collisionRect.Width = 16;
            walls[18].collisionRect.Height = wallSizeOffset + Game1.tileSize * 5;
            // walls[19] is the matching 16-pixel strip at column 27, starting 2 pixels in like the
            // other walls. Together with walls[18] it frames columns 27 to 31, the span of
            // fields[0] and fields[5].
            walls[19].collisionPositionOffset = new Vector2(27*Game1.tileSize+2, 92*Game1.tileSize+2);
            walls[19].collisionRect.Width = 16;
            walls[19].collisionRect.Height = wallSizeOffset + Game1.tileSize * 5;
            // walls[20] and walls[21] run five tiles each along row 95, over columns 22 to 26 and
            // 32 to 36. The columns 27 to 31 between them are left to the strips and fields above.
            walls[20].collisionPositionOffset = new Vector2(22*Game1.tileSize+2, 95*Game1.tileSize+2);
            walls[20].collisionRect.Width = wallSizeOffset + Game1.tileSize * 5;
            walls[20].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[21].collisionPositionOffset = new Vector2(32*Game1.tileSize+2, 95*Game1.tileSize+2);
            walls[21].collisionRect.Width = wallSizeOffset + Game1.tileSize * 5;
            walls[21].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            // walls[22] to walls[25] form a diagonal: single tiles at (32,92), (33,91) and
            // (34,90), then walls[24] across columns 35 and 36 on row 89. Each step is one column
            // right and one row up from the last.
            walls[22].collisionPositionOffset = new Vector2(32*Game1.tileSize+2, 92*Game1.tileSize+2);
            walls[22].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[22].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[23].collisionPositionOffset = new Vector2(33*Game1.tileSize+2, 91*Game1.tileSize+2);
            walls[23].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[23].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[24].collisionPositionOffset = new Vector2(35*Game1.tileSize+2, 89*Game1.tileSize+2);
            walls[24].collisionRect.Width = wallSizeOffset + Game1.tileSize * 2;
            walls[24].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[25].collisionPositionOffset = new Vector2(34*Game1.tileSize+2, 90*Game1.tileSize+2);
            walls[25].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[25].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            // walls[26] to walls[29] continue east. walls[26] is a 4-by-2 block over columns 37 to
            // 40 and rows 87 to 88, walls[27] and walls[28] run along rows 89 and 90 out to column
            // 46, and walls[29] covers column 45 from row 85 to 88.
            walls[26].collisionPositionOffset = new Vector2(37*Game1.tileSize+2, 87*Game1.tileSize+2);
            walls[26].collisionRect.Width = wallSizeOffset + Game1.tileSize * 4;
            walls[26].collisionRect.Height = wallSizeOffset + Game1.tileSize * 2;
            walls[27].collisionPositionOffset = new Vector2(40*Game1.tileSize+2, 89*Game1.tileSize+2);
            walls[27].collisionRect.Width = wallSizeOffset + Game1.tileSize * 4;
            walls[27].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[28].collisionPositionOffset = new Vector2(44*Game1.tileSize+2, 90*Game1.tileSize+2);
            walls[28].collisionRect.Width = wallSizeOffset + Game1.tileSize * 3;
            walls[28].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[29].collisionPositionOffset = new Vector2(45*Game1.tileSize+2, 85*Game1.tileSize+2);
            walls[29].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[29].collisionRect.Height = wallSizeOffset + Game1.tileSize * 4;

            // walls[30] to walls[47] outline the block around columns 37 to 47 and rows 76 to 92,
            // which holds stones[23] to stones[29]. walls[31] is the widest piece there, six tiles
            // on row 85 from column 38 to 43.
            walls[30].collisionPositionOffset = new Vector2(41*Game1.tileSize+2, 92*Game1.tileSize+2);
            walls[30].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[30].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[31].collisionPositionOffset = new Vector2(38*Game1.tileSize+2, 85*Game1.tileSize+2);
            walls[31].collisionRect.Width = wallSizeOffset + Game1.tileSize*6;
            walls[31].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[32].collisionPositionOffset = new Vector2(40*Game1.tileSize+2, 84*Game1.tileSize+2);
            walls[32].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[32].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[33].collisionPositionOffset = new Vector2(42*Game1.tileSize+2, 84*Game1.tileSize+2);
            walls[33].collisionRect.Width = wallSizeOffset + Game1.tileSize*3;
            walls[33].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[34].collisionPositionOffset = new Vector2(43*Game1.tileSize+2, 82*Game1.tileSize+2);
            walls[34].collisionRect.Width = wallSizeOffset + Game1.tileSize*3;
            walls[34].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[35].collisionPositionOffset = new Vector2(41*Game1.tileSize+2, 81*Game1.tileSize+2);
            walls[35].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[35].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[36].collisionPositionOffset = new Vector2(39*Game1.tileSize+2, 82*Game1.tileSize+2);
            walls[36].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[36].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            // walls[37] covers column 37 from row 81 to 84 and stops one row above the two rows
            // that fields[2] fills.
            walls[37].collisionPositionOffset = new Vector2(37*Game1.tileSize+2, 81*Game1.tileSize+2);
            walls[37].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[37].collisionRect.Height = wallSizeOffset + Game1.tileSize*4;

            walls[38].collisionPositionOffset = new Vector2(38*Game1.tileSize+2, 80*Game1.tileSize+2);
            walls[38].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[38].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[39].collisionPositionOffset = new Vector2(42*Game1.tileSize+2, 87*Game1.tileSize+2);
            walls[39].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[39].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            // walls[40] to walls[43] climb as a staircase from column 39, row 79, up to the run on
            // row 76 over columns 42 to 44. Each step starts one row higher and one column further
            // right.
            walls[40].collisionPositionOffset = new Vector2(39*Game1.tileSize+2, 79*Game1.tileSize+2);
            walls[40].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[40].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[41].collisionPositionOffset = new Vector2(40*Game1.tileSize+2, 78*Game1.tileSize+2);
            walls[41].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[41].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[42].collisionPositionOffset = new Vector2(41*Game1.tileSize+2, 77*Game1.tileSize+2);
            walls[42].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[42].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[43].collisionPositionOffset = new Vector2(42*Game1.tileSize+2, 76*Game1.tileSize+2);
            walls[43].collisionRect.Width = wallSizeOffset + Game1.tileSize*3;
            walls[43].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[44].collisionPositionOffset = new Vector2(45*Game1.tileSize+2, 77*Game1.tileSize+2);
            walls[44].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[44].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[45].collisionPositionOffset = new Vector2(44*Game1.tileSize+2, 78*Game1.tileSize+2);
            walls[45].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[45].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;

            walls[46].collisionPositionOffset = new Vector2(45*Game1.tileSize+2, 81*Game1.tileSize+2);
            walls[46].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[46].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            // walls[47] is the tallest piece on the east side of this block, nine tiles down
            // column 47 from row 81 to 89, which gives a height of 9*tileSize - 6.
            walls[47].collisionPositionOffset = new Vector2(47*Game1.tileSize+2, 81*Game1.tileSize+2);
            walls[47].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[47].collisionRect.Height = wallSizeOffset + Game1.tileSize*9;

            // walls[48] to walls[54] close the area above row 81 and west of column 37. Long runs
            // cross rows 78 and 80, walls[51] is two tiles wide and seven tall over columns 24 to
            // 25 down to row 85, and walls[54] covers column 34 from row 74 to 77.
            walls[48].collisionPositionOffset = new Vector2(35*Game1.tileSize+2, 81*Game1.tileSize+2);
            walls[48].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[48].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[49].collisionPositionOffset = new Vector2(27*Game1.tileSize+2, 80*Game1.tileSize+2);
            walls[49].collisionRect.Width = wallSizeOffset + Game1.tileSize*8;
            walls[49].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[50].collisionPositionOffset = new Vector2(26*Game1.tileSize+2, 79*Game1.tileSize+2);
            walls[50].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[50].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;

            walls[51].collisionPositionOffset = new Vector2(24*Game1.tileSize+2, 79*Game1.tileSize+2);
            walls[51].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[51].collisionRect.Height = wallSizeOffset + Game1.tileSize*7;

            walls[52].collisionPositionOffset = new Vector2(24*Game1.tileSize+2, 78*Game1.tileSize+2);
            walls[52].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[52].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[53].collisionPositionOffset = new Vector2(27*Game1.tileSize+2, 78*Game1.tileSize+2);
            walls[53].collisionRect.Width = wallSizeOffset + Game1.tileSize*7;
            walls[53].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[54].collisionPositionOffset = new Vector2(34*Game1.tileSize+2, 74*Game1.tileSize+2);
            walls[54].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[54].collisionRect.Height = wallSizeOffset + Game1.tileSize*4;

            // walls[55] and walls[56] repeat the 16-pixel strips of walls[18] and walls[19]
            // twenty-two rows higher. They stand at columns 31 and 27 and cover rows 70 to 74,
            // with fields[6] directly above them on row 69.
            walls[55].collisionPositionOffset = new Vector2(31*Game1.tileSize+16, 70*Game1.tileSize+2);
            walls[55].collisionRect.Width = 16;
            walls[55].collisionRect.Height = wallSizeOffset + Game1.tileSize * 5;
            walls[56].collisionPositionOffset = new Vector2(27*Game1.tileSize+2, 70*Game1.tileSize+2);
            walls[56].collisionRect.Width = 16;
            walls[56].collisionRect.Height = wallSizeOffset + Game1.tileSize * 5;
            // walls[57] and walls[58] repeat the five-tile pair of walls[20] and walls[21], here
            // on row 73. walls[94] and walls[95] add the same pair on row 70, so columns 27 to 31
            // are walled on both sides along rows 70 and 73.
            walls[57].collisionPositionOffset = new Vector2(22*Game1.tileSize+2, 73*Game1.tileSize+2);
            walls[57].collisionRect.Width = wallSizeOffset + Game1.tileSize * 5;
            walls[57].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[58].collisionPositionOffset = new Vector2(32*Game1.tileSize+2, 73*Game1.tileSize+2);
            walls[58].collisionRect.Width = wallSizeOffset + Game1.tileSize * 5;
            walls[58].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            // walls[59] to walls[61] step the west side down from row 74 to a long run in column
            // 21. That run covers rows 76 to 84 and ends just above the gap that fields[1] fills.
            walls[59].collisionPositionOffset = new Vector2(22*Game1.tileSize+2, 74*Game1.tileSize+2);
            walls[59].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[59].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[60].collisionPositionOffset = new Vector2(22*Game1.tileSize+2, 75*Game1.tileSize+2);
            walls[60].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[60].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[61].collisionPositionOffset = new Vector2(21*Game1.tileSize+2, 76*Game1.tileSize+2);
            walls[61].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[61].collisionRect.Height = wallSizeOffset + Game1.tileSize * 9;
            // walls[62] to walls[81] trace the western pocket between columns 11 and 21 and rows
            // 76 to 90, where souls[2] and stones[30] to stones[35] are placed.
            walls[62].collisionPositionOffset = new Vector2(19*Game1.tileSize+2, 79*Game1.tileSize+2);
            walls[62].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[62].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[63].collisionPositionOffset = new Vector2(17*Game1.tileSize+2, 78*Game1.tileSize+2);
            walls[63].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[63].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[64].collisionPositionOffset = new Vector2(16*Game1.tileSize+2, 77*Game1.tileSize+2);
            walls[64].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[64].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[65].collisionPositionOffset = new Vector2(14*Game1.tileSize+2, 77*Game1.tileSize+2);
            walls[65].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[65].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            walls[66].collisionPositionOffset = new Vector2(15*Game1.tileSize+2, 80*Game1.tileSize+2);
            walls[66].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[66].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            // walls[67] is the longest run in this pocket, seven tiles along row 81 from column 13
            // to 19, with a width of 7*tileSize - 6.
            walls[67].collisionPositionOffset = new Vector2(13*Game1.tileSize+2, 81*Game1.tileSize+2);
            walls[67].collisionRect.Width = wallSizeOffset + Game1.tileSize*7;
            walls[67].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[68].collisionPositionOffset = new Vector2(12*Game1.tileSize+2, 83*Game1.tileSize+2);
            walls[68].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[68].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[69].collisionPositionOffset = new Vector2(14*Game1.tileSize+2, 83*Game1.tileSize+2);
            walls[69].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[69].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[70].collisionPositionOffset = new Vector2(15*Game1.tileSize+2, 84*Game1.tileSize+2);
            walls[70].collisionRect.Width = wallSizeOffset + Game1.tileSize*4;
            walls[70].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[71].collisionPositionOffset = new Vector2(19*Game1.tileSize+2, 83*Game1.tileSize+2);
            walls[71].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[71].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[72].collisionPositionOffset = new Vector2(19*Game1.tileSize+2, 85*Game1.tileSize+2);
            walls[72].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[72].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[73].collisionPositionOffset = new Vector2(18*Game1.tileSize+2, 86*Game1.tileSize+2);
            walls[73].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[73].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[74].collisionPositionOffset = new Vector2(15*Game1.tileSize+2, 85*Game1.tileSize+2);
            walls[74].collisionRect.Width = wallSizeOffset + Game1.tileSize*3;
            walls[74].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            // walls[75] is two tiles square (columns 14 to 15, rows 86 to 87), so both its width
            // and its height are 2*tileSize - 6.
            walls[75].collisionPositionOffset = new Vector2(14*Game1.tileSize+2, 86*Game1.tileSize+2);
            walls[75].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[75].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[76].collisionPositionOffset = new Vector2(12*Game1.tileSize+2, 85*Game1.tileSize+2);
            walls[76].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[76].collisionRect.Height = wallSizeOffset + Game1.tileSize*4;
            walls[77].collisionPositionOffset = new Vector2(11*Game1.tileSize+2, 84*Game1.tileSize+2);
            walls[77].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[77].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[78].collisionPositionOffset = new Vector2(13*Game1.tileSize+2, 89*Game1.tileSize+2);
            walls[78].collisionRect.Width = wallSizeOffset + Game1.tileSize*3;
            walls[78].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[79].collisionPositionOffset = new Vector2(17*Game1.tileSize+2, 89*Game1.tileSize+2);
            walls[79].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[79].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[80].collisionPositionOffset = new Vector2(20*Game1.tileSize+2, 89*Game1.tileSize+2);
            walls[80].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[80].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[81].collisionPositionOffset = new Vector2(16*Game1.tileSize+2, 90*Game1.tileSize+2);
            walls[81].collisionRect.Width = wallSizeOffset + Game1.tileSize*5;
            walls[81].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[82].collisionPositionOffset = new Vector2(15*Game1.tileSize+2, 76*Game1.tileSize+2);
            walls[82].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[82].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            // walls[83] to walls[93] link the western pocket to the area around columns 21 to 34
            // and rows 83 to 91. Several of these pieces are two or three tiles tall, such as
            // walls[87] over rows 88 to 90 and walls[90] over rows 85 to 87.
            walls[83].collisionPositionOffset = new Vector2(21*Game1.tileSize+2, 87*Game1.tileSize+2);
            walls[83].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[83].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;

            walls[84].collisionPositionOffset = new Vector2(23*Game1.tileSize+2, 88*Game1.tileSize+2);
            walls[84].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[84].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[85].collisionPositionOffset = new Vector2(24*Game1.tileSize+2, 90*Game1.tileSize+2);
            walls[85].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[85].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[86].collisionPositionOffset = new Vector2(26*Game1.tileSize+2, 91*Game1.tileSize+2);
            walls[86].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[86].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[87].collisionPositionOffset = new Vector2(26*Game1.tileSize+2, 88*Game1.tileSize+2);
            walls[87].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[87].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            walls[88].collisionPositionOffset = new Vector2(28*Game1.tileSize+2, 88*Game1.tileSize+2);
            walls[88].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[88].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[89].collisionPositionOffset = new Vector2(27*Game1.tileSize+2, 87*Game1.tileSize+2);
            walls[89].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[89].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[90].collisionPositionOffset = new Vector2(28*Game1.tileSize+2, 85*Game1.tileSize+2);
            walls[90].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[90].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            walls[91].collisionPositionOffset = new Vector2(30*Game1.tileSize+2, 84*Game1.tileSize+2);
            walls[91].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[91].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            walls[92].collisionPositionOffset = new Vector2(29*Game1.tileSize+2, 84*Game1.tileSize+2);
            walls[92].collisionRect.Width = wallSizeOffset + Game1.tileSize*3;
            walls[92].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[93].collisionPositionOffset = new Vector2(31*Game1.tileSize+2, 83*Game1.tileSize+2);
            walls[93].collisionRect.Width = wallSizeOffset + Game1.tileSize*4;
            walls[93].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[94].collisionPositionOffset = new Vector2(32*Game1.tileSize+2, 70*Game1.tileSize+2);
            walls[94].collisionRect.Width = wallSizeOffset + Game1.tileSize*5;
            walls[94].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[95].collisionPositionOffset = new Vector2(22*Game1.tileSize+2, 70*Game1.tileSize+2);
            walls[95].collisionRect.Width = wallSizeOffset + Game1.tileSize*5;
            walls[95].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            // walls[96] to walls[106] form a staircase from column 21 (rows 68 to 69) up to
            // columns 35 and 36 on row 58. Each entry sits one row higher than the one before and
            // begins in the column just after the previous one ends.
            walls[96].collisionPositionOffset = new Vector2(21*Game1.tileSize+2, 68*Game1.tileSize+2);
            walls[96].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[96].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;

            walls[97].collisionPositionOffset = new Vector2(22*Game1.tileSize+2, 67*Game1.tileSize+2);
            walls[97].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[97].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[98].collisionPositionOffset = new Vector2(23*Game1.tileSize+2, 66*Game1.tileSize+2);
            walls[98].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[98].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[99].collisionPositionOffset = new Vector2(24*Game1.tileSize+2, 65*Game1.tileSize+2);
            walls[99].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[99].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[100].collisionPositionOffset = new Vector2(25*Game1.tileSize+2, 64*Game1.tileSize+2);
            walls[100].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[100].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[101].collisionPositionOffset = new Vector2(26*Game1.tileSize+2, 63*Game1.tileSize+2);
            walls[101].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[101].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[102].collisionPositionOffset = new Vector2(28*Game1.tileSize+2, 62*Game1.tileSize+2);
            walls[102].collisionRect.Width = wallSizeOffset + Game1.tileSize*3;
            walls[102].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[103].collisionPositionOffset = new Vector2(31*Game1.tileSize+2, 61*Game1.tileSize+2);
            walls[103].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[103].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[104].collisionPositionOffset = new Vector2(33*Game1.tileSize+2, 60*Game1.tileSize+2);
            walls[104].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[104].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[105].collisionPositionOffset = new Vector2(34*Game1.tileSize+2, 59*Game1.tileSize+2);
            walls[105].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[105].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            walls[106].collisionPositionOffset = new Vector2(35*Game1.tileSize+2, 58*Game1.tileSize+2);
            walls[106].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[106].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            // walls[107] and walls[108] both stand in column 37, over rows 59 to 60 and 63 to 69.
            // Changing either height moves the two-row gap that fields[3] is placed to fill.
            walls[107].collisionPositionOffset = new Vector2(37*Game1.tileSize+2, 59*Game1.tileSize+2);
            walls[107].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[107].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[108].collisionPositionOffset = new Vector2(37*Game1.tileSize+2, 63*Game1.tileSize+2);
            walls[108].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[108].collisionRect.Height = wallSizeOffset + Game1.tileSize*7;
            // walls[109] to walls[121] place single tiles and short columns between columns 38 and
            // 45 on rows 59 to 67, around stones[22].
            walls[109].collisionPositionOffset = new Vector2(38*Game1.tileSize+2, 61*Game1.tileSize+2);
            walls[109].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[109].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[110].collisionPositionOffset = new Vector2(38*Game1.tileSize+2, 65*Game1.tileSize+2);
            walls[110].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[110].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[111].collisionPositionOffset = new Vector2(39*Game1.tileSize+2, 62*Game1.tileSize+2);
            walls[111].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[111].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[112].collisionPositionOffset = new Vector2(40*Game1.tileSize+2, 63*Game1.tileSize+2);
            walls[112].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[112].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            walls[113].collisionPositionOffset = new Vector2(39*Game1.tileSize+2, 67*Game1.tileSize+2);
            walls[113].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[113].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[114].collisionPositionOffset = new Vector2(43*Game1.tileSize+2, 65*Game1.tileSize+2);
            walls[114].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[114].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            walls[115].collisionPositionOffset = new Vector2(44*Game1.tileSize+2, 65*Game1.tileSize+2);
            walls[115].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[115].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            // walls[116] (column 45, rows 59 to 64) and walls[119] (column 41, rows 60 to 65) are
            // the longest pieces in this area, six tiles each.
            walls[116].collisionPositionOffset = new Vector2(45*Game1.tileSize+2, 59*Game1.tileSize+2);
            walls[116].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[116].collisionRect.Height = wallSizeOffset + Game1.tileSize*6;
            walls[117].collisionPositionOffset = new Vector2(44*Game1.tileSize+2, 58*Game1.tileSize+2);
            walls[117].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[117].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[118].collisionPositionOffset = new Vector2(43*Game1.tileSize+2, 60*Game1.tileSize+2);
            walls[118].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[118].collisionRect.Height = wallSizeOffset + Game1.tileSize*4;
            walls[119].collisionPositionOffset = new Vector2(41*Game1.tileSize+2, 60*Game1.tileSize+2);
            walls[119].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[119].collisionRect.Height = wallSizeOffset + Game1.tileSize*6;
            walls[120].collisionPositionOffset = new Vector2(39*Game1.tileSize+2, 60*Game1.tileSize+2);
            walls[120].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[120].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[121].collisionPositionOffset = new Vector2(38*Game1.tileSize+2, 59*Game1.tileSize+2);
            walls[121].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[121].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            // walls[122] to walls[133] surround stones[16] to stones[21] between rows 50 and 58.
            // walls[133] is a 4-by-3 block over columns 38 to 41 and rows 50 to 52.
            walls[122].collisionPositionOffset = new Vector2(41*Game1.tileSize+2, 57*Game1.tileSize+2);
            walls[122].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[122].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[123].collisionPositionOffset = new Vector2(40*Game1.tileSize+2, 56*Game1.tileSize+2);
            walls[123].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[123].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[124].collisionPositionOffset = new Vector2(39*Game1.tileSize+2, 55*Game1.tileSize+2);
            walls[124].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[124].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[125].collisionPositionOffset = new Vector2(38*Game1.tileSize+2, 53*Game1.tileSize+2);
            walls[125].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[125].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[126].collisionPositionOffset = new Vector2(37*Game1.tileSize+2, 54*Game1.tileSize+2);
            walls[126].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[126].collisionRect.Height = wallSizeOffset + Game1.tileSize*5;
            walls[127].collisionPositionOffset = new Vector2(41*Game1.tileSize+2, 53*Game1.tileSize+2);
            walls[127].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[127].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[128].collisionPositionOffset = new Vector2(42*Game1.tileSize+2, 54*Game1.tileSize+2);
            walls[128].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[128].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[129].collisionPositionOffset = new Vector2(45*Game1.tileSize+2, 54*Game1.tileSize+2);
            walls[129].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[129].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[130].collisionPositionOffset = new Vector2(45*Game1.tileSize+2, 53*Game1.tileSize+2);
            walls[130].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[130].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[131].collisionPositionOffset = new Vector2(47*Game1.tileSize+2, 53*Game1.tileSize+2);
            walls[131].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[131].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[132].collisionPositionOffset = new Vector2(44*Game1.tileSize+2, 50*Game1.tileSize+2);
            walls[132].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[132].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            walls[133].collisionPositionOffset = new Vector2(38*Game1.tileSize+2, 50*Game1.tileSize+2);
            walls[133].collisionRect.Width = wallSizeOffset + Game1.tileSize*4;
            walls[133].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            // walls[134] and walls[135] are the two long sides of a corridor: column 40 from row
            // 35 to 49, and column 45 from row 32 to 49. Columns 41 to 44 stay open between them.
            walls[134].collisionPositionOffset = new Vector2(40*Game1.tileSize+2, 35*Game1.tileSize+2);
            walls[134].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[134].collisionRect.Height = wallSizeOffset + Game1.tileSize*15;
            walls[135].collisionPositionOffset = new Vector2(45*Game1.tileSize+2, 32*Game1.tileSize+2);
            walls[135].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[135].collisionRect.Height = wallSizeOffset + Game1.tileSize*18;
            // walls[136] to walls[141] are pillars paired at columns 41 and 44, on rows 45 to 46,
            // 41 to 42 and 35 to 38. Each pair leaves columns 42 and 43 free, and fields[7] sits
            // in that space on row 46.
            walls[136].collisionPositionOffset = new Vector2(41*Game1.tileSize+2, 45*Game1.tileSize+2);
            walls[136].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[136].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[137].collisionPositionOffset = new Vector2(44*Game1.tileSize+2, 45*Game1.tileSize+2);
            walls[137].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[137].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[138].collisionPositionOffset = new Vector2(41*Game1.tileSize+2, 41*Game1.tileSize+2);
            walls[138].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[138].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[139].collisionPositionOffset = new Vector2(44*Game1.tileSize+2, 41*Game1.tileSize+2);
            walls[139].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[139].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[140].collisionPositionOffset = new Vector2(41*Game1.tileSize+2, 35*Game1.tileSize+2);
            walls[140].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[140].collisionRect.Height = wallSizeOffset + Game1.tileSize*4;
            walls[141].collisionPositionOffset = new Vector2(44*Game1.tileSize+2, 35*Game1.tileSize+2);
            walls[141].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[141].collisionRect.Height = wallSizeOffset + Game1.tileSize*4;
            // walls[142] runs fourteen tiles along row 31 (columns 30 to 43) and walls[143]
            // twenty-nine tiles along row 35 (columns 11 to 39). Each run is a single rectangle,
            // so the 6-pixel shrink is taken once over the whole length. souls[4] at column 12,
            // row 34 sits just above walls[143] and beside walls[211].
            walls[142].collisionPositionOffset = new Vector2(30*Game1.tileSize+2, 31*Game1.tileSize+2);
            walls[142].collisionRect.Width = wallSizeOffset + Game1.tileSize*14;
            walls[142].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[143].collisionPositionOffset = new Vector2(11*Game1.tileSize+2, 35*Game1.tileSize+2);
            walls[143].collisionRect.Width = wallSizeOffset + Game1.tileSize*29;
            walls[143].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            // walls[144] to walls[181] cover the upper west area between columns 12 and 29 and
            // rows 19 to 34, which holds stones[5] to stones[15].
            walls[144].collisionPositionOffset = new Vector2(26*Game1.tileSize+2, 32*Game1.tileSize+2);
            walls[144].collisionRect.Width = wallSizeOffset + Game1.tileSize*4;
            walls[144].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[145].collisionPositionOffset = new Vector2(20*Game1.tileSize+2, 33*Game1.tileSize+2);
            walls[145].collisionRect.Width = wallSizeOffset + Game1.tileSize*6;
            walls[145].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[146].collisionPositionOffset = new Vector2(18*Game1.tileSize+2, 33*Game1.tileSize+2);
            walls[146].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[146].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[147].collisionPositionOffset = new Vector2(17*Game1.tileSize+2, 29*Game1.tileSize+2);
            walls[147].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[147].collisionRect.Height = wallSizeOffset + Game1.tileSize*5;
            walls[148].collisionPositionOffset = new Vector2(18*Game1.tileSize+2, 28*Game1.tileSize+2);
            walls[148].collisionRect.Width = wallSizeOffset + Game1.tileSize*5;
            walls[148].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[149].collisionPositionOffset = new Vector2(20*Game1.tileSize+2, 30*Game1.tileSize+2);
            walls[149].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[149].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            walls[150].collisionPositionOffset = new Vector2(21*Game1.tileSize+2, 30*Game1.tileSize+2);
            walls[150].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[150].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[151].collisionPositionOffset = new Vector2(23*Game1.tileSize+2, 30*Game1.tileSize+2);
            walls[151].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[151].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[152].collisionPositionOffset = new Vector2(24*Game1.tileSize+2, 27*Game1.tileSize+2);
            walls[152].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[152].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            // walls[153] (columns 25 to 26, rows 28 to 30) and walls[154] (columns 26 to 28, rows
            // 27 to 29) share column 26 on rows 28 and 29.
            walls[153].collisionPositionOffset = new Vector2(25*Game1.tileSize+2, 28*Game1.tileSize+2);
            walls[153].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[153].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            walls[154].collisionPositionOffset = new Vector2(26*Game1.tileSize+2, 27*Game1.tileSize+2);
            walls[154].collisionRect.Width = wallSizeOffset + Game1.tileSize*3;
            walls[154].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            walls[155].collisionPositionOffset = new Vector2(28*Game1.tileSize+2, 26*Game1.tileSize+2);
            walls[155].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[155].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[156].collisionPositionOffset = new Vector2(29*Game1.tileSize+2, 23*Game1.tileSize+2);
            walls[156].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[156].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            walls[157].collisionPositionOffset = new Vector2(27*Game1.tileSize+2, 24*Game1.tileSize+2);
            walls[157].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[157].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[158].collisionPositionOffset = new Vector2(28*Game1.tileSize+2, 22*Game1.tileSize+2);
            walls[158].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[158].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[159].collisionPositionOffset = new Vector2(26*Game1.tileSize+2, 21*Game1.tileSize+2);
            walls[159].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[159].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[160].collisionPositionOffset = new Vector2(25*Game1.tileSize+2, 22*Game1.tileSize+2);
            walls[160].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[160].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            // walls[161] is a 5-by-3 block over columns 25 to 29 and rows 19 to 21. walls[162] to
            // walls[164] are four-tall columns at 23, 21 and 19, directly below the row of
            // stones[1] to stones[4].
            walls[161].collisionPositionOffset = new Vector2(25*Game1.tileSize+2, 19*Game1.tileSize+2);
            walls[161].collisionRect.Width = wallSizeOffset + Game1.tileSize*5;
            walls[161].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            walls[162].collisionPositionOffset = new Vector2(23*Game1.tileSize+2, 19*Game1.tileSize+2);
            walls[162].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[162].collisionRect.Height = wallSizeOffset + Game1.tileSize*4;
            walls[163].collisionPositionOffset = new Vector2(21*Game1.tileSize+2, 19*Game1.tileSize+2);
            walls[163].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[163].collisionRect.Height = wallSizeOffset + Game1.tileSize*4;
            walls[164].collisionPositionOffset = new Vector2(19*Game1.tileSize+2, 19*Game1.tileSize+2);
            walls[164].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[164].collisionRect.Height = wallSizeOffset + Game1.tileSize*4;
            walls[165].collisionPositionOffset = new Vector2(15*Game1.tileSize+2, 19*Game1.tileSize+2);
            walls[165].collisionRect.Width = wallSizeOffset + Game1.tileSize*3;
            walls[165].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            walls[166].collisionPositionOffset = new Vector2(14*Game1.tileSize+2, 21*Game1.tileSize+2);
            walls[166].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[166].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[167].collisionPositionOffset = new Vector2(12*Game1.tileSize+2, 20*Game1.tileSize+2);
            walls[167].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[167].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[168].collisionPositionOffset = new Vector2(12*Game1.tileSize+2, 23*Game1.tileSize+2);
            walls[168].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[168].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[169].collisionPositionOffset = new Vector2(14*Game1.tileSize+2, 23*Game1.tileSize+2);
            walls[169].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[169].collisionRect.Height = wallSizeOffset + Game1.tileSize*4;
            walls[170].collisionPositionOffset = new Vector2(13*Game1.tileSize+2, 26*Game1.tileSize+2);
            walls[170].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[170].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[171].collisionPositionOffset = new Vector2(13*Game1.tileSize+2, 26*Game1.tileSize+2);
            walls[171].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[171].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[172].collisionPositionOffset = new Vector2(15*Game1.tileSize+2, 27*Game1.tileSize+2);
            walls[172].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[172].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[173].collisionPositionOffset = new Vector2(14*Game1.tileSize+2, 29*Game1.tileSize+2);
            walls[173].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[173].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[174].collisionPositionOffset = new Vector2(12*Game1.tileSize+2, 28*Game1.tileSize+2);
            walls[174].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[174].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[175].collisionPositionOffset = new Vector2(13*Game1.tileSize+2, 30*Game1.tileSize+2);
            walls[175].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[175].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            walls[176].collisionPositionOffset = new Vector2(14*Game1.tileSize+2, 32*Game1.tileSize+2);
            walls[176].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[176].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[177].collisionPositionOffset = new Vector2(15*Game1.tileSize+2, 31*Game1.tileSize+2);
            walls[177].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[177].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[178].collisionPositionOffset = new Vector2(15*Game1.tileSize+2, 24*Game1.tileSize+2);
            walls[178].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[178].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[179].collisionPositionOffset = new Vector2(16*Game1.tileSize+2, 23*Game1.tileSize+2);
            walls[179].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[179].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[180].collisionPositionOffset = new Vector2(16*Game1.tileSize+2, 24*Game1.tileSize+2);
            walls[180].collisionRect.Width = wallSizeOffset + Game1.tileSize*9;
            walls[180].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[181].collisionPositionOffset = new Vector2(21*Game1.tileSize+2, 25*Game1.tileSize+2);
            walls[181].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[181].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            // walls[182] to walls[209] enclose the top area around columns 12 to 31 and rows 6 to
            // 20, which holds stones[0] to stones[4], souls[5] and fields[8].
            walls[182].collisionPositionOffset = new Vector2(12*Game1.tileSize+2, 17*Game1.tileSize+2);
            walls[182].collisionRect.Width = wallSizeOffset + Game1.tileSize*6;
            walls[182].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[183].collisionPositionOffset = new Vector2(18*Game1.tileSize+2, 16*Game1.tileSize+2);
            walls[183].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[183].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[184].collisionPositionOffset = new Vector2(19*Game1.tileSize+2, 17*Game1.tileSize+2);
            walls[184].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[184].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[185].collisionPositionOffset = new Vector2(20*Game1.tileSize+2, 16*Game1.tileSize+2);
            walls[185].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[185].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[186].collisionPositionOffset = new Vector2(21*Game1.tileSize+2, 17*Game1.tileSize+2);
            walls[186].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[186].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[187].collisionPositionOffset = new Vector2(26*Game1.tileSize+2, 16*Game1.tileSize+2);
            walls[187].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[187].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[188].collisionPositionOffset = new Vector2(25*Game1.tileSize+2, 17*Game1.tileSize+2);
            walls[188].collisionRect.Width = wallSizeOffset + Game1.tileSize*5;
            walls[188].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[189].collisionPositionOffset = new Vector2(29*Game1.tileSize+2, 14*Game1.tileSize+2);
            walls[189].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[189].collisionRect.Height = wallSizeOffset + Game1.tileSize*4;
            walls[190].collisionPositionOffset = new Vector2(25*Game1.tileSize+2, 14*Game1.tileSize+2);
            walls[190].collisionRect.Width = wallSizeOffset + Game1.tileSize*4;
            walls[190].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[191].collisionPositionOffset = new Vector2(24*Game1.tileSize+2, 15*Game1.tileSize+2);
            walls[191].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[191].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[192].collisionPositionOffset = new Vector2(22*Game1.tileSize+2, 15*Game1.tileSize+2);
            walls[192].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[192].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[193].collisionPositionOffset = new Vector2(20*Game1.tileSize+2, 14*Game1.tileSize+2);
            walls[193].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[193].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            // walls[193] to walls[197] step left from column 20 to 18 while rising from row 15 to
            // row 11, then step back right to column 20 at row 9.
            walls[194].collisionPositionOffset = new Vector2(19*Game1.tileSize+2, 13*Game1.tileSize+2);
            walls[194].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[194].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[195].collisionPositionOffset = new Vector2(18*Game1.tileSize+2, 11*Game1.tileSize+2);
            walls[195].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[195].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[196].collisionPositionOffset = new Vector2(19*Game1.tileSize+2, 10*Game1.tileSize+2);
            walls[196].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[196].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[197].collisionPositionOffset = new Vector2(20*Game1.tileSize+2, 9*Game1.tileSize+2);
            walls[197].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[197].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            // walls[198] uses fixed pixel sizes, 20 wide and 50 tall, while its position still
            // follows the column*tileSize+2 rule. Its extent relative to the tiles therefore
            // depends on tileSize, unlike the scaled walls around it.
            walls[198].collisionPositionOffset = new Vector2(21*Game1.tileSize+2, 7*Game1.tileSize+2);
            walls[198].collisionRect.Width = 20;
            walls[198].collisionRect.Height = 50;

            walls[199].collisionPositionOffset = new Vector2(23*Game1.tileSize+2, 9*Game1.tileSize+2);
            walls[199].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[199].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[200].collisionPositionOffset = new Vector2(23*Game1.tileSize+2, 9*Game1.tileSize+2);
            walls[200].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[200].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[201].collisionPositionOffset = new Vector2(24*Game1.tileSize+2, 11*Game1.tileSize+2);
            walls[201].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[201].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            walls[202].collisionPositionOffset = new Vector2(23*Game1.tileSize+2, 13*Game1.tileSize+2);
            walls[202].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[202].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[203].collisionPositionOffset = new Vector2(25*Game1.tileSize+2, 12*Game1.tileSize+2);
            walls[203].collisionRect.Width = wallSizeOffset + Game1.tileSize*4;
            walls[203].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            // walls[204] to walls[206] step down the east side from column 29, row 10, to column
            // 31. The column 31 run is eight tiles, covering rows 12 to 19, and walls[209] follows
            // at column 30, row 20.
            walls[204].collisionPositionOffset = new Vector2(29*Game1.tileSize+2, 10*Game1.tileSize+2);
            walls[204].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[204].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[205].collisionPositionOffset = new Vector2(30*Game1.tileSize+2, 11*Game1.tileSize+2);
            walls[205].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[205].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[206].collisionPositionOffset = new Vector2(31*Game1.tileSize+2, 12*Game1.tileSize+2);
            walls[206].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[206].collisionRect.Height = wallSizeOffset + Game1.tileSize*8;
            walls[207].collisionPositionOffset = new Vector2(28*Game1.tileSize+2, 11*Game1.tileSize+2);
            walls[207].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[207].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[208].collisionPositionOffset = new Vector2(23*Game1.tileSize+2, 6*Game1.tileSize+2);
            walls[208].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[208].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            walls[209].collisionPositionOffset = new Vector2(30*Game1.tileSize+2, 20*Game1.tileSize+2);
            walls[209].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[209].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[210].collisionPositionOffset = new Vector2(29*Game1.tileSize+2, 30*Game1.tileSize+2);
            walls[210].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[210].collisionRect.Height = wallSizeOffset + Game1.tileSize*2;
            // walls[211] is the west side of the upper area, eighteen tiles down column 11 from
            // row 17 to 34, and meets the start of walls[143] on row 35.
            walls[211].collisionPositionOffset = new Vector2(11*Game1.tileSize+2, 17*Game1.tileSize+2);
            walls[211].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[211].collisionRect.Height = wallSizeOffset + Game1.tileSize*18;
            // walls[212] to walls[223] are single pieces spread across the map rather than grouped
            // by area. Each uses the +2 position and wallSizeOffset rule, so its coordinates read
            // the same way as the groups above.
            walls[212].collisionPositionOffset = new Vector2(46*Game1.tileSize+2, 81*Game1.tileSize+2);
            walls[212].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[212].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[213].collisionPositionOffset = new Vector2(46*Game1.tileSize+2, 59*Game1.tileSize+2);
            walls[213].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[213].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[214].collisionPositionOffset = new Vector2(45*Game1.tileSize+2, 58*Game1.tileSize+2);
            walls[214].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[214].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[215].collisionPositionOffset = new Vector2(43*Game1.tileSize+2, 56*Game1.tileSize+2);
            walls[215].collisionRect.Width = wallSizeOffset + Game1.tileSize*4;
            walls[215].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[216].collisionPositionOffset = new Vector2(41*Game1.tileSize+2, 68*Game1.tileSize+2);
            walls[216].collisionRect.Width = wallSizeOffset + Game1.tileSize*2;
            walls[216].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[217].collisionPositionOffset = new Vector2(38*Game1.tileSize+2, 66*Game1.tileSize+2);
            walls[217].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[217].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[218].collisionPositionOffset = new Vector2(48*Game1.tileSize+2, 54*Game1.tileSize+2);
            walls[218].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[218].collisionRect.Height = wallSizeOffset + Game1.tileSize*5;
            walls[219].collisionPositionOffset = new Vector2(25*Game1.tileSize+2, 32*Game1.tileSize+2);
            walls[219].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[219].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[220].collisionPositionOffset = new Vector2(22*Game1.tileSize+2, 25*Game1.tileSize+2);
            walls[220].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[220].collisionRect.Height = wallSizeOffset + Game1.tileSize*3;
            walls[221].collisionPositionOffset = new Vector2(25*Game1.tileSize+2, 24*Game1.tileSize+2);
            walls[221].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[221].collisionRect.Height = wallSizeOffset + Game1.tileSize;
            walls[222].collisionPositionOffset = new Vector2(44*Game1.tileSize+2, 31*Game1.tileSize+2);
            walls[222].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[222].collisionRect.Height = wallSizeOffset + Game1.tileSize;

            // walls[223] covers column 11 on row 82, in the western pocket one column left of
            // walls[68] and two rows above walls[77].
            walls[223].collisionPositionOffset = new Vector2(11*Game1.tileSize+2, 82*Game1.tileSize+2);
            walls[223].collisionRect.Width = wallSizeOffset + Game1.tileSize;
            walls[223].collisionRect.Height = wallSizeOffset + Game1.tileSize;
        }
    }
}
