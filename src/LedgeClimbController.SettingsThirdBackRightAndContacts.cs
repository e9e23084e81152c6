/*
 * Holds the controller's inspector-tunable detector settings in serializable nested classes,
 * probes for a ledge behind and to the right that could be switched to, and reacts to contacts.
 * LedgeSwitchHitPointsThirdBackRight runs only while grabbedOn is set, no switch is in progress
 * and switching is allowed. Each time it runs it fires linecasts from offsets of
 * transform.position and writes six shared flags: r1 to r3 ThirdBackSurfaceDetectorsHit and r1 to
 * r3 ThirdBackHit. Both collision callbacks set grabbedOn when getOn and either climbable or
 * climbPossible hold, which is the state the probe needs, and both reset noCollisionTimer.
 */
using UnityEngine;

public partial class LedgeClimbController : MonoBehaviour {
	/// <summary>
	/// Serializable so Unity shows and saves these values in the inspector; only the fields with
	/// initializers have defaults, every other float starts at 0 and every other bool at false
	/// until set there.
	/// </summary>
	[System.Serializable]
	public class ClimbingDetectors {
		public bool allowClimbingOverLedgesIfInAir = true;
		public bool allowClimbingOverLedgesIfOnGround = true;
		public bool automaticallyClimbOverGroundLedgeIfColliding = true;
		public bool showClimbDetectionRays = true;
		public float spaceAboveHeadNeededToGrabOn;
		public float spaceAboveHeadNeededToClimbUp;
		public float rodHoldingLedgeDetectorHeight;
		public float rodHoldingLedgeDetectorForward;
		public float ledgeDetectorHeight;
		public float ledgeDetectorForward;
		public float topOfLedgeSurfaceDetectorHeight;
		public bool showSurfaceLevelRays;
		public float maxSurfaceLevelHeight;
		public float underPlatformMaxSurfaceLevelHeight;
		/// <summary>
		/// Defaults to 4 when the component is first created; inspector values replace it
		/// afterwards.
		/// </summary>
		public float pullUpSpeed = 4f;
		public bool showNonLedgeSurfaceDetectionRays;
		public float nonLedgeSurfaceDetectorsHeight;
		public float nonLedgeSurfaceDetectorsForward;
	}
	/// <summary>
	/// Settings for the detectors used while moving along a ledge; moveSpeed, rotationSpeed and
	/// burstLength default to 3, 8 and 1, and the other floats start at 0.
	/// </summary>
	[System.Serializable]
	public class MovingDetectors {
		public float movingDetectorsHeight;
		public float firstFrontWallDetectorsForward;
		public float firstFrontWallDetectorsWidth;
		public float firstBackWallDetectorsForward;
		public float firstBackWallDetectorsWidth;
		public float secondFrontWallDetectorsForward;
		public float secondFrontWallDetectorsWidth;
		public float secondBackWallDetectorsForward;
		public float secondBackWallDetectorsWidth;
		public float frontTopOfLedgeSurfaceDetectorsForward;
		public float backTopOfLedgeSurfaceDetectorsForward;
		public float minDistFromGroundHeight;
		public float minDistFromGroundWidth;
		public float moveSpeed = 3;
		public float rotationSpeed = 8;
		public bool moveInBursts = true;
		public float burstLength = 1;
		public bool showMovingRays = true;
		public bool showGroundRays = true;
		/// <summary>
		/// Created inline so the nested settings object exists as soon as the component does; both
		/// of its lock flags start false.
		/// </summary>
		public SideScrolling sideScrolling = new SideScrolling();
		/// <summary>
		/// Each lock flag is paired with the coordinate value it sits beside: zValue with the Z
		/// lock and xValue with the X lock.
		/// </summary>
		[System.Serializable]
		public class SideScrolling {
			public bool lockMovementOnZAxis;
			public float zValue;
			public bool lockMovementOnXAxis;
			public float xValue;
		}
	}
	/// <summary>
	/// No field here has an initializer, so every show flag starts false and every size and offset
	/// starts at 0 until set in the inspector.
	/// </summary>
	[System.Serializable]
	public class BlockingDetectors {
		public bool showRotationBlockingRays;
		public float preventRotatingToSideWallHeight;
		public float preventRotatingToSideWallWidth;
		public float firstAllowRotatingIfLedgeHitWidth;
		public float secondAllowRotatingIfLedgeHitWidth;
		public bool showMovementBlockingRays;
		public float midSideWallDetectorsForward;
		public float midSideWallDetectorsWidth;
		public float sideWallDetectorsWidth;
		public float frontSideBlockageDetectorsHeight;
		public float frontSideBlockageDetectorsWidth;
		public float frontSideBlockageDetectorsForward;
		public float aboveHeadPlatformDetectorsHeight;
		public float aboveHeadPlatformDetectorsForward;
		public bool showAngleDetectionRays;
		public float ledgeAngleDetectorsHeight;
		public float ledgeAngleDetectorsWidth;
	}
	/// <summary>
	/// allowLedgeSwitching defaults to true, and the probe below returns at once when it is false;
	/// switchJumpHeight, switchJumpSpeed and inputPercentageNeededToSwitch default to 5, 4 and 95.
	/// </summary>
	[System.Serializable]
	public class LedgeSwitchingDetectors {
		public bool allowLedgeSwitching = true;
		public bool showFirstLedgeSwitchingRays;
		public float firstSurfaceDetectorWidth;
		public float firstNoSurfaceDetectorLength;
		public float firstNoSurfaceDetectorWidth;
		public bool showSecondLedgeSwitchingRays;
		public float secondSurfaceDetectorWidth;
		public float secondNoSurfaceDetectorLength;
		public float secondNoSurfaceDetectorWidth;
		public bool showThirdLedgeSwitchingRays;
		public float thirdSurfaceDetectorWidth;
		public float thirdNoSurfaceDetectorLength;
		public float thirdNoSurfaceDetectorWidth;
		public float surfaceDetectorForward;
		public float surfaceDetectorHeight;
		public float surfaceDetectorLength;
		public float surfaceDetectorWidth;
		public float switchPointDetectorWidth;
		public float noSurfaceDetectorHeight;
		public float noSurfaceDetectorWidth;
		public float wallInFrontDetectorUpAmount;
		public float wallInFrontDetectorHeight;
		public float switchJumpHeight = 5;
		public float switchJumpSpeed = 4;
		public float inputPercentageNeededToSwitch = 95;
	}
	/// <summary>
	/// jumpLandingEffect is a GameObject reference that stays null until one is assigned; the jump
	/// values default to a height of 7, a distance of 2, a deceleration rate of 4 and a gravity of
	/// 20.
	/// </summary>
	[System.Serializable]
	public class WalkingOffLedgeDetectors {
		public bool allowGrabbingBackOnToLedges = true;
		public float spaceInFrontNeededToGrabBackOn;
		public float spaceBelowNeededToGrabBackOnHeight;
		public float spaceBelowNeededToGrabBackOnForward;
		public float firstSideLedgeDetectorsHeight;
		public float secondSideLedgeDetectorsHeight;
		public float thirdSideLedgeDetectorsHeight;
		public float sideLedgeDetectorsWidth;
		public float sideLedgeDetectorsLength;
		public float grabBackOnLocationHeight;
		public float grabBackOnLocationWidth;
		public float grabBackOnLocationForward;
		public bool allowJumpingOffLedges;
		public bool showJumpOffLedgesRays;
		public float spaceBelowNeededToJump;
		public float jumpHeight = 7;
		public float jumpDistance = 2;
		public float jumpDecelerationRate = 4;
		public bool useGravity;
		public float gravity = 20;
		public bool showGrabBackOnToLedgesRays = true;
		public bool disableScriptsWhileJumping;
		public float inputPercentageNeededToJump = 95;
		public GameObject jumpLandingEffect;
	}
	/// <summary>
	/// All three offsets start at 0.
	/// </summary>
	[System.Serializable]
	public class OverallPositionOfDetectors {
		public float upDistance;
		public float forwardDistance;
		public float sideDistance;
	}
	/// <summary>
	/// All three axes start at 1 rather than 0.
	/// </summary>
	[System.Serializable]
	public class OverallScaleOfDetectors {
		public float length = 1;
		public float width = 1;
		public float height = 1;
	}
	/// <summary>
	/// Six state flags, all false when the component is created.
	/// </summary>
	[System.Serializable]
	public class CurrentStatesOfVariables {
		public bool ledgeGrabPossible;
		public bool climbUpPossible;
		public bool leftMovementPossible;
		public bool rightMovementPossible;
		public bool currentlyOnLedge;
		public bool grounded;
	}

	/// <summary>
	/// Does nothing unless grabbedOn is true, switching is false and allowLedgeSwitching is true;
	/// in that case every flag keeps its value from the previous call. Otherwise each of the three
	/// surface detectors is offset sideways by rightWidth * 2 plus surfaceDetectorWidth2 plus its
	/// own width offset, and each of the three switch-point detectors by rightWidth * 2.67 plus its
	/// own switch surface width. All six are pulled back by ledgeSwitchSurfaceLength / 0.875,
	/// roughly 1.14 times that vector, so a length of 0.7 becomes 0.8.
	/// </summary>
	void LedgeSwitchHitPointsThirdBackRight () { // Checks to see if there are possible ledges to move to
		if (!switching && ledgeSwitchingDetectors.allowLedgeSwitching && grabbedOn) {
			// C# binds && before ||, so this reads (A && !B) || C. A runs from upHeight * 2.2 plus
			// surfaceDetectorHeight2 to upHeight * 0.3 minus surfaceDetectorHeight2. B runs from
			// upHeight * 1.5 plus underPlatformMaxSurfaceLevelHeight2 up to A's start. C runs from
			// B's start to upHeight * 0.8. A detector counts when A hits with nothing in B's
			// segment, or when C hits.
			if (Physics.Linecast (transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2 + surfaceDetectorHeight2,
				transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2,
				out hit, collisionLayers) && !Physics.Linecast (transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 +
				upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f
					- ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 +
					upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position + firstSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.8f -
					ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2, out hit, collisionLayers)) {
				r1ThirdBackSurfaceDetectorsHit = true;
			} else {
				// A miss also clears the matching r1ThirdBackHit.
				r1ThirdBackSurfaceDetectorsHit = false;
				r1ThirdBackHit = false;
			}
			// Same test as the first detector, shifted by secondSurfaceDetectorWidth2 instead.
			if (Physics.Linecast (transform.position + secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2 + surfaceDetectorHeight2, transform.position +
				secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast (transform.position +
					secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position + secondSurfaceDetectorWidth2 +
				surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position +
					secondSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position + secondSurfaceDetectorWidth2 +
					surfaceDetectorForward2 + posChange2 + upHeight * 0.8f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2, out hit, collisionLayers)) {
				r2ThirdBackSurfaceDetectorsHit = true;
			} else {
				r2ThirdBackSurfaceDetectorsHit = false;
				r2ThirdBackHit = false;
			}
			// Same test again, shifted by thirdSurfaceDetectorWidth2.
			if (Physics.Linecast (transform.position + thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2 + surfaceDetectorHeight2, transform.position +
				thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2, out hit, collisionLayers) && !Physics.Linecast (transform.position +
					thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position + thirdSurfaceDetectorWidth2 +
				surfaceDetectorForward2 + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position +
					thirdSurfaceDetectorWidth2 + surfaceDetectorForward2 + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2 + underPlatformMaxSurfaceLevelHeight2, transform.position + thirdSurfaceDetectorWidth2 +
				surfaceDetectorForward2 + posChange2 + upHeight * 0.8f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2 + surfaceDetectorWidth2, out hit, collisionLayers)) {
				r3ThirdBackSurfaceDetectorsHit = true;
			} else {
				r3ThirdBackSurfaceDetectorsHit = false;
				r3ThirdBackHit = false;
			}
			// Same (A && !B) || C shape, but A and C write into switchHitPoint while B writes into
			// hit. If A hits and B is clear, C never runs and switchHitPoint keeps A's hit. If A
			// misses, or B is blocked, C runs and switchHitPoint holds C's result.
			if (Physics.Linecast (transform.position + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2,
				transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2,
				out switchHitPoint, collisionLayers) && !Physics.Linecast (transform.position + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position + posChange2 +
					upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position + posChange2 +
						upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position +
						posChange2 + upHeight * 0.8f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + firstSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers)) {
				// Converts the hit normal into its tilt from world up in degrees: acos of normal.y
				// in radians times 57.2958. A flat top with normal.y = 1 gives 0 degrees, and
				// normal.y = 0.5 gives about 60 degrees. The clamp keeps acos inside its valid
				// range of -1 to 1.
				if (Mathf.Acos (Mathf.Clamp (switchHitPoint.normal.y, -1, 1)) * 57.2958f <= ledgeAngleLimit) {
					r1ThirdBackHit = true;
				} else {
					r1ThirdBackHit = false;
				}
			} else {
				// No qualifying surface at this point, so there is no ledge to switch to here.
				r1ThirdBackHit = false;
			}
			// Second switch point, offset by secondSwitchSurfaceWidth, with the same casts and the
			// same slope limit.
			if (Physics.Linecast (transform.position + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2,
				transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2,
				out switchHitPoint, collisionLayers) && !Physics.Linecast (transform.position + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position +
					posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position + posChange2 +
						upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position +
						posChange2 + upHeight * 0.8f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + secondSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers)) {
				if (Mathf.Acos (Mathf.Clamp (switchHitPoint.normal.y, -1, 1)) * 57.2958f <= ledgeAngleLimit) {
					r2ThirdBackHit = true;
				} else {
					r2ThirdBackHit = false;
				}
			} else {
				r2ThirdBackHit = false;
			}
			// Third switch point, offset by thirdSwitchSurfaceWidth.
			if (Physics.Linecast (transform.position + posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2,
				transform.position + posChange2 + upHeight * 0.3f - surfaceDetectorHeight2 - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2,
				out switchHitPoint, collisionLayers) && !Physics.Linecast (transform.position + posChange2 + upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position +
					posChange2 + upHeight * 2.2f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + surfaceDetectorHeight2, out hit, collisionLayers) || Physics.Linecast (transform.position + posChange2 +
						upHeight * 1.5f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2 + underPlatformMaxSurfaceLevelHeight2, transform.position +
						posChange2 + upHeight * 0.8f - ledgeSwitchSurfaceLength / 0.875f + rightWidth * 2.67f + thirdSwitchSurfaceWidth + surfaceDetectorForward2, out switchHitPoint, collisionLayers)) {
				if (Mathf.Acos (Mathf.Clamp (switchHitPoint.normal.y, -1, 1)) * 57.2958f <= ledgeAngleLimit) {
					r3ThirdBackHit = true;
				} else {
					r3ThirdBackHit = false;
				}
			} else {
				r3ThirdBackHit = false;
			}
		}
	}

	/// <summary>
	/// Unity calls this when a CharacterController hits a collider while moving. A grab is only
	/// latched when getOn is set and either climbable or climbPossible is true; the
	/// ControllerColliderHit argument itself is never read.
	/// </summary>
	void OnControllerColliderHit (ControllerColliderHit hit) {
		if (getOn) {
			if (climbable || climbPossible) {
				// Stores the current position plus posChange2 when grabbedOn is set, so both
				// values come from the same contact.
				playerPosXZ = transform.position + posChange2;
				grabbedOn = true;
			}
		}
		// Reset on every contact, even when no grab happens.
		noCollisionTimer = 0;
	}
		
	/// <summary>
	/// Unity calls this on each physics step while a collider or rigidbody stays in contact. It
	/// applies the same grab rule and timer reset as OnControllerColliderHit, so contacts reported
	/// by either route latch grabbedOn the same way.
	/// </summary>
	void OnCollisionStay (Collision hit) {
		if (getOn) {
			if (climbable || climbPossible) {
				playerPosXZ = transform.position + posChange2;
				grabbedOn = true;
			}
		}
		noCollisionTimer = 0;
	}
}
