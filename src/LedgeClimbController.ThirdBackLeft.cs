/*
 * Casts line probes from the grabbing character's position to find ledge surfaces at three points
 * offset against rightWidth, and records the outcome in six boolean fields of this partial class.
 * The method takes no arguments and returns nothing: it reads the controller's offset vectors and
 * writes to the shared hit, switchHitPoint and flag fields, so other code has to read the flags
 * after it runs. Three detector probes set the SurfaceDetectorsHit flags first, then three
 * switch-point probes set the ThirdBackHit flags, which also need a slope test on the surface
 * normal.
 */
using UnityEngine;

public partial class LedgeClimbController : MonoBehaviour {

	/// <summary>
	/// When any of the three nested guards fails, no cast runs and all six flags keep the values
	/// from their last update.
	/// </summary>
	void LedgeSwitchHitPointsThirdBackLeft() {
		if (!switching) {
			if (ledgeSwitchingDetectors.allowLedgeSwitching) {
				if (grabbedOn) {
					// Because && binds tighter than ||, the test reads (A && !B) || C. A casts
					// down from upHeight * 2.2 plus surfaceDetectorHeight2 to upHeight * 0.3 minus
					// surfaceDetectorHeight2. B casts up from upHeight * 1.5 plus
					// underPlatformMaxSurfaceLevelHeight2 to A's start. C casts down from B's
					// start to upHeight * 0.8. A surface counts when A hits with nothing in B's
					// span, or when C hits. Dividing by 0.875 scales ledgeSwitchSurfaceLength by
					// about 1.143, so 0.7 becomes 0.8.
					if (Physics.Linecast(transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast(transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers)) {
						// On a miss, the else branch clears this detector flag and also
						// l1ThirdBackHit.
						l1ThirdBackSurfaceDetectorsHit = true;
					} else {l1ThirdBackSurfaceDetectorsHit = false;l1ThirdBackHit = false;}

					// Same three-cast test as the first detector, with secondSurfaceDetectorWidth2
					// in place of firstSurfaceDetectorWidth2. All other offsets are identical, so
					// the detectors differ only by that one vector.
					if (Physics.Linecast(transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast(transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers)) {
						l2ThirdBackSurfaceDetectorsHit = true;
					} else {l2ThirdBackSurfaceDetectorsHit = false;l2ThirdBackHit = false;}

					// Third detector, offset by thirdSurfaceDetectorWidth2. On a miss it clears
					// l3ThirdBackHit along with its own flag.
					if (Physics.Linecast(transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast(transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position - thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2 - surfaceDetectorWidth2, out hit, collisionLayers)) {
						l3ThirdBackSurfaceDetectorsHit = true;
					} else {l3ThirdBackSurfaceDetectorsHit = false;l3ThirdBackHit = false;}

					// The switch-point probe has the same (A && !B) || C shape. It is shifted
					// farther, by rightWidth * 2.67 instead of 2, plus firstSwitchSurfaceWidth,
					// and it has no surfaceDetectorWidth2 term. A and C write into switchHitPoint
					// while B writes into hit. So the normal tested below comes from A when A &&
					// !B passes, and from C otherwise, since C runs only when the left side is
					// false.
					if (Physics.Linecast(transform.position + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 0.8f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - firstSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers)) {
						// Acos of the normal's y component gives the surface's angle from straight
						// up in degrees. Clamp keeps y inside Acos's domain of -1 to 1, so
						// rounding cannot give NaN. For example, normal.y = 1 gives 0 degrees and
						// passes any non-negative limit, while normal.y = 0.5 gives 60 degrees and
						// passes only if ledgeAngleLimit is at least 60.
						if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1, 1)) * Mathf.Rad2Deg <= ledgeAngleLimit) {
							// A failed probe and a failed slope test both leave the flag false. So
							// true means a surface was found that is no steeper than
							// ledgeAngleLimit.
							l1ThirdBackHit = true;
						} else{l1ThirdBackHit = false;}
					} else{l1ThirdBackHit = false;}
					// Second switch point, offset by secondSwitchSurfaceWidth with the same casts
					// and slope limit.
					if (Physics.Linecast(transform.position + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 0.8f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - secondSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers)) {
						if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1, 1)) * Mathf.Rad2Deg <= ledgeAngleLimit) {
							l2ThirdBackHit = true;
						} else{l2ThirdBackHit = false;}
					} else{l2ThirdBackHit = false;}
					// Third switch point, offset by thirdSwitchSurfaceWidth. It is the last write
					// to l3ThirdBackHit in this call.
					if (Physics.Linecast(transform.position + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers) && !Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast(transform.position + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 + upHeight * 0.8f - ledgeSwitchSurfaceLength / 0.875F - rightWidth * 2.67f - thirdSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers)) {
						if (Mathf.Acos(Mathf.Clamp(switchHitPoint.normal.y, -1, 1)) * Mathf.Rad2Deg <= ledgeAngleLimit) {
							l3ThirdBackHit = true;
						} else{l3ThirdBackHit = false;}
					} else{l3ThirdBackHit = false;}
				}
			}
		}
	}
}
