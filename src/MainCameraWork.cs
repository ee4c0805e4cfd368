/*
 * Drives the camera tutorial as a per-frame state machine. Clicks flagged by ObjectClick raise
 * factor to zoom onto the bus, ship or cloud. The next button rotates the plane into a gyro-driven
 * bus view, and a second next or the prev path zooms back to STATE_START. factor and sizeFactor
 * together set the orthographic size.
 */
using UnityEngine;

public class MainCameraWork : MonoBehaviour {
	/* Components */
	public Camera mainCamera;
	public ObjectClick objectClick;
	public RotatePlane rotatePlane;
	public GameObject earth;
	public GameObject arrowBus;
	public GameObject arrowShip;
	public GameObject arrowCloud;

	public UIPanel gyroBus;

	public UISprite uiTitle;
	public Camera uiCamera;
	public UISprite imageBus;
	public GameObject human;
	public GameObject ui_bus;
	public GameObject BusInRotatePlane;
	public GameObject[] BusHandle;


	/// <summary>
	/// 0 is fully zoomed out and 1 fully onto the selected object; other scripts test it for
	/// exactly 1.
	/// </summary>
	public float factor;
	public float rotateFactor;
	public float sizeFactor;
	private float initFactor;
	private float initSizeFactor;
	private float initOpacityFactor;
	private bool initFlag = true;
	private const float FACTOR_VALUE = 0.012f;
	private float[] correctionFactor;
	private bool nextFlag;
	private bool prevFlag;
	private bool resetFlag;
	private Quaternion startRotation;
	private int intro;
	private Quaternion humanRotation;
	private bool state2Start;

	public int STATE;
	public int STATE_START;
	public int STATE_BUS = 1;
	public int STATE_SHIP = 2;
	public int STATE_CLOUD = 3;
	
	void Start() {
		intro = PlayerPrefs.GetInt("Intro");
		if(intro == 1){
			ui_bus.SetActive(true);
		}
		nextFlag = true;
		// Values above 1 make the first Update run the whole forward nextFlag path in one frame:
		// sizeFactor reaches 2.048, so the gyro bus view is set up at once.
		factor = 2f;
		rotateFactor = 2f;
		sizeFactor = 2f;
		correctionFactor = new float[BusHandle.Length];
		// Handles with an enabled HingeJoint2D get a random 0.5 to 0.9 so they swing by differing
		// amounts; the rest follow the tilt in full.
		for (int i = 0; i < BusHandle.Length; i++) {
			if (BusHandle[i].GetComponentInChildren<HingeJoint2D>().enabled) {
				correctionFactor[i] = Random.Range(0.5f, 0.9f);
			}
			else {
				correctionFactor[i] = 1f;
			}
		}
	}

	void Update() {
		// Intro in three phases: initFactor waits 14 frames, initSizeFactor zooms the bus image
		// over 21, then initOpacityFactor cross-fades to the gyro panel over 14 and sets
		// STATE_BUS. These counters are only ever raised, so a later pass finishes in one frame.
		if (initFlag && intro == 1) {
			initFactor += 0.072f;

			if (initFactor > 1f) {
				initFactor = 1f;
				initSizeFactor += 0.048f;
				if (initSizeFactor > 1f) {
					initSizeFactor = 1f;
					initOpacityFactor += 0.072f;
					if (initOpacityFactor > 1f) {
						initOpacityFactor = 1f;
						STATE = STATE_BUS;
						initFlag = false;
					}
				}
			}
			uiCamera.orthographicSize = 1f - 0.1f * initSizeFactor;
			imageBus.transform.localPosition = Vector3.Lerp(new Vector3(0.6679035f, -122.2263f, 0f), new Vector3(-7.8f, 32.5f, 0f), initSizeFactor);
			imageBus.transform.localScale = Vector3.Lerp(new Vector3(0.71f, 0.71f, 0.71f), new Vector3(2f, 2f, 2f), initSizeFactor);
			imageBus.alpha = 1f - initOpacityFactor;
			gyroBus.alpha = initOpacityFactor;
		}

		if (!nextFlag && resetFlag) {
			if (Input.gyro.enabled == false) {
				Input.gyro.enabled = true;
			}
			// Handles tilt only while the device is not lying nearly flat, each frame moving 20%
			// of the way to their target.
			if (Mathf.Abs(Input.gyro.gravity.z) <= 0.9f) {
				for (int i = 0; i < BusHandle.Length; i++) {
					BusHandle[i].transform.rotation = Quaternion.Slerp(BusHandle[i].transform.rotation, ReturnQuaternion(i), 0.2f);
				}
			}
		}

		// The chain is else-if, so a pending click takes precedence over prevFlag. At 0.012 per
		// frame factor climbs from 0 to 1 in 84 frames.
		if (objectClick.busClickFlag) {
			STATE = STATE_BUS;
			factor += FACTOR_VALUE;
			if (factor > 1f) {
				factor = 1f;
				objectClick.busClickFlag = false;
				rotatePlane.rotateFlag = false;
				arrowBus.SetActive (true);
				// Starting point for the plane rotation in the forward nextFlag path.
				startRotation = rotatePlane.transform.rotation;
			}
		}

		else if (objectClick.shipClickFlag) {
			STATE = STATE_SHIP;
			factor += FACTOR_VALUE;
			if (factor > 1f) {
				factor = 1f;
				objectClick.shipClickFlag = false;
				rotatePlane.rotateFlag = false;
				arrowShip.SetActive (true);
			}
		}

		else if (objectClick.cloudClickFlag) {
			STATE = STATE_CLOUD;
			factor += FACTOR_VALUE;
			if (factor > 1f) {
				factor = 1f;
				objectClick.cloudClickFlag = false;
				rotatePlane.rotateFlag = false;
				arrowCloud.SetActive (true);
			}
		}

		else if (prevFlag) {
			factor -= FACTOR_VALUE;
			if (!rotatePlane.rotateFlag) {
				rotatePlane.rotateFlag = true;
			}
			if (STATE == STATE_BUS) {
				arrowBus.SetActive (false);
			}
			else if (STATE == STATE_SHIP) {
				arrowShip.SetActive (false);
			}
			else if (STATE == STATE_CLOUD) {
				arrowCloud.SetActive (false);
			}
			// Zoom-out finished: reopen the tutorial button and return to STATE_START so
			// ObjectClick accepts clicks again.
			if (factor < 0f) {
				objectClick.TutorialUnLock();
				factor = 0f;
				prevFlag = false;
				STATE = STATE_START;
			}
		}

		if (nextFlag) {
			// Forward path: turn the plane toward Euler(0, 270, 90) over about 42 frames, then
			// raise sizeFactor over about 21 more before switching to the gyro bus view with
			// resetFlag set.
			if (!resetFlag) {
				arrowBus.SetActive (false);
				rotateFactor += 0.024f;
				if (rotateFactor > 1f) {
					sizeFactor += 0.048f;
					if (sizeFactor > 1f) {
						initFlag = true;
						intro = 1;
						uiCamera.orthographicSize = 1f;
						BusInRotatePlane.SetActive(false);
						sizeFactor = 1f;
						resetFlag = true;
						nextFlag = false;
						imageBus.alpha = 1f;
						imageBus.transform.localPosition = new Vector3(0.6679035f, -122.2263f, 0f);
						imageBus.transform.localScale = new Vector3(0.71f, 0.71f, 0.71f);
						gyroBus.alpha = 0f ;
						ui_bus.SetActive(true);
					}
				}
				rotatePlane.transform.rotation = Quaternion.Lerp(startRotation, Quaternion.Euler(0f, 270f, 90f), rotateFactor);
			}
			else {
				// Return path: restore the scene, zero rotateFactor for the next forward pass and
				// shrink sizeFactor; once below 0 it hands over to prevFlag to zoom factor out.
				BusInRotatePlane.SetActive(true);
				if (Input.gyro.enabled == true) {
					Input.gyro.enabled = false;
				}
				ui_bus.SetActive(false);
				rotatePlane.gameObject.SetActive(true);
				earth.SetActive (true);
				sizeFactor -= 0.048f;
				rotateFactor = 0f;
				if (sizeFactor < 0f) {
					if(blurPanel.instance.isOn != true){
						blurPanel.instance.isOn = true;
					}
					sizeFactor = 0f;
					resetFlag = false;
					nextFlag = false;
					prevFlag = true;
				}
			}
		}

		// Example: factor 1 and sizeFactor 0 give 0.8; factor 0 and sizeFactor 1 give 3.4; both 0
		// give 3.8.
		mainCamera.orthographicSize = 3.8f - factor * 3f - sizeFactor * 0.4f;
	}

	public void OnClickButtonInsidePrev() {
		prevFlag = true;
	}

	public void OnClickButtonInsideNext() {
		nextFlag = true;
	}

	/// <summary>
	/// Maps the converted gyro z angle into -45..45 (330 becomes -30, 100 becomes 45), then scales
	/// it by this handle's correction and negates it: 30 with correction 0.7 gives -21 degrees.
	/// </summary>
	private Quaternion ReturnQuaternion(int i) {
		Quaternion rotFix = Quaternion.Inverse(Quaternion.FromToRotation(Quaternion.identity * Vector3.forward, Quaternion.identity * Vector3.forward));
		Quaternion result = rotFix * ConvertRotation();
		float rotation = result.eulerAngles.z;

		if (rotation > 45f && rotation < 180f) {
			rotation = 45f;
		}
		else if (rotation > 180f && rotation < 315f) {
			rotation = -45f;
		}
		else if (rotation < 360f && rotation >= 315f) {
			rotation = rotation - 360f;
		}
		
		return Quaternion.Euler(0f, 0f, -(rotation * correctionFactor[i]));
	}
	
	private Quaternion ConvertRotation() {
		return new Quaternion(0.5f, 0.5f, -0.5f, 0.5f) * Input.gyro.attitude * new Quaternion(0f, 0f, 1f, 0f);
	}
	
	private Quaternion GetRotFix() {
		if (Screen.orientation == ScreenOrientation.Portrait) {
			return Quaternion.Euler(0f, 0f, 180f);
		}	
		if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.Landscape) {
			return Quaternion.Euler(0f, 0f, 180f);
		}	
		if (Screen.orientation == ScreenOrientation.PortraitUpsideDown) {
			return Quaternion.Euler(0f, 0f, 180f);
		}	
		if (Screen.orientation == ScreenOrientation.LandscapeRight) {
			return Quaternion.Euler(0f, 0f, 180f);
		}		
		return Quaternion.identity;
	}
}
