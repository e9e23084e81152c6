/*
 * Finds up to three ledge spots in columns shifted against rightWidth from the character, and
 * works out a target position beside each, using Physics.Linecast from transform.position plus
 * posChange2. The work runs only while grabbedOn is set, switching is clear and
 * ledgeSwitchingDetectors.allowLedgeSwitching is true. For each slot, l1 to l3, it first sets a
 * surface-detector flag from a column two rightWidth out. Then a switch probe 2.67 rightWidth out
 * sets that slot's FirstBackHit flag and, on success, its FirstBackHitPoint. Every cast writes the
 * shared hit and switchHitPoint fields, so their contents belong to the last cast that ran.
 */
using UnityEngine;
using DG.Tweening;

public partial class LedgeClimbController : MonoBehaviour {
	/// <summary>
	/// The results are nine fields: l1, l2 and l3 FirstBackSurfaceDetectorsHit, FirstBackHit and
	/// FirstBackHitPoint. The fields hit and switchHitPoint serve as scratch space that every cast
	/// overwrites. The three slots run in a fixed order, l1 then l2 then l3, and none of them reads
	/// another slot's results.
	/// </summary>
	private void LedgeSwitchHitPointsFirstBackLeft () {
		// When this guard fails, nothing is written or cleared. Every flag and point then keeps
		// the value from the last run that passed, so a true flag can outlive the state that
		// produced it.
		if (!switching && ledgeSwitchingDetectors.allowLedgeSwitching && grabbedOn) {
			// && binds tighter than ||, so this test reads (A && !B) || C. A casts from
			// upHeight*2.2 plus surfaceDetectorHeight2 down to upHeight*0.3 minus
			// surfaceDetectorHeight2. B runs from upHeight*1.5 plus
			// underPlatformMaxSurfaceLevelHeight2 to A's start point, and A counts only if B
			// misses. C casts from that same upper point down to upHeight*0.8 and passes on its
			// own, even when B hits. The column sits at -rightWidth*2 - surfaceDetectorWidth2 -
			// firstSurfaceDetectorWidth2 + surfaceDetectorForward2. Only the bool is used.
			if (Physics.Linecast (transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - rightWidth * 2f - surfaceDetectorWidth2 + surfaceDetectorHeight2, transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - rightWidth * 2f - surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast (transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - rightWidth * 2f - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - rightWidth * 2f - surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - rightWidth * 2f - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f - rightWidth * 2f - surfaceDetectorWidth2, out hit, collisionLayers))
				l1FirstBackSurfaceDetectorsHit = true;
			else {
				// Only the flags are reset on a miss. l1FirstBackHitPoint keeps its old value, so
				// readers must check the flag before using the point.
				l1FirstBackSurfaceDetectorsHit = false;
				l1FirstBackHit = false;
			}

			// This is the same three-cast test as for l1, except that secondSurfaceDetectorWidth2
			// replaces firstSurfaceDetectorWidth2. The column therefore moves by the difference
			// between those two offsets, while the upHeight factors and the rule of (A && !B) || C
			// stay the same.
			if (Physics.Linecast (transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - rightWidth * 2f - surfaceDetectorWidth2 + surfaceDetectorHeight2, transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - rightWidth * 2f - surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast (transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - rightWidth * 2f - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - rightWidth * 2f - surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - rightWidth * 2f - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f - rightWidth * 2f - surfaceDetectorWidth2, out hit, collisionLayers))
				l2FirstBackSurfaceDetectorsHit = true;
			else {
				// As for l1, a miss resets only the two l2 flags and leaves l2FirstBackHitPoint
				// untouched.
				l2FirstBackSurfaceDetectorsHit = false;
				l2FirstBackHit = false;
			}

			// This third column uses thirdSurfaceDetectorWidth2 and is otherwise identical to the
			// l1 and l2 tests. Its result lands in l3FirstBackSurfaceDetectorsHit.
			if (Physics.Linecast (transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - rightWidth * 2f - surfaceDetectorWidth2 + surfaceDetectorHeight2, transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - rightWidth * 2f - surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast (transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - rightWidth * 2f - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - rightWidth * 2f - surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - rightWidth * 2f - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f - rightWidth * 2f - surfaceDetectorWidth2, out hit, collisionLayers))
				l3FirstBackSurfaceDetectorsHit = true;
			else {
				// As for the other slots, a miss here leaves l3FirstBackHitPoint holding its
				// previous value.
				l3FirstBackSurfaceDetectorsHit = false;
				l3FirstBackHit = false;
			}


			// Switch probe for l1, moved 2.67 rightWidth plus firstSwitchSurfaceWidth toward the
			// back left, further out than the 2 rightWidth used by the surface detectors above. It
			// uses the same (down AND NOT up) OR short-down logic. switchHitPoint holds the ledge
			// top that the down cast found, and its point and normal feed everything below. When
			// the short-down cast decides the result, switchHitPoint is that cast's hit.
			if (Physics.Linecast (transform.position + posChange2 + upHeight * 2.2f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast (transform.position + posChange2 + upHeight * 1.5f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 2.2f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position + posChange2 + upHeight * 1.5f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 0.8f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers)) {
				// Acos of normal.y gives the surface tilt from straight up in radians, and 57.2958
				// (about 180/π) converts it to degrees. A flat top with y = 1 gives 0°, and y =
				// 0.5 gives 60°, which passes only when ledgeAngleLimit is 60 or more. Clamp keeps
				// float error outside [-1, 1] from turning Acos into NaN, which would fail the
				// comparison.
				if (Mathf.Acos (Mathf.Clamp (switchHitPoint.normal.y, -1f, 1f)) * 57.2958f <= ledgeAngleLimit) {
					// Every branch of the ladder below writes l1FirstBackHitPoint. A true flag
					// therefore always comes with a point from this call.
					l1FirstBackHit = true;
					// This is the first rung of a ladder of horizontal casts. It starts
					// ledgeSwitchSurfaceLength/0.875 (about 1.14 times) back and ends at the probe
					// column, at height wallInFrontDetectorUpAmount2. A rung counts only if its
					// hit face is 45° or steeper. A vertical wall, with normal.y = 0, gives 90°
					// and is taken. A normal.y of 0.9 gives about 25.8° and falls through to the
					// next rung.
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2), transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2), out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						// The x and z come from the wall hit, and y comes from the ledge top minus
						// height2*1.15. Dividing the normal by 2.9/length2 scales it by
						// length2/2.9. With a ledge top at y = 4, height2 = 1, length2 = 0.58 and
						// a wall normal (1,0,0) hit at (3,2,7), the result is (3.2, 2.85, 7). On a
						// tilted face, normal.y also lifts y slightly. A length2 of 0 gives a zero
						// offset.
						l1FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						// Each later rung runs only after every lower rung missed or hit a face
						// under 45°. These first rungs differ only in their lift of
						// ledgeSwitchHeight times 0.375, 0.75 and 1.125, and all of them share the
						// same span and result formula.
						l1FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						l1FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						// This is the last rung that uses the short span, which ends at the probe
						// column.
						l1FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						// From a lift of 1.45 upward, the span changes. It starts only
						// ledgeSwitchSurfaceLength/1.75 (about 0.57 times) back and runs
						// ledgeSwitchSurfaceLength/0.585 (about 1.71 times) past the column, so
						// the higher rungs can find a face beyond the probe.
						l1FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						l1FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						// This rung uses a lift of 2.1 with the long span.
						l1FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						// This is the highest rung, at ledgeSwitchHeight*2.405. If it also fails
						// the 45° test, the point falls back to the formula below.
						l1FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else {
						// With no wall face found, the point steps back from the ledge top along
						// the horizontal part of transform.forward, by length2 plus length2/10. It
						// then rises by onLedgeHeight2/10 from top minus height2*1.15. With
						// forward (0,0,1), top (2,3,5), length2 = 1, height2 = 1 and
						// onLedgeHeight2 = 0.5, the result is (2, 1.9, 3.9). forward.y is ignored.
						l1FirstBackHitPoint = new Vector3 (switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3 (-transform.forward.x * length2 / 10f, onLedgeHeight2 / 10f, -transform.forward.z * length2 / 10f);
					}
				} else
					l1FirstBackHit = false;
			} else
				l1FirstBackHit = false;


			// This l2 switch probe uses the same casts as l1 with secondSwitchSurfaceWidth and
			// refills switchHitPoint. From here on, the ledge top that l1 found is no longer
			// available.
			if (Physics.Linecast (transform.position + posChange2 + upHeight * 2.2f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast (transform.position + posChange2 + upHeight * 1.5f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 2.2f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position + posChange2 + upHeight * 1.5f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 0.8f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers)) {

				if (Mathf.Acos (Mathf.Clamp (switchHitPoint.normal.y, -1f, 1f)) * 57.2958f <= ledgeAngleLimit) {
					// l2FirstBackHit is set before any rung runs, and every branch below writes
					// l2FirstBackHitPoint.
					l2FirstBackHit = true;
					// The l2 ladder uses the same rung heights and spans as l1. It measures them
					// from the column at rightWidth*2.67 + secondSwitchSurfaceWidth -
					// surfaceDetectorForward2.
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2), transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2), out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						// The formula is the same as for l1. The y value again comes from this
						// slot's ledge top, not from the wall hit.
						l2FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						l2FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						l2FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						l2FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						l2FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						l2FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						l2FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						l2FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else {
						// This is the l2 fallback. It backs away from the l2 ledge top by 1.1
						// times length2 against forward and lifts by onLedgeHeight2/10, as worked
						// for l1.
						l2FirstBackHitPoint = new Vector3 (switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3 (-transform.forward.x * length2 / 10f, onLedgeHeight2 / 10f, -transform.forward.z * length2 / 10f);
					}
				} else
					l2FirstBackHit = false;
			} else
				l2FirstBackHit = false;



			// This is the last probe, using thirdSwitchSurfaceWidth. Whenever the guard passes,
			// its casts are the last to write switchHitPoint, so that field holds an l3 result
			// after this method returns.
			if (Physics.Linecast (transform.position + posChange2 + upHeight * 2.2f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast (transform.position + posChange2 + upHeight * 1.5f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 2.2f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position + posChange2 + upHeight * 1.5f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 0.8f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers)) {

				// The slope test uses ledgeAngleLimit in degrees, just as for the l1 and l2
				// probes. A steeper top leaves l3FirstBackHit false and the point unchanged.
				if (Mathf.Acos (Mathf.Clamp (switchHitPoint.normal.y, -1f, 1f)) * 57.2958f <= ledgeAngleLimit) {
					l3FirstBackHit = true;
					// The l3 ladder has the same eight rungs as the other slots. The first rung to
					// hit a face of 45° or more decides l3FirstBackHitPoint.
					if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2), transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2), out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						l3FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						l3FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						l3FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						l3FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						l3FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						l3FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						l3FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, out hit, collisionLayers) && Mathf.Acos (Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45f) {
						// This is the top rung for l3, and its result follows the same wall-offset
						// formula.
						l3FirstBackHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.9f / length2);
					} else {
						// This is the l3 fallback, used when no rung found a steep face. It is
						// computed from the l3 ledge top in the same way as for l1 and l2.
						l3FirstBackHitPoint = new Vector3 (switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3 (-transform.forward.x * length2 / 10f, onLedgeHeight2 / 10f, -transform.forward.z * length2 / 10f);
					}
				} else
					l3FirstBackHit = false;
			} else
				l3FirstBackHit = false;
		}
	}
}
