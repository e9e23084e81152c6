/*
 * Looks for a ledge the hanging character can switch to on its right and ahead, and records the
 * results in class fields instead of returning them. When the gate passes, it runs one detector
 * test for each of three lanes (r1, r2, r3) at rightWidth*2, then one ledge test per lane at
 * rightWidth*2.67, always in lane order. A ledge test finds a surface top into switchHitPoint,
 * checks its slope, then casts sideways at rising heights for a steep face and builds a hang point
 * from the first steep hit, or from a fixed backoff if none is found. hit and switchHitPoint are
 * members, not locals, and every cast writes to one of them, so after the call they hold what the
 * last such cast wrote. The outputs are six bool flags and three hang points.
 */
using UnityEngine;

public partial class LedgeClimbController : MonoBehaviour
{
    /// <summary>
    /// Runs only while hanging and not already switching, with switching allowed. If that gate
    /// fails, every r1–r3 flag and hit point keeps its value from the previous call. The method
    /// scans three lanes (r1, r2, r3) to the right and ahead for a ledge to move to.
    /// </summary>
    private void LedgeSwitchHitPointsFirstFrontRight()
    {
        // The flags are compared to true, so only a bool field counts here; the gate itself does
        // no null check on ledgeSwitchingDetectors.
        if (!switching && ledgeSwitchingDetectors.allowLedgeSwitching == true && grabbedOn == true)
        {
            // && binds tighter than ||, so this reads as (A && !B) || C. A is a tall downward cast
            // from upHeight*2.2 above the surface height to upHeight*0.3 below it. B is an upward
            // cast from upHeight*1.5 to the top of A, and it must be clear. C is a shorter
            // downward cast from upHeight*1.5 to upHeight*0.8, and it counts even if B is blocked.
            // The forward reach ledgeSwitchSurfaceLength / 0.875 is about 1.143 times the length,
            // so 1.0 reaches about 1.14.
            if (Physics.Linecast(transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 2.2f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2 + surfaceDetectorHeight2,
            transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 0.3f) - surfaceDetectorHeight2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2, out hit, collisionLayers) &&
            !Physics.Linecast(transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 1.5f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2,
            transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 2.2f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) ||
            Physics.Linecast(transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 1.5f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2,
            transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 0.8f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2, out hit, collisionLayers))
            {
                // This only records that something solid lies in lane 1's detector column, offset
                // by rightWidth*2 and firstSurfaceDetectorWidth2. The ledge itself is judged
                // further down at rightWidth*2.67.
                r1FirstForwardSurfaceDetectorsHit = true;
            }
            else
            {
                // A miss here also clears r1FirstForwardHit. The lane-1 ledge block below runs
                // afterwards and can set it true again in the same call, so this clear only holds
                // if that block also fails.
                r1FirstForwardSurfaceDetectorsHit = false;
                // The ledge block below probes a separate column at rightWidth*2.67 and never
                // reads r1FirstForwardSurfaceDetectorsHit, so the call can end with the detector
                // flag false and r1FirstForwardHit true.
                r1FirstForwardHit = false;
            }
            // Same (A && !B) || C test as lane 1, shifted sideways by secondSurfaceDetectorWidth2.
            if (Physics.Linecast(transform.position + secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 2.2f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2 + surfaceDetectorHeight2,
            transform.position + secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 0.3f) - surfaceDetectorHeight2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2, out hit, collisionLayers) &&
            !Physics.Linecast(transform.position + secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 1.5f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2,
            transform.position + secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 2.2f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) ||
            Physics.Linecast(transform.position + secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 1.5f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2,
            transform.position + secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 0.8f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2, out hit, collisionLayers))
            {
                // Only whether the three casts hit matters in this test. Each of them writes into
                // hit and later casts overwrite it, so no hit data from lane 2's detector column
                // is left after the call.
                r2FirstForwardSurfaceDetectorsHit = true;
            }
            else
            {
                // Clears r2FirstForwardHit for the same reason as lane 1; the lane-2 ledge block
                // later in this method can still set it again.
                r2FirstForwardSurfaceDetectorsHit = false;
                // As in lane 1, the detector flag and r2FirstForwardHit are decided by different
                // columns, so after the call r2FirstForwardSurfaceDetectorsHit can be false while
                // r2FirstForwardHit is true.
                r2FirstForwardHit = false;
            }
            // Same (A && !B) || C test as lane 1, shifted sideways by thirdSurfaceDetectorWidth2.
            if (Physics.Linecast(transform.position + thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 2.2f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2 + surfaceDetectorHeight2,
            transform.position + thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 0.3f) - surfaceDetectorHeight2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2, out hit, collisionLayers) &&
            !Physics.Linecast(transform.position + thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 1.5f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2,
            transform.position + thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 2.2f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) ||
            Physics.Linecast(transform.position + thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 1.5f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2,
            transform.position + thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 0.8f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2f) + surfaceDetectorWidth2, out hit, collisionLayers))
            {
                // Short-circuiting decides which casts run. If A misses, B is skipped and C alone
                // decides. If A hits and B is clear, C is skipped. Only when A hits and B is
                // blocked do all three casts run.
                r3FirstForwardSurfaceDetectorsHit = true;
            }
            else
            {
                // Clears r3FirstForwardHit; the lane-3 ledge block later in this method can still
                // set it again.
                r3FirstForwardSurfaceDetectorsHit = false;
                // Lane 3's detector test is the last one, so all three detector flags are final
                // before any ledge test starts. No ledge test reads them.
                r3FirstForwardHit = false;
            }
            // Ledge test for lane 1. It uses the same vertical casts as the detector test, but at
            // rightWidth*2.67 plus firstSwitchSurfaceWidth, and its downward and short casts write
            // into switchHitPoint instead of hit. switchHitPoint is the surface the later hang
            // height is measured from.
            if (Physics.Linecast(transform.position + posChange2 + (upHeight * 2.2f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2,
            transform.position + posChange2 + (upHeight * 0.3f) - surfaceDetectorHeight2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) &&
            !Physics.Linecast(transform.position + posChange2 + (upHeight * 1.5f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2,
            transform.position + posChange2 + (upHeight * 2.2f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) ||
            Physics.Linecast(transform.position + posChange2 + (upHeight * 1.5f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2,
            transform.position + posChange2 + (upHeight * 0.8f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers))
            {
                // Acos of normal.y in degrees is the angle between the surface and straight up:
                // normal.y 1 gives 0°, and 0.7071 gives 45°. The clamp keeps Acos from returning
                // NaN when float error pushes y slightly past ±1. Only surfaces no steeper than
                // ledgeAngleLimit count as a ledge top.
                if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1, 1)) * Mathf.Rad2Deg <= ledgeAngleLimit && !switching)
                {
                    // Set before the wall search because every branch of the chain below assigns
                    // r1FirstForwardHitPoint. So whenever this flag is true at the end of the
                    // call, the point was computed in this same call. A missing wall changes only
                    // how the point is built, not the flag.
                    r1FirstForwardHit = true;

                    // The wall casts below run horizontally outward to ledgeSwitchSurfaceLength /
                    // 0.875 at rising heights, and the first one that hits a surface 45° or
                    // steeper wins. That hit is treated as the wall face under the ledge, so its
                    // normal is used to hold the character off it.
                    if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2,
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2, out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // The hang point takes x and z from the wall hit and sits height2*1.15
                        // below the ledge top. Dividing the normal by 5.5 / length2 moves it out
                        // by length2 / 5.5; for example, length2 1.1 gives 0.2 off the wall. If
                        // length2 is 0, the divisor is infinite and the offset is zero.
                        r1FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 0.375f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 0.375f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // Reached only when the first cast at wallInFrontDetectorUpAmount2 missed
                        // or struck a surface less than 45° from up. This rung repeats that cast
                        // raised by ledgeSwitchHeight*0.375. Each rung reads hit from its own
                        // cast, because && checks the angle only after that cast has written hit.
                        r1FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 0.75f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 0.75f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // Third rung, at ledgeSwitchHeight*0.75. The first four rungs share one
                        // span, from the column itself out to ledgeSwitchSurfaceLength/0.875. For
                        // a length of 1 they cover 0 to about 1.14.
                        r1FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.125f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.125f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // Fourth and last rung of the near set, at ledgeSwitchHeight*1.125. The
                        // result's y never depends on which rung hit, since it always comes from
                        // switchHitPoint.point.y. Between rungs, only x, z and the push along the
                        // normal change.
                        r1FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 1.75f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.45f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.585f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.45f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // From this rung on, the span moves outward. It starts at
                        // ledgeSwitchSurfaceLength/1.75 and ends at /0.585, about 0.571 to 1.709
                        // times the length, so for a length of 1 it runs from about 0.57 to 1.71.
                        // The rung height is ledgeSwitchHeight*1.45.
                        r1FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 1.75f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.8f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.585f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.8f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // Rung at ledgeSwitchHeight*1.8. Worked example of the shared formula: a
                        // wall hit at (4, 2.3, 7) with normal (0, 0, -1), a ledge top at y 5,
                        // height2 1 and length2 1.1 give y 5 - 1.15 = 3.85 and a push of 1.1/5.5 =
                        // 0.2 along the normal, so the point is (4, 3.85, 6.8).
                        r1FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 1.75f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 2.1f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.585f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 2.1f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // Rung at ledgeSwitchHeight*2.1. The whole normal is added, so a normal
                        // with a y part also moves the point vertically. A 60° face with normal y
                        // 0.5 and length2 1.1 raises it by 0.5 * 0.2 = 0.1.
                        r1FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 1.75f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 2.405f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.585f) + (rightWidth * 2.67f) + firstSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 2.405f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // Last rung, at ledgeSwitchHeight*2.405, the highest of the eight. If it
                        // also misses or finds only a surface under 45°, the fallback below builds
                        // the point from switchHitPoint and transform.forward instead of a wall
                        // hit.
                        r1FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else
                    {
                        // Fallback when no steep wall was found. It backs off the surface hit
                        // against transform.forward in x and z by length2 plus length2/10 (1.1
                        // times length2, so 1.1 for length2 1). It then places the point
                        // height2*1.15 below the surface and adds onLedgeHeight2/10 back up. Only
                        // the x and z of forward are used, so a tilted forward shortens the
                        // backoff.
                        r1FirstForwardHitPoint = new Vector3(switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - (height2 * 1.15f), switchHitPoint.point.z - transform.forward.z * length2) + new Vector3(-transform.forward.x * length2 / 10f, onLedgeHeight2 / 10f, -transform.forward.z * length2 / 10f);
                    }
                }
                else
                {
                    // A surface was found but is too steep, or a switch started. The hit point is
                    // not cleared here, so callers must read r1FirstForwardHitPoint only while
                    // r1FirstForwardHit is true.
                    r1FirstForwardHit = false;
                }
            }
            else
            {
                // No surface in lane 1. r1FirstForwardHitPoint keeps its last value.
                r1FirstForwardHit = false;
            }
            // Lane 2 ledge test; identical to lane 1 but offset by secondSwitchSurfaceWidth.
            if (Physics.Linecast(transform.position + posChange2 + (upHeight * 2.2f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2,
            transform.position + posChange2 + (upHeight * 0.3f) - surfaceDetectorHeight2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) &&
            !Physics.Linecast(transform.position + posChange2 + (upHeight * 1.5f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2,
            transform.position + posChange2 + (upHeight * 2.2f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) ||
            Physics.Linecast(transform.position + posChange2 + (upHeight * 1.5f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2,
            transform.position + posChange2 + (upHeight * 0.8f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers))
            {
                // Same slope limit as lane 1: the angle of the normal from up must not exceed
                // ledgeAngleLimit.
                if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1, 1)) * Mathf.Rad2Deg <= ledgeAngleLimit && !switching)
                {
                    // switchHitPoint comes from A when A hits and B is clear, because C is then
                    // skipped. When B is blocked, C runs and its result replaces A's. If C then
                    // misses, the whole test fails and the outer else runs instead of this block.
                    r2FirstForwardHit = true;

                    // Same rising wall-cast sequence as lane 1; the first steep hit sets the
                    // lane-2 hang point.
                    if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2,
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2, out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // switchHitPoint still holds lane 2's surface top here. Lane 1's block
                        // finished before lane 2's outer test overwrote it, and nothing in the
                        // rung chain writes to switchHitPoint, only to hit.
                        r2FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 0.375f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 0.375f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // Both ends of every lane-2 rung include secondSwitchSurfaceWidth, so the
                        // wall search stays in the same sideways column as the lane-2 surface top.
                        r2FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 0.75f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 0.75f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // If a rung's cast hits a floor-like surface (normal y 1, so 0°), the
                        // angle test fails and the else-if moves one rung up. The search stops
                        // only at the first steep hit, not at the first cast that hits.
                        r2FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.125f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.125f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // Rungs are tried in rising order. A face that both a lower and a higher
                        // rung would reach is always placed from the lower rung's hit.
                        r2FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 1.75f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.45f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.585f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.45f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // First outer-span rung for lane 2, at ledgeSwitchHeight*1.45. It starts
                        // at ledgeSwitchSurfaceLength/1.75, so geometry nearer than about 0.57
                        // times that length lies behind the cast's start and is not hit by this
                        // rung or the three after it.
                        r2FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 1.75f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.8f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.585f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.8f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // Rung at ledgeSwitchHeight*1.8. The push off the wall is length2/5.5:
                        // length2 0.55 gives 0.1, and length2 2.2 gives 0.4.
                        r2FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 1.75f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 2.1f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.585f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 2.1f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // Rung at ledgeSwitchHeight*2.1. Every rung tried overwrites hit, so after
                        // a full miss hit describes the last rung's cast and not a wall.
                        r2FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 1.75f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 2.405f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.585f) + (rightWidth * 2.67f) + secondSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 2.405f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // Highest lane-2 rung. If it fails, the fallback runs. For example, a
                        // surface top at (2, 5, 3) with forward (0, 0, 1), length2 1, height2 1
                        // and onLedgeHeight2 0.5 gives x 2, y 5 - 1.15 + 0.05 = 3.9, and z 3 - 1 -
                        // 0.1 = 1.9.
                        r2FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else
                    {
                        // Lane 2 fallback backoff, identical to lane 1: 1.1 times length2 against
                        // forward, height2*1.15 down, onLedgeHeight2/10 up.
                        r2FirstForwardHitPoint = new Vector3(switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - (height2 * 1.15f), switchHitPoint.point.z - transform.forward.z * length2) + new Vector3(-transform.forward.x * length2 / 10f, onLedgeHeight2 / 10f, -transform.forward.z * length2 / 10f);
                    }
                }
                else
                {
                    // The stale r2FirstForwardHitPoint is kept; r2FirstForwardHit marks it
                    // invalid.
                    r2FirstForwardHit = false;
                }
            }
            else
            {
                // Reached when C missed and either A missed or B was blocked.
                // r2FirstForwardHitPoint keeps whatever an earlier call left in it.
                r2FirstForwardHit = false;
            }
            // Lane 3 ledge test; identical to lane 1 but offset by thirdSwitchSurfaceWidth.
            if (Physics.Linecast(transform.position + posChange2 + (upHeight * 2.2f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2,
            transform.position + posChange2 + (upHeight * 0.3f) - surfaceDetectorHeight2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) &&
            !Physics.Linecast(transform.position + posChange2 + (upHeight * 1.5f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2,
            transform.position + posChange2 + (upHeight * 2.2f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) ||
            Physics.Linecast(transform.position + posChange2 + (upHeight * 1.5f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2,
            transform.position + posChange2 + (upHeight * 0.8f) + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers))
            {
                // Same slope limit as lanes 1 and 2.
                if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1, 1)) * Mathf.Rad2Deg <= ledgeAngleLimit && !switching)
                {
                    // Set before the search for the same reason as lanes 1 and 2: every branch
                    // below assigns r3FirstForwardHitPoint. Lane 3's A cast always runs, and its C
                    // cast may follow, so after a gated call switchHitPoint describes lane 3's
                    // column, not lanes 1 or 2.
                    r3FirstForwardHit = true;

                    // Same rising wall-cast sequence; the first steep hit sets the lane-3 hang
                    // point.
                    if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2,
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2, out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // Lane 3's first rung, at wallInFrontDetectorUpAmount2 with no extra
                        // height. Like the other lanes, its near span reaches out to
                        // ledgeSwitchSurfaceLength/0.875.
                        r3FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 0.375f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 0.375f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // Raised by ledgeSwitchHeight*0.375. For a ledgeSwitchHeight of length
                        // 0.8, that is 0.3 above the first rung.
                        r3FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 0.75f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 0.75f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // At 0.75 the step is 0.6 for a length of 0.8, so the near rungs are
                        // spaced evenly, each 0.375 of ledgeSwitchHeight above the last.
                        r3FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.125f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.875f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.125f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // 1.125 is the last even step. The outer rungs that follow sit at 1.45,
                        // 1.8, 2.1 and 2.405, gaps of 0.325, 0.35, 0.3 and 0.305.
                        r3FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 1.75f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.45f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.585f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.45f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // First outer rung for lane 3. The hang point's x and z come from this
                        // cast's hit, which lies about 0.57 to 1.71 times ledgeSwitchSurfaceLength
                        // out, so it can sit beyond the near span's end.
                        r3FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 1.75f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.8f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.585f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 1.8f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // Rung at ledgeSwitchHeight*1.8. The 45° test includes its bound, so a
                        // face at 45° counts as a wall and one at 44° does not.
                        r3FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 1.75f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 2.1f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.585f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 2.1f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // Rung at ledgeSwitchHeight*2.1. Dividing by 5.5/length2 is the same as
                        // multiplying the normal by length2/5.5, so the push grows in step with
                        // length2: doubling length2 doubles the distance from the wall.
                        r3FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 1.75f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 2.405f),
                    transform.position + posChange2 + wallInFrontDetectorUpAmount2 + (ledgeSwitchSurfaceLength / 0.585f) + (rightWidth * 2.67f) + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + (ledgeSwitchHeight * 2.405f), out hit, collisionLayers) &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f)
                    {
                        // Highest rung for lane 3. When lane 3's slope check passes, this chain
                        // holds the last casts of the call, so hit ends with the value the last
                        // rung tried wrote.
                        r3FirstForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - (height2 * 1.15f), hit.point.z) + hit.normal / (5.5f / length2);
                    }
                    else
                    {
                        // Lane 3 fallback backoff, identical to the other lanes.
                        r3FirstForwardHitPoint = new Vector3(switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - (height2 * 1.15f), switchHitPoint.point.z - transform.forward.z * length2) + new Vector3(-transform.forward.x * length2 / 10f, onLedgeHeight2 / 10f, -transform.forward.z * length2 / 10f);
                    }
                }
                else
                {
                    // The stale r3FirstForwardHitPoint is kept; r3FirstForwardHit marks it
                    // invalid.
                    r3FirstForwardHit = false;
                }
            }
            else
            {
                // No acceptable surface in lane 3, and r3FirstForwardHitPoint keeps its previous
                // value. This is the last assignment on the gated path, so if the gate fails on a
                // later call, all six flags stay as this call left them.
                r3FirstForwardHit = false;
            }
        }
    }
}
