/*
 * Probes for ledges at three candidate spots beside a character that is hanging on a ledge, and
 * records for each spot whether a ledge can be grabbed there and where the character would hang.
 * Three detector casts first set the rNSecondBackSurfaceDetectorsHit flags. Three surface casts
 * then find a ledge top in switchHitPoint and test its slope against ledgeAngleLimit. For each
 * ledge that passes, up to eight wall casts place rNSecondBackHitPoint, with a fallback point set
 * back from the ledge top. The shared fields hit and switchHitPoint are overwritten by each cast,
 * so each result must be used inside its own block before the next cast runs.
 */
using UnityEngine;

#pragma warning disable 649

public partial class LedgeClimbController : MonoBehaviour
{
	/// <summary>
	/// Returns nothing; callers read the results afterwards from fields. The method writes only the
	/// nine r1/r2/r3 SecondBack fields (SurfaceDetectorsHit, Hit, HitPoint) plus hit and
	/// switchHitPoint.
	/// </summary>
	void LedgeSwitchHitPointsSecondBackRight ()
	{
		// When any of the three guards fails, nothing is written. Every flag and point then keeps
		// its value from an earlier call, so callers cannot treat them as fresh in that case.
		if (!switching && ledgeSwitchingDetectors.allowLedgeSwitching && grabbedOn) {
			
			// The condition parses as (A && !B) || C. A runs down from upHeight*2.2 plus
			// surfaceDetectorHeight2 to upHeight*0.3 minus it. B runs up from upHeight*1.5 plus
			// underPlatformMaxSurfaceLevelHeight2 to A's start. C runs down from that same point
			// to upHeight*0.8. Take upHeight (0,1,0), surfaceDetectorHeight2 (0,0.2,0) and
			// underPlatformMaxSurfaceLevelHeight2 (0,0.3,0): A spans y 2.4 to 0.1, B spans 1.8 to
			// 2.4 and C spans 1.8 to 0.8, all relative to transform.position.
			if (Physics.Linecast (transform.position + firstSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*2.2f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2+surfaceDetectorHeight2, transform.position + firstSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*.3f-surfaceDetectorHeight2- ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast (transform.position + firstSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*1.5f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2+underPlatformMaxSurfaceLevelHeight2, transform.position + firstSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*2.2f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2+surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position + firstSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*1.5f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2+underPlatformMaxSurfaceLevelHeight2, transform.position + firstSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*.8f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2, out hit, collisionLayers))
			{ //First check does a ray hit something, the second/third check does a ray not hit anything anymore e.g. this is for ledges that have corners or round edges to climb to
				// Because of short-circuiting, B runs only when A hits, and C runs whenever A
				// misses or B hits. The hit field ends up holding whichever cast ran last, and
				// this block never reads it.
				r1SecondBackSurfaceDetectorsHit = true;
			}else{
				// The passing branch leaves r1SecondBackHit untouched. Only the candidate 1
				// surface cast further down sets that flag true.
				r1SecondBackSurfaceDetectorsHit = false;
				r1SecondBackHit = false;
			}
			// Same three-cast test as the first detector, shifted sideways by
			// secondSurfaceDetectorWidth2 in place of firstSurfaceDetectorWidth2. Every other
			// offset, including rightWidth*2 and surfaceDetectorWidth2, is shared by all three
			// detectors.
			if (Physics.Linecast (transform.position + secondSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*2.2f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2+surfaceDetectorHeight2, transform.position + secondSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*.3f-surfaceDetectorHeight2- ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast (transform.position + secondSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*1.5f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2+underPlatformMaxSurfaceLevelHeight2, transform.position + secondSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*2.2f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2+surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position + secondSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*1.5f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2+underPlatformMaxSurfaceLevelHeight2, transform.position + secondSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*.8f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2, out hit, collisionLayers))
			{
				r2SecondBackSurfaceDetectorsHit = true;
			}else{
				// A failing detector clears both r2 flags in the same pattern as detector 1.
				r2SecondBackSurfaceDetectorsHit = false;
				r2SecondBackHit = false;
			}
			// thirdSurfaceDetectorWidth2 is the only term that differs here. If the detector
			// offsets are changed, the matching term must be edited in all six endpoints of this
			// condition, or the casts stop lining up.
			if (Physics.Linecast (transform.position + thirdSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*2.2f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2+surfaceDetectorHeight2, transform.position + thirdSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*.3f-surfaceDetectorHeight2- ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast (transform.position + thirdSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*1.5f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2+underPlatformMaxSurfaceLevelHeight2, transform.position + thirdSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*2.2f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2+surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position + thirdSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*1.5f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2+underPlatformMaxSurfaceLevelHeight2, transform.position + thirdSurfaceDetectorWidth2+surfaceDetectorForward2+posChange2+upHeight*.8f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2+surfaceDetectorWidth2, out hit, collisionLayers))
			{
				r3SecondBackSurfaceDetectorsHit = true;
			}else{
				r3SecondBackSurfaceDetectorsHit = false;
				r3SecondBackHit = false;
			}

			// Surface cast for candidate 1. It sits further right than the detectors
			// (rightWidth*2.67 plus firstSwitchSurfaceWidth) and has the same (A && !B) || C
			// grouping. switchHitPoint ends up holding the ledge top that the downward cast, or
			// the short cast, found, and its normal and point feed every position below.
			if (Physics.Linecast (transform.position + posChange2+upHeight*2.2f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+firstSwitchSurfaceWidth+surfaceDetectorForward2+surfaceDetectorHeight2, transform.position + posChange2+upHeight*.3f-surfaceDetectorHeight2- ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+firstSwitchSurfaceWidth+surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast (transform.position + posChange2+upHeight*1.5f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+firstSwitchSurfaceWidth+surfaceDetectorForward2+underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2+upHeight*2.2f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+firstSwitchSurfaceWidth+surfaceDetectorForward2+surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position + posChange2+upHeight*1.5f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+firstSwitchSurfaceWidth+surfaceDetectorForward2+underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2+upHeight*.8f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+firstSwitchSurfaceWidth+surfaceDetectorForward2, out switchHitPoint, collisionLayers)) { //Check for surfaces
				// Acos of the normal's y gives the surface's tilt from horizontal in degrees: y =
				// 1 gives 0, y ≈ 0.707 gives 45 and y = 0 gives 90. The clamp stops float error
				// just past ±1 from making Acos return NaN, which would fail the comparison. A
				// tilt above ledgeAngleLimit marks candidate 1 as not hit.
				if (Mathf.Acos (Mathf.Clamp (switchHitPoint.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg <= ledgeAngleLimit) {
					// The flag is set before the wall search, so the candidate counts as hit
					// whichever branch inside the loop places the point.
					r1SecondBackHit = true;
					// do/while(false) runs once. Each break skips the remaining wall casts and the
					// fallback at the end, so the first qualifying wall wins, tested from the
					// lowest cast upward.
					do {
					// Lowest wall cast, at wallInFrontDetectorUpAmount2 with no ledgeSwitchHeight
					// added. It runs along ledgeSwitchSurfaceLength from -1/0.875 to +1/1.75 of
					// it, about -1.14 to +0.57 for a unit length, through the candidate's sideways
					// offset.
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2), transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2), out hit, collisionLayers)) { //Check for walls to hang on
						// Only steep hits count as walls: a tilt of 45 degrees or more, meaning
						// normal.y at most about 0.707. A flatter hit does not stop the search;
						// control falls through to the next height.
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							// Hang point: x and z come from the wall hit, and y is set
							// 1.15*height2 below the ledge top rather than at the wall hit's
							// height. The point is then pushed out along the wall normal by
							// length2/2.6. For a vertical wall, a ledge top at y 5, height2 2 and
							// length2 0.52 give y 2.7 and a 0.2 push off the wall.
							r1SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					// The next three casts rise by ledgeSwitchHeight times 0.375, 0.75 and 1.125;
					// their reach along ledgeSwitchSurfaceLength stays the same.
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight*.375f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight*.375f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r1SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight*.75f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight*.75f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r1SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight*1.125f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight*1.125f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r1SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					// From this cast upward, the far end extends to
					// ledgeSwitchSurfaceLength/0.585, about 1.71 times its length instead of 0.57.
					// The four upper casts therefore reach further than the four lower ones.
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight*1.45f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / .585f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight*1.45f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r1SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight*1.8f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / .585f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight*1.8f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r1SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight*2.1f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / .585f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight*2.1f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r1SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					// Heights 1.8, 2.1 and 2.405 times ledgeSwitchHeight finish the eight-step
					// scan. If none of them finds a steep wall, control reaches the fallback
					// below.
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight*2.405f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / .585f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight*2.405f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r1SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					// The total horizontal offset is 1.1*length2 against transform.forward, and y
					// is the ledge top minus 1.15*height2 plus onLedgeHeight2/10. With the top at
					// (0,5,0), forward (0,0,1), length2 0.5, height2 2 and onLedgeHeight2 1, the
					// point is (0, 2.8, -0.55). Only forward's x and z are used, so pitch in the
					// transform does not change y.
					r1SecondBackHitPoint = new Vector3 (switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3 (-transform.forward.x * length2 / 10f, onLedgeHeight2 / 10f, -transform.forward.z * length2 / 10f); //If no wall exists point forward from the hit surface to a character position
					} while (false);
				} else {
					// Surface found but too steep: r1SecondBackHitPoint keeps its previous value,
					// so it is fresh only while r1SecondBackHit is true.
					r1SecondBackHit = false;
				}
			} else {
				// No surface passed the cast test. switchHitPoint may still have been overwritten
				// by A or C, but the next candidate recasts it before reading it.
				r1SecondBackHit = false;
			}
			// Candidate 2 repeats candidate 1 with secondSwitchSurfaceWidth. It writes into
			// switchHitPoint again, so the value from candidate 1 cannot be read after this point.
			if (Physics.Linecast (transform.position + posChange2+upHeight*2.2f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+secondSwitchSurfaceWidth+surfaceDetectorForward2+surfaceDetectorHeight2, transform.position + posChange2+upHeight*.3f-surfaceDetectorHeight2- ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+secondSwitchSurfaceWidth+surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast (transform.position + posChange2+upHeight*1.5f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+secondSwitchSurfaceWidth+surfaceDetectorForward2+underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2+upHeight*2.2f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+secondSwitchSurfaceWidth+surfaceDetectorForward2+surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position + posChange2+upHeight*1.5f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+secondSwitchSurfaceWidth+surfaceDetectorForward2+underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2+upHeight*.8f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+secondSwitchSurfaceWidth+surfaceDetectorForward2, out switchHitPoint, collisionLayers)) { //Check for surfaces
				// The normal comes from C whenever C ran (A missed, or A and B both hit);
				// otherwise it comes from A.
				if (Mathf.Acos (Mathf.Clamp (switchHitPoint.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg <= ledgeAngleLimit) {
					r2SecondBackHit = true;
					do {
					// These wall casts share every offset with candidate 1 except
					// secondSwitchSurfaceWidth. A change to the heights or reach must be made in
					// the eight casts of all three candidates.
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2), transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2), out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							// Writes only r2SecondBackHitPoint; the point from candidate 1 is not
							// touched.
							r2SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*.375f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*.375f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r2SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*.75f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*.75f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r2SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*1.125f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*1.125f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r2SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					// The upper four casts again use the longer 1/0.585 reach.
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*1.45f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / .585f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*1.45f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r2SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*1.8f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / .585f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*1.8f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r2SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*2.1f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / .585f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*2.1f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r2SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					// With length2 at 0, 2.6f/length2 is positive infinity and the normal divided
					// by it is zero, so the hang point sits on the wall hit with no push.
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*2.405f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / .585f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*2.405f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r2SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					// With length2 at 0, this fallback lands directly below the ledge top, at top
					// y minus 1.15*height2 plus onLedgeHeight2/10.
					r2SecondBackHitPoint = new Vector3 (switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3 (-transform.forward.x * length2 / 10f, onLedgeHeight2 / 10f, -transform.forward.z * length2 / 10f); //If no wall exists point forward from the hit surface to a character position
					} while (false);
				} else {
					// Too steep for ledgeAngleLimit; r2SecondBackHitPoint is left as it was.
					r2SecondBackHit = false;
				}
			} else {
				// Surface casts for candidate 2 failed, so r2SecondBackHit is false whatever its
				// detector reported.
				r2SecondBackHit = false;
			}
			// thirdSwitchSurfaceWidth is the only sideways term that differs. In all three
			// candidates, the surface and wall casts add rightWidth*2.67 where the detectors add
			// rightWidth*2, so before the width terms the candidates sit 0.67*rightWidth further
			// out than the detectors.
			if (Physics.Linecast (transform.position + posChange2+upHeight*2.2f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+thirdSwitchSurfaceWidth+surfaceDetectorForward2+surfaceDetectorHeight2, transform.position + posChange2+upHeight*.3f-surfaceDetectorHeight2- ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+thirdSwitchSurfaceWidth+surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast (transform.position + posChange2+upHeight*1.5f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+thirdSwitchSurfaceWidth+surfaceDetectorForward2+underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2+upHeight*2.2f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+thirdSwitchSurfaceWidth+surfaceDetectorForward2+surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position + posChange2+upHeight*1.5f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+thirdSwitchSurfaceWidth+surfaceDetectorForward2+underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2+upHeight*.8f-ledgeSwitchSurfaceLength/1.75f+rightWidth*2.67f+thirdSwitchSurfaceWidth+surfaceDetectorForward2, out switchHitPoint, collisionLayers)) { //Check for surfaces
				if (Mathf.Acos (Mathf.Clamp (switchHitPoint.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg <= ledgeAngleLimit) {
					// Once this block finishes, every rNSecondBackHit flag has been assigned
					// during this call, and each rNSecondBackHitPoint is fresh exactly when its
					// flag is true.
					r3SecondBackHit = true;
					do {
					// The lowest of the eight wall casts for candidate 3, at the same heights and
					// reach as the other candidates.
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2), transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2), out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r3SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*.375f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*.375f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r3SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*.75f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*.75f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r3SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*1.125f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*1.125f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r3SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*1.45f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / .585f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*1.45f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r3SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*1.8f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / .585f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*1.8f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r3SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*2.1f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / .585f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*2.1f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r3SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					// Highest wall cast. Its start still uses the 1/0.875 offset shared by all
					// eight casts; only the far end and the height change between them.
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / .875f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*2.405f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / .585f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2)+ledgeSwitchHeight*2.405f, out hit, collisionLayers)) { //Check for walls to hang on
						if (Mathf.Acos (Mathf.Clamp (hit.normal.y, -1.0f, 1.0f)) * Mathf.Rad2Deg >= 45.0f) {
							r3SecondBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
							break;
						}
					}
					// Reached only when no cast above broke out, meaning no surface tilted 45
					// degrees or more was found at any height.
					r3SecondBackHitPoint = new Vector3 (switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3 (-transform.forward.x * length2 / 10f, onLedgeHeight2 / 10f, -transform.forward.z * length2 / 10f); //If no wall exists point forward from the hit surface to a character position
					} while (false);
				} else {
					// Too steep; r3SecondBackHitPoint keeps its previous value.
					r3SecondBackHit = false;
				}
			} else {
				// Surface casts for candidate 3 failed, so r3SecondBackHit is false.
				r3SecondBackHit = false;
			}
		}
	}
}
