/*
 * Probes the level with line casts each frame to find ledge tops beside a character that is
 * hanging on, and turns each find into a target position. Update first rebuilds every detector
 * offset from the transform's current axes and the Inspector settings, then runs the probe methods
 * in a fixed order; the probes read those offsets, so they must be rebuilt first.
 * LedgeSwitchHitPointsSecondFrontLeft checks three columns to the left of the character. For each
 * column it confirms a surface at a nearer offset, finds a ledge top further out, tests the top's
 * slope, and then searches upward for a steep wall to place the result against. Results go to
 * public flag and point fields that other scripts read, while two private RaycastHit fields serve
 * as scratch space shared by every cast.
 */
using UnityEngine;

public partial class LedgeClimbController : MonoBehaviour
{
    // Settings, as a designer sets them in the Inspector.
    public LedgeSwitchingDetectors ledgeSwitchingDetectors = new LedgeSwitchingDetectors();
    /// <summary>
    /// Supplies underPlatformMaxSurfaceLevelHeight, which lifts the start of the headroom and short
    /// casts, and topOfLedgeSurfaceDetectorHeight, which becomes onLedgeHeight2.
    /// </summary>
    public ClimbingDetectors climbingDetectors = new ClimbingDetectors();
    /// <summary>
    /// Its upDistance, forwardDistance and sideDistance are summed along the transform's axes into
    /// posChange2, which moves every probe by the same amount.
    /// </summary>
    public OverallPositionOfDetectors overallPositionOfDetectors = new OverallPositionOfDetectors();
    /// <summary>
    /// Its length, height and width multiply nearly every offset, so a height of 2 doubles all
    /// vertical probe distances. A length of 0 would make the wall push-out divide 6.5 by zero.
    /// </summary>
    public OverallScaleOfDetectors overallScaleOfDetectors = new OverallScaleOfDetectors();
    /// <summary>
    /// The steepest slope, in degrees from flat, that the switch probes accept as a ledge top.
    /// </summary>
    public float ledgeAngleLimit = 45;
    /// <summary>
    /// A mask of -1 has every bit set, so by default the casts test all layers. Every linecast in
    /// this class passes this mask.
    /// </summary>
    public LayerMask collisionLayers = -1;

    // State that other scripts of the game read or set.
    public bool grabbedOn;
    /// <summary>
    /// While true, the switch probe leaves all of its flags and points exactly as they were.
    /// </summary>
    public bool switching;
    public bool getOn;
    public bool climbable;
    public bool climbPossible;
    public Vector3 playerPosXZ;
    /// <summary>
    /// Counts in seconds, because Update adds Time.deltaTime to it every frame.
    /// </summary>
    public float noCollisionTimer;

    // Results of the ledge-switch probes: l is left of the character, r is right, 1 to 3 the
    // columns from near to far.
    public bool l1MiddleHit, l2MiddleHit, l3MiddleHit, r1MiddleHit, r2MiddleHit, r3MiddleHit;
    public bool l1MiddleSurfaceDetectorsHit, l2MiddleSurfaceDetectorsHit, l3MiddleSurfaceDetectorsHit;
    public bool r1MiddleSurfaceDetectorsHit, r2MiddleSurfaceDetectorsHit, r3MiddleSurfaceDetectorsHit;
    public Vector3 l1MiddleHitPoint, l2MiddleHitPoint, l3MiddleHitPoint, r1MiddleHitPoint, r2MiddleHitPoint, r3MiddleHitPoint;
    public bool l1FirstBackHit, l2FirstBackHit, l3FirstBackHit, r1FirstBackHit, r2FirstBackHit, r3FirstBackHit;
    public bool l1FirstBackSurfaceDetectorsHit, l2FirstBackSurfaceDetectorsHit, l3FirstBackSurfaceDetectorsHit;
    public bool r1FirstBackSurfaceDetectorsHit, r2FirstBackSurfaceDetectorsHit, r3FirstBackSurfaceDetectorsHit;
    public Vector3 l1FirstBackHitPoint, l2FirstBackHitPoint, l3FirstBackHitPoint, r1FirstBackHitPoint, r2FirstBackHitPoint, r3FirstBackHitPoint;
    public bool l1SecondBackHit, l2SecondBackHit, l3SecondBackHit, r1SecondBackHit, r2SecondBackHit, r3SecondBackHit;
    public bool l1SecondBackSurfaceDetectorsHit, l2SecondBackSurfaceDetectorsHit, l3SecondBackSurfaceDetectorsHit;
    public bool r1SecondBackSurfaceDetectorsHit, r2SecondBackSurfaceDetectorsHit, r3SecondBackSurfaceDetectorsHit;
    public Vector3 l1SecondBackHitPoint, l2SecondBackHitPoint, l3SecondBackHitPoint, r1SecondBackHitPoint, r2SecondBackHitPoint, r3SecondBackHitPoint;
    public bool l1ThirdBackHit, l2ThirdBackHit, l3ThirdBackHit, r1ThirdBackHit, r2ThirdBackHit, r3ThirdBackHit;
    public bool l1ThirdBackSurfaceDetectorsHit, l2ThirdBackSurfaceDetectorsHit, l3ThirdBackSurfaceDetectorsHit;
    public bool r1ThirdBackSurfaceDetectorsHit, r2ThirdBackSurfaceDetectorsHit, r3ThirdBackSurfaceDetectorsHit;
    public bool r1FirstForwardHit, r2FirstForwardHit, r3FirstForwardHit;
    public bool r1FirstForwardSurfaceDetectorsHit, r2FirstForwardSurfaceDetectorsHit, r3FirstForwardSurfaceDetectorsHit;
    public Vector3 r1FirstForwardHitPoint, r2FirstForwardHitPoint, r3FirstForwardHitPoint;
    /// <summary>
    /// The l entries are written by LedgeSwitchHitPointsSecondFrontLeft. Each is true only when its
    /// column passes the gate, the ledge-top casts and the slope limit. While the method's outer
    /// guard is false, each keeps its previous value.
    /// </summary>
    public bool l1SecondForwardHit, l2SecondForwardHit, l3SecondForwardHit, r1SecondForwardHit, r2SecondForwardHit, r3SecondForwardHit;
    /// <summary>
    /// Written only on the paths that set the matching flag to true. When the flag turns false, the
    /// stored point keeps its old value, so a reader must check the flag first.
    /// </summary>
    public Vector3 l1SecondForwardHitPoint, l2SecondForwardHitPoint, l3SecondForwardHitPoint, r1SecondForwardHitPoint, r2SecondForwardHitPoint, r3SecondForwardHitPoint;

    /// <summary>
    /// Scratch result that the gate, headroom and wall casts overwrite in turn. Its contents mean
    /// something only right after the cast that wrote it.
    /// </summary>
    private RaycastHit hit;
    /// <summary>
    /// Holds the ledge top of the column being tested. The slope check reads it, and so does the y
    /// of the stored point. All three columns share this field, so each column overwrites the one
    /// before.
    /// </summary>
    private RaycastHit switchHitPoint;

    // Detector offsets, each its setting along the transform axis its name says, times the
    // overall scale on that axis.
    private float length2;
    private float height2;
    /// <summary>
    /// A scalar, unlike the vectors around it. Only its tenth is used, as the vertical lift in the
    /// no-wall fallback point.
    /// </summary>
    private float onLedgeHeight2;
    /// <summary>
    /// The probes use multiples of this from 0.3 up to 2.2, so each probe height follows both the
    /// scale and the transform's tilt.
    /// </summary>
    private Vector3 upHeight;
    /// <summary>
    /// Subtracting multiples of this, 2 for the gates and 2.67 for the candidates, moves the probes
    /// to the character's left.
    /// </summary>
    private Vector3 rightWidth;
    /// <summary>
    /// The only offset here that the overall scale does not multiply, so it moves the probes by
    /// fixed world distances.
    /// </summary>
    private Vector3 posChange2;
    private Vector3 surfaceDetectorForward2;
    private Vector3 surfaceDetectorHeight2;
    private Vector3 surfaceDetectorWidth2;
    /// <summary>
    /// These three widths place the gate probe of the first, second and third column respectively.
    /// </summary>
    private Vector3 firstSurfaceDetectorWidth2;
    private Vector3 secondSurfaceDetectorWidth2;
    private Vector3 thirdSurfaceDetectorWidth2;
    /// <summary>
    /// The detector width plus switchPointDetectorWidth, times the overall width. For example, 0.5
    /// + 0.2 with a width of 1 gives 0.7 units along the transform's right axis.
    /// </summary>
    private Vector3 firstSwitchSurfaceWidth;
    private Vector3 secondSwitchSurfaceWidth;
    private Vector3 thirdSwitchSurfaceWidth;
    /// <summary>
    /// Probes divide this rather than multiply it. Dividing by 0.585 reaches about 1.709 times as
    /// far, by 1.75 about 0.571 times, and by 0.875 about 1.143 times.
    /// </summary>
    private Vector3 ledgeSwitchSurfaceLength;
    /// <summary>
    /// Base height of the wall search. The eight wall casts rise from here in steps of
    /// ledgeSwitchHeight.
    /// </summary>
    private Vector3 wallInFrontDetectorUpAmount2;
    /// <summary>
    /// The wall casts add 0, 0.375, 0.75, 1.125, 1.45, 1.8, 2.1 and 2.405 times this to their base
    /// height.
    /// </summary>
    private Vector3 ledgeSwitchHeight;
    /// <summary>
    /// Raises the start of the headroom cast and of the short cast above upHeight * 1.5.
    /// </summary>
    private Vector3 underPlatformMaxSurfaceLevelHeight2;

    /// <summary>
    /// Each frame: places the detectors from the transform and the settings, lets the contact
    /// timer grow, then looks for ledges to switch to.
    /// </summary>
    private void Update()
    {
        // Rebuilt every frame from the current transform, so the probes turn and tilt with the
        // character. This must finish before the probe calls below, which read these fields.
        length2 = overallScaleOfDetectors.length;
        height2 = overallScaleOfDetectors.height;
        // Kept local because only the width vectors derived from it are read later.
        float width = overallScaleOfDetectors.width;
        upHeight = transform.up * height2;
        rightWidth = transform.right * width;
        // Sums the three position settings along the transform's axes without any overall scale.
        posChange2 = transform.up * overallPositionOfDetectors.upDistance + transform.forward * overallPositionOfDetectors.forwardDistance + transform.right * overallPositionOfDetectors.sideDistance;
        surfaceDetectorForward2 = transform.forward * ledgeSwitchingDetectors.surfaceDetectorForward * length2;
        surfaceDetectorHeight2 = transform.up * ledgeSwitchingDetectors.surfaceDetectorHeight * height2;
        surfaceDetectorWidth2 = transform.right * ledgeSwitchingDetectors.surfaceDetectorWidth * width;
        firstSurfaceDetectorWidth2 = transform.right * ledgeSwitchingDetectors.firstSurfaceDetectorWidth * width;
        secondSurfaceDetectorWidth2 = transform.right * ledgeSwitchingDetectors.secondSurfaceDetectorWidth * width;
        thirdSurfaceDetectorWidth2 = transform.right * ledgeSwitchingDetectors.thirdSurfaceDetectorWidth * width;
        // For example, a firstSurfaceDetectorWidth of 0.4 and a switchPointDetectorWidth of 0.1 at
        // a width of 2 put the first candidate 1.0 unit further along -right than rightWidth *
        // 2.67 alone.
        firstSwitchSurfaceWidth = transform.right * (ledgeSwitchingDetectors.firstSurfaceDetectorWidth + ledgeSwitchingDetectors.switchPointDetectorWidth) * width;
        secondSwitchSurfaceWidth = transform.right * (ledgeSwitchingDetectors.secondSurfaceDetectorWidth + ledgeSwitchingDetectors.switchPointDetectorWidth) * width;
        thirdSwitchSurfaceWidth = transform.right * (ledgeSwitchingDetectors.thirdSurfaceDetectorWidth + ledgeSwitchingDetectors.switchPointDetectorWidth) * width;
        ledgeSwitchSurfaceLength = transform.forward * ledgeSwitchingDetectors.surfaceDetectorLength * length2;
        wallInFrontDetectorUpAmount2 = transform.up * ledgeSwitchingDetectors.wallInFrontDetectorUpAmount * height2;
        ledgeSwitchHeight = transform.up * ledgeSwitchingDetectors.wallInFrontDetectorHeight * height2;
        underPlatformMaxSurfaceLevelHeight2 = transform.up * climbingDetectors.underPlatformMaxSurfaceLevelHeight * height2;
        // Stored as a length rather than a vector, because the fallback point adds it to world y
        // directly.
        onLedgeHeight2 = climbingDetectors.topOfLedgeSurfaceDetectorHeight * height2;

        // The contact callbacks reset this, so it only grows while nothing is touching.
        noCollisionTimer += Time.deltaTime;

        // Runs the probes in a fixed order, each writing its own result fields. hit and
        // switchHitPoint are shared scratch, so no probe can rely on values that an earlier probe
        // left in them.
        LedgeSwitchHitPointsSecondFrontLeft();
        LedgeSwitchHitPointsMiddleLeft();
        LedgeSwitchHitPointsFirstBackLeft();
        LedgeSwitchHitPointsSecondBackLeft();
        LedgeSwitchHitPointsThirdBackLeft();
        LedgeSwitchHitPointsSecondFrontRight();
        LedgeSwitchHitPointsFirstFrontRight();
        LedgeSwitchHitPointsMiddleRight();
        LedgeSwitchHitPointsFirstBackRight();
        LedgeSwitchHitPointsSecondBackRight();
        LedgeSwitchHitPointsThirdBackRight();
    }

    /// <summary>
    /// Checks three columns to the left of a hanging character, from near to far as the detector
    /// widths grow, and writes l1, l2 and l3 SecondForwardHit with their points. Each column is
    /// tested independently, so any mix of the three can be true. For a passing column the point is
    /// taken from the first steep wall the search meets, with y set below the ledge top; if no wall
    /// is met, the point is stepped back from the ledge top instead.
    /// </summary>
    private void LedgeSwitchHitPointsSecondFrontLeft()
    {
        // Only while hanging on, not already switching, and with switching allowed. When this
        // guard is false, nothing is written. Inside, each gate reads as (downward cast hits AND
        // headroom cast is clear) OR short cast hits, since && binds tighter than ||.
        if (!switching && ledgeSwitchingDetectors.allowLedgeSwitching && grabbedOn)
        {
            // Each candidate has its own gate. This one, for the first, probes a point shifted by
            // rightWidth * 2 and the two detector widths, while the candidate itself is re-probed
            // at rightWidth * 2.67 plus firstSwitchSurfaceWidth. The second and third candidates
            // are gated the same way at their own detector widths.
            if (Physics.Linecast(transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast(transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers))
            {
                // Same three-cast pattern as the gate, moved out by rightWidth * 2.67 +
                // firstSwitchSurfaceWidth. The downward cast, or the short cast when it decides,
                // writes switchHitPoint. The headroom cast writes hit, so its answer is only yes or
                // no and never replaces the ledge top found.
                if (Physics.Linecast(transform.position + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers))
                {
                    // The angle between the ledge top's normal and world up, in degrees. For
                    // example, normal.y = 0.866 gives acos 0.5236 rad, or 30°, which passes a
                    // limit of 45. The clamp keeps float noise just above 1 from making Acos
                    // return NaN, since a NaN angle would fail this comparison.
                    if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1f, 1f)) * 57.2958f <= ledgeAngleLimit)
                    {
                        // The flag is set before the point is chosen, but each branch of the chain
                        // below writes a point, so a true flag always comes with a fresh point.
                        l1SecondForwardHit = true;
                        // A horizontal cast forward from about 0.571 to about 1.709 times the
                        // scaled surface length, in the candidate's column and at the wall base
                        // height. A hit counts only if its surface is 45° or steeper, so a flat
                        // top falls through to the next, higher cast.
                        if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2), transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2), out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                        {
                            // x and z come from the wall, y sits 1.15 × height2 below the ledge
                            // top, and the whole point is pushed out along the wall normal by
                            // length2 / 6.5. For example, wall hit (2, 1.2, 7), normal (0, 0, -1),
                            // top y 3, and height2 and length2 both 1 give (2, 1.85, 6.846).
                            l1SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                        }
                        else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                        {
                            // Same cast raised by 0.375 × ledgeSwitchHeight. The chain stops at
                            // the lowest steep wall it meets.
                            l1SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                        }
                        else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                        {
                            // Raised by 0.75 × ledgeSwitchHeight.
                            l1SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                        }
                        else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                        {
                            // Raised by 1.125 × ledgeSwitchHeight, the last cast that starts at
                            // the 0.571 reach.
                            l1SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                        }
                        else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                        {
                            // From here the casts start further out, at about 1.143 times the
                            // scaled surface length, while still ending at 1.709.
                            l1SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                        }
                        else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                        {
                            // Raised by 1.8 × ledgeSwitchHeight.
                            l1SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                        }
                        else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                        {
                            // Raised by 2.1 × ledgeSwitchHeight.
                            l1SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                        }
                        else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                        {
                            // Raised by 2.405 × ledgeSwitchHeight, the highest wall cast.
                            l1SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                        }
                        else
                        {
                            // With no steep wall found, the point steps back from the ledge top by
                            // 1.1 × length2 along forward's x and z, and sits 1.15 × height2 below
                            // the top plus a tenth of onLedgeHeight2. For example, top (5, 3, 10),
                            // forward (0, 0, 1), length2 1, height2 1 and onLedgeHeight2 0.5 give
                            // (5, 1.9, 8.9).
                            l1SecondForwardHitPoint = new Vector3(switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3(-transform.forward.x * length2 / 10f, onLedgeHeight2 / 10f, -transform.forward.z * length2 / 10f);
                        }
                    }
                    else
                    {
                        // The ledge top is too steep. l1SecondForwardHitPoint keeps its previous
                        // value.
                        l1SecondForwardHit = false;
                    }
                }
                else
                {
                    // No ledge top was found in the candidate column.
                    l1SecondForwardHit = false;
                }
            }
            else
            {
                // The gate column found no surface, so the candidate is not tested.
                l1SecondForwardHit = false;
            }
            // Second candidate, offset by secondSwitchSurfaceWidth instead of
            // firstSwitchSurfaceWidth, behind its own gate at secondSurfaceDetectorWidth2. It uses
            // the same precedence: (hit AND NOT clear) OR short hit.
            if ((Physics.Linecast(transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast(transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers)) && (Physics.Linecast(transform.position + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f+ ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers)))
            {
                // Same slope test as the first column, reading the switchHitPoint that this
                // column's casts just wrote.
                if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1f, 1f)) * 57.2958f <= ledgeAngleLimit)
                {
                    // The chain below mirrors the first column's, moved to
                    // secondSwitchSurfaceWidth.
                    l2SecondForwardHit = true;
                    // Lowest wall cast for the second column. Only a surface of 45° or steeper
                    // ends the search.
                    if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2), transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2), out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l2SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l2SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l2SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l2SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l2SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l2SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l2SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                    }
                    else if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                    {
                        l2SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                    }
                    else
                    {
                        // The no-wall fallback, with the same worked numbers as the first column.
                        l2SecondForwardHitPoint = new Vector3(switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3(-transform.forward.x * length2 / 10f, onLedgeHeight2 / 10f, -transform.forward.z * length2 / 10f);
                    }
                }
                else
                {
                    // The ledge top is too steep. The stored point keeps its old value.
                    l2SecondForwardHit = false;
                }
            }
            else
            {
                // The gate or the candidate casts failed for the second column.
                l2SecondForwardHit = false;
            }
            // Third and widest column, combining the gate and candidate in one condition like the
            // second. Its wall search uses early returns instead of an else-if chain, but the
            // order of tests and the result are the same.
            if ((Physics.Linecast(transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast(transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers)) && (Physics.Linecast(transform.position + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 0.585f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers)))
            {
                // Same slope test, measured against ledgeAngleLimit.
                if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1f, 1f)) * 57.2958f <= ledgeAngleLimit)
                {
                    // Set before the search, and every path below writes l3SecondForwardHitPoint
                    // before returning.
                    l3SecondForwardHit = true;
                    // A hit here that is shallower than 45° falls past the inner if and on to the
                    // next height, just as the else-if chains do.
                    if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2), transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2), out hit, collisionLayers))
                    {
                        if (Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                        {
                            // Same placement as the other columns: wall x and z, y 1.15 × height2
                            // below the top, pushed length2 / 6.5 out along the normal.
                            l3SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                            // The return only ends the method, because this block comes last. Any
                            // code added after this block would be skipped on every path that
                            // returns.
                            return;
                        }
                    }
                    // Second height, 0.375 × ledgeSwitchHeight above the wall base.
                    if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, out hit, collisionLayers))
                    {
                        if (Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                        {
                            l3SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                            return;
                        }
                    }
                    // Third height, 0.75 × ledgeSwitchHeight.
                    if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, out hit, collisionLayers))
                    {
                        if (Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                        {
                            l3SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                            return;
                        }
                    }
                    // Fourth height, 1.125 × ledgeSwitchHeight, the last cast starting at the
                    // 0.571 reach.
                    if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, out hit, collisionLayers))
                    {
                        if (Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                        {
                            l3SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                            return;
                        }
                    }
                    // From here the cast starts at the 1.143 reach, at 1.45 × ledgeSwitchHeight.
                    if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, out hit, collisionLayers))
                    {
                        if (Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                        {
                            l3SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                            return;
                        }
                    }
                    // 1.8 × ledgeSwitchHeight.
                    if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, out hit, collisionLayers))
                    {
                        if (Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                        {
                            l3SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                            return;
                        }
                    }
                    // 2.1 × ledgeSwitchHeight.
                    if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, out hit, collisionLayers))
                    {
                        if (Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                        {
                            l3SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                            return;
                        }
                    }
                    // 2.405 × ledgeSwitchHeight, the highest cast before the fallback.
                    if (Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, out hit, collisionLayers))
                    {
                        if (Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * 57.2958f >= 45f)
                        {
                            l3SecondForwardHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
                            return;
                        }
                    }
                    // Reached only when no height found a steep wall. It steps back 1.1 × length2
                    // from the ledge top and lifts by a tenth of onLedgeHeight2.
                    l3SecondForwardHitPoint = new Vector3(switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3(-transform.forward.x * length2 / 10f, onLedgeHeight2 / 10f, -transform.forward.z * length2 / 10f);
                    return;
                }
                // The ledge top is steeper than ledgeAngleLimit, so the flag is cleared and the
                // point kept.
                l3SecondForwardHit = false;
                return;
            }
            // The gate or the candidate casts found nothing for the third column.
            l3SecondForwardHit = false;
        }
    }
}
