/*
 * Probes the geometry beside a grabbed character for three candidate grab columns and records, for
 * each one, whether a usable ledge exists and where the character should hang from it. Each column
 * casts lines against collisionLayers from transform.position plus sums of Vector3 offset fields.
 * A surface detector pass runs first. Then a ledge pass checks the slope of the surface it finds
 * and, when that slope is flat enough, runs a ladder of wall probes at rising heights to pick the
 * hang point. Results go only into fields shared with the rest of the partial class, and nothing
 * is returned.
 */
using UnityEngine;

public partial class LedgeClimbController : MonoBehaviour
{
    /// <summary>
    /// Each call writes per-column flags and points that callers read afterwards:
    /// rNMiddleSurfaceDetectorsHit, rNMiddleHit and rNMiddleHitPoint. A point is written only on
    /// the path where its rNMiddleHit is set true. When a column fails, just the flag is cleared
    /// and rNMiddleHitPoint keeps the position from an earlier call, so a reader must check the
    /// flag before trusting the point. Every cast here writes either hit or switchHitPoint, so
    /// after the call these two fields hold whatever the last evaluated cast of each kind produced.
    /// </summary>
    private void LedgeSwitchHitPointsMiddleRight()
    {
        // All three conditions must hold, so the probes run only while grabbedOn is set, no switch
        // is in progress and ledgeSwitchingDetectors allows switching. When the guard fails,
        // nothing is cast and no field is written, not even the false resets. Flags and points
        // from the last run that passed therefore stay in place until the guard passes again, and
        // a caller cannot tell stale results from fresh ones by the fields alone.
        if (switching == false && ledgeSwitchingDetectors.allowLedgeSwitching == true && grabbedOn == true)
        {
            // Because && binds tighter than ||, this reads (A && !B) || C. A runs from 2.2
            // upHeight plus surfaceDetectorHeight2 to 0.3 upHeight minus it. B runs from 1.5
            // upHeight plus underPlatformMaxSurfaceLevelHeight2 to A's start point. C runs from
            // that same 1.5 point to 0.8 upHeight. Short-circuiting decides which casts run: if A
            // hits and B is clear, the result is true and C is never cast; if A misses, B is
            // skipped and C decides; if A and B both hit, C decides. All three write hit.
            if (Physics.Linecast(transform.position + (firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2 + surfaceDetectorHeight2), transform.position + (firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 0.3f) - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2), out hit, collisionLayers) == true &&
            Physics.Linecast(transform.position + (firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2), transform.position + (firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2 + surfaceDetectorHeight2), out hit, collisionLayers) == false ||
            Physics.Linecast(transform.position + (firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2), transform.position + (firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2), out hit, collisionLayers) == true)
            { r1MiddleSurfaceDetectorsHit = true; }
            else { r1MiddleSurfaceDetectorsHit = false; r1MiddleHit = false; }

            // Second detector column. Its casts are identical except that
            // secondSurfaceDetectorWidth2 replaces firstSurfaceDetectorWidth2, and every other
            // term, including rightWidth * 2f and surfaceDetectorWidth2, is shared. On failure it
            // also clears r2MiddleHit. However, the second ledge probe further down writes
            // r2MiddleHit on every one of its paths once the guard holds, so only
            // r2MiddleSurfaceDetectorsHit carries this check's result out of the method.
            if (Physics.Linecast(transform.position + (secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2 + surfaceDetectorHeight2), transform.position + (secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 0.3f) - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2), out hit, collisionLayers) == true &&
            Physics.Linecast(transform.position + (secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2), transform.position + (secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2 + surfaceDetectorHeight2), out hit, collisionLayers) == false ||
            Physics.Linecast(transform.position + (secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2), transform.position + (secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2), out hit, collisionLayers) == true)
            { r2MiddleSurfaceDetectorsHit = true; }
            else { r2MiddleSurfaceDetectorsHit = false; r2MiddleHit = false; }

            // Third detector column, offset by thirdSurfaceDetectorWidth2. These detector columns
            // sit at rightWidth * 2f, while the ledge probes below use rightWidth * 2.67f plus the
            // switch-surface widths. A detector result and a ledge result with the same number are
            // therefore cast along different lines and need not agree. For instance,
            // r3MiddleSurfaceDetectorsHit can be true while r3MiddleHit is false because the ledge
            // probe's slope test failed, and the reverse is also possible.
            if (Physics.Linecast(transform.position + (thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2 + surfaceDetectorHeight2), transform.position + (thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + (upHeight * 0.3f) - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2), out hit, collisionLayers) == true &&
            Physics.Linecast(transform.position + (thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2), transform.position + (thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2 + surfaceDetectorHeight2), out hit, collisionLayers) == false ||
            Physics.Linecast(transform.position + (thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2), transform.position + (thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2f + surfaceDetectorWidth2), out hit, collisionLayers) == true)
            { r3MiddleSurfaceDetectorsHit = true; }
            else { r3MiddleSurfaceDetectorsHit = false; r3MiddleHit = false; }


            // Ledge probe for the first grab column, using the same (A && !B) || C grouping, A and
            // C writing switchHitPoint. The block below assigns r1MiddleHit again in this
            // same call, so the value set by the detector check above only lasts if this block is
            // never reached. It is always reached while the guard holds.
            if (Physics.Linecast(transform.position + (posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2), transform.position + (posChange2 + (upHeight * 0.3f) - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2), out switchHitPoint, collisionLayers) == true &&
            Physics.Linecast(transform.position + (posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2), transform.position + (posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2), out hit, collisionLayers) == false ||
            Physics.Linecast(transform.position + (posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2), transform.position + (posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2), out switchHitPoint, collisionLayers) == true)
            {
                // switchHitPoint comes from A when A hit and B was clear, and from C otherwise.
                // For a unit normal, normal.y is the cosine of its angle from world up, so Acos of
                // it in degrees is the surface tilt: normal.y = 1 gives 0°, normal.y = 0.866 gives
                // about 30°, and a vertical wall gives 90°. The Clamp keeps float error just past
                // ±1 out of Acos, which would otherwise return NaN and fail the test. With
                // ledgeAngleLimit at 40, for example, the 30° surface passes and the wall does
                // not.
                if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1, 1)) * Mathf.Rad2Deg <= ledgeAngleLimit)
                {
                    // The flag is set before the hang point is chosen, and every branch below
                    // writes r1MiddleHitPoint, so a true flag always comes with a point from this
                    // call. The wall probes run lowest first, and the first one that hits a
                    // surface tilted at least 45° from up wins. The first four span the base minus
                    // ledgeSwitchSurfaceLength / 1.75 to the base plus it, raised by
                    // ledgeSwitchHeight times 0, 0.375, 0.75 and 1.125. The upper four start at
                    // the base and end ledgeSwitchSurfaceLength / 0.585 away, about 1.71 times
                    // that length against 1.14 for the lower ones.
                    r1MiddleHit = true;

                    // LedgeSwitchRight
                    if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2)), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2)), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r1MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_0.375f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r1MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_0.75f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r1MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_1.125f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r1MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_1.45f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r1MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_1.8f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r1MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_2.1f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r1MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_2.405f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r1MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    else { r1MiddleHitPoint = new Vector3(switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3(-transform.forward.x * length2 / 10, onLedgeHeight2 / 10, -transform.forward.z * length2 / 10); }
                }
                else { r1MiddleHit = false; }
            }
            else { r1MiddleHit = false; }

            // Second grab column. This is the same ledge test and wall-probe chain as the first,
            // offset by secondSwitchSurfaceWidth, and its results go into r2MiddleHit and
            // r2MiddleHitPoint.
            if (Physics.Linecast(transform.position + (posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2), transform.position + (posChange2 + (upHeight * 0.3f) - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2), out switchHitPoint, collisionLayers) == true &&
            Physics.Linecast(transform.position + (posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2), transform.position + (posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2), out hit, collisionLayers) == false ||
            Physics.Linecast(transform.position + (posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2), transform.position + (posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2), out switchHitPoint, collisionLayers) == true)
            {
                // This is the same tilt rule as in the first column, applied to the switchHitPoint
                // that this column's own cast just wrote, so nothing from column one's ledge cast
                // reaches here. If A hits and B also hits but C misses, the whole condition is
                // false. The column then fails even though A found a surface, and only r2MiddleHit
                // is cleared.
                if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1, 1)) * Mathf.Rad2Deg <= ledgeAngleLimit)
                {
                    // Every wall-probe branch builds the same point. Its x and z come from the
                    // wall hit, and its y is the ledge surface lowered by height2 * 1.15. The
                    // point is then pushed along the wall normal by length2 / 3.8, since dividing
                    // by 3.8 / length2 equals multiplying by length2 / 3.8. Example: a ledge at y
                    // = 5 with height2 = 1 and length2 = 0.76 gives y = 3.85 and a push of 0.2 out
                    // along a vertical wall's normal. A normal with a y part also shifts the
                    // height by that part times the same factor.
                    r2MiddleHit = true;

                    // LedgeSwitchRight
                    if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2)), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2)), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r2MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_0.375f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r2MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_0.75f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r2MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_1.125f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r2MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_1.45f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r2MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_1.8f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r2MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_2.1f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r2MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_2.405f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r2MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    else { r2MiddleHitPoint = new Vector3(switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3(-transform.forward.x * length2 / 10, onLedgeHeight2 / 10, -transform.forward.z * length2 / 10); }
                }
                else { r2MiddleHit = false; }
            }
            else { r2MiddleHit = false; }

            // Third grab column, offset by thirdSwitchSurfaceWidth, writing r3MiddleHit and
            // r3MiddleHitPoint. It runs the same three-cast ledge test and the same eight-step
            // wall ladder as the two columns above. Because this column runs last, its casts leave
            // the final values in switchHitPoint and hit, and those are what other code reading
            // these fields after this method will see.
            if (Physics.Linecast(transform.position + (posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2), transform.position + (posChange2 + (upHeight * 0.3f) - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2), out switchHitPoint, collisionLayers) == true &&
            Physics.Linecast(transform.position + (posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2), transform.position + (posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2), out hit, collisionLayers) == false ||
            Physics.Linecast(transform.position + (posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2), transform.position + (posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 1.75f + rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2), out switchHitPoint, collisionLayers) == true)
            {
                // The angle here lies between 0 and 180 degrees, so a ledgeAngleLimit of 180 or
                // more lets every hit through and a negative limit rejects every hit. The ledge
                // test and the wall tests below apply the same angle formula with opposite
                // comparisons, <= the limit here and >= 45 for walls. With a limit of 45, a
                // surface at exactly 45° would therefore count both as ledge and as wall.
                if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1, 1)) * Mathf.Rad2Deg <= ledgeAngleLimit)
                {
                    // When none of the eight wall probes finds a steep enough surface, the final
                    // else places the point from the ledge hit alone. It steps back along
                    // transform.forward using only its x and z parts. The two vectors sum to a
                    // back-off of 1.1 * length2 and a height change of -1.15 * height2 +
                    // onLedgeHeight2 / 10. Example: forward (0, 0, 1), length2 = 0.5, height2 = 1
                    // and onLedgeHeight2 = 0.5 put the point 0.55 back in z and 1.1 below the
                    // ledge point. Because forward.y is dropped, a pitched transform steps back
                    // less than that.
                    r3MiddleHit = true;

                    // LedgeSwitchRight
                    if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2)), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2)), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r3MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_0.375f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r3MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_0.75f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r3MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_1.125f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r3MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_1.45f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r3MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_1.8f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r3MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_2.1f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r3MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    // LedgeSwitchRightAlternativeDetection_2.405f
                    else if (Physics.Linecast(transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f), transform.position + (posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f), out hit, collisionLayers) == true &&
                    Mathf.Acos(Mathf.Clamp(hit.normal.y, -1, 1)) * Mathf.Rad2Deg >= 45)
                    { r3MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + (hit.normal / (3.8f / length2)); }

                    else { r3MiddleHitPoint = new Vector3(switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3(-transform.forward.x * length2 / 10, onLedgeHeight2 / 10, -transform.forward.z * length2 / 10); }
                }
                else { r3MiddleHit = false; }
            }
            else { r3MiddleHit = false; }
        }
    }
}
