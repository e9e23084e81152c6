/*
 * Probes the level geometry around a grabbing character with Unity linecasts and decides, for
 * three parallel lanes r1, r2 and r3, whether a ledge can be switched to there and at what point
 * the character should be placed. Nothing runs unless switching is clear,
 * ledgeSwitchingDetectors.allowLedgeSwitching is true and grabbedOn is true, so otherwise every
 * result keeps its last value. Each lane first runs a surface-detector test at the rightWidth*2
 * column, which sets rNFirstBackSurfaceDetectorsHit. It then runs a switch-point test further out
 * at rightWidth*2.67, which checks the found surface's slope, searches up to eight heights for a
 * steep wall, and writes rNFirstBackHit and rNFirstBackHitPoint. The shared fields hit and
 * switchHitPoint are overwritten lane after lane, so each lane's point is finished before the next
 * lane's casts begin.
 */
using UnityEngine;

public partial class LedgeClimbController : MonoBehaviour
{
    /// <summary>
    /// Every cast endpoint is transform.position plus a sum of offset vectors such as posChange2,
    /// upHeight, rightWidth, surfaceDetectorForward2 and a per-lane width vector. Only the scalar
    /// multipliers and the lane vector differ between casts, so changing one multiplier moves one
    /// endpoint. The three lanes are copies that differ only in their width vectors, so an edit to
    /// one lane has to be repeated in the other two to keep them aligned.
    /// </summary>
    void LedgeSwitchHitPointsFirstBackRight()
    {
        // While a switch is in progress or switching is disabled, the whole body is skipped and no
        // flag or point is refreshed, so values read afterwards may come from an earlier call.
        if (switching == false && ledgeSwitchingDetectors.allowLedgeSwitching == true)
        {
            // Only a character that is currently grabbing is probed. With grabbedOn false the
            // method changes nothing.
            if (grabbedOn == true)
            {
                
                // C# binds && tighter than ||, so this reads (A && !B) || C. A runs from the
                // upHeight*2.2 level raised by surfaceDetectorHeight2 to the upHeight*0.3 level
                // lowered by it. B runs from the upHeight*1.5 level plus
                // underPlatformMaxSurfaceLevelHeight2 back to A's start. C runs from that same 1.5
                // point to the upHeight*0.8 level. The test passes when A finds a collider and B
                // finds none, or when C finds one. B runs only after A hits, C only when that
                // first half fails, and each cast that runs overwrites hit.
                if (Physics.Linecast(transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f
                    + rightWidth * 2f + surfaceDetectorWidth2 + surfaceDetectorHeight2,
                    transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2
                    + upHeight * 0.3f - surfaceDetectorHeight2 + rightWidth * 2f + surfaceDetectorWidth2,
                    out hit, collisionLayers)
                    && !Physics.Linecast(transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2
                    + upHeight * 1.5f + rightWidth * 2f + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2,
                    transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f
                    + rightWidth * 2f + surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers)
                    || Physics.Linecast(transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2
                    + upHeight * 1.5f + rightWidth * 2f + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2,
                    transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f
                    + rightWidth * 2f + surfaceDetectorWidth2, out hit, collisionLayers))

                {
                    // A pass only records that the detector column found something. It never sets
                    // r1FirstBackHit, which is decided by the switch-point test below.
                    r1FirstBackSurfaceDetectorsHit = true;
                }
                else
                {
                    // A miss clears both lane-one flags, but the switch-point test further down
                    // can still set r1FirstBackHit true again in the same call.
                    r1FirstBackSurfaceDetectorsHit = false;
                    // r1FirstBackHitPoint is left untouched, so an old point can remain stored
                    // behind a false flag.
                    r1FirstBackHit = false;
                }

                // This is the same (A && !B) || C test as lane one, shifted by
                // secondSurfaceDetectorWidth2 instead of firstSurfaceDetectorWidth2. All
                // multipliers, the collisionLayers mask and the shared hit output are the same, so
                // hit now loses lane one's value.
                if (Physics.Linecast(transform.position + secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f
                    + rightWidth * 2f + surfaceDetectorWidth2 + surfaceDetectorHeight2,
                    transform.position + secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2
                    + upHeight * 0.3f - surfaceDetectorHeight2 + rightWidth * 2f + surfaceDetectorWidth2,
                    out hit, collisionLayers)
                    && !Physics.Linecast(transform.position + secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2
                    + upHeight * 1.5f + rightWidth * 2f + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2,
                    transform.position + secondSurfaceDetectorWidth2 + surfaceDetectorForward2
                    + posChange2 + upHeight * 2.2f + rightWidth * 2f + surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers)
                    || Physics.Linecast(transform.position + secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f
                    + rightWidth * 2f + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2,
                    transform.position + secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f
                    + rightWidth * 2f + surfaceDetectorWidth2, out hit, collisionLayers))

                {
                    // Only lane two's detector flag is set here. r2FirstBackHit waits for its own
                    // switch-point test.
                    r2FirstBackSurfaceDetectorsHit = true;
                }
                else
                {
                    // Clearing r2FirstBackHit withdraws any target left from an earlier call,
                    // unless the switch-point test below succeeds again.
                    r2FirstBackSurfaceDetectorsHit = false;
                    r2FirstBackHit = false;
                }

                // Lane three's detector, offset by thirdSurfaceDetectorWidth2. After it, hit holds
                // whatever the last cast of this test returned.
                if (Physics.Linecast(transform.position + thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f
                    + rightWidth * 2f + surfaceDetectorWidth2 + surfaceDetectorHeight2,
                    transform.position + thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2
                    + upHeight * 0.3f - surfaceDetectorHeight2 + rightWidth * 2f + surfaceDetectorWidth2, out hit,
                    collisionLayers) && !Physics.Linecast(transform.position + thirdSurfaceDetectorWidth2 + surfaceDetectorForward2
                    + posChange2 + upHeight * 1.5f + rightWidth * 2f + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2,
                    transform.position + thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f
                    + rightWidth * 2f + surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers)
                    || Physics.Linecast(transform.position + thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2
                    + upHeight * 1.5f + rightWidth * 2f + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2,
                    transform.position + thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f
                    + rightWidth * 2f + surfaceDetectorWidth2, out hit, collisionLayers))

                {
                    // Like the other lanes, a pass here records only the detector result.
                    r3FirstBackSurfaceDetectorsHit = true;
                }
                else
                {
                    // A miss clears both lane-three flags. The point field keeps its previous
                    // value.
                    r3FirstBackSurfaceDetectorsHit = false;
                    r3FirstBackHit = false;
                }

                // This switch-point probe sits at rightWidth*2.67 plus firstSwitchSurfaceWidth,
                // further out than the rightWidth*2 detector column above. It repeats the same A,
                // B and C spans. A, or C when it decides, writes switchHitPoint, the ledge top
                // that the slope test and grab point below read; B writes hit.
                if (Physics.Linecast(transform.position + posChange2 + upHeight * 2.2f + rightWidth * 2.67f
                    + firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2,
                    transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + rightWidth * 2.67f + firstSwitchSurfaceWidth
                    + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast(transform.position
                    + posChange2 + upHeight * 1.5f + rightWidth * 2.67f
                    + firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2,
                    transform.position + posChange2 + upHeight * 2.2f + rightWidth * 2.67f + firstSwitchSurfaceWidth
                    + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers)
                    || Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f + rightWidth * 2.67f + firstSwitchSurfaceWidth
                    + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2,
                    transform.position + posChange2 + upHeight * 0.8f + rightWidth * 2.67f + firstSwitchSurfaceWidth
                    + surfaceDetectorForward2, out switchHitPoint, collisionLayers))

                {

                    // Acos of the normal's y component gives the angle between the surface normal
                    // and world up in radians, and Rad2Deg converts it to degrees. The clamp keeps
                    // y inside Acos's domain, so float error such as y = 1.0000001 cannot produce
                    // NaN, which would fail the comparison. A flat top has y = 1 and an angle of
                    // 0. A normal with y = 0.866 gives about 30 degrees and passes only if
                    // ledgeAngleLimit is at least 30. An angle exactly equal to the limit passes.
                    if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1f, 1f)) * Mathf.Rad2Deg <= ledgeAngleLimit)
                    {
                        // The lane becomes switchable as soon as the slope passes. The wall search
                        // below only chooses where the point goes and never clears this flag.
                        r1FirstBackHit = true;


                        // Making sure the character doesn't switch to a wall instead of a surface

                        if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + firstSwitchSurfaceWidth
                            + surfaceDetectorForward2),
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + firstSwitchSurfaceWidth
                            + surfaceDetectorForward2), out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // This is the first of eight wall probes, tried in order until one
                            // hits a collider whose normal is at least 45 degrees from up, meaning
                            // normal.y is at most about 0.707. This probe ends at the switch
                            // column at the wallInFrontDetectorUpAmount2 offset and starts
                            // ledgeSwitchSurfaceLength/0.875, about 1.14 times that vector, before
                            // it. The point takes x and z from the wall contact and y from the
                            // ledge top minus 1.15*height2. It then moves out along the wall
                            // normal by length2/2.9, so 0.2 units when length2 is 0.58, and the
                            // normal's y share also shifts the height.
                            r1FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + firstSwitchSurfaceWidth
                            + surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + firstSwitchSurfaceWidth
                            + surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // Reached when the base probe missed or met a surface flatter than 45
                            // degrees. It casts the same span raised by ledgeSwitchHeight*0.375,
                            // and the point formula is unchanged, so the branches differ only in
                            // which contact hit holds.
                            r1FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + firstSwitchSurfaceWidth
                            + surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + firstSwitchSurfaceWidth
                            + surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // Same short span, raised by ledgeSwitchHeight*0.75. The first four
                            // probes climb in equal steps of 0.375, so a wall missed at one height
                            // can still be found at the next.
                            r1FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f
                            + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f
                            + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, out hit,
                            collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // The last short span, at ledgeSwitchHeight*1.125. Like the three
                            // before it, it ends exactly at the switch column and does not reach
                            // past it.
                            r1FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f
                            + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f
                            + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f,
                            out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // From this probe on the span changes. It starts
                            // ledgeSwitchSurfaceLength/1.75, about 0.57 times the vector, before
                            // the column and ends ledgeSwitchSurfaceLength/0.585, about 1.71
                            // times, past it, about 2.28 times the vector in total, at
                            // ledgeSwitchHeight*1.45. With a unit-length ledgeSwitchSurfaceLength
                            // the cast covers 0.57 before the column to 1.71 beyond it.
                            r1FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f
                            + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f
                            + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f,
                            out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // Long span at ledgeSwitchHeight*1.8. The steps between the upper four
                            // probes are 0.35, 0.3 and 0.305, which differ from the equal 0.375
                            // steps of the short spans.
                            r1FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f
                            + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f
                            + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2)
                            + ledgeSwitchHeight * 2.1f, out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // Long span at ledgeSwitchHeight*2.1. Every else-if casts into the
                            // same hit field, so a flat contact from an earlier probe is
                            // overwritten and does not affect the chosen point.
                            r1FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f
                            + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f
                            + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2)
                            + ledgeSwitchHeight * 2.405f, out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // This is the highest probe, at ledgeSwitchHeight*2.405. If it too
                            // misses or finds only a surface within 45 degrees of flat, the else
                            // builds the point from switchHitPoint alone. That point steps back
                            // 1.1*length2 against forward's x and z and sets y to the ledge top
                            // minus 1.15*height2 plus onLedgeHeight2/10. For example, forward
                            // (0,0,1), length2 0.5, top (2,3,4), height2 1 and onLedgeHeight2 0.5
                            // give (2, 1.9, 3.45).
                            r1FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else
                        {
                            // Generic ledge point:
                            r1FirstBackHitPoint = new Vector3(switchHitPoint.point.x
                                - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f,
                                switchHitPoint.point.z - transform.forward.z * length2)
                                + new Vector3(-transform.forward.x * length2 / 10f, onLedgeHeight2
                                / 10f, -transform.forward.z * length2 / 10f);
                        }
                    }
                    else
                    {
                        // A surface was found but is steeper than ledgeAngleLimit, so the lane is
                        // withdrawn. r1FirstBackHitPoint keeps whatever it held before.
                        r1FirstBackHit = false;
                    }
 
                }
                else
                {
                    // Nothing suitable was found at the switch column, so the lane is cleared
                    // whatever the detector test at the rightWidth*2 column decided.
                    r1FirstBackHit = false;
                }





                // Same switch-point probe as for r1, at secondSwitchSurfaceWidth. switchHitPoint
                // again holds the ledge top for the checks below.
                if (Physics.Linecast(transform.position + posChange2 + upHeight * 2.2f + rightWidth * 2.67f
                    + secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2,
                    transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + rightWidth * 2.67f + secondSwitchSurfaceWidth
                    + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast(transform.position + posChange2
                    + upHeight * 1.5f + rightWidth * 2.67f
                    + secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2,
                    transform.position + posChange2 + upHeight * 2.2f + rightWidth * 2.67f + secondSwitchSurfaceWidth
                    + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers)
                    || Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f + rightWidth * 2.67f + secondSwitchSurfaceWidth
                    + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2,
                    transform.position + posChange2 + upHeight * 0.8f + rightWidth * 2.67f + secondSwitchSurfaceWidth
                    + surfaceDetectorForward2, out switchHitPoint, collisionLayers))

                {

                    // Same slope test for lane two. switchHitPoint now holds this lane's surface
                    // and has replaced lane one's, which is why r1FirstBackHitPoint had to be
                    // built before this test ran.
                    if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1f, 1f)) * Mathf.Rad2Deg <= ledgeAngleLimit)
                    {
                        // As in lane one, passing the slope test alone makes r2FirstBackHit true.
                        // r2FirstBackSurfaceDetectorsHit is not consulted, so the two flags can
                        // disagree.
                        r2FirstBackHit = true;


                        // Making sure the character doesn't switch to a wall instead of a surface

                        if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + secondSwitchSurfaceWidth
                            + surfaceDetectorForward2),
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + secondSwitchSurfaceWidth
                            + surfaceDetectorForward2), out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // Base wall probe for lane two, over the short span ending at the
                            // rightWidth*2.67 + secondSwitchSurfaceWidth column. The point sits
                            // length2/2.9 out from the wall along its normal, at the ledge-top y
                            // minus 1.15*height2 plus the normal's y share.
                            r2FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + secondSwitchSurfaceWidth
                            + surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + secondSwitchSurfaceWidth
                            + surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // Tried only after the base probe failed. The 45-degree test on
                            // hit.normal.y rejects ledge tops and other near-flat surfaces these
                            // casts meet, so only a steep face can place the point.
                            r2FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + secondSwitchSurfaceWidth
                            + surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + secondSwitchSurfaceWidth
                            + surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // If ledgeSwitchHeight is the zero vector, all four short probes cast
                            // the same segment. A miss at the first is then repeated three times
                            // before the long spans are tried.
                            r2FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + secondSwitchSurfaceWidth
                            + surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + secondSwitchSurfaceWidth
                            + surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // The 1.125 step is the last short span ending at the column rather
                            // than reaching past it.
                            r2FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f
                            + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f
                            + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f,
                            out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // This longer span reaches about 1.71 times ledgeSwitchSurfaceLength
                            // past the column, so at these heights a wall beyond the column can
                            // still supply the contact.
                            r2FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f
                            + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f
                            + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f,
                            out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // If length2 is zero, 2.9f/length2 is infinite in float arithmetic.
                            // The normal offset in these branches then drops to zero instead of
                            // throwing, and the fallback's backward step also becomes zero.
                            r2FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f
                            + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f
                            + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f,
                            out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // Reaching this probe means every lower probe for lane two either
                            // missed or hit a surface less than 45 degrees from flat.
                            r2FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f
                            + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f
                            + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2)
                            + ledgeSwitchHeight * 2.405f, out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // This is the top probe for lane two, and past it the fallback uses
                            // switchHitPoint alone. The fallback reads only forward's x and z, so
                            // a tilted transform shortens its backward step. For example, forward
                            // (0, 0.6, 0.8) with length2 1 steps back 0.88 instead of 1.1.
                            r2FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else
                        {
                            // Generic ledge point:
                            r2FirstBackHitPoint = new Vector3(switchHitPoint.point.x
                                - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f,
                                switchHitPoint.point.z - transform.forward.z * length2)
                                + new Vector3(-transform.forward.x * length2 / 10f, onLedgeHeight2
                                / 10f, -transform.forward.z * length2 / 10f);
                        }
                    }
                    else
                    {
                        // Too steep for ledgeAngleLimit, so lane two is withdrawn and its stored
                        // point is left as it was.
                        r2FirstBackHit = false;
                    }
                    
                }
                else
                {
                    // Lane two's switch column found no surface, so the lane is cleared regardless
                    // of r2FirstBackSurfaceDetectorsHit.
                    r2FirstBackHit = false;
                }









                // Same switch-point probe as for r1, at thirdSwitchSurfaceWidth. switchHitPoint
                // again holds the ledge top for the checks below.
                if (Physics.Linecast(transform.position + posChange2 + upHeight * 2.2f + rightWidth * 2.67f
                    + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2,
                    transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + rightWidth * 2.67f + thirdSwitchSurfaceWidth
                    + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast(transform.position + posChange2
                    + upHeight * 1.5f + rightWidth * 2.67f
                    + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2,
                    transform.position + posChange2 + upHeight * 2.2f + rightWidth * 2.67f + thirdSwitchSurfaceWidth
                    + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers)
                    || Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f + rightWidth * 2.67f + thirdSwitchSurfaceWidth
                    + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2,
                    transform.position + posChange2 + upHeight * 0.8f + rightWidth * 2.67f + thirdSwitchSurfaceWidth
                    + surfaceDetectorForward2, out switchHitPoint, collisionLayers))

                {

                    // Slope test for lane three, the last lane to use switchHitPoint in this
                    // method. After the call, that field holds whatever lane three's switch-point
                    // casts wrote.
                    if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1f, 1f)) * Mathf.Rad2Deg <= ledgeAngleLimit)
                    {
                        // The flag is set before the wall search, so the lane counts as a target
                        // even when no wall is found and the generic point is used.
                        r3FirstBackHit = true;


                        // Making sure the character doesn't switch to a wall instead of a surface

                        if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth
                            + surfaceDetectorForward2),
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + thirdSwitchSurfaceWidth
                            + surfaceDetectorForward2), out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // Base wall probe for lane three. A found wall supplies x and z from
                            // its contact, so it always takes precedence over the forward-based
                            // fallback.
                            r3FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth
                            + surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + thirdSwitchSurfaceWidth
                            + surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // Each failed probe costs one more linecast. A lane with no wall
                            // nearby runs all eight before the fallback, on top of the up to three
                            // casts of its switch-point test and three of its detector test.
                            r3FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth
                            + surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + thirdSwitchSurfaceWidth
                            + surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // The 0.75 step casts a span of the same length as the base probe,
                            // only raised, and it still ends at the switch column.
                            r3FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth
                            + surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + thirdSwitchSurfaceWidth
                            + surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // The last short span for lane three, at ledgeSwitchHeight*1.125. The
                            // next probes switch to the longer span that reaches past the column.
                            r3FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f
                            + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f
                            + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f,
                            out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // First long span for lane three, at ledgeSwitchHeight*1.45, running
                            // from about 0.57 times ledgeSwitchSurfaceLength before the column to
                            // about 1.71 times past it.
                            r3FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f
                            + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f
                            + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f,
                            out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // Long span at ledgeSwitchHeight*1.8. The wall test and the point
                            // formula are the same as at every other height.
                            r3FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f
                            + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f
                            + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f,
                            out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // Long span at ledgeSwitchHeight*2.1. hit again replaces any earlier
                            // non-wall contact from the lower probes.
                            r3FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else if (Physics.Linecast(transform.position + posChange2
                            + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f
                            + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f,
                            transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f
                            + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2)
                            + ledgeSwitchHeight * 2.405f, out hit, collisionLayers)
                            && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                        {
                            // This is the final wall probe. The else below builds the point from
                            // switchHitPoint and transform.forward only, so lane three still gets
                            // a point when no collider is near the column.
                            r3FirstBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z)
                                + hit.normal / (2.9f / length2);
                        }

                        else
                        {
                            // Generic ledge point:
                            r3FirstBackHitPoint = new Vector3(switchHitPoint.point.x
                                - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f,
                                switchHitPoint.point.z - transform.forward.z * length2)
                                + new Vector3(-transform.forward.x * length2 / 10f, onLedgeHeight2
                                / 10f, -transform.forward.z * length2 / 10f);
                        }
                        
                    }
                    else
                    {
                        // The surface at lane three's column is steeper than ledgeAngleLimit, so
                        // the lane is withdrawn and r3FirstBackHitPoint is left unchanged.
                        r3FirstBackHit = false;
                    }

                }
                else
                {
                    // No surface at lane three's switch column, so the lane is cleared and its old
                    // point is kept.
                    r3FirstBackHit = false;
                }
            }
        }
    }
}
