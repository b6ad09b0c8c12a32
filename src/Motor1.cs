/*
 * Drives a physics motorcycle. Update turns keyboard or gamepad axes, the accelerometer, or
 * on-screen gas, brake and joystick objects into the accelerate, brake, left and right flags, and
 * FixedUpdate turns those flags into rear-wheel torque, wheel braking, lean torques and engine
 * audio. The two methods share state only through these fields, so each physics step acts on the
 * input from the latest Update. FixedUpdate also sets the global Physics.gravity every step, eases
 * Time.timeScale whenever a ray hits, and ends by raycasting to set onGround and inAir, which the
 * next step reads.
 */
using UnityEngine;

public class Motor1 : MonoBehaviour
{
	[Header("Bool")]
	public bool forMobile;

	public bool is2D;

	public bool usingAccelerometer;

	public bool onGround;

	public bool inAir;

	private bool flip;

	public bool accelerate;

	public bool brake;

	private bool left;

	private bool right;

	private bool leftORright;

	[Header("Transform")]
	public Transform FrontWheel;

	public Transform RearWheel;

	[Header("RigidBodys")]
	public Rigidbody AdamCom;

	public Rigidbody body;

	public Rigidbody frontFork;

	public Rigidbody rearFork;

	public Rigidbody frontWheel;

	public Rigidbody rearWheel;

	public Rigidbody Body;

	[Header("Float Values")]
	public float MaxRPM;

	public float MinRPM;

	public float MotorHizDüsürmeCarpan;

	public float MotorHizlanmaCarpan;

	private float hiz;

	private RaycastHit hit;

	private Vector3 bodyHiz;

	public Rigidbody arkaDondurme;

	public Rigidbody onDondurme;

	public ParticleSystem parti;

	public bool mobil;

	public Transform mobilTrans;

	/// <summary>
	/// Scales lean forces after being divided by 100. Keyboard and accelerometer input set it to
	/// 100, giving a factor of 1. The on-screen joystick sets it to the stick's absolute x, so x =
	/// 0.5 gives a factor of 0.005.
	/// </summary>
	private float degerdon;

	public Transform gas;

	public Transform frenn;

	/// <summary>
	/// Size of the drive torque. While throttling it is clamped to [MinRPM, MaxRPM]; otherwise it
	/// eases toward 10.
	/// </summary>
	private float RPM;

	public bool isControllable = true;

	public float speed = 60f;

	public float ArkayaGidisSpeed = 60f;

	public float groundedWeightFactorLeft = 20f;

	public float groundedWeightFactorRight = 20f;

	public float inAirRotationSpeedLeft = 10f;

	public float inAirRotationSpeedRight = 10f;

	public float wheelieStrength = 15f;

	private float pitchh;

	public AudioClip clp4000;

	/// <summary>
	/// Set while throttling. After release it lets pi climb 0.01 per step until it is 0.1 above
	/// piStart, then lets pitch and volume fall.
	/// </summary>
	private bool cektim;

	public AudioClip clp5000;

	private bool besbin;

	public AudioClip clp9000;

	private bool dokuzbin;

	public AudioClip clp10000;

	private bool onbin;

	public AudioClip clp12000;

	private bool onikibin;

	public AudioClip inair;

	/// <summary>
	/// When true, the drag-ramp brake branch in FixedUpdate is skipped and brake input only pushes
	/// the rear wheel backward.
	/// </summary>
	public bool topFreni = true;

	private bool innair;

	public float pi;

	public float piStart;

	public float pi1;

	public float piStart1;

	/// <summary>
	/// Angular drag used while braking forward; it restarts at 2 and ramps toward 670.
	/// </summary>
	private float frenDegeri = 2f;

	public AudioSource aa;

	public AudioSource bb;

	public AudioSource rearWheelSound;

	public AudioSource frontWheelSound;

	public AudioClip[] kılip;

	public ParticleSystem parti1;

	public Material mat;

	private float pitchh1 = 1f;

	private float volume = 0.6f;

	private float volume1 = 0.6f;

	private bool eg = true;

	private void Start()
	{
		hiz = speed;
		Input.multiTouchEnabled = true;
		isControllable = true;
		// Unity caps rigidbody spin at 7 rad/s by default. Raising the cap to 90 lets the wheels
		// reach the spin thresholds of 20, 40 and 89 used in FixedUpdate.
		rearWheel.GetComponent<Rigidbody>().maxAngularVelocity = 90f;
		frontWheel.GetComponent<Rigidbody>().maxAngularVelocity = 90f;
	}

	private void Update()
	{
		// If any of the three references is unassigned, all three are searched for again by object
		// name.
		if (gas == null || frenn == null || mobilTrans == null)
		{
			gas = GameObject.Find("Gas").transform;
			frenn = GameObject.Find("Fren").transform;
			mobilTrans = GameObject.Find("MobileJoystick").transform;
		}
		if (isControllable)
		{
			if (forMobile)
			{
				// On the accelerometer path the flags are cleared every frame. Only left or right
				// can be set again here, so this method leaves accelerate and brake false in this
				// mode.
				accelerate = false;
				brake = false;
				left = false;
				right = false;
				leftORright = false;
				if (usingAccelerometer && (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight))
				{
					degerdon = 100f;
					// ±0.07 is a dead zone on device tilt. For example, x = 0.2 sets left and x =
					// -0.2 sets right.
					if (Input.acceleration.x > 0.07f)
					{
						left = true;
					}
					else if (Input.acceleration.x < -0.07f)
					{
						right = true;
					}
					if (left || right)
					{
						leftORright = true;
					}
				}
			}
			else if (!mobil)
			{
				degerdon = 100f;
				// GetAxisRaw yields -1, 0 or 1 for keys, so left and right are never both true on
				// this path.
				if (Input.GetAxisRaw("Horizontal") != 0f)
				{
					leftORright = true;
				}
				else
				{
					leftORright = false;
				}
				if (Input.GetAxisRaw("Horizontal") > 0f)
				{
					right = true;
				}
				else
				{
					right = false;
				}
				if (Input.GetAxisRaw("Horizontal") < 0f)
				{
					left = true;
				}
				else
				{
					left = false;
				}
				if (Input.GetAxisRaw("Vertical") > 0f || Input.GetKey(KeyCode.Joystick1Button2))
				{
					accelerate = true;
				}
				else
				{
					accelerate = false;
				}
				if (Input.GetAxisRaw("Vertical") < 0f || Input.GetKey(KeyCode.Joystick1Button1))
				{
					brake = true;
				}
				else
				{
					brake = false;
				}
			}
			else
			{
				if (gas.GetComponent<gas>().gasss)
				{
					accelerate = true;
				}
				else
				{
					accelerate = false;
				}
				if (frenn.GetComponent<fren>().frenn)
				{
					brake = true;
				}
				else
				{
					brake = false;
				}
				// The sign of the joystick x picks the side, and its magnitude becomes degerdon.
				if (mobilTrans.GetComponent<UnityStandardAssets.CrossPlatformInput.Joystick>().x != 0f)
				{
					if (mobilTrans.GetComponent<UnityStandardAssets.CrossPlatformInput.Joystick>().x < 0f)
					{
						degerdon = -mobilTrans.GetComponent<UnityStandardAssets.CrossPlatformInput.Joystick>().x;
						left = true;
						right = false;
					}
					else
					{
						degerdon = mobilTrans.GetComponent<UnityStandardAssets.CrossPlatformInput.Joystick>().x;
						right = true;
						left = false;
					}
				}
				else
				{
					left = false;
					right = false;
				}
			}
			// flip is set when the body's z angle is between 210 and 220. It is cleared above 320
			// or below 30, and angles in between keep the previous state.
			if (body.rotation.eulerAngles.z > 210f && body.rotation.eulerAngles.z < 220f)
			{
				flip = true;
			}
			if (body.rotation.eulerAngles.z > 320f && flip)
			{
				flip = false;
			}
			if (body.rotation.eulerAngles.z < 30f && flip)
			{
				flip = false;
			}
		}
	}

	private void FixedUpdate()
	{
		RaycastHit hitInfo;
		RaycastHit hitInfo2;
		// Two rays of length 100 go down from the rear wheel, one along the bike body's down axis
		// and one along this object's down axis.
		bool bodyRayHit = Physics.Raycast(rearWheel.transform.position, -body.transform.up, out hitInfo, 100f);
		bool ownRayHit = Physics.Raycast(rearWheel.transform.position, -transform.up, out hitInfo2, 100f);
		if (bodyRayHit || ownRayHit)
		{
			// The nearer hit decides. Above 2 units, timeScale drifts slowly toward 1.3; within 2
			// units it snaps back toward 0.9. At a 0.02 s step, the 0.5 factor closes 1% of the
			// gap per step and the 30 factor closes 60%.
			if (bodyRayHit && (!ownRayHit || Vector3.Distance(rearWheel.position, hitInfo.point) < Vector3.Distance(rearWheel.position, hitInfo2.point)))
			{
				if (Vector3.Distance(rearWheel.position, hitInfo.point) > 2f)
				{
					Time.timeScale = Mathf.Lerp(Time.timeScale, 1.3f, Time.deltaTime * 0.5f);
				}
				else
				{
					Time.timeScale = Mathf.Lerp(Time.timeScale, 0.9f, Time.deltaTime * 30f);
				}
			}
			else if (Vector3.Distance(rearWheel.position, hitInfo2.point) > 2f)
			{
				Time.timeScale = Mathf.Lerp(Time.timeScale, 1.3f, Time.deltaTime * 0.5f);
			}
			else
			{
				Time.timeScale = Mathf.Lerp(Time.timeScale, 0.9f, Time.deltaTime * 30f);
			}
		}
		// Gravity is a global setting, so the stronger -11.81 used when neither wheel is grounded
		// affects every rigidbody in the scene.
		if (FrontWheel.GetComponent<wheelIsGround_New>().IsGrounded || RearWheel.GetComponent<wheelIsGround_New>().IsGrounded)
		{
			Physics.gravity = new Vector3(0f, -9.81f, 0f);
		}
		else
		{
			Physics.gravity = new Vector3(0f, -11.81f, 0f);
		}
		if (Body.GetComponent<Rigidbody>().velocity.x > 20f)
		{
			Body.velocity = new Vector3(20f, Body.velocity.y, Body.velocity.z);
		}
		// When not controllable, the time scale, gravity and speed cap above still apply. Drive,
		// brakes, lean and the closing ground raycast are skipped, so inAir keeps its last value.
		if (!isControllable)
		{
			return;
		}
		if (accelerate)
		{
			// Dust rate follows rear-wheel spin and is clamped to 63..400. For example, 10 rad/s
			// gives 200.
			parti.emissionRate = rearWheel.angularVelocity.magnitude * 20f;
			if (parti.emissionRate < 63f)
			{
				parti.emissionRate = 63f;
			}
			if (parti.emissionRate > 400f)
			{
				parti.emissionRate = 400f;
			}
			// Detects sliding: rim speed ω·r plus 0.1 is below linear speed. With ω = 5 and r =
			// 0.5, 2.6 < 4 m/s triggers a random clip from the first four entries of kılip, so the
			// array needs at least four entries.
			if (rearWheel.angularVelocity.magnitude * RearWheel.GetComponent<SphereCollider>().radius + 0.1f < rearWheel.velocity.magnitude && RearWheel.GetComponent<wheelIsGround_New>().IsGrounded)
			{
				rearWheelSound.volume = Random.Range(0.03f, 0.04f);
				rearWheelSound.clip = kılip[Random.Range(0, 4)];
				if (!rearWheelSound.isPlaying)
				{
					rearWheelSound.Play();
				}
				parti1.emissionRate = 63f;
				if (!parti1.isPlaying)
				{
					parti1.Play();
				}
			}
			if (eg)
			{
				eg = false;
			}
			cektim = true;
			// Low band, 0 < |ωz| < 40, drives aa. Forward spin is negative z because the drive
			// torque is -RPM, so ωz = -20 gives a target pitch of 1, capped at 1.3.
			if (Mathf.Abs(rearWheel.angularVelocity.z) > 0f && Mathf.Abs(rearWheel.angularVelocity.z) < 40f)
			{
				transform.GetChild(7).GetComponent<AudioSource>().minDistance = Mathf.Lerp(transform.GetChild(7).GetComponent<AudioSource>().minDistance, 0f, 5f * Time.deltaTime);
				bb.minDistance = Mathf.Lerp(bb.minDistance, 0f, 5f * Time.deltaTime);
				if (!aa.isPlaying)
				{
					aa.Play();
				}
				aa.minDistance = Mathf.Lerp(aa.minDistance, 1f, 25f * Time.deltaTime);
				pi1 = Mathf.Lerp(pi1, rearWheel.angularVelocity.z / -20f, 1f * Time.deltaTime);
				if (pi1 > 1.3f)
				{
					pi1 = 1.3f;
				}
				volume1 = Mathf.Lerp(volume1, rearWheel.angularVelocity.z / -350f + 0.55f, 7f * Time.deltaTime);
				aa.pitch = pi1;
				aa.volume = volume1;
			}
			// High band, |ωz| > 20, drives the AudioSource on child 7; between 20 and 40 both
			// bands run and crossfade through minDistance. ωz = -55 gives a pitch target of 1.1.
			if (Mathf.Abs(rearWheel.angularVelocity.z) > 20f)
			{
				if (!transform.GetChild(7).GetComponent<AudioSource>().isPlaying)
				{
					transform.GetChild(7).GetComponent<AudioSource>().Play();
				}
				bb.minDistance = Mathf.Lerp(bb.minDistance, 0f, 5f * Time.deltaTime);
				transform.GetChild(7).GetComponent<AudioSource>().minDistance = Mathf.Lerp(transform.GetChild(7).GetComponent<AudioSource>().minDistance, 1f, 5f * Time.deltaTime);
				pi = Mathf.Lerp(pi, rearWheel.angularVelocity.z / -550f + 1f, 3f * Time.deltaTime);
				volume = Mathf.Lerp(volume, rearWheel.angularVelocity.z / -350f + 0.55f, 7f * Time.deltaTime);
				transform.GetChild(7).GetComponent<AudioSource>().pitch = pi;
				transform.GetChild(7).GetComponent<AudioSource>().volume = volume;
				aa.minDistance = Mathf.Lerp(aa.minDistance, 0f, 5f * Time.deltaTime);
			}
			// RPM gains MotorHizlanmaCarpan per second minus speed times MotorHizDüsürmeCarpan.
			// For example, with 100 and 2 at speed 10, RPM rises by 80 per second before clamping.
			RPM += (MotorHizlanmaCarpan - Body.velocity.magnitude * MotorHizDüsürmeCarpan) * Time.deltaTime;
			if (RPM < MinRPM)
			{
				RPM = MinRPM;
			}
			if (RPM > MaxRPM)
			{
				RPM = MaxRPM;
			}
			// In the air RPM decays toward 0, and piStart records the current pitch as the base
			// for the pitch rise after releasing the throttle.
			if (inAir)
			{
				RPM = Mathf.Lerp(RPM, 0f, Time.deltaTime);
				piStart = pi;
			}
			// An airborne rear wheel spinning past 89 with pitch above 1.12 hands the sound over
			// to bb at pitch 1, muting the other two sources.
			if (!rearWheel.GetComponent<wheelIsGround_New>().IsGrounded && Mathf.Abs(rearWheel.angularVelocity.z) > 89f && pi > 1.12f)
			{
				bb.minDistance = Mathf.Lerp(bb.minDistance, 1f, 155f * Time.deltaTime);
				bb.pitch = 1f;
				bb.volume = volume;
				aa.minDistance = Mathf.Lerp(aa.minDistance, 0f, 155f * Time.deltaTime);
				transform.GetChild(7).GetComponent<AudioSource>().minDistance = Mathf.Lerp(transform.GetChild(7).GetComponent<AudioSource>().minDistance, 0f, 115f * Time.deltaTime);
				if (!bb.isPlaying)
				{
					bb.Play();
				}
			}
			rearWheel.freezeRotation = false;
			// Torque is applied about local z with the opposite sign of RPM; this negative spin is
			// what the audio formulas divide by negative constants.
			rearWheel.AddRelativeTorque(new Vector3(0f, 0f, -RPM * Time.fixedDeltaTime));
		}
		else
		{
			// Throttle released: dust eases back to 63, wheelspin dust fades, and RPM idles toward
			// 10.
			parti1.emissionRate = Mathf.Lerp(parti1.emissionRate, 0f, 5f * Time.deltaTime);
			parti.emissionRate = Mathf.Lerp(parti.emissionRate, 63f, 5f * Time.deltaTime);
			eg = true;
			if (cektim)
			{
				pi += 0.01f;
				if (piStart + 0.1f < pi)
				{
					cektim = false;
				}
			}
			RPM = Mathf.Lerp(RPM, 10f, 5f * Time.deltaTime);
			bb.minDistance = Mathf.Lerp(bb.minDistance, 0f, 5f * Time.deltaTime);
			if (!cektim)
			{
				volume = Mathf.Lerp(volume, 0.1f, Time.deltaTime);
				pi = Mathf.Lerp(pi, 0.7f, 15f * Time.deltaTime);
				volume1 = Mathf.Lerp(volume1, 0.1f, Time.deltaTime);
				pi1 = Mathf.Lerp(pi1, 0.7f, 15f * Time.deltaTime);
			}
			if (transform.GetChild(7).GetComponent<AudioSource>().isPlaying)
			{
				transform.GetChild(7).GetComponent<AudioSource>().minDistance = Mathf.Lerp(transform.GetChild(7).GetComponent<AudioSource>().minDistance, 0f, 25f * Time.deltaTime);
			}
			if (aa.isPlaying)
			{
				aa.minDistance = Mathf.Lerp(aa.minDistance, 0f, 25f * Time.deltaTime);
			}
		}
		// These clamps run every step whichever branch ran, keeping pitch in 0.7..1.25 and volumes
		// at most 0.55.
		if (pi > 1.25f)
		{
			pi = 1.25f;
		}
		if (pi < 0.7f)
		{
			pi = 0.7f;
		}
		if (volume < 0.1f)
		{
			volume = 0.1f;
		}
		if (volume > 0.55f)
		{
			volume = 0.55f;
		}
		if (volume1 > 0.55f)
		{
			volume1 = 0.55f;
		}
		transform.GetChild(7).GetComponent<AudioSource>().pitch = pi;
		transform.GetChild(7).GetComponent<AudioSource>().volume = volume;
		// Braking while moving forward ramps drag toward 670; at a 0.02 s step the 4 factor closes
		// 8% of the gap per step. Both branches of each check freeze Z rotation, and the drag
		// check only decides whether a skid clip may start.
		if (body.velocity.x > 0f && brake && !topFreni)
		{
			frenDegeri = Mathf.Lerp(frenDegeri, 670f, Time.deltaTime * 4f);
			rearWheel.angularDrag = frenDegeri;
			frontWheel.angularDrag = frenDegeri;
			if (frontWheel.angularDrag == frenDegeri)
			{
				frontWheel.constraints = RigidbodyConstraints.FreezeRotationZ;
				if (FrontWheel.GetComponent<wheelIsGround_New>().IsGrounded && body.velocity.x > 0.9f && !frontWheelSound.isPlaying)
				{
					frontWheelSound.clip = kılip[Random.Range(0, 4)];
					frontWheelSound.Play();
				}
			}
			else
			{
				frontWheel.constraints = RigidbodyConstraints.FreezeRotationZ;
			}
			if (rearWheel.angularDrag == frenDegeri)
			{
				rearWheel.constraints = RigidbodyConstraints.FreezeRotationZ;
				if (RearWheel.GetComponent<wheelIsGround_New>().IsGrounded && body.velocity.x > 0.5f && !rearWheelSound.isPlaying)
				{
					rearWheelSound.volume = Random.Range(0.1f, 0.4f);
					rearWheelSound.clip = kılip[Random.Range(0, 4)];
					rearWheelSound.Play();
				}
			}
			else
			{
				rearWheel.constraints = RigidbodyConstraints.FreezeRotationZ;
			}
		}
		else
		{
			// Any other case resets drag and unfreezes the wheels. Brake input here adds a
			// positive-z impulse to the rear wheel, and drag of 50 while rolling backward limits
			// that reverse spin.
			frenDegeri = 2f;
			rearWheel.angularDrag = frenDegeri;
			frontWheel.angularDrag = frenDegeri;
			frontWheel.freezeRotation = false;
			rearWheel.freezeRotation = false;
			if (brake)
			{
				rearWheel.AddTorque(new Vector3(0f, 0f, ArkayaGidisSpeed * 0.01f * Time.deltaTime), ForceMode.Impulse);
			}
			if (body.velocity.x < 0f)
			{
				rearWheel.angularDrag = 50f;
			}
			else
			{
				rearWheel.angularDrag = 4f;
			}
			frontWheel.angularDrag = 4f;
		}
		// Lean forces apply only once the Biker1 component's tiltPosition is within 0.1 of
		// tiltPositionTarget. On the ground, an extra upward push at the rear contact grows with
		// speed squared: wheelieStrength 15 at speed 10 gives 15.
		if (left)
		{
			if (!inAir && Vector3.Distance(GameObject.Find("SONADAM (1)").GetComponent<Biker1>().tiltPosition, GameObject.Find("SONADAM (1)").GetComponent<Biker1>().tiltPositionTarget) < 0.1)
			{
				arkaDondurme.AddTorque(new Vector3(0f, 0f, (forMobile ? Mathf.Abs(Input.acceleration.x) : 1f) * groundedWeightFactorLeft * degerdon / 100f * 100f * Time.deltaTime));
				arkaDondurme.AddForceAtPosition(body.transform.up * (forMobile ? Mathf.Abs(Input.acceleration.x) : 1f) * degerdon / 100f * wheelieStrength * body.velocity.sqrMagnitude / 100f, new Vector3(rearWheel.position.x, rearWheel.position.y - 0.5f, body.transform.position.z));
			}
			else if (Vector3.Distance(GameObject.Find("SONADAM (1)").GetComponent<Biker1>().tiltPosition, GameObject.Find("SONADAM (1)").GetComponent<Biker1>().tiltPositionTarget) < 0.1)
			{
				arkaDondurme.AddTorque(new Vector3(0f, 0f, (forMobile ? Mathf.Abs(Input.acceleration.x) : 1f) * inAirRotationSpeedLeft * degerdon / 100f * 100f * Time.deltaTime));
			}
		}
		else if (right && Vector3.Distance(GameObject.Find("SONADAM (1)").GetComponent<Biker1>().tiltPosition, GameObject.Find("SONADAM (1)").GetComponent<Biker1>().tiltPositionTarget) < 0.1)
		{
			if (!inAir)
			{
				// The grounded right lean uses a 200 multiplier, twice the left one, and a negated
				// factor, and it pushes up under the front wheel instead of the rear.
				onDondurme.AddTorque(new Vector3(0f, 0f, (forMobile ? Mathf.Abs(Input.acceleration.x) : 1f) * -groundedWeightFactorRight * degerdon / 100f * 200f * Time.deltaTime));
				onDondurme.AddForceAtPosition(body.transform.up * (forMobile ? Mathf.Abs(Input.acceleration.x) : 1f) * degerdon / 100f * wheelieStrength * body.velocity.sqrMagnitude / 100f, new Vector3(frontWheel.position.x, frontWheel.position.y - 0.5f, body.transform.position.z));
			}
			else if (Vector3.Distance(GameObject.Find("SONADAM (1)").GetComponent<Biker1>().tiltPosition, GameObject.Find("SONADAM (1)").GetComponent<Biker1>().tiltPositionTarget) < 0.1)
			{
				onDondurme.AddTorque(new Vector3(0f, 0f, (forMobile ? Mathf.Abs(Input.acceleration.x) : 1f) * degerdon / 100f * -inAirRotationSpeedRight * 100f * Time.deltaTime));
			}
		}
		// This short ray sets the flags read on the next step. Any hit clears inAir, but onGround
		// becomes true only for colliders tagged Ground.
		if (Physics.Raycast(rearWheel.position, -body.transform.up, out hit, 0.4235499f))
		{
			if (hit.collider.tag == "Ground")
			{
				onGround = true;
			}
			else
			{
				onGround = false;
			}
			inAir = false;
		}
		else
		{
			onGround = false;
			inAir = true;
		}
	}
}
