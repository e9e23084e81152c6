/*
 * Uses physics linecasts against collisionLayers to test three candidate grab spots, offset from
 * transform.position along −rightWidth and ledgeSwitchSurfaceLength. For each spot it decides
 * whether there is a usable surface and, if so, where the body should be placed. The code runs
 * only while grabbedOn is set, ledge switching is allowed and switching is false; otherwise it
 * writes nothing and every flag keeps its last value. Three surface-detector tests set
 * l1/l2/l3SecondBackSurfaceDetectorsHit first. Three grip tests then set l1/l2/l3SecondBackHit
 * and, on success, l1/l2/l3SecondBackHitPoint. Every cast writes into the class's shared hit and
 * switchHitPoint fields, so each block overwrites what the one before left there.
 */
using UnityEngine;

public partial class LedgeClimbController : MonoBehaviour {
	/// <summary>
	/// Runs six independent tests, one detector test and one grip test per slot. The detector and
	/// grip flags for a slot come from different probe positions, and the grip tests never read the
	/// detector flags, so the two flags can disagree.
	/// </summary>
	private void LedgeSwitchHitPointsSecondBackLeft() {
		// All three conditions must hold. If any fails, the method returns without touching a
		// single flag or hit point, so values from the previous call stay in place.
		if(!switching && ledgeSwitchingDetectors.allowLedgeSwitching && grabbedOn) {
			// Because && binds tighter than ||, this reads (A && !B) || C. A spans from upHeight ×
			// 2.2 + surfaceDetectorHeight2 to upHeight × 0.3 − surfaceDetectorHeight2. B spans
			// from upHeight × 1.5 + underPlatformMaxSurfaceLevelHeight2 back to A's start. C runs
			// from B's start to upHeight × 0.8. The test passes when A hits and B's span is clear,
			// or when C hits regardless of the others. Short-circuiting means B runs only after A
			// hits, and C only when A missed or B hit. All three casts sit at the same lateral
			// offset, and only their bool results are used.
			if(Physics.Linecast(transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast(transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers)) {
				// Records only that the first slot's detector passed. No hit data is kept from
				// these casts.
				l1SecondBackSurfaceDetectorsHit = true;
			} else {
				// On a miss, both the detector flag and the grip flag for this slot are cleared.
				l1SecondBackSurfaceDetectorsHit = false;
				l1SecondBackHit = false;
			}
			// Identical to the first detector test except that secondSurfaceDetectorWidth2
			// replaces firstSurfaceDetectorWidth2. That one vector is the only difference between
			// the three detector slots.
			if(Physics.Linecast(transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast(transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers)) {
				l2SecondBackSurfaceDetectorsHit = true;
			} else {
				l2SecondBackSurfaceDetectorsHit = false;
				l2SecondBackHit = false;
			}
			// Third detector slot, using thirdSurfaceDetectorWidth2. Like the other two, it only
			// sets or clears flags.
			if(Physics.Linecast(transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast(transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers)) {
				l3SecondBackSurfaceDetectorsHit = true;
			} else {
				l3SecondBackSurfaceDetectorsHit = false;
				l3SecondBackHit = false;
			}

			// The grip probes sit further out than the detectors, at rightWidth × 2.67 rather than
			// × 2, plus firstSwitchSurfaceWidth. They use the same (A && !B) || C test, and A and C
			// write into switchHitPoint. Its point and normal are read below only after this
			// condition has passed. They come from the downward cast A, or from C when C decides;
			// the headroom cast B writes hit.
			if(Physics.Linecast(transform.position + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 0.8f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers)) {
				// For a unit normal, normal.y is the cosine of the angle between the surface and
				// world up, so acos × Rad2Deg gives the slope in degrees. For example, normal.y =
				// 1 gives 0° (flat), and normal.y = 0.5 gives 60°, which is rejected when
				// ledgeAngleLimit is 45. The clamp keeps the argument inside [−1, 1], where acos
				// is defined; outside that range it would return NaN, and a NaN comparison is
				// false.
				if(Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1f, 1f)) * Mathf.Rad2Deg <= ledgeAngleLimit) {
					// The flag is set before the placement search. Every branch below assigns
					// l1SecondBackHitPoint, so whenever this flag becomes true, the point is fresh
					// from this call.
					l1SecondBackHit = true;
					// This is the first of eight casts at rising heights:
					// wallInFrontDetectorUpAmount2 + ledgeSwitchHeight × 0, 0.375, 0.75, 1.125,
					// 1.45, 1.8, 2.1 and 2.405. Each cast runs along ledgeSwitchSurfaceLength from
					// −L/0.875 (≈ −1.143 L) to +L/1.75 (≈ +0.571 L). The subtracted bracket
					// expands to the grip probe's lateral terms, so all casts share its lateral
					// offset. Only faces at least 45° from horizontal count, meaning normal.y ≤
					// about 0.707. A flat face caught by a low ray therefore falls through to the
					// next ray, and the else-if order makes the lowest accepted ray win.
					if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2), transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2), out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						// The position is the wall hit's x/z, the ledge's y lowered by height2 ×
						// 1.15, plus the wall normal scaled by length2 / 2.6. Example: wall hit
						// (4, 1, 6), normal (0, 0, −1), ledge y 5, height2 2, length2 1.3 gives
						// (4, 2.7, 6) + (0, 0, −0.5) = (4, 2.7, 5.5). A tilted normal also shifts
						// y by normal.y × length2 / 2.6. If length2 is 0, the offset vanishes,
						// because 2.6 / 0 is infinity.
						l1SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						// This rung is 0.75 × ledgeSwitchHeight up. Every rung uses the same
						// placement formula, so only the wall hit chosen changes the result.
						l1SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l1SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l1SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						// From this rung upward, the cast ends at +L/0.585 (≈ +1.709 L) instead of
						// +L/1.75. The upper four rays therefore reach about three times as far
						// forward past the grip point as the lower four.
						l1SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l1SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l1SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + firstSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						// This is the highest rung at 2.405 × ledgeSwitchHeight. It is the last
						// chance to find a steep face before the fallback below.
						l1SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else {
						// Used when no rung found a face of 45° or more. The spot is pushed back
						// against transform.forward by length2 × 1.1 in x/z, and its y is the
						// ledge y − height2 × 1.15 + onLedgeHeight2 / 10. Example: ledge point (2,
						// 5, 3), forward (0, 0, 1), length2 1, height2 2, onLedgeHeight2 0.5 gives
						// (2, 2.75, 1.9). Only the horizontal parts of forward are used, so pitch
						// does not move the point vertically.
						l1SecondBackHitPoint = new Vector3(switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3(-transform.forward.x * length2 / 10, onLedgeHeight2 / 10, -transform.forward.z * length2 / 10);
					}
				} else {
					// The surface is too steep to grip. Only the flag is cleared;
					// l1SecondBackHitPoint keeps its earlier value, so it is meaningful only while
					// the flag is true.
					l1SecondBackHit = false;
				}
			} else {
				// No grip surface was found by A/B/C. As with the slope failure, the hit point is
				// left as it was.
				l1SecondBackHit = false;
			}
			
			// This is the second grip slot, using secondSwitchSurfaceWidth. It overwrites
			// switchHitPoint and hit from the first slot, which is why each slot stores its hit
			// point before the next block runs.
			if(Physics.Linecast(transform.position + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 0.8f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers)) {
				// Uses the same slope rule as the first slot. Note that switchHitPoint here comes
				// from this block's own A or C cast.
				if(Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1f, 1f)) * Mathf.Rad2Deg <= ledgeAngleLimit) {
					l2SecondBackHit = true;
					// Same eight-rung wall search as the first slot, shifted laterally by
					// secondSwitchSurfaceWidth in place of firstSwitchSurfaceWidth.
					if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2), transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2), out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l2SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l2SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l2SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l2SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l2SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l2SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l2SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + secondSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l2SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else {
						// This is the fallback placement for the second slot, pulled back from the
						// ledge point against forward as in the first slot.
						l2SecondBackHitPoint = new Vector3(switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3(-transform.forward.x * length2 / 10, onLedgeHeight2 / 10, -transform.forward.z * length2 / 10);
					}
				} else {
					// The slope test failed, so the flag is cleared and l2SecondBackHitPoint is
					// left as it was.
					l2SecondBackHit = false;
				}
			} else {
				// The grip probe found nothing for the second slot.
				l2SecondBackHit = false;
			}
			
			// This is the third grip slot, using thirdSwitchSurfaceWidth. It runs last, so its
			// switchHitPoint and hit stay in the shared fields after the method returns.
			if(Physics.Linecast(transform.position + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 0.8f - ledgeSwitchSurfaceLength / 1.75f - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers)) {
				// Uses the same slope limit as the other slots.
				if(Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1f, 1f)) * Mathf.Rad2Deg <= ledgeAngleLimit) {
					l3SecondBackHit = true;
					// Same rising wall search as the other slots, at the third slot's lateral
					// offset.
					if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2), transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2), out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l3SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l3SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l3SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l3SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l3SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l3SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l3SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else if(Physics.Linecast(transform.position + posChange2 + wallInFrontDetectorUpAmount2 - ledgeSwitchSurfaceLength / 0.875f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f - (rightWidth * 2.67f + thirdSwitchSurfaceWidth - surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, out hit, collisionLayers) && Mathf.Acos(Mathf.Clamp(hit.normal.y, -1f, 1f)) * Mathf.Rad2Deg >= 45f) {
						l3SecondBackHitPoint = new Vector3(hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (2.6f / length2);
					} else {
						// This is the fallback placement for the third slot, pulled back against
						// forward by length2 × 1.1 and raised by onLedgeHeight2 / 10.
						l3SecondBackHitPoint = new Vector3(switchHitPoint.point.x - transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z - transform.forward.z * length2) + new Vector3(-transform.forward.x * length2 / 10, onLedgeHeight2 / 10, -transform.forward.z * length2 / 10);
					}
				} else {
					// The slope is too steep for the third slot. l3SecondBackHitPoint keeps its
					// earlier value.
					l3SecondBackHit = false;
				}
			} else {
				// The grip probe missed for the third slot, so only its flag is cleared.
				l3SecondBackHit = false;
			}
		}
	}
}
