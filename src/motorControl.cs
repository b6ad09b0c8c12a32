/*
 * Drives a physics motorbike that moves in one plane, from the keyboard or on-screen touch
 * buttons, and runs its crash and level-finish sequences. Start picks the input path by platform,
 * finds a helper object by name that holds shared level state, and creates two looping engine
 * sounds. Each Update does one of three things: it reads input (keyboard, or touches plus button
 * tinting on Android and iOS), or it fades the engine sound and runs the death sequence once after
 * a crash, or it damps speed once the level is finished. A ground hit on the body sets
 * playerIsDead, which Update turns into ragdoll release, slow motion and a menu. Trigger hits
 * update the checkpoint, remove pickups and save level records.
 */
using UnityEngine;
using System.Collections;

public class motorControl : MonoBehaviour {
	public Transform ragdollRoot;
	public Transform massCenter;
	public Transform backWheel;
	public Transform frontWheel;
	public Transform jumpHelper;
	public ParticleEmitter smoke;

	//ready for extra functionality	
	int bikerState;
	/// <summary>
	/// Copy of bikerState taken at the start of every Update, so touch handling can tell whether
	/// braking was already on in the previous frame and not brake again on a new press.
	/// </summary>
	int bikerPreState;
	/// <summary>
	/// State codes compared against bikerState. Jump is held only briefly, because motorJump sets
	/// the state back to idle as soon as it starts.
	/// </summary>
	int bikerState_idle = 0;
	int bikerState_jump = 1;
	int bikerState_break = 2;
	int bikerState_move = 3;
	public bool playerIsDead = false;
	bool runingMobileDevice = false;
	/// <summary>
	/// Guards playerDeath so it runs once, even though Update stays in the dead branch on every
	/// later frame.
	/// </summary>
	bool callOneTimePlayerDeath = false;
	public Transform bodyFixJoint;

	//motor random func behaviour
	Transform motorControlHelperObj;
	public Transform cameraTarget;
	public float amount = 5000;//jumping force
	public float maxSpeed = 200;//max speed
	/// <summary>
	/// Set to 1, -1 or 0 from the vertical axis by keyboard control, and read only to choose the
	/// jump direction.
	/// </summary>
	float MotorDirection;//up and backward direction
	public float motorForce = 1000;//accelaration
	public float jumpForce = 200;//jump force
	float motorTurnVal;//angular velocity

	//IOS and Android button
	public GUITexture and_forwardButton;
	public GUITexture and_backwardButton;
	public GUITexture and_turnForwardButton;
	public GUITexture and_turnBackwardButton;
	public GUITexture and_pauseButton;
	public GUITexture and_jumpButton;

	/// <summary>
	/// -1 means no finger has touched that button yet. Each id is kept so a finger that slides off
	/// its button resets the button's tint.
	/// </summary>
	int and_forwardFingerId = -1;
	int and_backwardFingerId = -1;
	int and_turnForwardFingerId = -1;
	int and_turnBackwardFingerId = -1;
	int and_turnJumpFingerId = -1;
	/// <summary>
	/// Resting alpha of the touch buttons, restored whenever a button is released.
	/// </summary>
	float mobileButtonStartAlpha = 0.09765625f;
	/// <summary>
	/// Touch throttle in the range -1 to 1. It ramps toward ±1 while a drive button is held, and a
	/// release sets it to 0.
	/// </summary>
	float and_forwardBike;
	/// <summary>
	/// Touch tilt input: 1 from the left turn button, -1 from the right one, 0 after release.
	/// </summary>
	float motorAngle;

	//player death and direction
	public Vector3 impactDirection;
	/// <summary>
	/// Body that playerDeath pushes along impactDirection when the rider is thrown.
	/// </summary>
	public Transform affectedObje;

	//sound
	public AudioClip sound_idle;
	public AudioClip sound_acceleration;
	/// <summary>
	/// Created in Start rather than assigned, so both engine sounds live on this object and can
	/// play side by side.
	/// </summary>
	AudioSource soundSource_idle;
	AudioSource soundSource_acceleration;

	//turning center of wheels
	public Transform backTurnCenter;
	public Transform frontTurnCenter;

	void Start () {
		// The platform is checked once, so Update never switches input paths at run time.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			runingMobileDevice = true;
		} else {
			runingMobileDevice = false;
		}
		// Update raises this limit to 5 on every frame, so 1 holds only until the first Update.
		GetComponent<Rigidbody>().maxAngularVelocity = 1;
		bikerState = bikerPreState = bikerState_idle;
		smoke.maxEmission = 0;
		smoke.minEmission = 0;
		GameObject motorControlHelperObje = GameObject.Find("motorControlHelperObj");
		if (motorControlHelperObje) {
			motorControlHelperObj = motorControlHelperObje.transform;
		}
		// Infinity means no start depth has been recorded yet. The first bike to start stores its
		// z here, and later checkpoints reuse that value for respawn depth.
		if (motorControlHelperObj && motorControlHelperObj.GetComponent<motorControlHelper>().bikeStartZPos == Mathf.Infinity) {
			motorControlHelperObj.GetComponent<motorControlHelper>().bikeStartZPos = transform.position.z;
		}
		// The buttons are looked up by name and tinted on every platform, so the named objects
		// must exist even on desktop or the Find calls fail.
		getMobileButton ();
		and_forwardButton.color = new Color(0.5f,0.5f,0.5f, mobileButtonStartAlpha);
		and_backwardButton.color = new Color(0.5f,0.5f,0.5f,  mobileButtonStartAlpha);
		and_turnForwardButton.color = new Color(0.5f, 0.5f, 0.5f,  mobileButtonStartAlpha);
		and_turnBackwardButton.color = new Color(0.5f, 0.5f, 0.5f, mobileButtonStartAlpha);
		and_jumpButton.color = new Color(0.5f, 0.5f, 0.5f,  mobileButtonStartAlpha);

		// Only the idle loop starts here. The acceleration loop is started by input and stopped
		// again after a crash.
		soundSource_idle = gameObject.AddComponent<AudioSource>();
		soundSource_idle.clip = sound_idle;
		soundSource_idle.volume = 0.5f;
		soundSource_idle.loop = true;

		soundSource_acceleration = gameObject.AddComponent<AudioSource>();
		soundSource_acceleration.clip = sound_acceleration;
		soundSource_acceleration.volume = 0.5f;
		soundSource_acceleration.loop = true;

		soundSource_idle.Play ();
	}

	void Update () {
		// Reapplied on every frame: the back wheel may spin up to 80 rad/s, while the bike body is
		// held to 5 rad/s, which limits how fast it can flip.
		backWheel.GetComponent<Rigidbody>().maxAngularVelocity =  80;
		GetComponent<Rigidbody>().maxAngularVelocity = 5;
		// Taken before any input handling, so bikerPreState always holds last frame's state.
		bikerPreState = bikerState;
		// Input is read only while the rider is alive and the level is running. A finished level
		// takes priority over death in the last branch.
		if (!playerIsDead && !motorControlHelperObj.GetComponent<motorControlHelper>().levelIsFinished) {
			if (runingMobileDevice) {
				motorControlMobile ();
				mobileButtons ();
			} else {
				motorControlKeyboard ();
			}

		} else if (playerIsDead && !motorControlHelperObj.GetComponent<motorControlHelper>().levelIsFinished) {
			// After a crash the engine pitch eases back toward 1. Once it drops below 1.2, the
			// acceleration loop stops and the idle loop takes over.
			soundSource_acceleration.pitch = Mathf.Lerp (soundSource_acceleration.pitch, 1, 2 * Time.deltaTime);
			soundSource_acceleration.volume = Mathf.Lerp (soundSource_acceleration.volume, 0.5f, 2 * Time.deltaTime);
			if (soundSource_acceleration.pitch < 1.2f) {
				if (soundSource_acceleration.isPlaying) {
					soundSource_acceleration.Stop ();
				}
				if (!soundSource_idle.isPlaying) {
					soundSource_idle.Play ();
				}
			}
			// playerDeath also sets playerIsDead, but this flag is what stops it from running
			// again on the next frame.
			if (!callOneTimePlayerDeath) {
				playerDeath ();
				callOneTimePlayerDeath = true;
			}
		}  else if (motorControlHelperObj.GetComponent<motorControlHelper>().levelIsFinished) {
			// Per-frame damping after the finish line. At 60 fps, 0.97 to the power 60 is about
			// 0.16, so roughly 84% of the speed is gone after one second.
			GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity * 0.97f;
		}
	}


	void motorControlKeyboard () {
		// Resets the centre of mass on every frame, so any earlier shift (such as the one made in
		// playerDeath) does not carry over while riding.
		GetComponent<Rigidbody>().centerOfMass = massCenter.localPosition;
		// Eases the centre of mass only when both wheels are grounded or both are airborne. Lerp
		// with 10 times deltaTime closes about a sixth of the gap per frame at 60 fps.
		if(backWheel.GetComponent<wheelIsGround_New>().IsGrounded && frontWheel.GetComponent<wheelIsGround_New>().IsGrounded
		   || (!backWheel.GetComponent<wheelIsGround_New>().IsGrounded && !frontWheel.GetComponent<wheelIsGround_New>().IsGrounded)) {
			GetComponent<Rigidbody>().centerOfMass = Vector3.Lerp(GetComponent<Rigidbody>().centerOfMass, 
			                                                           massCenter.localPosition, 10 * Time.deltaTime);
		}

		//tilt control (active angularVelocity)
		float horizontalRot = -Input.GetAxis("Horizontal");
		// The axis is negated, so a negative Horizontal input gives positive torque about z, and a
		// positive one gives negative torque.
		if(horizontalRot > 0) {
			motorTurnVal = Mathf.Lerp(motorTurnVal, 800 * Time.deltaTime, 0.5f * Time.deltaTime);
			GetComponent<Rigidbody>().AddTorque (new Vector3(0,0,9) * 22000 * Time.deltaTime, ForceMode.Force);
		} else if(horizontalRot < 0) {
			motorTurnVal = Mathf.Lerp(motorTurnVal, -800 * Time.deltaTime, 0.5f * Time.deltaTime);
			GetComponent<Rigidbody>().AddTorque (new Vector3(0,0,9) * -22000 * Time.deltaTime, ForceMode.Force);
		} else {
			// With no tilt input, any HingeJoint that the touch path added is removed.
			GetComponent<Rigidbody>().centerOfMass = Vector3.Lerp(GetComponent<Rigidbody>().centerOfMass, 
			                                                           massCenter.localPosition, 10 * Time.deltaTime);
			Destroy(gameObject.GetComponent<HingeJoint>());
		}

		//acceleration function
		if(GetComponent<Rigidbody>().velocity.sqrMagnitude < maxSpeed && bikerState != bikerState_break) {
			// This block runs only while squared speed is below maxSpeed and the flip brake is
			// off. With maxSpeed 200 that caps drive input at about 14.1 units per second.
			if(Input.GetAxis("Vertical") > 0) {
				MotorDirection = 1;
			} else if(Input.GetAxis("Vertical") < 0) {
				MotorDirection = -1;
			} else {
				MotorDirection = 0;
			}

			//Sounds test
			if(soundSource_idle.isPlaying) {
				soundSource_idle.Stop();
			}
			// Pitch eases toward 1 plus the absolute throttle, so full throttle aims at pitch 2
			// and no throttle at 1. Volume follows the same way, from 0.5 to 1.5.
			soundSource_acceleration.pitch = Mathf.Lerp(soundSource_acceleration.pitch, Mathf.Abs(Input.GetAxis("Vertical")) + 1, 4 * Time.deltaTime);
			soundSource_acceleration.volume = Mathf.Lerp(soundSource_acceleration.volume, Mathf.Abs(Input.GetAxis("Vertical")) + 0.5f, 4 * Time.deltaTime);
			if(!soundSource_acceleration.isPlaying) {
				soundSource_acceleration.Play();
			}

			Vector3 forceForward = new Vector3(massCenter.position.x, massCenter.position.y, massCenter.position.z - 2);
			// Drive is applied as torque on the back wheel about the bike's forward axis, scaled
			// by the Vertical axis. Its sign decides forward or reverse spin, and the wheel's 80
			// rad/s limit caps the result.
			backWheel.GetComponent<Rigidbody>().AddTorque (transform.forward * motorForce * Input.GetAxis("Vertical") * Time.deltaTime * -555550 * 2, ForceMode.Acceleration);
			// A speed above 1, squared or not, marks the bike as moving. Below that the state
			// keeps its previous value.
			if(GetComponent<Rigidbody>().velocity.sqrMagnitude > 1) {
				bikerState = bikerState_move;
			}
		}
		
		//jump
		if(Input.GetKeyDown(KeyCode.Space)) {
			// A jump needs at least one grounded wheel, and GetKeyDown fires once per press, so
			// holding Space does not jump again.
			if(backWheel.GetComponent<wheelIsGround_New>().IsGrounded || 
			   frontWheel.GetComponent<wheelIsGround_New>().IsGrounded) {
				// The state check normally passes, because motorJump runs up to its yield inside
				// StartCoroutine and sets the state back to idle before the call returns.
				if(bikerState != bikerState_jump) {
					bikerState = bikerState_jump;
					if(MotorDirection > 0) {
						StartCoroutine(motorJump(1));
					} else if(MotorDirection < 0) {
						StartCoroutine(motorJump(-1));
					} else {
						StartCoroutine(motorJump(0));
					}
				}
			}
		}
		
		//Flip Break
		if (Input.GetKey(KeyCode.LeftControl) && (backWheel.GetComponent<wheelIsGround_New>().IsGrounded || 
			   frontWheel.GetComponent<wheelIsGround_New>().IsGrounded)) {
				// While Left Control is held with a wheel down, the brake state also blocks the
				// drive block above on the next frames.
				bikerState = bikerState_break;
				if(backWheel.GetComponent<wheelIsGround_New>().IsGrounded) {
					backWheel.GetComponent<Rigidbody>().mass = 200;
					// Only grounded wheels are locked. Mass 200 and a frozen z rotation stop the
					// wheel from rolling, and the frozen z position keeps the motion in one plane.
					backWheel.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionZ;
				}
				if(frontWheel.GetComponent<wheelIsGround_New>().IsGrounded) {
					frontWheel.GetComponent<Rigidbody>().mass = 200;
					frontWheel.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionZ;
				}
				//Sounds test
				soundSource_acceleration.pitch = Mathf.Lerp(soundSource_acceleration.pitch, 1, 4 * Time.deltaTime);
				soundSource_acceleration.volume = Mathf.Lerp(soundSource_acceleration.volume, 0.5f, 4 * Time.deltaTime);
		} else if(Input.GetKeyUp(KeyCode.LeftControl)) {
			// On release both wheels go back to mass 1 and may spin about z again, whichever of
			// them were locked.
			bikerState = bikerState_idle;
			backWheel.GetComponent<Rigidbody>().mass = 1;
			frontWheel.GetComponent<Rigidbody>().mass = 1;
			backWheel.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
			frontWheel.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
		}

		//acceleration! (smoke)
		if(backWheel.GetComponent<wheelIsGround_New>().IsGrounded) {
			// Smoke emission grows with squared speed while the back wheel is on the ground. For
			// example, a speed of 4 gives 0.5 times 16, which is 8.
			smoke.maxEmission = 0.5f * GetComponent<Rigidbody>().velocity.sqrMagnitude;
			smoke.minEmission = 0.5f * GetComponent<Rigidbody>().velocity.sqrMagnitude;
		} else {
			smoke.maxEmission = 0; 
			smoke.minEmission = 0;
		}
	}
	
	void motorControlMobile () {
		// Same centre-of-mass easing as the keyboard path, but without resetting it first on every
		// frame.
		if(backWheel.GetComponent<wheelIsGround_New>().IsGrounded && frontWheel.GetComponent<wheelIsGround_New>().IsGrounded
		   || (!backWheel.GetComponent<wheelIsGround_New>().IsGrounded && !frontWheel.GetComponent<wheelIsGround_New>().IsGrounded)) {
			GetComponent<Rigidbody>().centerOfMass = Vector3.Lerp(GetComponent<Rigidbody>().centerOfMass, 
			                                                           massCenter.localPosition, 10 * Time.deltaTime);
		}
		
		//tilt control (active angularVelocity)
		float horizontalRot = motorAngle;
		if(horizontalRot > 0) {
			// When the bike is almost still (under 0.5) on the wheel it tilts over, a HingeJoint
			// without a connected body pins it to a fixed point in space at a local anchor near
			// that wheel, so it pivots there instead of sliding. At most one hinge exists at a
			// time.
			if(!gameObject.GetComponent<HingeJoint>()) {
				if(backWheel.GetComponent<wheelIsGround_New>().IsGrounded) {
					if(GetComponent<Rigidbody>().velocity.magnitude < 0.5f) {
						gameObject.AddComponent<HingeJoint>();
						HingeJoint hinge = GetComponent<HingeJoint>();
						hinge.anchor = new Vector3(-0.82f, -0.09f, 0);
						hinge.axis = new Vector3(0, 0, 1);
						GetComponent<Rigidbody>().AddRelativeForce(transform.up * 10000 * Time.deltaTime);
					}
				}
			}
			// Impulse torque on every frame of tilt input. The body's 5 rad/s cap set in Update
			// bounds the actual spin.
			GetComponent<Rigidbody>().AddTorque (new Vector3(0,0,1) * 1000000 * Time.deltaTime, ForceMode.Impulse);
		} else if(horizontalRot < 0) {
			if(!gameObject.GetComponent<HingeJoint>()) {
				if(frontWheel.GetComponent<wheelIsGround_New>().IsGrounded) {
					if(GetComponent<Rigidbody>().velocity.magnitude < 0.5f) {
						gameObject.AddComponent<HingeJoint>();
						HingeJoint hinge = GetComponent<HingeJoint>();
						hinge.anchor = new Vector3(0.91f, -0.18f, 0);
						hinge.axis = new Vector3(0, 0, 1);
						GetComponent<Rigidbody>().AddRelativeForce(transform.up * -10000 * Time.deltaTime);
					}
				}
			}
			GetComponent<Rigidbody>().AddTorque (new Vector3(0,0,1) * -1000000 * Time.deltaTime, ForceMode.Impulse);
		} else {
			GetComponent<Rigidbody>().centerOfMass = Vector3.Lerp(GetComponent<Rigidbody>().centerOfMass, 
			                                                           massCenter.localPosition, 10 * Time.deltaTime);
			// Releasing the tilt buttons removes the pivot hinge, so the bike rolls freely again.
			Destroy(gameObject.GetComponent<HingeJoint>());
		}
		
		//acceleration function
		if(GetComponent<Rigidbody>().velocity.sqrMagnitude < maxSpeed && backWheel.GetComponent<wheelIsGround_New>().IsGrounded && bikerState != bikerState_break) {
			//Sounds test
			if(soundSource_idle.isPlaying) {
				soundSource_idle.Stop();
			}
			// Unlike the keyboard path, touch drive also needs the back wheel on the ground, and
			// engine sound follows the ramped throttle rather than raw input.
			soundSource_acceleration.pitch = Mathf.Lerp(soundSource_acceleration.pitch, Mathf.Abs(and_forwardBike) + 1, 4 * Time.deltaTime);
			soundSource_acceleration.volume = Mathf.Lerp(soundSource_acceleration.volume, Mathf.Abs(and_forwardBike) + 0.5f, 4 * Time.deltaTime);
			if(!soundSource_acceleration.isPlaying) {
				soundSource_acceleration.Play();
			}
			Vector3 forceForward = new Vector3(massCenter.position.x, massCenter.position.y, massCenter.position.z - 2);
			// Touch drive pushes the whole body along its right axis at a point 2 units behind the
			// mass centre in world z, instead of spinning the back wheel.
			GetComponent<Rigidbody>().AddForceAtPosition(transform.right * motorForce * and_forwardBike * Time.deltaTime * 200, forceForward);
		}

		//acceleration! (smoke)
		if(backWheel.GetComponent<wheelIsGround_New>().IsGrounded) {
			// Same smoke rule as the keyboard path: emission is half the squared speed while the
			// back wheel is grounded, otherwise zero.
			smoke.maxEmission = 0.5f * GetComponent<Rigidbody>().velocity.sqrMagnitude;
			smoke.minEmission = 0.5f * GetComponent<Rigidbody>().velocity.sqrMagnitude;
		} else {
			smoke.maxEmission = 0; 
			smoke.minEmission = 0;
		}
	}
	
	/// <summary>
	/// Every jump sets jumpHelper's vertical velocity to 600. A forward jump adds 100 to X and a
	/// backward one takes 100 off.
	/// </summary>
	IEnumerator motorJump(int dir) {
		// The y velocity is replaced rather than added, so a jump gives the same upward speed
		// whatever the bike was doing before. Only x keeps its old value plus the push.
		if(dir > 0) {
			jumpHelper.GetComponent<Rigidbody>().velocity = new Vector3(jumpHelper.GetComponent<Rigidbody>().velocity.x + 100, 600, jumpHelper.GetComponent<Rigidbody>().velocity.z);
		} else if(dir < 0) {
			jumpHelper.GetComponent<Rigidbody>().velocity = new Vector3(jumpHelper.GetComponent<Rigidbody>().velocity.x - 100, 600, jumpHelper.GetComponent<Rigidbody>().velocity.z);
		} else {
			jumpHelper.GetComponent<Rigidbody>().velocity = new Vector3(jumpHelper.GetComponent<Rigidbody>().velocity.x, 600, jumpHelper.GetComponent<Rigidbody>().velocity.z);
		}
		// Runs before the first yield, so the jump state lasts only during the StartCoroutine
		// call.
		bikerState = bikerState_idle;
		yield return null;
	}

	void playerDeath() {
		playerIsDead = true;
		// The score change is passed to the helper object, which keeps the score.
		motorControlHelperObj.GetComponent<motorControlHelper>().addScore(-1, false);
		//turn off player controller joints
		GetComponent<Rigidbody>().centerOfMass = new Vector3(GetComponent<Rigidbody>().centerOfMass.x, GetComponent<Rigidbody>().centerOfMass.y, GetComponent<Rigidbody>().centerOfMass.z + 0.5f);
		// Clears constraints on this object and on every rigidbody below it, so the wheels and
		// parts can leave the plane and tumble.
		unfreezeAllRigidbody (transform);
		smoke.maxEmission = 0;
		smoke.minEmission = 0;
		// Removing this object and the joints below the ragdoll's parent frees the rider from the
		// bike.
		Destroy (bodyFixJoint.gameObject);
		detachRagdollStaticJoint (ragdollRoot.parent);
		// The camera switches to the ragdoll, because the rider no longer moves with the bike.
		Camera.main.GetComponent<S1smootFollow2D>().target = ragdollRoot;
		// Unparenting takes the ragdoll out of the bike's hierarchy, so bike transforms no longer
		// move it.
		ragdollRoot.parent.parent = null;
		// Impulse scaled by deltaTime: for example, at 60 fps the push is about one sixth of
		// impactDirection.
		affectedObje.GetComponent<Rigidbody>().AddForce(impactDirection * 10 * Time.deltaTime, ForceMode.Impulse);
		StartCoroutine(slowMotion(1));
		// In the editor the helper respawns the bike at once. On devices, slowMotion shows the
		// pause menu instead.
		if (Application.isEditor) {
			motorControlHelperObj.GetComponent<motorControlHelper>().respawn(gameObject.transform);
		}
	}

	/// <summary>
	/// Removes every SpringJoint and HingeJoint on all descendants of trans, depth first. Joints on
	/// trans itself are left in place.
	/// </summary>
	void detachRagdollStaticJoint (Transform trans) {
		for(int i = 0; i < trans.childCount; i++) {
			Transform child = trans.GetChild(i);
			if(child.GetComponent<SpringJoint>()) {
				Destroy(child.GetComponent<SpringJoint>());
			}
			if(child.GetComponent<HingeJoint>()) {
				Destroy(child.GetComponent<HingeJoint>());
			}
			if(child.childCount > 0) {
				detachRagdollStaticJoint(child);
			}
		}
	}

	/// <summary>
	/// Clears constraints on trans and all of its descendants. Children are reached both in this
	/// loop and in their own recursive call, which only repeats the same assignment.
	/// </summary>
	void unfreezeAllRigidbody (Transform trans) {
		if(trans.GetComponent<Rigidbody>()) {
			trans.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		}
		for(int i = 0; i < trans.childCount; i++) {
			Transform child = trans.GetChild(i);
			if(child.GetComponent<Rigidbody>()) {
				child.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			}
			if(child.childCount > 0) {
				unfreezeAllRigidbody(child);
			}
		}
	}

	IEnumerator slowMotion(float time) {
		// Slows time only if it runs at normal speed, so a paused game (timeScale 0) is not
		// resumed here. The physics step is scaled too, from 0.02 to 0.004, so the simulation
		// stays smooth at 0.2 speed.
		if (Time.timeScale == 1) {
			Time.timeScale = 0.2f;
			Time.fixedDeltaTime = Time.timeScale * 0.02f;
		}
		// This wait counts scaled time, so one second at scale 0.2 lasts about five real seconds.
		yield return new WaitForSeconds(time);
		Time.timeScale = 1.0f;
		Time.fixedDeltaTime = Time.timeScale * 0.02f;
		// Outside the editor, a crash always ends in the pause menu. Setting the helper flag also
		// stops touch handling.
		if(Application.isEditor == false) {
			motorControlHelperObj.GetComponent<motorControlHelper>().pauseMenuIsShow = true;
			Instantiate(Resources.Load("pauseMenu", typeof(GameObject)));
		}
	}

	void OnCollisionEnter (Collision coll) {
		// The bike body touching the ground is a crash: Update then runs the death sequence once.
		if (coll.transform.tag == "Ground") {
			playerIsDead = true;
		}
	}

	void OnTriggerEnter (Collider coll) {
		if (coll.tag == "checkPoint") {
			// The respawn point sits 1 unit above the checkpoint's bottom edge, using the recorded
			// start depth. For example, a checkpoint at y 10 with scale y 4 gives y = 10 - 2 + 1 =
			// 9.
			motorControlHelperObj.GetComponent<motorControlHelper>().spawnPoint = new Vector3(coll.transform.position.x, coll.transform.position.y - coll.transform.localScale.y / 2 + 1, motorControlHelperObj.GetComponent<motorControlHelper>().bikeStartZPos);
		}

		if (coll.tag == "point") {
			Destroy(coll.gameObject);
		}

		if (coll.tag == "finish") {
			// The flag makes sure the finish menu coroutine starts only once, even if the trigger
			// is entered again.
			if(!motorControlHelperObj.GetComponent<motorControlHelper>().levelIsFinished) {
				motorControlHelperObj.GetComponent<motorControlHelper>().levelIsFinished = true;
				StartCoroutine(levelFinish());
			}
			// Records are stored per level name. The best score is saved only when it beats the
			// stored one.
			if(motorControlHelperObj.GetComponent<motorControlHelper>().score > PlayerPrefs.GetInt("highScore" + Application.loadedLevelName)) {
				PlayerPrefs.SetInt("highScore" + Application.loadedLevelName, motorControlHelperObj.GetComponent<motorControlHelper>().score);
				PlayerPrefs.Save();
			}
			// GetFloat returns 0 when no time is stored yet, so the first finish always saves.
			// After that, only a lower time replaces the record.
			if(motorControlHelperObj.GetComponent<motorControlHelper>().milisec < PlayerPrefs.GetFloat("time" + Application.loadedLevelName) || PlayerPrefs.GetFloat("time" + Application.loadedLevelName) == 0) {
				PlayerPrefs.SetFloat("time" + Application.loadedLevelName, motorControlHelperObj.GetComponent<motorControlHelper>().milisec);
				PlayerPrefs.Save();
			}
		}
	}

	IEnumerator levelFinish() {
		// The menu appears three seconds of scaled time after the finish, while Update keeps
		// damping the bike's speed.
		yield return new WaitForSeconds (3);
		Instantiate(Resources.Load("levelFinishMenu", typeof(GameObject)));
	}

	void getMobileButton () {
		// Each button is found by its object name. The turn buttons cross over: turnLeftButton
		// fills and_turnBackwardButton and turnRightButton fills and_turnForwardButton.
		and_forwardButton = GameObject.Find("forwardButton").GetComponent<GUITexture>();
		and_backwardButton = GameObject.Find("backwardButton").GetComponent<GUITexture>();
		and_turnBackwardButton = GameObject.Find("turnLeftButton").GetComponent<GUITexture>();
		and_turnForwardButton = GameObject.Find("turnRightButton").GetComponent<GUITexture>();
		and_pauseButton = GameObject.Find("pauseButton").GetComponent<GUITexture>();
		and_jumpButton = GameObject.Find("jumpButton").GetComponent<GUITexture>();
	}
	
	void mobileButtons () {
		// All touch input is ignored while the pause menu is shown.
		if (!motorControlHelperObj.GetComponent<motorControlHelper>().pauseMenuIsShow) {
			// Every touch is tested against every button, so a finger on one button and a finger
			// on another both take effect in the same frame.
			foreach(Touch touch in Input.touches) {
				//forward
				if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && and_forwardButton.HitTest(touch.position)) {
					// A new press on forward while rolling backward brakes, unless braking was
					// already on in the previous frame. A held press while rolling forward ramps
					// the throttle instead.
					if(touch.phase == TouchPhase.Began && and_forwardButton.HitTest(touch.position)) {
						// Rolling backward here means velocity.x below 0. Braking locks only the
						// grounded wheels, the same way as the keyboard flip brake.
						if(GetComponent<Rigidbody>().velocity.x < 0 && bikerPreState != bikerState_break) {
							bikerState = bikerState_break;
							if(backWheel.GetComponent<wheelIsGround_New>().IsGrounded) {
								backWheel.GetComponent<Rigidbody>().mass = 200;
								backWheel.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionZ;
							}
							if(frontWheel.GetComponent<wheelIsGround_New>().IsGrounded) {
								frontWheel.GetComponent<Rigidbody>().mass = 200;
								frontWheel.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionZ;
							}
							//Sounds test
							soundSource_acceleration.pitch = Mathf.Lerp(soundSource_acceleration.pitch, 1, 4 * Time.deltaTime);
							soundSource_acceleration.volume = Mathf.Lerp(soundSource_acceleration.volume, 0.5f, 4 * Time.deltaTime);
						}
					} else if(GetComponent<Rigidbody>().velocity.x > 0) {
						// Throttle eases toward 1 at 1.2 times deltaTime per frame, about 2% of
						// the gap per frame at 60 fps. It grows only while the bike already moves
						// forward in x.
						and_forwardBike = Mathf.Lerp(and_forwardBike, 1, 1.2f * Time.deltaTime);
						bikerState = bikerState_move;
					}
				} else if(touch.phase == TouchPhase.Ended && and_forwardButton.HitTest(touch.position)) {
					// Lifting the finger clears the throttle and any brake lock on both wheels.
					and_forwardBike = 0;
					bikerState = bikerState_idle;
					backWheel.GetComponent<Rigidbody>().mass = 1;
					frontWheel.GetComponent<Rigidbody>().mass = 1;
					backWheel.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
					frontWheel.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
				}
				
				//backward
				if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && and_backwardButton.HitTest(touch.position)) {
					// Mirror of the forward button: a new press while rolling forward brakes, and
					// holding it while rolling backward ramps the throttle toward -1.
					if(touch.phase == TouchPhase.Began && and_backwardButton.HitTest(touch.position)) {
						if(GetComponent<Rigidbody>().velocity.x > 0 && bikerPreState != bikerState_break) {
							bikerState = bikerState_break;
							if(backWheel.GetComponent<wheelIsGround_New>().IsGrounded) {
								backWheel.GetComponent<Rigidbody>().mass = 200;
								backWheel.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionZ;
							}
							if(frontWheel.GetComponent<wheelIsGround_New>().IsGrounded) {
								frontWheel.GetComponent<Rigidbody>().mass = 200;
								frontWheel.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionZ;
							}
							//Sounds test
							soundSource_acceleration.pitch = Mathf.Lerp(soundSource_acceleration.pitch, 1, 4 * Time.deltaTime);
							soundSource_acceleration.volume = Mathf.Lerp(soundSource_acceleration.volume, 0.5f, 4 * Time.deltaTime);
						}
					} else if(GetComponent<Rigidbody>().velocity.x < 0) {
						and_forwardBike = Mathf.Lerp(and_forwardBike, -1, 1.2f * Time.deltaTime);
						bikerState = bikerState_move;
					}
				} else if(touch.phase == TouchPhase.Ended && and_backwardButton.HitTest(touch.position)) {
					and_forwardBike = 0;
					bikerState = bikerState_idle;
					backWheel.GetComponent<Rigidbody>().mass = 1;
					frontWheel.GetComponent<Rigidbody>().mass = 1;
					backWheel.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
					frontWheel.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
				}
				
				//forward Turning
				if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && and_turnBackwardButton.HitTest(touch.position)) {
					// Tilt holds its value until a touch ends over the button. A finger that
					// slides off keeps the tilt active.
					motorAngle = 1;
				} else if(touch.phase == TouchPhase.Ended && and_turnBackwardButton.HitTest(touch.position)) {
					motorAngle = 0;
				}
				
				//backward turning
				if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && and_turnForwardButton.HitTest(touch.position)) {
					motorAngle = -1;
				} else if(touch.phase == TouchPhase.Ended && and_turnForwardButton.HitTest(touch.position)) {
					motorAngle = 0;
				}
				
				//jump
				if(touch.phase == TouchPhase.Began && and_jumpButton.HitTest(touch.position)) {
					// A grounded wheel is enough to jump. Direction comes from the throttle cast
					// to int, which truncates toward zero, so for example 0.95 gives 0, a straight
					// upward jump.
					if(backWheel.GetComponent<wheelIsGround_New>().IsGrounded || 
					   frontWheel.GetComponent<wheelIsGround_New>().IsGrounded) {
						bikerState = bikerState_jump;
						StartCoroutine(motorJump((int)and_forwardBike));
					}
				}
				
				//pause
				if (touch.phase == TouchPhase.Began && and_pauseButton.HitTest(touch.position)) {
					// Time is frozen and the helper flag is set, which shuts off this handler
					// until something else clears it.
					Time.timeScale = 0;
					motorControlHelperObj.GetComponent<motorControlHelper>().pauseMenuIsShow = true;
					Instantiate(Resources.Load("pauseMenu", typeof(GameObject)));
				}
				// Called once for each touch, so with two touches the tint logic runs twice in
				// that frame.
				mobileDrectionButtonOpacity ();
			}
		}
	}
	void mobileDrectionButtonOpacity() {
		// Tinting is skipped entirely when three or more fingers are down.
		if (Input.touchCount < 3) {
			foreach(Touch touch in Input.touches) {
				//forwrd button
				if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && and_forwardButton.HitTest(touch.position)) {
					// While pressed, a button's alpha eases toward 0.5 at 0.6 times deltaTime,
					// about 1% of the gap per frame at 60 fps, so it brightens gradually.
					and_forwardFingerId = touch.fingerId;
					float alpha = Mathf.Lerp (and_forwardButton.color.a, 0.5f, 0.6f * Time.deltaTime);
					and_forwardButton.color = new Color(and_forwardButton.color.r, and_forwardButton.color.g,and_forwardButton.color.b, alpha);
				} else if ((touch.phase == TouchPhase.Ended && and_forwardButton.HitTest(touch.position)) ||  (touch.phase == TouchPhase.Moved && touch.fingerId == and_forwardFingerId && !and_forwardButton.HitTest(touch.position))){
					// The tint resets when the finger lifts over the button, or when the finger
					// that last pressed it moves off it.
					and_forwardButton.color = new Color(and_forwardButton.color.r, and_forwardButton.color.g,and_forwardButton.color.b, mobileButtonStartAlpha);
				}
				
				//backward button
				if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && and_backwardButton.HitTest(touch.position)) {
					and_backwardFingerId = touch.fingerId;
					float alpha = Mathf.Lerp (and_backwardButton.color.a, 0.5f, 0.6f * Time.deltaTime);
					and_backwardButton.color = new Color(and_backwardButton.color.r, and_backwardButton.color.g,and_backwardButton.color.b, alpha);
				} else if ((touch.phase == TouchPhase.Ended && and_backwardButton.HitTest(touch.position)) ||  (touch.phase == TouchPhase.Moved && touch.fingerId == and_backwardFingerId && !and_backwardButton.HitTest(touch.position))){
					and_backwardButton.color = new Color(and_backwardButton.color.r, and_backwardButton.color.g,and_backwardButton.color.b, mobileButtonStartAlpha);
				}
				
				//forward turning
				if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && and_turnBackwardButton.HitTest(touch.position)) {
					and_turnBackwardFingerId = touch.fingerId;
					float alpha = Mathf.Lerp (and_turnBackwardButton.color.a, 0.5f, 0.6f * Time.deltaTime);
					and_turnBackwardButton.color = new Color(and_turnBackwardButton.color.r, and_turnBackwardButton.color.g,and_turnBackwardButton.color.b, alpha);
				} else if ((touch.phase == TouchPhase.Ended && and_turnBackwardButton.HitTest(touch.position)) ||  (touch.phase == TouchPhase.Moved && touch.fingerId == and_turnBackwardFingerId && !and_turnBackwardButton.HitTest(touch.position))){
					and_turnBackwardButton.color = new Color(and_turnBackwardButton.color.r, and_turnBackwardButton.color.g,and_turnBackwardButton.color.b, mobileButtonStartAlpha);
				}
				
				//backward turning
				if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && and_turnForwardButton.HitTest(touch.position)) {
					and_turnForwardFingerId = touch.fingerId;
					float alpha = Mathf.Lerp (and_turnForwardButton.color.a, 0.5f, 0.6f * Time.deltaTime);
					and_turnForwardButton.color = new Color(and_turnForwardButton.color.r, and_turnForwardButton.color.g,and_turnForwardButton.color.b, alpha);
				} else if ((touch.phase == TouchPhase.Ended && and_turnForwardButton.HitTest(touch.position)) ||  (touch.phase == TouchPhase.Moved && touch.fingerId == and_turnForwardFingerId && !and_turnForwardButton.HitTest(touch.position))){
					and_turnForwardButton.color = new Color(and_turnForwardButton.color.r, and_turnForwardButton.color.g,and_turnForwardButton.color.b, mobileButtonStartAlpha);
				}
				
				//jump button
				if(touch.phase == TouchPhase.Began && and_jumpButton.HitTest(touch.position)) {
					and_turnJumpFingerId = touch.fingerId;
					// The jump button shows full alpha at once on a new press, instead of fading
					// in like the others.
					and_jumpButton.color = new Color(and_jumpButton.color.r, and_jumpButton.color.g,and_jumpButton.color.b, 1);
				} else if ((touch.phase == TouchPhase.Ended && and_jumpButton.HitTest(touch.position)) ||  (touch.phase == TouchPhase.Moved && touch.fingerId == and_turnJumpFingerId && !and_jumpButton.HitTest(touch.position))){
					and_jumpButton.color = new Color(and_jumpButton.color.r, and_jumpButton.color.g,and_jumpButton.color.b,  mobileButtonStartAlpha);
				}
			}
		}
	}
}
