/*
 * Samples the level with Unity linecasts, while a ledge is grabbed and no switch is running, to
 * decide whether there is a usable ledge top at three offset spots and where the character would
 * hang at each. Three detector columns, each shifted by its own SurfaceDetectorWidth2 vector, set
 * the l1–l3 MiddleSurfaceDetectorsHit flags. Three grab-spot columns, each shifted by its own
 * SwitchSurfaceWidth vector, look for a ledge top and refuse it when its tilt exceeds
 * ledgeAngleLimit. For an accepted top, a ladder of eight casts looks for a wall of at least 45
 * degrees, and l1–l3 MiddleHitPoint is placed from that wall. Every cast writes the shared field
 * hit or switchHitPoint, so each result is read before the next cast into the same field, and
 * nothing is returned: flags and points stay in fields for other code to read.
 */
using UnityEngine;

public partial class LedgeClimbController : MonoBehaviour
{
    /// <summary>
    /// Writes only fields: the six l1–l3 flags, the three hit points and the scratch fields hit and
    /// switchHitPoint. It returns nothing, so callers read those fields after it runs.
    /// </summary>
    private void LedgeSwitchHitPointsMiddleLeft()
    {
        // When any of the three conditions fails, the whole body is skipped and no linecast is
        // made. Every flag and hit point then keeps the value from the last call that passed this
        // guard, for instance the one made just before grabbedOn went false.
        if (!switching && ledgeSwitchingDetectors.allowLedgeSwitching && grabbedOn)
        {
            // C# binds && tighter than ||, so this reads (down-probe hits && no blocker above) ||
            // short-probe hits. The third linecast alone can set the flag, even when the long
            // down-probe missed. The down-probe spans from upHeight * 2.2 + surfaceDetectorHeight2
            // down to upHeight * 0.3 - surfaceDetectorHeight2. With upHeight = (0,1,0) and a zero
            // surfaceDetectorHeight2, that is y + 2.2 down to y + 0.3. Only the boolean result is
            // used here; the hit data written to hit is discarded.
            if (Physics.Linecast(transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2 + surfaceDetectorHeight2, transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast(transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2, out hit, collisionLayers))
            {
                // A hit raises only the detector flag. l1MiddleHit is not set here; that is left
                // to the l1 grab-spot probe further down.
                l1MiddleSurfaceDetectorsHit = true;
            }
            else
            {
                // Reached only when the short probe misses and the long down-probe either missed
                // or hit under a blocked headroom. With the values from the comment above and a
                // zero underPlatformMaxSurfaceLevelHeight2, a down-probe hit with something
                // between y + 1.5 and y + 2.2 and nothing between y + 1.5 and y + 0.8 lands here.
                l1MiddleSurfaceDetectorsHit = false;
                l1MiddleHit = false;
            }
            // Same three-cast test as the l1 column. The only term that differs is
            // secondSurfaceDetectorWidth2 in place of firstSurfaceDetectorWidth2, so moving one
            // column means changing just that vector. The columns do not depend on each other's
            // results.
            if (Physics.Linecast(transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2 + surfaceDetectorHeight2, transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast(transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2, out hit, collisionLayers))
            {
                l2MiddleSurfaceDetectorsHit = true;
            }
            else
            {
                // Cleared on the same miss cases as l1, together with l2MiddleHit.
                l2MiddleSurfaceDetectorsHit = false;
                l2MiddleHit = false;
            }
            // Third column, shifted by thirdSurfaceDetectorWidth2. Its casts also write hit, but
            // each later read of hit in this method follows a fresh cast into it, so nothing
            // carries over from these detector tests.
            if (Physics.Linecast(transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2 + surfaceDetectorHeight2, transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast(transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2f - surfaceDetectorWidth2, out hit, collisionLayers))
            {
                l3MiddleSurfaceDetectorsHit = true;
            }
            else
            {
                // Same miss cases as the l1 and l2 columns.
                l3MiddleSurfaceDetectorsHit = false;
                l3MiddleHit = false;
            }
            // Grab-spot probe for l1. It has the same three-linecast shape. The downward cast, or
            // the short cast when it decides, writes switchHitPoint, and that ledge top is what
            // the slope test and the hit point below read. The headroom cast writes hit, as it
            // only answers whether the space above is clear.
            if (Physics.Linecast(transform.position + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers))
            {
                // Because of the && / || binding, the headroom cast runs only when the downward
                // cast hit. The short cast runs only when the downward cast missed or the headroom
                // was blocked, and it then overwrites switchHitPoint. This line turns the ledge
                // normal into its tilt from world up in degrees: 57.2958 is 180 / π, and the clamp
                // keeps normal.y inside Acos's range. For normal.y = 0.5, Acos gives 1.0472 rad,
                // which times 57.2958 is 60°, so a ledgeAngleLimit of 45 refuses it.
                if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1f, 1f)) * 57.2958f <= ledgeAngleLimit)
                {
                    // Set before the wall search, so every branch of the ladder below keeps the
                    // flag true. The ladder only chooses where l1MiddleHitPoint goes.
                    l1MiddleHit = true;
                    // First rung of the wall ladder: a cast offset by
                    // wallInFrontDetectorUpAmount2, running from -ledgeSwitchSurfaceLength / 1.75
                    // to +ledgeSwitchSurfaceLength / 1.75 about the grab-spot column, so it ends
                    // where the downward probe stood. It counts only if the surface it hits is
                    // tilted 45° or more, that is normal.y at most about 0.707. A hit on flatter
                    // ground does not stop the chain; the next rung is tried.
                    if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2), transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2), out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        // The point takes x and z from the wall hit and y from the ledge top found
                        // above, lowered by height2 * 1.15. It is then pushed out along the wall
                        // normal by length2 / 3.8. For a wall normal (0,0,-1), wall hit x = 4 and
                        // z = 6, ledge top y = 3, height2 = 1 and length2 = 0.38, that gives (4,
                        // 1.85, 6) + (0, 0, -0.1) = (4, 1.85, 5.9). With length2 = 0 the divisor
                        // is infinite and the push is zero.
                        l1MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        // Second rung, raised by ledgeSwitchHeight * 0.375. The rungs form an
                        // else-if chain, so the lowest rung that hits a steep enough surface wins
                        // and the higher rungs are never cast.
                        l1MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        // Third rung, at ledgeSwitchHeight * 0.75. Each rung overwrites hit, so
                        // the point and normal used in the assignment always come from the rung
                        // that passed its own test.
                        l1MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        // Fourth rung, at 1.125. The first four rungs rise in equal steps of 0.375
                        // ledgeSwitchHeight and share the same span.
                        l1MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        // From this fifth rung on, the cast changes shape. It starts at the
                        // grab-spot column itself rather than at -ledgeSwitchSurfaceLength / 1.75,
                        // and it runs to +ledgeSwitchSurfaceLength / 0.585, about 1.71 times that
                        // vector. With a ledgeSwitchSurfaceLength of length 1.75, the lower rungs
                        // span -1 to +1, while these span 0 to about 2.99.
                        l1MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        // Sixth rung, at ledgeSwitchHeight * 1.8. The upper four rungs sit at
                        // 1.45, 1.8, 2.1 and 2.405, so their spacing is not even.
                        l1MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        // Seventh rung, at 2.1, with the same span as the fifth.
                        l1MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        // Last rung, at 2.405 ledgeSwitchHeight. If it also fails, the fallback
                        // below is used.
                        l1MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else
                    {
                        // No rung found a steep enough wall, so the point is placed from the ledge
                        // top alone. It is moved against transform.forward in x and z by length2
                        // plus a further length2 / 10, lowered by height2 * 1.15 and raised by
                        // onLedgeHeight2 / 10. For forward (0,0,1), ledge top (2,3,5), length2 =
                        // 1, height2 = 1 and onLedgeHeight2 = 0.5, the result is (2, 1.9, 3.9).
                        // forward.y is dropped without renormalising, so a pitched transform gives
                        // a shorter pullback.
                        l1MiddleHitPoint = new Vector3(switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3(-transform.forward.x * length2 / 10f, onLedgeHeight2 / 10f, -transform.forward.z * length2 / 10f);
                    }
                }
                else
                {
                    // The ledge top was found but is tilted past ledgeAngleLimit, so it is
                    // refused. l1MiddleHitPoint is not written and keeps its previous value, so
                    // readers must check l1MiddleHit first.
                    l1MiddleHit = false;
                }
            }
            else
            {
                // Neither the downward nor the short cast found a top. As with the slope refusal,
                // only the flag changes.
                l1MiddleHit = false;
            }
            // Grab-spot probe for l2, offset by secondSwitchSurfaceWidth. As with l1,
            // switchHitPoint holds the ledge top that the downward or the short cast found.
            if (Physics.Linecast(transform.position + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers))
            {
                // The l2 grab-spot column, like l1's, subtracts rightWidth * 2.67 and
                // secondSwitchSurfaceWidth and has no surfaceDetectorWidth2 term, while the
                // detector column subtracts rightWidth * 2. The detector and grab-spot results
                // therefore describe different spots. The slope test is the same as l1's.
                if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1f, 1f)) * 57.2958f <= ledgeAngleLimit)
                {
                    // Set before the wall ladder, as with l1.
                    l2MiddleHit = true;
                    // The bracket -(rightWidth * 2.67 + secondSwitchSurfaceWidth -
                    // surfaceDetectorForward2) expands to the same lateral and forward terms the
                    // l2 probe above uses. The ladder therefore searches at the spot whose ledge
                    // top was just accepted.
                    if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2), transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2), out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        // Same placement as for l1. For a wall with normal.y = 0 and length2 =
                        // 0.76, the push out along the normal is 0.2; with height2 = 2, the point
                        // sits 2.3 below the ledge top.
                        l2MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l2MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l2MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l2MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        // As for l1, the upper rungs start at the column and run to
                        // +ledgeSwitchSurfaceLength / 0.585.
                        l2MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l2MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l2MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l2MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else
                    {
                        // Fallback for l2, the same as l1's: a total pullback of 1.1 * length2
                        // against forward, so length2 = 0.5 moves the point 0.55 in x and z.
                        l2MiddleHitPoint = new Vector3(switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3(-transform.forward.x * length2 / 10f, onLedgeHeight2 / 10f, -transform.forward.z * length2 / 10f);
                    }
                }
                else
                {
                    // Too tilted: l2MiddleHitPoint keeps its old value.
                    l2MiddleHit = false;
                }
            }
            else
            {
                // No ledge top at the l2 column.
                l2MiddleHit = false;
            }
            // Grab-spot probe for l3, offset by thirdSwitchSurfaceWidth. switchHitPoint is set
            // the same way as for l1 and l2.
            if (Physics.Linecast(transform.position + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers))
            {
                // A normal.y of 1 gives 0°, a flat top. A normal.y of 0 gives 90°, a vertical
                // face, which any limit under 90 refuses.
                if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1f, 1f)) * 57.2958f <= ledgeAngleLimit)
                {
                    // Set before the ladder, as for l1 and l2.
                    l3MiddleHit = true;
                    // Wall search for l3. It uses the same ladder as l1 and l2.
                    if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2), transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2), out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        // Placed as for l1: x and z from the wall, y from the l3 ledge top.
                        l3MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l3MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l3MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l3MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        // From the fifth rung onward, the span is wider and starts at the column,
                        // as for l1.
                        l3MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l3MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l3MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l3MiddleHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (3.8f / length2);
                    }
                    else
                    {
                        // Fallback as for l1 and l2. With forward (1,0,0) and length2 = 2, the
                        // point moves 2.2 in -x.
                        l3MiddleHitPoint = new Vector3(switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3(-transform.forward.x * length2 / 10f, onLedgeHeight2 / 10f, -transform.forward.z * length2 / 10f);
                    }
                }
                else
                {
                    // Too tilted: the flag goes false and l3MiddleHitPoint is untouched.
                    l3MiddleHit = false;
                }
            }
            else
            {
                // No ledge top at the l3 column. After this the method ends, with hit and
                // switchHitPoint holding the last cast that wrote each of them.
                l3MiddleHit = false;
            }
        }
    }
}
