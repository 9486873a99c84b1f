/*
 * Places the cards of a board layout in world space and links them through CardManager calls. Each
 * layout method builds one anchor point from the top-left and bottom-left guide transforms. For
 * each slot it then copies that anchor, adds fixed x, y and z offsets, and passes the result to
 * MoveTo. Each slot then either gets TurnCardOver(true, true) or is handed other slots' card
 * indices through AddCoveredCardIndex. LocateBoardCard picks the layout from a dungeon index,
 * while LocateTutorialBoardCard is called directly. No state is written between calls: the guides
 * are read fresh each time, and the card array and slot list come from the caller and are only
 * read.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds only the guide transforms; all layout data lives in the method bodies as literal offsets.
/// In every layout here, a slot gets either TurnCardOver(true, true) or one or more
/// AddCoveredCardIndex calls, never both. Every index handed to AddCoveredCardIndex belongs to a
/// slot placed higher in y than the slot receiving it, usually by 0.5. Keeping that rule when
/// editing a layout keeps each listed card above the card that lists it.
/// </summary>
public class BoardLocationManager : MonoBehaviour
{
    /// <summary>
    /// Supplies the anchor's x and y for every layout, so moving it by some amount in x or y moves
    /// every placed card by the same amount. Its z enters the anchor z with weight one half, so
    /// moving it 10 along z moves the boards 5.
    /// </summary>
    public Transform TopLeftGuideTrans;
    public Transform TopRightGuideTrans;
    /// <summary>
    /// Only the z of this transform is read, and only as part of the anchor z formula; its x and y
    /// have no effect on any layout.
    /// </summary>
    public Transform BottomLeftGuideTrans;
    public Transform BottomRightGuideTrans;
    
    /// <summary>
    /// Lays out a six-slot board. BoardCardIdxList must hold at least six entries, each a valid
    /// index into arrCardManager, or the indexer throws partway through and leaves earlier slots
    /// already moved. Entries past index 5 are not read. Slot 0 is the only flipped card and sits
    /// highest, at y + 1 on z - 6. Slots 1 and 2 at y + 0.5 on z = 0 both list slot 0. Slots 3, 4
    /// and 5 at anchor height on z + 6 list slot 1, slots 1 and 2, and slot 2, so the three rows
    /// narrow toward slot 0.
    /// </summary>
    public void LocateTutorialBoardCard(ref CardManager[] arrCardManager, ref List<int> BoardCardIdxList)
    {
        //배치가이드 설정하기 위해서 기준점 고정
        //왼쪽 상단에 10씩 띄우고 다시 시작
        Vector3 locTopLeft = TopLeftGuideTrans.position;
        // The shift of 10 is applied to the shared anchor, so it moves all six slots at once; the
        // per-slot offsets below are measured from this shifted point. With the guide at x = 0,
        // slot 3 lands at x = 10 + 25 = 35 and slot 5 at x = 10 + 45 = 55.
        locTopLeft.x += 10;
        // The anchor z comes from both left guides. With TopLeft z = 20 and BottomLeft z = -10, it
        // is -10 + (20 + 10) / 2 = 5, the midpoint of the two. For any bottom z of zero or below,
        // the result is that midpoint. A positive bottom z gives a different value: bottom z 10
        // with top z 50 gives 10 + 60 / 2 = 40. Every layout method below uses this same
        // expression.
        locTopLeft.z = BottomLeftGuideTrans.position.z + (TopLeftGuideTrans.position.z + Mathf.Abs(BottomLeftGuideTrans.position.z))/2;
        
        // Vector3 is a struct, so this assignment copies the anchor and the offsets below change
        // only the copy. Each later block copies locTopLeft again, which makes every offset
        // absolute from the anchor rather than added to the previous slot's position. Dropping one
        // of those copies would stack one slot's offsets onto the next slot.
        Vector3 arrTempPosition = locTopLeft;
        arrTempPosition.x += 35;
        arrTempPosition.z -= 6 ;
        arrTempPosition.y += 1 ;
        // With an anchor of (10, 0, 5) from the examples above, slot 0 goes to (10 + 35, 0 + 1, 5
        // - 6) = (45, 1, -1).
        arrCardManager[BoardCardIdxList[0]].MoveTo(arrTempPosition);
        // The flipped slot has the highest y of this layout, and no AddCoveredCardIndex call is
        // made on it.
        arrCardManager[BoardCardIdxList[0]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 30;
        arrTempPosition.y += 0.5f;
        arrCardManager[BoardCardIdxList[1]].MoveTo(arrTempPosition);
        // AddCoveredCardIndex receives the card index stored in the slot list, not the slot
        // number. Reordering BoardCardIdxList therefore changes which physical cards are linked,
        // while the shape and the link pattern stay the same.
        arrCardManager[BoardCardIdxList[1]].AddCoveredCardIndex(BoardCardIdxList[0]);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrTempPosition.y += 0.5f;
        arrCardManager[BoardCardIdxList[2]].MoveTo(arrTempPosition);
        // Slots 1 and 2 both list slot 0, so the same card index is passed to two different
        // receivers. Only the same receiver is never given the same index twice in these layouts.
        arrCardManager[BoardCardIdxList[2]].AddCoveredCardIndex(BoardCardIdxList[0]);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 25;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[3]].MoveTo(arrTempPosition);
        // The bottom row begins here. Slots 3 to 5 sit at anchor height on z + 6, ten apart in x
        // at 25, 35 and 45. The middle row sits at 30 and 40, so each middle card lies between two
        // bottom cards in x.
        arrCardManager[BoardCardIdxList[3]].AddCoveredCardIndex(BoardCardIdxList[1]);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 35;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[4]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[4]].AddCoveredCardIndex(BoardCardIdxList[1]);
        // Slot 4 lies under both middle cards in x and is the only tutorial slot with two
        // listings.
        arrCardManager[BoardCardIdxList[4]].AddCoveredCardIndex(BoardCardIdxList[2]);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[5]].MoveTo(arrTempPosition);
        // Slot 5 mirrors slot 3 about x + 35: it lists only slot 2, just as slot 3 lists only slot
        // 1.
        arrCardManager[BoardCardIdxList[5]].AddCoveredCardIndex(BoardCardIdxList[2]);
    }

    /// <summary>
    /// Dispatches on the dungeon index to one layout method. The ED_ names appear as case labels
    /// against an int, so they must be integer constants. Each layout reads a fixed number of
    /// leading slots, so the list passed in must be at least as long as the chosen layout needs.
    /// Neither ref parameter is reassigned by any method here; they are only indexed.
    /// </summary>
    public void LocateBoardCard(int nDungeonIdx, ref CardManager[] arrCardManager, ref List<int> BoardCardIdxList)
    {
        // Slots read per case: candy 18, doughnut 24, cookie 26, hamburger 27, jelly 29, macaron
        // 31, and chocolate, ice cream, bread and cake 30 each.
        switch (nDungeonIdx)
        {
            case eDungeonIdx.ED_CANDY :
                LocateCandyMap(ref arrCardManager, ref BoardCardIdxList);
                break;
            case eDungeonIdx.ED_DOUGHNUT :
                LocateDoughnutMap(ref arrCardManager, ref BoardCardIdxList);
                break;
            case eDungeonIdx.ED_COOKIE :
                LocateCookieMap(ref arrCardManager, ref BoardCardIdxList);
                break;
            case eDungeonIdx.ED_HAMBURGER :
                LocateHamburgerMap(ref arrCardManager, ref BoardCardIdxList);
                break;
            case eDungeonIdx.ED_JELLY :
                LocateJellyMap(ref arrCardManager, ref BoardCardIdxList);
                break;
            case eDungeonIdx.ED_CHOCOLATE :
                LocateChocolateMap(ref arrCardManager, ref BoardCardIdxList);
                break;
            case eDungeonIdx.ED_ICE_CREAM :
                LocateIceCreamMap(ref arrCardManager, ref BoardCardIdxList);
                break;
            case eDungeonIdx.ED_BREAD :
                LocateBreadMap(ref arrCardManager, ref BoardCardIdxList);
                break;
            case eDungeonIdx.ED_MACARON :
                LocateMacaroonMap(ref arrCardManager, ref BoardCardIdxList);
                break;
            case eDungeonIdx.ED_CAKE :
                LocateCakeMap(ref arrCardManager , ref BoardCardIdxList);
                break;
            // An unmatched value ends here without moving any card or making any call. Cards stay
            // wherever they were, and no error is raised.
            default:
                break;
        }
    }

    /// <summary>
    /// Eighteen-slot layout in three groups along x. Slots 0 to 11 form a block symmetric about x +
    /// 15. Slot 0 lists 1 and 2, which list the flipped column 3 to 5. The flipped column 6 to 8 is
    /// listed by 9 and 10, and slot 11 lists 9 and 10. The block is lowest at both ends and highest
    /// in its two flipped columns. Slots 12 to 14 and 15 to 17 are three-card chains along z = 0.
    /// </summary>
    public void LocateCandyMap(ref CardManager[] arrCardManager, ref List<int> BoardCardIdxList)
    {
        //배치가이드 설정하기 위해서 기준점 고정
        Vector3 locTopLeft = TopLeftGuideTrans.position;
        // Candy shares the tutorial's x shift of 10, and all offsets below add to it. The last
        // slot therefore lands 80 past the guide (10 + 70).
        locTopLeft.x += 10;
        // Every candy slot's z is this value plus 0, ±6 or ±12, so the layout spans 24 units of z
        // centred on it.
        locTopLeft.z = BottomLeftGuideTrans.position.z + (TopLeftGuideTrans.position.z + Mathf.Abs(BottomLeftGuideTrans.position.z))/2;
        
        
        Vector3 arrTempPosition = locTopLeft;
        // Slot 0 sits exactly on the anchor with no offset, at the lowest height in the layout.
        arrCardManager[BoardCardIdxList[0]].MoveTo(arrTempPosition);
        // Slots 1 and 2 have not been moved yet; only their card indices are passed here. A slot
        // may be listed before its own MoveTo runs, so block order changes the order of calls but
        // not the set of links made.
        arrCardManager[BoardCardIdxList[0]].AddCoveredCardIndex( BoardCardIdxList[1] );
        arrCardManager[BoardCardIdxList[0]].AddCoveredCardIndex( BoardCardIdxList[2] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 5;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[1]].MoveTo(arrTempPosition);
        // Slot 1 on z + 6 lists 3 and 4, and slot 2 on z - 6 lists 4 and 5. Slot 4 at z = 0 is
        // therefore listed twice, once from each side.
        arrCardManager[BoardCardIdxList[1]].AddCoveredCardIndex( BoardCardIdxList[3] );
        arrCardManager[BoardCardIdxList[1]].AddCoveredCardIndex( BoardCardIdxList[4] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 5;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[2]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[2]].AddCoveredCardIndex( BoardCardIdxList[4] );
        arrCardManager[BoardCardIdxList[2]].AddCoveredCardIndex( BoardCardIdxList[5] );
        
        // The first flipped column is slots 3, 4 and 5 at x + 10 and y + 1, on z = +12, 0 and -12.
        // With an anchor of (10, 0, 0), slot 3 lands at (20, 1, 12).
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.y += 1;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[3]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[3]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[4]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[4]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[5]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[5]].TurnCardOver(true, true);
        
        // The second flipped column at x + 20 uses the same z rows and height as the first.
        // Together these six cards are the highest of the block, each 5 in x from the half-height
        // cards that list it.
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        arrTempPosition.y += 1;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[6]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[6]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[7]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[7]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[8]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[8]].TurnCardOver(true, true);
        
        // Slots 9 and 10 mirror slots 1 and 2 across x + 15. Slot 9 lists 6 and 7, and slot 10
        // lists 7 and 8, so slot 7 is listed from both sides, like slot 4.
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 25;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[9]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[9]].AddCoveredCardIndex( BoardCardIdxList[6] );
        arrCardManager[BoardCardIdxList[9]].AddCoveredCardIndex( BoardCardIdxList[7] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 25;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[10]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[10]].AddCoveredCardIndex( BoardCardIdxList[7] );
        arrCardManager[BoardCardIdxList[10]].AddCoveredCardIndex( BoardCardIdxList[8] );
        
        // Slot 11 closes the block at anchor height on z = 0, mirroring slot 0 at x + 30.
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 30;
        arrCardManager[BoardCardIdxList[11]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[11]].AddCoveredCardIndex( BoardCardIdxList[9] );
        arrCardManager[BoardCardIdxList[11]].AddCoveredCardIndex( BoardCardIdxList[10] );
        
        // Second group: a straight chain on z = 0 where each card steps 5 in x and 0.5 in y and
        // lists the next. It ends in flipped slot 14 at x + 50.
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrCardManager[BoardCardIdxList[12]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[12]].AddCoveredCardIndex( BoardCardIdxList[13] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.y += 0.5f;
        arrCardManager[BoardCardIdxList[13]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[13]].AddCoveredCardIndex( BoardCardIdxList[14] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 50;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[14]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[14]].TurnCardOver(true, true);
        
        // The third group repeats that chain 20 further in x, with slots 15, 16 and 17 taking the
        // parts of 12, 13 and 14.
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 60;
        arrCardManager[BoardCardIdxList[15]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[15]].AddCoveredCardIndex( BoardCardIdxList[16] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 65;
        arrTempPosition.y += 0.5f;
        arrCardManager[BoardCardIdxList[16]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[16]].AddCoveredCardIndex( BoardCardIdxList[17] );
        
        // Slot 17 is the rightmost card of the layout, at anchor x + 70.
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 70;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[17]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[17]].TurnCardOver(true, true);
    }

    /// <summary>
    /// Twenty-four slots in three groups. Slots 0 to 9 form a ring: slots 0 and 9 sit at anchor
    /// height on z = 0, and each branch climbs to flipped cards at x + 10 and x + 20 on z = ±12.
    /// Slots 7 and 8 then bring the branches back to slot 9. Slots 10 to 13 are a four-step chain
    /// ending in flipped slot 13. Slots 14 to 23 run from flipped slot 14 down to anchor height at
    /// x + 70 and x + 80, then climb back to flipped slot 23.
    /// </summary>
    public void LocateDoughnutMap(ref CardManager[] arrCardManager, ref List<int> BoardCardIdxList)
    {
        //배치가이드 설정하기 위해서 기준점 고정
        Vector3 locTopLeft = TopLeftGuideTrans.position;
        // No x shift is applied in this layout, so offsets are measured from the guide's own x and
        // the farthest slot lands at guide x + 90.
        locTopLeft.z = BottomLeftGuideTrans.position.z + (TopLeftGuideTrans.position.z + Mathf.Abs(BottomLeftGuideTrans.position.z))/2;
        
        Vector3 arrTempPosition = locTopLeft;
        arrCardManager[BoardCardIdxList[0]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[0]].AddCoveredCardIndex( BoardCardIdxList[1] );
        arrCardManager[BoardCardIdxList[0]].AddCoveredCardIndex( BoardCardIdxList[2] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 5;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[1]].MoveTo(arrTempPosition);
        // Unlike the candy block, each branch card here lists a single card. The z + 6 and z - 6
        // branches stay separate from slot 0 until slot 9 joins them.
        arrCardManager[BoardCardIdxList[1]].AddCoveredCardIndex( BoardCardIdxList[3] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 5;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[2]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[2]].AddCoveredCardIndex( BoardCardIdxList[4] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.y += 1;
        arrTempPosition.z += 12;
        // Flipped slots 3 and 4 are 24 apart in z, and nothing is placed at z = 0 between x + 5
        // and x + 25.
        arrCardManager[BoardCardIdxList[3]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[3]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[4]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[4]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        arrTempPosition.y += 1;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[5]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[5]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[6]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[6]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 25;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[7]].MoveTo(arrTempPosition);
        // Slots 7 and 8 mirror slots 1 and 2 across x + 15, each listing one flipped card: slot 5
        // and slot 6 respectively.
        arrCardManager[BoardCardIdxList[7]].AddCoveredCardIndex( BoardCardIdxList[5] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 25;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[8]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[8]].AddCoveredCardIndex( BoardCardIdxList[6] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 30;
        arrCardManager[BoardCardIdxList[9]].MoveTo(arrTempPosition);
        // Slot 9 mirrors slot 0 at x + 30 and lists both return branches, so the ring is symmetric
        // about x + 15.
        arrCardManager[BoardCardIdxList[9]].AddCoveredCardIndex( BoardCardIdxList[7] );
        arrCardManager[BoardCardIdxList[9]].AddCoveredCardIndex( BoardCardIdxList[8] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrCardManager[BoardCardIdxList[10]].MoveTo(arrTempPosition);
        // Chain 10 to 13 zigzags in z: 10 is at z = 0, 11 at z + 6, 12 back at z = 0 and 13 at z -
        // 6, each 0.5 higher than the last. Slot 13 is at x + 45, behind slot 12 at x + 50, so the
        // chain turns back in x at its end.
        arrCardManager[BoardCardIdxList[10]].AddCoveredCardIndex( BoardCardIdxList[11] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[11]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[11]].AddCoveredCardIndex( BoardCardIdxList[12] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 50;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[12]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[12]].AddCoveredCardIndex( BoardCardIdxList[13] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[13]].MoveTo(arrTempPosition);
        // Slot 13 at y + 1.5 is the highest card in this layout; every other doughnut slot is at y
        // + 1 or lower.
        arrCardManager[BoardCardIdxList[13]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 60;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[14]].MoveTo(arrTempPosition);
        // Slot 14 is flipped at y + 1 and listed by both 15 and 16. This is the reverse of slot 0,
        // which itself lists two cards.
        arrCardManager[BoardCardIdxList[14]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 65;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[15]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[15]].AddCoveredCardIndex( BoardCardIdxList[14] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 65;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[16]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[16]].AddCoveredCardIndex( BoardCardIdxList[14] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 70;
        arrTempPosition.z += 12;
        // Slots 17 and 18 at anchor height on z = ±12 each list one half-height card, forming the
        // lowest point of this group.
        arrCardManager[BoardCardIdxList[17]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[17]].AddCoveredCardIndex( BoardCardIdxList[15] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 70;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[18]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[18]].AddCoveredCardIndex( BoardCardIdxList[16] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 80;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[19]].MoveTo(arrTempPosition);
        // Slots 19 and 20 list slots 21 and 22, which are placed after them; slots 17 and 18 list
        // backward instead. Both directions work because only the stored card indices are passed.
        arrCardManager[BoardCardIdxList[19]].AddCoveredCardIndex( BoardCardIdxList[21] );
    
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 80;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[20]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[20]].AddCoveredCardIndex( BoardCardIdxList[22] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 85;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[21]].MoveTo(arrTempPosition);
        // Slots 21 and 22 both list the last flipped slot, 23, mirroring how 15 and 16 both list
        // slot 14.
        arrCardManager[BoardCardIdxList[21]].AddCoveredCardIndex( BoardCardIdxList[23] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 85;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[22]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[22]].AddCoveredCardIndex( BoardCardIdxList[23] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 90;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[23]].MoveTo(arrTempPosition);
        // Slot 23 at x + 90 ends the layout. Slots 14 to 23 are symmetric about x + 75: 60 pairs
        // with 90, 65 with 85, and 70 with 80.
        arrCardManager[BoardCardIdxList[23]].TurnCardOver(true, true);
    }

    /// <summary>
    /// Twenty-six slots split by the sheet comments. The first and last sheets are pairs of
    /// three-card chains on z = +6 and z = -6 that rise in opposite x directions. The middle sheets
    /// form a diamond from slot 6 at x + 20, up to flipped slots 12 and 13 at x + 35, and down to
    /// slot 19 at x + 50. The whole layout is symmetric about x + 35.
    /// </summary>
    public void LocateCookieMap(ref CardManager[] arrCardManager, ref List<int> BoardCardIdxList)
    {
        //배치가이드 설정하기 위해서 기준점 고정
        Vector3 locTopLeft = TopLeftGuideTrans.position;
        // The same x shift of 10 as the candy layout, so the last slot, at offset 70, lands 80
        // past the guide.
        locTopLeft.x += 10;
        locTopLeft.z = BottomLeftGuideTrans.position.z + (TopLeftGuideTrans.position.z + Mathf.Abs(BottomLeftGuideTrans.position.z))/2;
        
        Vector3 arrTempPosition = locTopLeft;
        // The upper chain starts here: slot 0 at anchor height lists 2, which lists flipped slot
        // 4. The chain rises 0.5 for every 5 in x along z + 6.
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[0]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[0]].AddCoveredCardIndex( BoardCardIdxList[2] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[1]].MoveTo(arrTempPosition);
        // Slot 1 is the flipped end of the lower chain, which runs backwards: slot 5 at x + 10
        // lists 3, and slot 3 lists 1. The lower row climbs toward the anchor while the upper row
        // climbs away from it.
        arrCardManager[BoardCardIdxList[1]].TurnCardOver(true, true);
        
        //두번째 시트

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 5;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[2]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[2]].AddCoveredCardIndex( BoardCardIdxList[4] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 5;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[3]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[3]].AddCoveredCardIndex( BoardCardIdxList[1] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.y += 1;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[4]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[4]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[5]].MoveTo(arrTempPosition);
        // Slot 5 sits at anchor height on the lower row, as the mirror of slot 0 on the upper row
        // across x + 5.
        arrCardManager[BoardCardIdxList[5]].AddCoveredCardIndex( BoardCardIdxList[3] );
        
        //세번째 시트 시트

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        // Diamond start: slot 6 at anchor height on z = 0 lists both half-height slots, 7 and 8.
        arrCardManager[BoardCardIdxList[6]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[6]].AddCoveredCardIndex( BoardCardIdxList[7] );
        arrCardManager[BoardCardIdxList[6]].AddCoveredCardIndex( BoardCardIdxList[8] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 25;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[7]].MoveTo(arrTempPosition);
        // Each half-height card lists two of the three y + 1 cards 9, 10 and 11, so slot 10 in the
        // middle is listed by both.
        arrCardManager[BoardCardIdxList[7]].AddCoveredCardIndex( BoardCardIdxList[9] );
        arrCardManager[BoardCardIdxList[7]].AddCoveredCardIndex( BoardCardIdxList[10] );
        
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 25;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[8]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[8]].AddCoveredCardIndex( BoardCardIdxList[10] );
        arrCardManager[BoardCardIdxList[8]].AddCoveredCardIndex( BoardCardIdxList[11] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 30;
        arrTempPosition.y += 1;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[9]].MoveTo(arrTempPosition);
        // Slots 9 to 11 at x + 30 are 12 apart in z and feed the two flipped cards. The outer
        // slots list one flipped card each, while slot 10 lists both 12 and 13.
        arrCardManager[BoardCardIdxList[9]].AddCoveredCardIndex( BoardCardIdxList[12] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 30;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[10]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[10]].AddCoveredCardIndex( BoardCardIdxList[12] );
        arrCardManager[BoardCardIdxList[10]].AddCoveredCardIndex( BoardCardIdxList[13] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 30;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[11]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[11]].AddCoveredCardIndex( BoardCardIdxList[13] );
        
        
        
        //네번째 시트
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 35;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[12]].MoveTo(arrTempPosition);
        // The two flipped cards sit at y + 1.5, the highest point of the layout, on z = ±6 at x +
        // 35.
        arrCardManager[BoardCardIdxList[12]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 35;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[13]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[13]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrTempPosition.y += 1;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[14]].MoveTo(arrTempPosition);
        // Slots 14 to 16 at x + 40 mirror 9 to 11 across x + 35 and list the same flipped cards in
        // the same pattern. Slot 15 lists both, and slots 14 and 16 list one each.
        arrCardManager[BoardCardIdxList[14]].AddCoveredCardIndex( BoardCardIdxList[12] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[15]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[15]].AddCoveredCardIndex( BoardCardIdxList[12] );
        arrCardManager[BoardCardIdxList[15]].AddCoveredCardIndex( BoardCardIdxList[13] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[16]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[16]].AddCoveredCardIndex( BoardCardIdxList[13] );
        
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        // Slots 17 and 18 mirror 7 and 8, and slot 19 below them mirrors slot 6, closing the
        // diamond at x + 50.
        arrCardManager[BoardCardIdxList[17]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[17]].AddCoveredCardIndex( BoardCardIdxList[14] );
        arrCardManager[BoardCardIdxList[17]].AddCoveredCardIndex( BoardCardIdxList[15] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[18]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[18]].AddCoveredCardIndex( BoardCardIdxList[15] );
        arrCardManager[BoardCardIdxList[18]].AddCoveredCardIndex( BoardCardIdxList[16] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 50;
        arrCardManager[BoardCardIdxList[19]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[19]].AddCoveredCardIndex( BoardCardIdxList[17] );
        arrCardManager[BoardCardIdxList[19]].AddCoveredCardIndex( BoardCardIdxList[18] );
        
        
        //다섯번째 시트
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 60;
        arrTempPosition.y += 1;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[20]].MoveTo(arrTempPosition);
        // Slots 20 to 25 mirror slots 0 to 5 about x + 35. The upper row now rises toward lower x
        // and ends in flipped slot 20, and the lower row rises toward higher x and ends in flipped
        // slot 25.
        arrCardManager[BoardCardIdxList[20]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 60;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[21]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[21]].AddCoveredCardIndex( BoardCardIdxList[23] );
        
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 65;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[22]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[22]].AddCoveredCardIndex( BoardCardIdxList[20] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 65;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[23]].MoveTo(arrTempPosition);
        // Slot 23 lists slot 25, which is placed last; like the other forward listings, this uses
        // only the index stored in the list.
        arrCardManager[BoardCardIdxList[23]].AddCoveredCardIndex( BoardCardIdxList[25] );
        
        
        
        //여섯번째 
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 70;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[24]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[24]].AddCoveredCardIndex( BoardCardIdxList[22] );
        // The copy for slot 25 is taken here, ahead of the blank line. The offsets that follow
        // still start from the anchor, since nothing touches arrTempPosition in between.
        arrTempPosition = locTopLeft;
        
        arrTempPosition.x += 70;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[25]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[25]].TurnCardOver(true, true);
    }

    /// <summary>
    /// Twenty-seven slots. Slots 0 to 5 and 21 to 26 are zigzag strips on three z rows: one outer
    /// row holds flipped cards at y + 1, z = 0 holds half-height cards, and the opposite row holds
    /// an anchor-height card. Slots 6 to 20 form a diamond around slot 13 at x + 45, z = 0, the
    /// lowest card. Flipped cards at y + 1.5 sit at the diamond's four tips: slot 6 at x + 30,
    /// slots 12 and 14 at z ± 15, and slot 20 at x + 60.
    /// </summary>
    public void LocateHamburgerMap(ref CardManager[] arrCardManager, ref List<int> BoardCardIdxList)
    {
        //배치가이드 설정하기 위해서 기준점 고정
        Vector3 locTopLeft = TopLeftGuideTrans.position;
        locTopLeft.z = BottomLeftGuideTrans.position.z + (TopLeftGuideTrans.position.z + Mathf.Abs(BottomLeftGuideTrans.position.z))/2;

        Vector3 arrTempPosition = locTopLeft;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[0]].MoveTo(arrTempPosition);
        // With an anchor of (0, 0, 0), slot 0 lands at (0, 1, -6), the first flipped card on the z
        // - 6 row.
        arrCardManager[BoardCardIdxList[0]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 5;
        arrTempPosition.y += 0.5f;
        arrCardManager[BoardCardIdxList[1]].MoveTo(arrTempPosition);
        // Each half-height card on z = 0 lists the flipped cards on z - 6 that are 5 back and 5
        // ahead of it in x. Slot 1 at x + 5 lists 0 at x + 0 and 3 at x + 10.
        arrCardManager[BoardCardIdxList[1]].AddCoveredCardIndex( BoardCardIdxList[0] );
        arrCardManager[BoardCardIdxList[1]].AddCoveredCardIndex( BoardCardIdxList[3] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[2]].MoveTo(arrTempPosition);
        // Slot 2 at anchor height on z + 6 lists both half-height cards, 1 and 4, making it the
        // lowest card of the strip.
        arrCardManager[BoardCardIdxList[2]].AddCoveredCardIndex( BoardCardIdxList[1] );
        arrCardManager[BoardCardIdxList[2]].AddCoveredCardIndex( BoardCardIdxList[4] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[3]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[3]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 15;
        arrTempPosition.y += 0.5f;
        arrCardManager[BoardCardIdxList[4]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[4]].AddCoveredCardIndex( BoardCardIdxList[3] );
        arrCardManager[BoardCardIdxList[4]].AddCoveredCardIndex( BoardCardIdxList[5] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[5]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[5]].TurnCardOver(true, true);
        //첫째 세트 끝

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 30;
        arrTempPosition.y += 1.5f;
        // The diamond's left tip: slot 6 is flipped at y + 1.5 and listed by both 7 and 8 at y +
        // 1.
        arrCardManager[BoardCardIdxList[6]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[6]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 35;
        arrTempPosition.y += 1;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[7]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[7]].AddCoveredCardIndex( BoardCardIdxList[6] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 35;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[8]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[8]].AddCoveredCardIndex( BoardCardIdxList[6] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[9]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[9]].AddCoveredCardIndex( BoardCardIdxList[7] );
        // Slots 9 and 11 on z = ±12 each list one y + 1 card and one side tip, 12 or 14. Slot 10
        // between them lists 7 and 8.
        arrCardManager[BoardCardIdxList[9]].AddCoveredCardIndex( BoardCardIdxList[12] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrTempPosition.y += 0.5f;
        arrCardManager[BoardCardIdxList[10]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[10]].AddCoveredCardIndex( BoardCardIdxList[7] );
        arrCardManager[BoardCardIdxList[10]].AddCoveredCardIndex( BoardCardIdxList[8] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[11]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[11]].AddCoveredCardIndex( BoardCardIdxList[8] );
        arrCardManager[BoardCardIdxList[11]].AddCoveredCardIndex( BoardCardIdxList[14] );
        //둘째 세트 끝

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.y += 1.5f;
        // The side tips are the only slots in these layouts offset by 15 in z rather than 6 or 12.
        arrTempPosition.z += 15;
        arrCardManager[BoardCardIdxList[12]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[12]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrCardManager[BoardCardIdxList[13]].MoveTo(arrTempPosition);
        // Slot 13 at anchor height is the centre and bottom of the diamond. It lists 10 and 16,
        // the half-height cards 5 before and 5 after it in x.
        arrCardManager[BoardCardIdxList[13]].AddCoveredCardIndex( BoardCardIdxList[10] );
        arrCardManager[BoardCardIdxList[13]].AddCoveredCardIndex( BoardCardIdxList[16] );
      
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 15;
        arrCardManager[BoardCardIdxList[14]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[14]].TurnCardOver(true, true);
        //셋째 세트 끝
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 50;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[15]].MoveTo(arrTempPosition);
        // Slots 15 to 17 at x + 50 mirror 9 to 11 across x + 45. Slot 15 lists tip 12 and slot 18,
        // slot 17 lists tip 14 and slot 19, and slot 16 lists 18 and 19.
        arrCardManager[BoardCardIdxList[15]].AddCoveredCardIndex( BoardCardIdxList[12] );
        arrCardManager[BoardCardIdxList[15]].AddCoveredCardIndex( BoardCardIdxList[18] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 50;
        arrTempPosition.y += 0.5f;
        arrCardManager[BoardCardIdxList[16]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[16]].AddCoveredCardIndex( BoardCardIdxList[18] );
        arrCardManager[BoardCardIdxList[16]].AddCoveredCardIndex( BoardCardIdxList[19] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 50;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[17]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[17]].AddCoveredCardIndex( BoardCardIdxList[14] );
        arrCardManager[BoardCardIdxList[17]].AddCoveredCardIndex( BoardCardIdxList[19] );

        //네쨰 세트 끝
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 55;
        arrTempPosition.y += 1;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[18]].MoveTo(arrTempPosition);
        // Slots 18 and 19 both list slot 20, the right tip, mirroring how 7 and 8 both list slot
        // 6.
        arrCardManager[BoardCardIdxList[18]].AddCoveredCardIndex( BoardCardIdxList[20] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 55;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[19]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[19]].AddCoveredCardIndex( BoardCardIdxList[20] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 60;
        arrTempPosition.y += 1.5f;
        arrCardManager[BoardCardIdxList[20]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[20]].TurnCardOver(true, true);
        //다섯째 세트 끝

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 70;
        arrTempPosition.y += 1;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[21]].MoveTo(arrTempPosition);
        // Slots 21 to 26 repeat the strip of 0 to 5, 70 further in x and mirrored in z. Flipped
        // cards now run on z + 6, and the anchor-height card, slot 24, sits on z - 6. The
        // half-height cards 22 and 25 again list the flipped cards beside them in x.
        arrCardManager[BoardCardIdxList[21]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 75;
        arrTempPosition.y += 0.5f;
        arrCardManager[BoardCardIdxList[22]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[22]].AddCoveredCardIndex( BoardCardIdxList[21] );
        arrCardManager[BoardCardIdxList[22]].AddCoveredCardIndex( BoardCardIdxList[23] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 80;
        arrTempPosition.y += 1;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[23]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[23]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 80;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[24]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[24]].AddCoveredCardIndex( BoardCardIdxList[22] );
        arrCardManager[BoardCardIdxList[24]].AddCoveredCardIndex( BoardCardIdxList[25] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 85;
        arrTempPosition.y += 0.5f;
        arrCardManager[BoardCardIdxList[25]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[25]].AddCoveredCardIndex( BoardCardIdxList[23] );
        arrCardManager[BoardCardIdxList[25]].AddCoveredCardIndex( BoardCardIdxList[26] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 90;
        arrTempPosition.y += 1;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[26]].MoveTo(arrTempPosition);
        // Slot 26 is the last card placed. With no x shift in this layout, it lands 90 past the
        // top-left guide.
        arrCardManager[BoardCardIdxList[26]].TurnCardOver(true, true);
    }

    /// <summary>
    /// Twenty-nine slots on a staircase. Within this layout, every slot's height follows its z row
    /// as y = (12 - z offset) / 12: z + 12 is at anchor height, z + 6 at 0.5, z = 0 at 1, z - 6 at
    /// 1.5 and z - 12 at 2. Flipped cards sit on the z - 6 row, apart from slot 15 on z - 12. Slots
    /// 19 to 28 repeat slots 0 to 9, 60 further in x, with every slot index raised by 19.
    /// </summary>
    public void LocateJellyMap(ref CardManager[] arrCardManager, ref List<int> BoardCardIdxList)
    {
        //배치가이드 설정하기 위해서 기준점 고정
        Vector3 locTopLeft = TopLeftGuideTrans.position;
        // The anchor x stays at the guide's x; the first flipped card sits on it, offset only in y
        // and z.
        locTopLeft.z = BottomLeftGuideTrans.position.z + (TopLeftGuideTrans.position.z + Mathf.Abs(BottomLeftGuideTrans.position.z))/2;
        
        ////첫번째 세트
        Vector3 arrTempPosition = locTopLeft;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        // With an anchor of (0, 0, 0), slot 0 lands at (0, 1.5, -6); by the height rule, the z - 6
        // row gives 1.5.
        arrCardManager[BoardCardIdxList[0]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[0]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 5;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[1]].MoveTo(arrTempPosition);
        // Every listing in this layout points one z row lower, that is, 6 less in z and 0.5
        // higher, and 5 back or 5 ahead in x. Slot 1 at (5, 1, 0) lists 0 at (0, 1.5, -6) and 3 at
        // (10, 1.5, -6).
        arrCardManager[BoardCardIdxList[1]].AddCoveredCardIndex( BoardCardIdxList[0] );
        arrCardManager[BoardCardIdxList[1]].AddCoveredCardIndex( BoardCardIdxList[3] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[2]].MoveTo(arrTempPosition);
        // Slot 2 on z + 6 lists the two z = 0 cards beside it, 1 at x + 5 and 5 at x + 15.
        arrCardManager[BoardCardIdxList[2]].AddCoveredCardIndex( BoardCardIdxList[1] );
        arrCardManager[BoardCardIdxList[2]].AddCoveredCardIndex( BoardCardIdxList[5] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[3]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[3]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 15;
        // Slot 4 on z + 12 at anchor height is the lowest card of the first set and lists 2 and 6
        // on z + 6.
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[4]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[4]].AddCoveredCardIndex( BoardCardIdxList[2] );
        arrCardManager[BoardCardIdxList[4]].AddCoveredCardIndex( BoardCardIdxList[6] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 15;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[5]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[5]].AddCoveredCardIndex( BoardCardIdxList[3] );
        arrCardManager[BoardCardIdxList[5]].AddCoveredCardIndex( BoardCardIdxList[7] );
        /////////////첫번째 세트 끝
        
        /////////////두번째 세트
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[6]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[6]].AddCoveredCardIndex( BoardCardIdxList[5] );
        arrCardManager[BoardCardIdxList[6]].AddCoveredCardIndex( BoardCardIdxList[8] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[7]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[7]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 25;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[8]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[8]].AddCoveredCardIndex( BoardCardIdxList[7] );
        arrCardManager[BoardCardIdxList[8]].AddCoveredCardIndex( BoardCardIdxList[9] );
        
        
        /////////// 두번째 세트 끝
        
        /////////// 세번째 세트 
        
        
        arrTempPosition = locTopLeft;
        // The third set is only slots 9 and 10. Slot 10 links it forward by listing slot 12 of the
        // fourth set, so the sets form one connected staircase.
        arrTempPosition.x += 30;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[9]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[9]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 35;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[10]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[10]].AddCoveredCardIndex( BoardCardIdxList[9] );
        arrCardManager[BoardCardIdxList[10]].AddCoveredCardIndex( BoardCardIdxList[12] );
        
        
        ////////// 세번째 세트 끝
        
        ////////// 네번째 세트 
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[11]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[11]].AddCoveredCardIndex( BoardCardIdxList[10] );
        arrCardManager[BoardCardIdxList[11]].AddCoveredCardIndex( BoardCardIdxList[14] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[12]].MoveTo(arrTempPosition);
        // Slot 12 on the z - 6 row is not flipped. It lists slot 15, the only card on the z - 12
        // row, so the fourth set climbs one row further than the others.
        arrCardManager[BoardCardIdxList[12]].AddCoveredCardIndex( BoardCardIdxList[15] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[13]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[13]].AddCoveredCardIndex( BoardCardIdxList[11] );
        arrCardManager[BoardCardIdxList[13]].AddCoveredCardIndex( BoardCardIdxList[16] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[14]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[14]].AddCoveredCardIndex( BoardCardIdxList[12] );
        arrCardManager[BoardCardIdxList[14]].AddCoveredCardIndex( BoardCardIdxList[17] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        // Slot 15 at y + 2 is the highest card in the layout. It is listed by both 12 and 17, the
        // z - 6 cards 5 to either side of it in x.
        arrTempPosition.y += 2;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[15]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[15]].TurnCardOver(true, true);
        //////////네번째 세트 끝
        
        
        ////////다섯번째 세트 
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 50;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[16]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[16]].AddCoveredCardIndex( BoardCardIdxList[14] );
        arrCardManager[BoardCardIdxList[16]].AddCoveredCardIndex( BoardCardIdxList[18] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 50;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[17]].MoveTo(arrTempPosition);
        // Slot 17 mirrors slot 12 across x + 45 and lists only slot 15.
        arrCardManager[BoardCardIdxList[17]].AddCoveredCardIndex( BoardCardIdxList[15] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 55;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[18]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[18]].AddCoveredCardIndex( BoardCardIdxList[17] );
        arrCardManager[BoardCardIdxList[18]].AddCoveredCardIndex( BoardCardIdxList[19] );

        // Slot 19 starts a copy of slots 0 to 9, placed 60 further in x. Slot k of the first set
        // corresponds to slot k + 19 here, down to slot 28 matching slot 9; for example, slot 19
        // lands at (60, 1.5, -6).
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 60;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[19]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[19]].TurnCardOver(true, true);
        ////////////다섯번째 세트 끝

        ///////////여섯번째 세트
        
        arrTempPosition = locTopLeft;
        // Slot 19 is also listed by slot 18 of the fifth set, which joins the copy to the rest of
        // the layout.
        arrTempPosition.x += 65;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[20]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[20]].AddCoveredCardIndex( BoardCardIdxList[19] );
        arrCardManager[BoardCardIdxList[20]].AddCoveredCardIndex( BoardCardIdxList[22] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 70;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[21]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[21]].AddCoveredCardIndex( BoardCardIdxList[20] );
        arrCardManager[BoardCardIdxList[21]].AddCoveredCardIndex( BoardCardIdxList[24] );
        

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 70;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[22]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[22]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 75;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[23]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[23]].AddCoveredCardIndex( BoardCardIdxList[21] );
        arrCardManager[BoardCardIdxList[23]].AddCoveredCardIndex( BoardCardIdxList[25] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 75;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[24]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[24]].AddCoveredCardIndex( BoardCardIdxList[22] );
        arrCardManager[BoardCardIdxList[24]].AddCoveredCardIndex( BoardCardIdxList[26] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 80;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[25]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[25]].AddCoveredCardIndex( BoardCardIdxList[24] );
        arrCardManager[BoardCardIdxList[25]].AddCoveredCardIndex( BoardCardIdxList[27] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 80;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[26]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[26]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 85;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[27]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[27]].AddCoveredCardIndex( BoardCardIdxList[26] );
        arrCardManager[BoardCardIdxList[27]].AddCoveredCardIndex( BoardCardIdxList[28] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 90;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        // Slot 28 is the final card, at x + 90 and y + 1.5, matching slot 9 shifted by 60.
        arrCardManager[BoardCardIdxList[28]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[28]].TurnCardOver(true, true);
    }
    /// <summary>
    /// Thirty slots in three groups. Slots 0 to 5 and 24 to 29 have the same shape, 70 apart in x.
    /// In each, an anchor-height card at z = 0 lists two flipped cards 5 ahead, and two more
    /// flipped cards are listed by an anchor-height card 5 past them. Slots 6 to 23 repeat a
    /// five-card column pattern, each repetition 10 further in x and 5 higher in index. Their
    /// heights follow y = (12 - z offset) / 12.
    /// </summary>
    public void LocateChocolateMap(ref CardManager[] arrCardManager, ref List<int> BoardCardIdxList)
    {
        //배치가이드 설정하기 위해서 기준점 고정
        Vector3 locTopLeft = TopLeftGuideTrans.position;
        // No x shift is applied, so the layout reaches x + 90 at slot 29.
        locTopLeft.z = BottomLeftGuideTrans.position.z + (TopLeftGuideTrans.position.z + Mathf.Abs(BottomLeftGuideTrans.position.z))/2;

        Vector3 arrTempPosition = locTopLeft;
        arrCardManager[BoardCardIdxList[0]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[0]].AddCoveredCardIndex( BoardCardIdxList[1] );
        arrCardManager[BoardCardIdxList[0]].AddCoveredCardIndex( BoardCardIdxList[2] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 5;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[1]].MoveTo(arrTempPosition);
        // The only flipped cards at y + 0.5 in any layout here are in this method: slots 1 to 4
        // and 25 to 28. Everywhere else, flipped cards sit at y + 1 or above.
        arrCardManager[BoardCardIdxList[1]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 5;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[2]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[2]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 15;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[3]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[3]].TurnCardOver(true, true);


        arrTempPosition = locTopLeft;
        arrTempPosition.x += 15;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[4]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[4]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        arrCardManager[BoardCardIdxList[5]].MoveTo(arrTempPosition);
        // Slot 5 mirrors slot 0 at x + 20 and lists the second flipped pair, so the group is
        // symmetric about x + 10.
        arrCardManager[BoardCardIdxList[5]].AddCoveredCardIndex( BoardCardIdxList[3] );
        arrCardManager[BoardCardIdxList[5]].AddCoveredCardIndex( BoardCardIdxList[4] );
        
        ////////Set1
        
        arrTempPosition = locTopLeft;
        // The column pattern, for m from 0 to 3: slot 6 + 5m at (30 + 10m, 0, +12), 7 + 5m at (30
        // + 10m, 1, 0), 8 + 5m flipped at (30 + 10m, 2, -12), 9 + 5m at (35 + 10m, 0.5, +6), and
        // 10 + 5m at (35 + 10m, 1.5, -6). The last repetition stops at slot 23. For m = 1, this
        // gives slot 11 at x + 40.
        arrTempPosition.x += 30;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[6]].MoveTo(arrTempPosition);
        // Slot 6 lists only slot 9 because no repetition comes before it. The middle repetitions
        // list two cards each (slot 11 lists 9 and 14), and the last, slots 21 and 22, list one
        // each again.
        arrCardManager[BoardCardIdxList[6]].AddCoveredCardIndex( BoardCardIdxList[9] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 30;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[7]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[7]].AddCoveredCardIndex( BoardCardIdxList[10] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 30;
        arrTempPosition.y += 2;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[8]].MoveTo(arrTempPosition);
        // Slot 8 at y + 2 on z - 12 is the top of the first column. In this block the flipped
        // cards (8, 13, 18 and 23) all take the z - 12 row.
        arrCardManager[BoardCardIdxList[8]].TurnCardOver(true, true);
       
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 35;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[9]].MoveTo(arrTempPosition);
        // Slot 9 lists 7 and 12, the z = 0 cards 5 back and 5 ahead in x. Slot 10 likewise lists 8
        // and 13 on the z - 12 row.
        arrCardManager[BoardCardIdxList[9]].AddCoveredCardIndex( BoardCardIdxList[7] );
        arrCardManager[BoardCardIdxList[9]].AddCoveredCardIndex( BoardCardIdxList[12] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 35;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;        
        arrCardManager[BoardCardIdxList[10]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[10]].AddCoveredCardIndex( BoardCardIdxList[8] );
        arrCardManager[BoardCardIdxList[10]].AddCoveredCardIndex( BoardCardIdxList[13] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[11]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[11]].AddCoveredCardIndex( BoardCardIdxList[9] );
        arrCardManager[BoardCardIdxList[11]].AddCoveredCardIndex( BoardCardIdxList[14] );
       
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[12]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[12]].AddCoveredCardIndex( BoardCardIdxList[10] );
        arrCardManager[BoardCardIdxList[12]].AddCoveredCardIndex( BoardCardIdxList[15] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrTempPosition.y += 2;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[13]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[13]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[14]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[14]].AddCoveredCardIndex( BoardCardIdxList[12] );
        arrCardManager[BoardCardIdxList[14]].AddCoveredCardIndex( BoardCardIdxList[17] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[15]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[15]].AddCoveredCardIndex( BoardCardIdxList[13] );
        arrCardManager[BoardCardIdxList[15]].AddCoveredCardIndex( BoardCardIdxList[18] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 50;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[16]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[16]].AddCoveredCardIndex( BoardCardIdxList[14] );
        arrCardManager[BoardCardIdxList[16]].AddCoveredCardIndex( BoardCardIdxList[19] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 50;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[17]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[17]].AddCoveredCardIndex( BoardCardIdxList[15] );
        arrCardManager[BoardCardIdxList[17]].AddCoveredCardIndex( BoardCardIdxList[20] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 50;
        arrTempPosition.y += 2;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[18]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[18]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 55;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[19]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[19]].AddCoveredCardIndex( BoardCardIdxList[17] );
        arrCardManager[BoardCardIdxList[19]].AddCoveredCardIndex( BoardCardIdxList[22] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 55;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[20]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[20]].AddCoveredCardIndex( BoardCardIdxList[18] );
        arrCardManager[BoardCardIdxList[20]].AddCoveredCardIndex( BoardCardIdxList[23] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 60;
        arrTempPosition.z += 12;
        // The last repetition has no cards at x + 65, so slots 21 and 22 list only slots 19 and 20
        // behind them.
        arrCardManager[BoardCardIdxList[21]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[21]].AddCoveredCardIndex( BoardCardIdxList[19] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 60;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[22]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[22]].AddCoveredCardIndex( BoardCardIdxList[20] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 60;
        arrTempPosition.y += 2;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[23]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[23]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 70;
        // Slots 24 to 29 repeat slots 0 to 5 70 further in x, with indices raised by 24. Slot 24
        // lists 25 and 26 just as slot 0 lists 1 and 2.
        arrCardManager[BoardCardIdxList[24]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[24]].AddCoveredCardIndex( BoardCardIdxList[25] );
        arrCardManager[BoardCardIdxList[24]].AddCoveredCardIndex( BoardCardIdxList[26] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 75;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[25]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[25]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 75;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[26]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[26]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 85;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[27]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[27]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 85;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[28]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[28]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 90;
        arrCardManager[BoardCardIdxList[29]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[29]].AddCoveredCardIndex( BoardCardIdxList[27] );
        // Slot 29 is the last card, at x + 90, and mirrors slot 24 across x + 80.
        arrCardManager[BoardCardIdxList[29]].AddCoveredCardIndex( BoardCardIdxList[28] );
    }

    /// <summary>
    /// Thirty slots in three sheets. Slots 0 to 9 use exactly the offsets and listings of slots 0
    /// to 9 in the jelly layout. Slots 10 to 21 narrow three z rows into two, each column 5 further
    /// in x and 0.5 higher, up to the flipped pair 20 and 21 at y + 2. Slots 22 to 29 zigzag over
    /// the same three rows as the hamburger strips and end in flipped slot 29.
    /// </summary>
    public void LocateIceCreamMap(ref CardManager[] arrCardManager, ref List<int> BoardCardIdxList)
    {
        //배치가이드 설정하기 위해서 기준점 고정
        Vector3 locTopLeft = TopLeftGuideTrans.position;
        // No x shift is applied, so this layout starts 5 to the right of the cake layout, whose
        // anchor is moved back by 5.
        locTopLeft.z = BottomLeftGuideTrans.position.z + (TopLeftGuideTrans.position.z + Mathf.Abs(BottomLeftGuideTrans.position.z))/2;

        Vector3 arrTempPosition = locTopLeft;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        // Flipped slots 0, 3, 7 and 9 lie on the z - 6 row at x 0, 10, 20 and 30. Slot 5 at x +
        // 15, z = 0 lists 3 and 7 across the gap between them.
        arrCardManager[BoardCardIdxList[0]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[0]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 5;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[1]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[1]].AddCoveredCardIndex( BoardCardIdxList[0] );
        arrCardManager[BoardCardIdxList[1]].AddCoveredCardIndex( BoardCardIdxList[3] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[2]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[2]].AddCoveredCardIndex( BoardCardIdxList[1] );
        arrCardManager[BoardCardIdxList[2]].AddCoveredCardIndex( BoardCardIdxList[5] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[3]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[3]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 15;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[4]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[4]].AddCoveredCardIndex( BoardCardIdxList[2] );
        arrCardManager[BoardCardIdxList[4]].AddCoveredCardIndex( BoardCardIdxList[6] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 15;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[5]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[5]].AddCoveredCardIndex( BoardCardIdxList[3] );
        arrCardManager[BoardCardIdxList[5]].AddCoveredCardIndex( BoardCardIdxList[7] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[6]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[6]].AddCoveredCardIndex( BoardCardIdxList[5] );
        arrCardManager[BoardCardIdxList[6]].AddCoveredCardIndex( BoardCardIdxList[8] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[7]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[7]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 25;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[8]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[8]].AddCoveredCardIndex( BoardCardIdxList[7] );
        arrCardManager[BoardCardIdxList[8]].AddCoveredCardIndex( BoardCardIdxList[9] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 30;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[9]].MoveTo(arrTempPosition);
        // Slot 9 ends the first sheet and is listed only by slot 8. None of the second sheet's
        // cards, which start 10 further on, list back into it.
        arrCardManager[BoardCardIdxList[9]].TurnCardOver(true, true);
        //첫째 시트 끝
        
        arrTempPosition = locTopLeft;
        // The second sheet opens with three anchor-height cards at x + 40 on z = +12, 0 and -12.
        // Each lists the card 5 ahead of it on the same z row: 10 lists 13, 11 lists 14, and 12
        // lists 15.
        arrTempPosition.x += 40;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[10]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[10]].AddCoveredCardIndex( BoardCardIdxList[13] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrCardManager[BoardCardIdxList[11]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[11]].AddCoveredCardIndex( BoardCardIdxList[14] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[12]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[12]].AddCoveredCardIndex( BoardCardIdxList[15] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[13]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[13]].AddCoveredCardIndex( BoardCardIdxList[16] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.y += 0.5f;
        arrCardManager[BoardCardIdxList[14]].MoveTo(arrTempPosition);
        // Slot 14 on the middle row lists both 16 on z + 6 and 17 on z - 6; this is where the
        // three rows narrow to two.
        arrCardManager[BoardCardIdxList[14]].AddCoveredCardIndex( BoardCardIdxList[16] );
        arrCardManager[BoardCardIdxList[14]].AddCoveredCardIndex( BoardCardIdxList[17] );
       
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[15]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[15]].AddCoveredCardIndex( BoardCardIdxList[17] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 50;
        arrTempPosition.y += 1;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[16]].MoveTo(arrTempPosition);
        // From x + 50, the z = ±6 rows each run as a straight chain, 16 to 18 to 20 and 17 to 19
        // to 21, rising 0.5 for every 5 in x.
        arrCardManager[BoardCardIdxList[16]].AddCoveredCardIndex( BoardCardIdxList[18] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 50;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[17]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[17]].AddCoveredCardIndex( BoardCardIdxList[19] );

        //둘째 세트 끝
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 55;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[18]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[18]].AddCoveredCardIndex( BoardCardIdxList[20] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 55;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[19]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[19]].AddCoveredCardIndex( BoardCardIdxList[21] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 60;
        arrTempPosition.y += 2;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[20]].MoveTo(arrTempPosition);
        // Slots 20 and 21 are flipped at y + 2, the top of the second sheet; with an anchor y of 0
        // they sit at height 2.
        arrCardManager[BoardCardIdxList[20]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 60;
        arrTempPosition.y += 2;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[21]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[21]].TurnCardOver(true, true);

        
        //셋째 시트
        arrTempPosition = locTopLeft;
        // Third sheet: the z + 6 row holds anchor-height slots 22, 25 and 28, the z = 0 row holds
        // half-height slots 24 and 27, and the z - 6 row holds flipped slots 23, 26 and 29. Each
        // half-height card lists the flipped cards beside it in x.
        arrTempPosition.x += 70;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[22]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[22]].AddCoveredCardIndex( BoardCardIdxList[24] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 70;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[23]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[23]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 75;
        arrTempPosition.y += 0.5f;
        arrCardManager[BoardCardIdxList[24]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[24]].AddCoveredCardIndex( BoardCardIdxList[23] );
        arrCardManager[BoardCardIdxList[24]].AddCoveredCardIndex( BoardCardIdxList[26] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 80;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[25]].MoveTo(arrTempPosition);
        // Slot 25 lists both half-height cards, 24 and 27, while the end cards 22 and 28 list only
        // one each.
        arrCardManager[BoardCardIdxList[25]].AddCoveredCardIndex( BoardCardIdxList[24] );
        arrCardManager[BoardCardIdxList[25]].AddCoveredCardIndex( BoardCardIdxList[27] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 80;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[26]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[26]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 85;
        arrTempPosition.y += 0.5f;
        arrCardManager[BoardCardIdxList[27]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[27]].AddCoveredCardIndex( BoardCardIdxList[26] );
        arrCardManager[BoardCardIdxList[27]].AddCoveredCardIndex( BoardCardIdxList[29] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 90;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[28]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[28]].AddCoveredCardIndex( BoardCardIdxList[27] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 90;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[29]].MoveTo(arrTempPosition);
        // Slot 29 at x + 90 is the last card placed in this layout.
        arrCardManager[BoardCardIdxList[29]].TurnCardOver(true, true);
    }

    /// <summary>
    /// Thirty slots. Slots 0 to 6 form a ring symmetric about slot 3: flipped ends 0 and 6 on z =
    /// 0, half-height pairs on z = ±6, and slot 3 at anchor height in the middle. From slot 7 on,
    /// every height follows y = (12 - z offset) / 12 as in the jelly layout. The flipped cards from
    /// slot 7 on sit on the z - 12 row at x + 35, x + 65, x + 80 and x + 90.
    /// </summary>
    public void LocateBreadMap(ref CardManager[] arrCardManager, ref List<int> BoardCardIdxList)
    {
        //배치가이드 설정하기 위해서 기준점 고정
        Vector3 locTopLeft = TopLeftGuideTrans.position;
        // The anchor x is the guide's own x; slot 0 sits on it, raised by 1.
        locTopLeft.z = BottomLeftGuideTrans.position.z + (TopLeftGuideTrans.position.z + Mathf.Abs(BottomLeftGuideTrans.position.z))/2;
        
        Vector3 arrTempPosition = locTopLeft;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[0]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[0]].TurnCardOver(true, true);
        //첫째 시트
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 5;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[1]].MoveTo(arrTempPosition);
        // Slots 1 and 2 each list only slot 0, so slot 0 is listed from both sides in z.
        arrCardManager[BoardCardIdxList[1]].AddCoveredCardIndex( BoardCardIdxList[0] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 5;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[2]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[2]].AddCoveredCardIndex( BoardCardIdxList[0] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrCardManager[BoardCardIdxList[3]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[3]].AddCoveredCardIndex( BoardCardIdxList[1] );
        arrCardManager[BoardCardIdxList[3]].AddCoveredCardIndex( BoardCardIdxList[2] );
        // Slot 3 is the only slot in any layout here that receives four AddCoveredCardIndex calls;
        // every other slot receives one or two.
        arrCardManager[BoardCardIdxList[3]].AddCoveredCardIndex( BoardCardIdxList[4] );
        arrCardManager[BoardCardIdxList[3]].AddCoveredCardIndex( BoardCardIdxList[5] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 15;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[4]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[4]].AddCoveredCardIndex( BoardCardIdxList[6] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 15;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[5]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[5]].AddCoveredCardIndex( BoardCardIdxList[6] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        arrTempPosition.y += 1;
        // Slot 6 mirrors slot 0 across x + 10 and is listed by 4 and 5, closing the ring.
        arrCardManager[BoardCardIdxList[6]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[6]].TurnCardOver(true, true);
        //둘째 시트 끝
        
        
        //셋째 시트 
        arrTempPosition = locTopLeft;
        // The third sheet starts 10 past slot 6 with slot 7 on z - 6 at y + 1.5, which lists
        // flipped slot 9. No card of this sheet lists back into slots 0 to 6, so the ring stands
        // apart.
        arrTempPosition.x += 30;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[7]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[7]].AddCoveredCardIndex( BoardCardIdxList[9] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 35;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[8]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[8]].AddCoveredCardIndex( BoardCardIdxList[7] );
        arrCardManager[BoardCardIdxList[8]].AddCoveredCardIndex( BoardCardIdxList[11] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 35;
        arrTempPosition.y += 2;
        arrTempPosition.z -= 12;
        // Slot 9 at (35, 2, -12) is listed by 7 and 11, the z - 6 cards 5 to either side of it in
        // x.
        arrCardManager[BoardCardIdxList[9]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[9]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[10]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[10]].AddCoveredCardIndex( BoardCardIdxList[8] );
        arrCardManager[BoardCardIdxList[10]].AddCoveredCardIndex( BoardCardIdxList[13] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[11]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[11]].AddCoveredCardIndex( BoardCardIdxList[9] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[12]].MoveTo(arrTempPosition);
        // Slot 12 on z + 12 at anchor height lists 10 and 14, linking the third sheet to the
        // fourth.
        arrCardManager[BoardCardIdxList[12]].AddCoveredCardIndex( BoardCardIdxList[10] );
        arrCardManager[BoardCardIdxList[12]].AddCoveredCardIndex( BoardCardIdxList[14] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[13]].MoveTo(arrTempPosition);
        // Slot 13 lists only slot 11, because nothing is placed at x + 50 on z - 6 for it to list
        // ahead.
        arrCardManager[BoardCardIdxList[13]].AddCoveredCardIndex( BoardCardIdxList[11] );
        //셋째 시트 끝

        //넷째 시트 
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 50;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[14]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[14]].AddCoveredCardIndex( BoardCardIdxList[13] );
        arrCardManager[BoardCardIdxList[14]].AddCoveredCardIndex( BoardCardIdxList[16] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 55;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[15]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[15]].AddCoveredCardIndex( BoardCardIdxList[14] );
        arrCardManager[BoardCardIdxList[15]].AddCoveredCardIndex( BoardCardIdxList[17] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 55;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[16]].MoveTo(arrTempPosition);
        // Slot 16 lists only slot 18. The z - 6 cards 18 and 21 both list flipped slot 20 at x +
        // 65 on z - 12.
        arrCardManager[BoardCardIdxList[16]].AddCoveredCardIndex( BoardCardIdxList[18] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 60;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[17]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[17]].AddCoveredCardIndex( BoardCardIdxList[16] );
        arrCardManager[BoardCardIdxList[17]].AddCoveredCardIndex( BoardCardIdxList[19] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 60;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[18]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[18]].AddCoveredCardIndex( BoardCardIdxList[20] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 65;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[19]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[19]].AddCoveredCardIndex( BoardCardIdxList[18] );
        arrCardManager[BoardCardIdxList[19]].AddCoveredCardIndex( BoardCardIdxList[21] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 65;
        arrTempPosition.y += 2;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[20]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[20]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 70;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[21]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[21]].AddCoveredCardIndex( BoardCardIdxList[20] );
        //넷째 시트 끝
        
        //다섯쨰 시트
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 80;
        arrTempPosition.z += 12;
        // Fifth sheet: slots 22 to 24 form a column at x + 80 on z = +12, 0 and -12, at heights 0,
        // 1 and 2, with slot 24 flipped. Slots 22 and 23 each list the card 5 ahead that sits one
        // row lower in z.
        arrCardManager[BoardCardIdxList[22]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[22]].AddCoveredCardIndex( BoardCardIdxList[25] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 80;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[23]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[23]].AddCoveredCardIndex( BoardCardIdxList[26] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 80;
        arrTempPosition.y += 2;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[24]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[24]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 85;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[25]].MoveTo(arrTempPosition);
        // Slots 25 and 26 at x + 85 each list one card of the x + 80 column and one of the x + 90
        // column: 25 lists 23 and 28, and 26 lists 24 and 29.
        arrCardManager[BoardCardIdxList[25]].AddCoveredCardIndex( BoardCardIdxList[23] );
        arrCardManager[BoardCardIdxList[25]].AddCoveredCardIndex( BoardCardIdxList[28] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 85;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[26]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[26]].AddCoveredCardIndex( BoardCardIdxList[24] );
        arrCardManager[BoardCardIdxList[26]].AddCoveredCardIndex( BoardCardIdxList[29] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 90;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[27]].MoveTo(arrTempPosition);
        // The x + 90 column repeats the x + 80 column with slot 29 flipped. Slots 27 and 28 are
        // listed from behind by 25 and 26, and list back to them.
        arrCardManager[BoardCardIdxList[27]].AddCoveredCardIndex( BoardCardIdxList[25] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 90;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[28]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[28]].AddCoveredCardIndex( BoardCardIdxList[26] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 90;
        arrTempPosition.y += 2;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[29]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[29]].TurnCardOver(true, true);
    }

    /// <summary>
    /// Thirty-one slots. Slots 0 to 13 follow y = (12 - z offset) / 12, with flipped cards 5 and 10
    /// on z - 12. Slots 14 to 16 are a diagonal chain stepping 5 in x, -6 in z and 0.5 in y. Slots
    /// 17 to 30 repeat slots 0 to 13 exactly, 60 further in x, with every slot index raised by 17.
    /// </summary>
    public void LocateMacaroonMap(ref CardManager[] arrCardManager, ref List<int> BoardCardIdxList)
    {
        //배치가이드 설정하기 위해서 기준점 고정
        Vector3 locTopLeft = TopLeftGuideTrans.position;
        locTopLeft.z = BottomLeftGuideTrans.position.z + (TopLeftGuideTrans.position.z + Mathf.Abs(BottomLeftGuideTrans.position.z))/2;

        Vector3 arrTempPosition = locTopLeft;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[0]].MoveTo(arrTempPosition);
        // Slot 0 sits on z = 0 at y + 1 and lists slot 2 on z - 6, the card 5 ahead of it one row
        // lower.
        arrCardManager[BoardCardIdxList[0]].AddCoveredCardIndex( BoardCardIdxList[2] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 5;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[1]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[1]].AddCoveredCardIndex( BoardCardIdxList[0] );
        // Slot 1 lists 0 and 4, the z = 0 cards 5 back and 5 ahead of it. Every two-listing card
        // in slots 0 to 13 follows this back-and-ahead rule on the next row toward z - 12.
        arrCardManager[BoardCardIdxList[1]].AddCoveredCardIndex( BoardCardIdxList[4] );



        arrTempPosition = locTopLeft;
        arrTempPosition.x += 5;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[2]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[2]].AddCoveredCardIndex( BoardCardIdxList[5] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[3]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[3]].AddCoveredCardIndex( BoardCardIdxList[1] );
        arrCardManager[BoardCardIdxList[3]].AddCoveredCardIndex( BoardCardIdxList[6] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[4]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[4]].AddCoveredCardIndex( BoardCardIdxList[2] );
        arrCardManager[BoardCardIdxList[4]].AddCoveredCardIndex( BoardCardIdxList[7] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.y += 2;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[5]].MoveTo(arrTempPosition);
        // Slot 5 at (10, 2, -12) is flipped and listed by slots 2 and 7 on z - 6.
        arrCardManager[BoardCardIdxList[5]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 15;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[6]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[6]].AddCoveredCardIndex( BoardCardIdxList[4] );
        arrCardManager[BoardCardIdxList[6]].AddCoveredCardIndex( BoardCardIdxList[9] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 15;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[7]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[7]].AddCoveredCardIndex( BoardCardIdxList[5] );
        arrCardManager[BoardCardIdxList[7]].AddCoveredCardIndex( BoardCardIdxList[10] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[8]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[8]].AddCoveredCardIndex( BoardCardIdxList[6] );
        arrCardManager[BoardCardIdxList[8]].AddCoveredCardIndex( BoardCardIdxList[11] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[9]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[9]].AddCoveredCardIndex( BoardCardIdxList[7] );
        arrCardManager[BoardCardIdxList[9]].AddCoveredCardIndex( BoardCardIdxList[12] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        arrTempPosition.y += 2;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[10]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[10]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 25;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[11]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[11]].AddCoveredCardIndex( BoardCardIdxList[9] );
        arrCardManager[BoardCardIdxList[11]].AddCoveredCardIndex( BoardCardIdxList[13] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 25;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[12]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[12]].AddCoveredCardIndex( BoardCardIdxList[10] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 30;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[13]].MoveTo(arrTempPosition);
        // Slot 13 at x + 30 on z = 0 lists only slot 12 behind it, mirroring slot 0, which lists
        // only the card ahead of it.
        arrCardManager[BoardCardIdxList[13]].AddCoveredCardIndex( BoardCardIdxList[12] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrTempPosition.z += 6;
        // The chain from 14 to 16 runs diagonally through (40, 0, +6), (45, 0.5, 0) and (50, 1,
        // -6). Each card lists the next, and slot 16 is flipped.
        arrCardManager[BoardCardIdxList[14]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[14]].AddCoveredCardIndex( BoardCardIdxList[15] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.y += 0.5f;
        arrCardManager[BoardCardIdxList[15]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[15]].AddCoveredCardIndex( BoardCardIdxList[16] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 50;
        arrTempPosition.y += 1;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[16]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[16]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 60;
        arrTempPosition.y += 1;
        // Slot 17 starts the repeat of slots 0 to 13: slot k + 17 takes slot k's offsets plus 60
        // in x and lists its partners' indices plus 17. Slot 17 therefore lists 19, just as slot 0
        // lists 2.
        arrCardManager[BoardCardIdxList[17]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[17]].AddCoveredCardIndex( BoardCardIdxList[19] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 65;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[18]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[18]].AddCoveredCardIndex( BoardCardIdxList[17] );
        arrCardManager[BoardCardIdxList[18]].AddCoveredCardIndex( BoardCardIdxList[21] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 65;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[19]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[19]].AddCoveredCardIndex( BoardCardIdxList[22] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 70;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[20]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[20]].AddCoveredCardIndex( BoardCardIdxList[18] );
        arrCardManager[BoardCardIdxList[20]].AddCoveredCardIndex( BoardCardIdxList[23] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 70;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[21]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[21]].AddCoveredCardIndex( BoardCardIdxList[19] );
        arrCardManager[BoardCardIdxList[21]].AddCoveredCardIndex( BoardCardIdxList[24] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 70;
        arrTempPosition.y += 2;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[22]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[22]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 75;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[23]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[23]].AddCoveredCardIndex( BoardCardIdxList[21] );
        arrCardManager[BoardCardIdxList[23]].AddCoveredCardIndex( BoardCardIdxList[26] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 75;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[24]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[24]].AddCoveredCardIndex( BoardCardIdxList[22] );
        arrCardManager[BoardCardIdxList[24]].AddCoveredCardIndex( BoardCardIdxList[27] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 80;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[25]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[25]].AddCoveredCardIndex( BoardCardIdxList[23] );
        arrCardManager[BoardCardIdxList[25]].AddCoveredCardIndex( BoardCardIdxList[28] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 80;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[26]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[26]].AddCoveredCardIndex( BoardCardIdxList[24] );
        arrCardManager[BoardCardIdxList[26]].AddCoveredCardIndex( BoardCardIdxList[29] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 80;
        arrTempPosition.y += 2;
        arrTempPosition.z -= 12;
        arrCardManager[BoardCardIdxList[27]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[27]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 85;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[28]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[28]].AddCoveredCardIndex( BoardCardIdxList[26] );
        // Slot 28 lists 26 and 30, repeating slot 11, which lists 9 and 13.
        arrCardManager[BoardCardIdxList[28]].AddCoveredCardIndex( BoardCardIdxList[30] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 85;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[29]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[29]].AddCoveredCardIndex( BoardCardIdxList[27] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 90;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[30]].MoveTo(arrTempPosition);
        // Slot 30, the last card, lists only 29 and is itself listed by 28, just as slot 13 lists
        // only 12 and is listed by 11.
        arrCardManager[BoardCardIdxList[30]].AddCoveredCardIndex( BoardCardIdxList[29] );
    }
    
    /// <summary>
    /// Thirty slots with the anchor moved 5 back in x. Slots 0 to 9 match slots 0 to 9 of the jelly
    /// and ice cream layouts. Slots 20 to 29 repeat them 70 further in x, with indices raised by
    /// 20. Slots 10 to 19 hold the same shape mirrored across z, 35 further in x and numbered in a
    /// different order. No slot in one of these three groups lists a slot in another.
    /// </summary>
    public void LocateCakeMap(ref CardManager[] arrCardManager, ref List<int> BoardCardIdxList)
    {
        //배치가이드 설정하기 위해서 기준점 고정
        Vector3 locTopLeft = TopLeftGuideTrans.position;
        // The shift of -5 moves every cake slot. The last slot, at offset x + 100, lands 95 past
        // the guide; with guide x = 0, it sits at x = 95.
        locTopLeft.x -= 5;
        locTopLeft.z = BottomLeftGuideTrans.position.z + (TopLeftGuideTrans.position.z + Mathf.Abs(BottomLeftGuideTrans.position.z))/2;
        
        Vector3 arrTempPosition = locTopLeft;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        // With guide x = 0 and anchor y and z of 0, slot 0 lands at (-5, 1.5, -6).
        arrCardManager[BoardCardIdxList[0]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[0]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 5;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[1]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[1]].AddCoveredCardIndex( BoardCardIdxList[0] );
        arrCardManager[BoardCardIdxList[1]].AddCoveredCardIndex( BoardCardIdxList[3] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[2]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[2]].AddCoveredCardIndex( BoardCardIdxList[1] );
        arrCardManager[BoardCardIdxList[2]].AddCoveredCardIndex( BoardCardIdxList[5] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 10;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[3]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[3]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 15;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[4]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[4]].AddCoveredCardIndex( BoardCardIdxList[2] );
        arrCardManager[BoardCardIdxList[4]].AddCoveredCardIndex( BoardCardIdxList[6] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 15;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[5]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[5]].AddCoveredCardIndex( BoardCardIdxList[3] );
        arrCardManager[BoardCardIdxList[5]].AddCoveredCardIndex( BoardCardIdxList[7] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[6]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[6]].AddCoveredCardIndex( BoardCardIdxList[5] );
        arrCardManager[BoardCardIdxList[6]].AddCoveredCardIndex( BoardCardIdxList[8] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 20;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[7]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[7]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 25;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[8]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[8]].AddCoveredCardIndex( BoardCardIdxList[7] );
        arrCardManager[BoardCardIdxList[8]].AddCoveredCardIndex( BoardCardIdxList[9] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 30;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[9]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[9]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 35;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z += 6;
        // The mirrored block begins here. Slot 10 is flipped at y + 1.5 on z + 6, whereas slots 0
        // to 9 put their flipped cards on z - 6. Its anchor-height slot, 15, sits on z - 12
        // instead of z + 12.
        arrCardManager[BoardCardIdxList[10]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[10]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 40;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[11]].MoveTo(arrTempPosition);
        // Slot 11 at x + 40 on z = 0 lists flipped slots 10 and 12, playing the part slot 1 plays
        // for slots 0 and 3.
        arrCardManager[BoardCardIdxList[11]].AddCoveredCardIndex( BoardCardIdxList[10] );
        arrCardManager[BoardCardIdxList[11]].AddCoveredCardIndex( BoardCardIdxList[12] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[12]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[12]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 45;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[13]].MoveTo(arrTempPosition);
        // Slot 13 on z - 6 at y + 0.5 lists 11 and 14 on z = 0, mirroring slot 2 on z + 6, which
        // lists 1 and 5.
        arrCardManager[BoardCardIdxList[13]].AddCoveredCardIndex( BoardCardIdxList[11] );
        arrCardManager[BoardCardIdxList[13]].AddCoveredCardIndex( BoardCardIdxList[14] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 50;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[14]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[14]].AddCoveredCardIndex( BoardCardIdxList[12] );
        arrCardManager[BoardCardIdxList[14]].AddCoveredCardIndex( BoardCardIdxList[16] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 50;
        arrTempPosition.z -= 12;
        // Slot 15 at anchor height on z - 12 is the lowest card of the mirrored block. It lists 13
        // and 17, as slot 4 lists 2 and 6 on the other side.
        arrCardManager[BoardCardIdxList[15]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[15]].AddCoveredCardIndex( BoardCardIdxList[13] );
        arrCardManager[BoardCardIdxList[15]].AddCoveredCardIndex( BoardCardIdxList[17] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 55;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[16]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[16]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 55;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[17]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[17]].AddCoveredCardIndex( BoardCardIdxList[14] );
        arrCardManager[BoardCardIdxList[17]].AddCoveredCardIndex( BoardCardIdxList[18] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 60;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[18]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[18]].AddCoveredCardIndex( BoardCardIdxList[16] );
        arrCardManager[BoardCardIdxList[18]].AddCoveredCardIndex( BoardCardIdxList[19] );
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 65;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[19]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[19]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 70;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        // Slot 20 begins the copy of slots 0 to 9, 70 further in x. With guide x = 0, it lands at
        // x = -5 + 70 = 65.
        arrCardManager[BoardCardIdxList[20]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[20]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 75;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[21]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[21]].AddCoveredCardIndex( BoardCardIdxList[20] );
        arrCardManager[BoardCardIdxList[21]].AddCoveredCardIndex( BoardCardIdxList[23] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 80;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[22]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[22]].AddCoveredCardIndex( BoardCardIdxList[21] );
        arrCardManager[BoardCardIdxList[22]].AddCoveredCardIndex( BoardCardIdxList[25] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 80;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[23]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[23]].TurnCardOver(true, true);
        
        arrTempPosition = locTopLeft;
        arrTempPosition.x += 85;
        arrTempPosition.z += 12;
        arrCardManager[BoardCardIdxList[24]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[24]].AddCoveredCardIndex( BoardCardIdxList[22] );
        arrCardManager[BoardCardIdxList[24]].AddCoveredCardIndex( BoardCardIdxList[26] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 85;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[25]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[25]].AddCoveredCardIndex( BoardCardIdxList[23] );
        arrCardManager[BoardCardIdxList[25]].AddCoveredCardIndex( BoardCardIdxList[27] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 90;
        arrTempPosition.y += 0.5f;
        arrTempPosition.z += 6;
        arrCardManager[BoardCardIdxList[26]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[26]].AddCoveredCardIndex( BoardCardIdxList[25] );
        arrCardManager[BoardCardIdxList[26]].AddCoveredCardIndex( BoardCardIdxList[28] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 90;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        arrCardManager[BoardCardIdxList[27]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[27]].TurnCardOver(true, true);

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 95;
        arrTempPosition.y += 1;
        arrCardManager[BoardCardIdxList[28]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[28]].AddCoveredCardIndex( BoardCardIdxList[27] );
        arrCardManager[BoardCardIdxList[28]].AddCoveredCardIndex( BoardCardIdxList[29] );

        arrTempPosition = locTopLeft;
        arrTempPosition.x += 100;
        arrTempPosition.y += 1.5f;
        arrTempPosition.z -= 6;
        // Slot 29 at x + 100 matches slot 9 plus 70 and is the last card placed in this layout.
        arrCardManager[BoardCardIdxList[29]].MoveTo(arrTempPosition);
        arrCardManager[BoardCardIdxList[29]].TurnCardOver(true, true);
    }
}
