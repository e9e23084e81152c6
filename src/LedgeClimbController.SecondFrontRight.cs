/*
 * Uses Unity line casts to look for up to three candidate ledge spots at offsets built from
 * rightWidth while the character is hanging, and records for each spot whether it is usable and
 * where the body should go. Each of the three blocks runs the same chain. First comes a three-cast
 * gate at the surface detector offset, then a second three-cast test at the switch offset that
 * fills switchHitPoint with the ledge top. A slope check against ledgeAngleLimit follows, then
 * eight wall probes from low to high: the first steep hit sets the hang point, and a fallback
 * behind the ledge top is used when none hits. hit and switchHitPoint are not locals and each cast
 * overwrites one of them, so after the call they hold whatever the last cast to run left there.
 */
using UnityEngine;

public partial class LedgeClimbController : MonoBehaviour {
	/// <summary>
	/// When switching is true, allowLedgeSwitching is false or grabbedOn is false, nothing runs and
	/// all six outputs keep their values from the previous call. Otherwise the three numbered
	/// blocks run one after another and do not depend on each other's results, so the second and
	/// third are still checked when the first fails.
	/// </summary>
	void LedgeSwitchHitPointsSecondFrontRight()
	{
		//right     //check for switch
		if (switching == false && ledgeSwitchingDetectors.allowLedgeSwitching == true && grabbedOn == true) {
			
			// C# binds && tighter than ||, so this reads (long down cast && !headroom cast) ||
			// short cast. If the long cast misses, the headroom cast is skipped and only the short
			// cast, from upHeight × 1.5 down to upHeight × 0.8, can open the gate. If the long
			// cast hits and the space above is clear, the short cast never runs. Every cast here
			// writes hit, and later casts overwrite hit before anything reads it.
			if (Physics.Linecast (transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 
				+ upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2 + surfaceDetectorWidth2
				+ surfaceDetectorHeight2, transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 
				+ posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 0.585f 
				+ rightWidth * 2 + surfaceDetectorWidth2, out hit, collisionLayers) &&
				!Physics.Linecast (transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 
					+ posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f 
					+ rightWidth * 2 + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position + firstSurfaceDetectorWidth2 +
					surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f 
					+ rightWidth * 2 + surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) ||
				Physics.Linecast (transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 
					+ posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f 
					+ rightWidth * 2 + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position + firstSurfaceDetectorWidth2 + 
					surfaceDetectorForward2 + posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 0.585f 
					+ rightWidth * 2 + surfaceDetectorWidth2, out hit, collisionLayers)) {
				
				// The same three-ray pattern as the first gate, shifted by rightWidth * 2.67 plus
				// firstSwitchSurfaceWidth. The downward cast, or the short cast when it decides,
				// writes switchHitPoint, and that surface is what the angle test and the hand
				// height use. The headroom cast writes hit, as it only answers whether the space
				// above is clear.
				if (Physics.Linecast (transform.position + posChange2 + upHeight * 2.2f 
					+ ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2.67f + firstSwitchSurfaceWidth 
					+ surfaceDetectorForward2 + surfaceDetectorHeight2, transform.position + posChange2 + upHeight 
					* 0.3f - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2.67f 
					+ firstSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && 
					!Physics.Linecast (transform.position + posChange2 
						+ upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2.67f 
						+ firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, 
						transform.position + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2.67f 
						+ firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers)
					|| Physics.Linecast 
					(transform.position + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f + 
						rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, 
						transform.position + posChange2 + upHeight * 0.8f + ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2.67f 
						+ firstSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers)) {
					
					// Turns the normal's y component into the surface's tilt from world up in
					// degrees: Acos returns radians and 57.2958 is 180/π. The clamp keeps Acos
					// from returning NaN when a normal's y drifts just past ±1. Example: normal.y
					// 1 gives 0° (flat top), and normal.y 0.866 gives about 30°, which passes only
					// when ledgeAngleLimit is at least that.
					if (Mathf.Acos(Mathf.Clamp (switchHitPoint.normal.y, -1f, 1f)) * 57.2958f <= ledgeAngleLimit) {
						
						// The flag is set before the wall probes run. Every branch of the chain
						// below assigns r1SecondForwardHitPoint, so a true flag always comes with
						// a point computed on this call.
						r1SecondForwardHit = true;
						
						// First of eight wall probes, tried in order from lowest to highest. The
						// first probe that hits a surface tilted 45° or more from up wins, and the
						// rest are skipped. This probe runs from ledgeSwitchSurfaceLength / 1.75
						// (about 0.57 of that vector) to ledgeSwitchSurfaceLength / 0.585 (about
						// 1.71 of it), with no extra height. A hit on a surface under 45° counts
						// as no wall and falls through to the next probe.
						if (Physics.Linecast (transform.position 
							+ posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + 
							(rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2), transform.position 
							+ posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f 
							+ (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2), out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							
							// x and z come from the wall hit, and y is the ledge top from
							// switchHitPoint lowered by height2 × 1.15. The point is then pushed
							// out along the wall normal by length2 / 6.5. Example: ledge top y 5,
							// height2 2, length2 1.3 and a wall at x 10 with normal (−1, 0, 0)
							// give (9.8, 2.7, z).
							r1SecondForwardHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y 
								- height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
							
						} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 
							+ ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f 
								+ firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, 
							transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + 
							(rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + 
							ledgeSwitchHeight * 0.375f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Reached when the lowest probe missed or found only a surface under
							// 45°. This probe is raised by ledgeSwitchHeight × 0.375. Only hit
							// changes, so y still follows the ledge top and not the height at
							// which the wall was found.
							r1SecondForwardHitPoint = new Vector3 (hit.point.x, 
								switchHitPoint.point.y - height2 * 1.15f, hit.point.z) 
								+ hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + posChange2 
							+ wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, 
							transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f 
							+ (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Third probe, at ledgeSwitchHeight × 0.75. The first four probes step
							// evenly by 0.375 of ledgeSwitchHeight: 0, 0.375, 0.75 and 1.125.
							r1SecondForwardHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y 
								- height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 
							+ ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, 
							transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f 
							+ (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Fourth probe, at ledgeSwitchHeight × 1.125. It is the last one that
							// starts at the 1/1.75 point of ledgeSwitchSurfaceLength.
							r1SecondForwardHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y 
								- height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 
							+ ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, 
							transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f 
							+ (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// From here on the probe starts at ledgeSwitchSurfaceLength / 0.875
							// (about 1.14 of the vector) instead of / 1.75, while the end point at
							// / 0.585 stays the same. The four upper probes are therefore shorter
							// and begin farther along that vector. Height here is
							// ledgeSwitchHeight × 1.45.
							r1SecondForwardHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y 
								- height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 
							+ ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, 
							transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Sixth probe, at ledgeSwitchHeight × 1.8. The upper probes step by
							// 0.35, 0.3 and 0.305 of ledgeSwitchHeight rather than the even 0.375
							// of the lower four.
							r1SecondForwardHitPoint = new Vector3 (hit.point.x, 
								switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + posChange2 
							+ wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f 
							+ (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, 
							transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) 
							+ ledgeSwitchHeight * 2.1f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Seventh probe, at ledgeSwitchHeight × 2.1. The normal offset divides
							// by 6.5 / length2, so when length2 is zero that divisor becomes
							// infinite and the push along the normal shrinks to zero instead of
							// throwing.
							r1SecondForwardHitPoint = new Vector3 (hit.point.x, 
								switchHitPoint.point.y - height2 * 1.15f, hit.point.z) 
								+ hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + posChange2 
							+ wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, 
							transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Highest probe, at ledgeSwitchHeight × 2.405. If it also misses or
							// finds only a shallow surface, the fallback below sets the point.
							r1SecondForwardHitPoint = new Vector3 (hit.point.x, 
								switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
						} else {
							// Fallback when none of the eight probes found a steep surface. The
							// point moves back from the ledge top against transform.forward in x
							// and z by length2, plus another length2 / 10, which is 1.1 × length2
							// in total. y is the ledge top minus height2 × 1.15 plus
							// onLedgeHeight2 / 10. Example: ledge top (0, 5, 10), forward (0, 0,
							// 1), length2 1, height2 2 and onLedgeHeight2 1 give (0, 2.8, 8.9).
							r1SecondForwardHitPoint = new Vector3 (switchHitPoint.point.x 
								- transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, 
								switchHitPoint.point.z - transform.forward.z * length2) + new 
								Vector3 (-transform.forward.x * length2 / 10, onLedgeHeight2 
									/ 10, -transform.forward.z * length2 / 10);
						}
					} else {
						// A top was found but its tilt is above ledgeAngleLimit.
						// r1SecondForwardHitPoint is not touched and keeps its earlier value.
						r1SecondForwardHit = false;
					}
				} else {
					// The gate passed, but the switch offset found no top. That happens when the
					// long cast missed, or when it hit with blocked headroom, and in either case
					// the short cast also missed.
					r1SecondForwardHit = false;
				}
			} else {
				// Nothing was found at the gate offset, so the switch offset is not probed at all
				// for this point.
				r1SecondForwardHit = false;
			}



			//2 /////////////////////////////////////////////////

			if (Physics.Linecast (transform.position + secondSurfaceDetectorWidth2 + surfaceDetectorForward2 
				+ posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2 + surfaceDetectorWidth2 
				+ surfaceDetectorHeight2, transform.position + secondSurfaceDetectorWidth2 + surfaceDetectorForward2 
				+ posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 0.585f 
				+ rightWidth * 2 + surfaceDetectorWidth2, out hit, collisionLayers) &&
				!Physics.Linecast (transform.position + secondSurfaceDetectorWidth2 + surfaceDetectorForward2 
					+ posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f 
					+ rightWidth * 2 + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position + secondSurfaceDetectorWidth2 + 
					surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 
					0.585f + rightWidth * 2 + surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) ||
				Physics.Linecast (transform.position + secondSurfaceDetectorWidth2 + surfaceDetectorForward2 
					+ posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f 
					+ rightWidth * 2 + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position + secondSurfaceDetectorWidth2 
					+ surfaceDetectorForward2 + posChange2 + upHeight * 0.8f 
					+ ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2 + 
					surfaceDetectorWidth2, out hit, collisionLayers)
			    ) {


				// The second point repeats the first exactly, using secondSurfaceDetectorWidth2
				// and secondSwitchSurfaceWidth. The same precedence and out parameters apply, so
				// changes to one block should be mirrored in the others.
				if (Physics.Linecast (transform.position + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f 
					+ rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2 
					+ surfaceDetectorHeight2, transform.position + posChange2 + upHeight * 0.3f 
					- surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2.67f 
					+ secondSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && 
					!Physics.Linecast (transform.position + posChange2 
						+ upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2.67f 
						+ secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, 
						transform.position + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2.67f 
						+ secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers)
					||
					Physics.Linecast (transform.position + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2.67f 
						+ secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 
						+ upHeight * 0.8f + ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2.67f 
						+ secondSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers)) {
					
					// Same slope test for the second point. It reads the switchHitPoint this block
					// just wrote; the shared field no longer holds the first point's top. Example:
					// normal.y 0.5 gives 60°.
					if (Mathf.Acos(Mathf.Clamp (switchHitPoint.normal.y, -1f, 1f)) * 57.2958f <= ledgeAngleLimit) {
						
						// In this method r2SecondForwardHit and its point are written only inside
						// this block. The three points interact only through the shared hit and
						// switchHitPoint.
						r2SecondForwardHit = true;
						
						// Lowest wall probe for the second point, at the secondSwitchSurfaceWidth
						// offset. The else-if order, the 45° rule and the eight heights match the
						// first block.
						if (Physics.Linecast (transform.position 
							+ posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f 
							+ (rightWidth * 2.67f + secondSwitchSurfaceWidth + 
								surfaceDetectorForward2), transform.position + posChange2 
							+ wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f 
								+ secondSwitchSurfaceWidth + surfaceDetectorForward2), 
							out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							
							// Same hang point formula as the first block. Example: a wall with
							// normal.y 0.5 still counts as steep, and it raises the point by 0.5 ×
							// length2 / 6.5, about 0.077 when length2 is 1.
							r2SecondForwardHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) 
								+ hit.normal / (6.5f / length2);
							
						} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f 
							+ (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, 
							transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) 
							+ ledgeSwitchHeight * 0.375f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Second probe, at ledgeSwitchHeight × 0.375. Only a steep hit ends
							// the chain. A hit under 45° lets the next probe run.
							r2SecondForwardHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) 
								+ hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 + 
							ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, 
							transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.75f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Third probe, at ledgeSwitchHeight × 0.75. If ledgeSwitchHeight is
							// zero, the four lower probes cast the same line and so do the four
							// upper ones, so the same surface is tested repeatedly.
							r2SecondForwardHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) 
								+ hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + 
							posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f 
								+ secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, 
							transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f 
								+ secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Fourth probe, at ledgeSwitchHeight × 1.125, and the last one that
							// starts at the 1/1.75 point.
							r2SecondForwardHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y 
								- height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + posChange2 + 
							wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f + 
							(rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, 
							transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f 
							+ (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Fifth probe, at ledgeSwitchHeight × 1.45. Like the first block's
							// upper probes, it starts at the 1/0.875 point.
							r2SecondForwardHitPoint = new Vector3 (hit.point.x, 
								switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + posChange2 + 
							wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, 
							transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Sixth probe, at ledgeSwitchHeight × 1.8, with the same steepness
							// rule and point formula.
							r2SecondForwardHitPoint = new Vector3 (hit.point.x, 
								switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 
							+ ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, 
							transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Seventh probe, at ledgeSwitchHeight × 2.1.
							r2SecondForwardHitPoint = new Vector3 (hit.point.x, 
								switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f 
							+ (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, transform.position 
							+ posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Eighth and highest probe, at ledgeSwitchHeight × 2.405. A miss here
							// leads to the fallback.
							r2SecondForwardHitPoint = new Vector3 (hit.point.x, 
								switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
						} else {
							
							// Same fallback as the first block. transform.forward is read on every
							// call, so turning the character moves this point even when the level
							// geometry stays still.
							r2SecondForwardHitPoint = new Vector3 (switchHitPoint.point.x - transform.forward.x 
								* length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z 
								- transform.forward.z * length2) + new Vector3 (-transform.forward.x 
									* length2 / 10, onLedgeHeight2 / 10, -transform.forward.z * length2 / 10);
						}



					} else {
						// The second point's top is steeper than ledgeAngleLimit. The flag is
						// cleared and the old point is left in place.
						r2SecondForwardHit = false;
					}
				} else {
					// No usable top at the secondSwitchSurfaceWidth offset.
					r2SecondForwardHit = false;
				}
			} else {
				// The gate at secondSurfaceDetectorWidth2 found nothing, so the switch casts for
				// this point are skipped.
				r2SecondForwardHit = false;
			}


			//3  /////////////////////////////////////////////////////

			//first check for wall
			if (Physics.Linecast (transform.position + thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 
				+ posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2 + surfaceDetectorWidth2 
				+ surfaceDetectorHeight2, transform.position + thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 
				+ posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 0.585f 
				+ rightWidth * 2 + surfaceDetectorWidth2, out hit, collisionLayers) && 
				!Physics.Linecast (transform.position + thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 
					+ posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f 
					+ rightWidth * 2 + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position + thirdSurfaceDetectorWidth2 +
					surfaceDetectorForward2 + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 
					0.585f + rightWidth * 2 + surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers)
				||
				Physics.Linecast (transform.position + thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 
					+ posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f 
					+ rightWidth * 2 + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position + thirdSurfaceDetectorWidth2 
					+ surfaceDetectorForward2 + posChange2 + upHeight * 0.8f 
					+ ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2 + surfaceDetectorWidth2, out hit, collisionLayers)
			    ) {

				//second check for switch
				if (Physics.Linecast (transform.position + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f 
					+ rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2 
					+ surfaceDetectorHeight2, transform.position + posChange2 + upHeight * 0.3f 
					- surfaceDetectorHeight2 + ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2.67f 
					+ thirdSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && 
					!Physics.Linecast (transform.position + posChange2 
						+ upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2.67f 
						+ thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, 
						transform.position + posChange2 + upHeight * 2.2f + ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2.67f 
						+ thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || 
					Physics.Linecast (transform.position + posChange2 + upHeight * 1.5f + ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2.67f 
						+ thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 
						+ upHeight * 0.8f + ledgeSwitchSurfaceLength / 0.585f + rightWidth * 2.67f 
						+ thirdSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers)
				   ) {
					
					// Slope test for the third point. A ledgeAngleLimit of 90 accepts any top
					// whose normal.y is 0 or more, while a limit near 0 accepts only nearly flat
					// tops.
					if (Mathf.Acos(Mathf.Clamp (switchHitPoint.normal.y, -1f, 1f)) * 57.2958f <= ledgeAngleLimit) {
						
						// Set before the probes, so the flag is already true whichever branch
						// writes r3SecondForwardHitPoint.
						r3SecondForwardHit = true;
						
						// Lowest wall probe at the thirdSwitchSurfaceWidth offset. It uses the
						// same 1/1.75 to 1/0.585 span of ledgeSwitchSurfaceLength as the other
						// blocks.
						if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 + 
							ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + 
								surfaceDetectorForward2), transform.position + posChange2 + wallInFrontDetectorUpAmount2 + 
							ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + 
								surfaceDetectorForward2), out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							
							// x and z come from the wall, and y comes from the third ledge top
							// lowered by height2 × 1.15 and then nudged by the normal.
							r3SecondForwardHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) 
								+ hit.normal / (6.5f / length2);
							
						} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 + 
							ledgeSwitchSurfaceLength / 1.75f + 
							(rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight 
							* 0.375f, transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + 
							(rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 0.375f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Second probe, at ledgeSwitchHeight × 0.375.
							r3SecondForwardHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) 
								+ hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 + 
							ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + 
							ledgeSwitchHeight * 0.75f, transform.position + posChange2 
							+ wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f 
								+ thirdSwitchSurfaceWidth + surfaceDetectorForward2) + 
							ledgeSwitchHeight * 0.75f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Third probe, at ledgeSwitchHeight × 0.75.
							r3SecondForwardHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) 
								+ hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 + 
							ledgeSwitchSurfaceLength / 1.75f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth 
								+ surfaceDetectorForward2) + ledgeSwitchHeight * 1.125f, 
							transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + 
							(rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + 
							ledgeSwitchHeight * 1.125f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Fourth probe, at ledgeSwitchHeight × 1.125.
							r3SecondForwardHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) 
								+ hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + posChange2 + 
							wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f + 
							(rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + 
							ledgeSwitchHeight * 1.45f, transform.position + posChange2 + 
							wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + 
							(rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.45f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Fifth probe, at ledgeSwitchHeight × 1.45. It starts at
							// ledgeSwitchSurfaceLength / 0.875.
							r3SecondForwardHitPoint = new Vector3 (hit.point.x, switchHitPoint.point.y - height2 * 1.15f, hit.point.z) 
								+ hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + posChange2 + 
							wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.875f + 
							(rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, transform.position + posChange2 + 
							wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 1.8f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Sixth probe, at ledgeSwitchHeight × 1.8.
							r3SecondForwardHitPoint = new Vector3 (hit.point.x, 
								switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 
							+ ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, 
							transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.1f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Seventh probe, at ledgeSwitchHeight × 2.1.
							r3SecondForwardHitPoint = new Vector3 (hit.point.x, 
								switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
						} else if (Physics.Linecast (transform.position + posChange2 + wallInFrontDetectorUpAmount2 
							+ ledgeSwitchSurfaceLength / 0.875f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, 
							transform.position + posChange2 + wallInFrontDetectorUpAmount2 + ledgeSwitchSurfaceLength / 0.585f + (rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2) + ledgeSwitchHeight * 2.405f, out hit, collisionLayers)
							&& Mathf.Acos(Mathf.Clamp (hit.normal.y, -1f, 1f)) * 57.2958f >= 45) {
							// Highest probe, at ledgeSwitchHeight × 2.405.
							r3SecondForwardHitPoint = new Vector3 (hit.point.x, 
								switchHitPoint.point.y - height2 * 1.15f, hit.point.z) + hit.normal / (6.5f / length2);
						} else {
							// No steep wall found, so the third point goes 1.1 × length2 behind
							// the ledge top against transform.forward. y is raised by
							// onLedgeHeight2 / 10 above ledge top − height2 × 1.15.
							r3SecondForwardHitPoint = new Vector3 (switchHitPoint.point.x 
								- transform.forward.x * length2, switchHitPoint.point.y - height2 * 1.15f, switchHitPoint.point.z 
								- transform.forward.z * length2) + new Vector3 (-transform.forward.x * length2 
									/ 10, onLedgeHeight2 / 10, -transform.forward.z * length2 / 10);
						}
					} else {
						// The third top is steeper than ledgeAngleLimit, so the flag is cleared
						// and r3SecondForwardHitPoint keeps its previous value.
						r3SecondForwardHit = false;
					}
				} else {
					// No usable top at the thirdSwitchSurfaceWidth offset.
					r3SecondForwardHit = false;
				}
			} else {
				// The gate at thirdSurfaceDetectorWidth2 found nothing, so the third point is
				// marked unusable without probing further.
				r3SecondForwardHit = false;
			}
		}
	}
}
