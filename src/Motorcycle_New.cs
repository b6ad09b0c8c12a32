/*
 * Drives a physics motorcycle from keyboard, gamepad or phone tilt. Update reads input into
 * private flags and tracks a flip state from the body's z angle. FixedUpdate turns those flags
 * into wheel torque, brake drag and rider weight shifts. It also eases Time.timeScale by the rear
 * wheel's height over the ground, sets global gravity from wheel contact, and ends with a short
 * raycast whose inAir result the next physics step reads.
 */
using UnityEngine;

public class Motorcycle_New : MonoBehaviour
{
    [Header("Bool")]

    public bool forMobile;

    public bool is2D;


    public bool usingAccelerometer;
    public bool onGround;
    bool inAir;
    bool flip;
    bool accelerate;
    bool brake;
    bool left;
    bool right;
    bool leftORright;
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
    public float speed = 60;
    public float ArkayaGidisSpeed = 60;
    public float MaxRPM;
    public float MinRPM;
    public float MotorHizDüsürmeCarpan;
    public float MotorHizlanmaCarpan;
    public float groundedWeightFactorLeft = 20;
    public float groundedWeightFactorRight = 20;
    public float inAirRotationSpeedLeft = 10;
    public float inAirRotationSpeedRight = 10;
    public float wheelieStrength = 15;
    
    /// <summary>
    /// Static, so all instances share one value; Start sets it back to true, and while it is false
    /// no input is read and no drive, brake, tilt or ground probe runs.
    /// </summary>
    public static bool isControllable = true;

    float hiz;
    /// <summary>
    /// Brake drag: ramps from 2 toward 670 while braking forward and is reset to 2 otherwise, so
    /// every brake press starts the ramp low.
    /// </summary>
    float frenDegeri = 2;
    RaycastHit hit;
    Vector3 bodyHiz;
    /// <summary>
    /// Drive value that becomes rear wheel torque, clamped to MinRPM..MaxRPM while accelerating and
    /// eased toward 10 when not.
    /// </summary>
    float RPM;
    void Start()
    {
        
        hiz = speed;
        Input.multiTouchEnabled = true;

        isControllable = true;
        // maxAngularVelocity is in radians per second; raising it lets the wheels spin past
        // Unity's low default cap.
        rearWheel.GetComponent<Rigidbody>().maxAngularVelocity = 90;
        frontWheel.GetComponent<Rigidbody>().maxAngularVelocity = 90;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            Application.LoadLevel(0);
        }
        if (isControllable)
        {
            if (forMobile)
            {
                // The mobile path clears every flag each frame and sets only left or right again,
                // in landscape only, from accelerometer x with a 0.07 dead zone: x = 0.1 sets
                // left, x = -0.05 sets neither.
                accelerate = false;
                brake = false;
                left = false;
                right = false;
                leftORright = false;
                if (usingAccelerometer)
                {

                    if (Screen.orientation == ScreenOrientation.LandscapeLeft ||
                   Screen.orientation == ScreenOrientation.LandscapeRight)
                    {
                        if (Input.acceleration.x > 0.07f)
                        {
                            left = true;
                        }
                        else if (Input.acceleration.x < -0.07f)
                        {
                            right = true;
                        }
                        if (left || right)
                            leftORright = true;
                    }

                }
            }
            else
            {
               

                // Raw Horizontal sign gives left or right; Vertical or joystick buttons 2 and 1
                // give accelerate and brake, which can both be true.
                if (Input.GetAxisRaw("Horizontal") != 0)
                {
                    leftORright = true;
                }
                else
                {
                    leftORright = false;
                }
                if (Input.GetAxisRaw("Horizontal") > 0)
                {
                    right = true;
                }
                else
                {
                    right = false;
                }
                if (Input.GetAxisRaw("Horizontal") < 0)
                {
                    left = true;
                }
                else
                {
                    left = false;
                }
                if (Input.GetAxisRaw("Vertical") > 0 || Input.GetKey(KeyCode.Joystick1Button2))
                {
                    accelerate = true;
                }
                else
                {
                    accelerate = false;
                }
                if (Input.GetAxisRaw("Vertical") < 0 || Input.GetKey(KeyCode.Joystick1Button1))
                {
                    brake = true;
                }
                else
                {
                    brake = false;
                }
            }
            // flip has hysteresis on the body's z angle: set only between 210 and 220 degrees,
            // cleared only above 320 or below 30, so 250 keeps its previous state.
            if (body.rotation.eulerAngles.z > 210)
            {
                if (body.rotation.eulerAngles.z < 220)
                {
                    flip = true;
                }
            }
            if (body.rotation.eulerAngles.z > 320)
            {
                if (flip)
                    flip = false;
            }
            if (body.rotation.eulerAngles.z < 30)
            {
                if (flip)
                    flip = false;
            }
        }
    }
    void FixedUpdate()
    {




        // Both casts run; a cast that misses is never taken as the nearer hit.
        RaycastHit normalHit, normalHit2;
        bool isHit = Physics.Raycast(RearWheel.transform.position, -body.transform.up, out normalHit, 100);
        bool isHit2 = Physics.Raycast(RearWheel.transform.position, -this.transform.up, out normalHit2, 100);
        if (isHit || isHit2)
        {
            // Nearer than 2 units from the rear wheel, timeScale moves toward 0.9 at rate 30,
            // almost at once; farther, it creeps toward 1.3 at rate 0.5. With no hit within 100
            // units it is left as it is.
            if (isHit && (!isHit2 || Vector3.Distance(rearWheel.position, normalHit.point) < Vector3.Distance(rearWheel.position, normalHit2.point)))
            {
                if (Vector3.Distance(rearWheel.position, normalHit.point) > 2)
                {
                    Time.timeScale = Mathf.Lerp(Time.timeScale, 1.3f, Time.deltaTime * .5f);
                }
                else
                {
                    Time.timeScale = Mathf.Lerp(Time.timeScale, .9f, Time.deltaTime * 30);
                }
            }
            else
            {
                if (Vector3.Distance(rearWheel.position, normalHit2.point) > 2)
                {
                    Time.timeScale = Mathf.Lerp(Time.timeScale, 1.3f, Time.deltaTime * .5f);
                }
                else
                {
                    Time.timeScale = Mathf.Lerp(Time.timeScale, .9f, Time.deltaTime * 30);
                }
            }
        }


        // Physics.gravity is global and affects every rigidbody: -9.81 while either wheel reports
        // contact, a stronger -11.81 while neither does.
        if (FrontWheel.GetComponent<wheelIsGround_New>().IsGrounded || RearWheel.GetComponent<wheelIsGround_New>().IsGrounded)
        {
            Physics.gravity = new Vector3(0, -9.81f, 0);
        }
        else
        {
            Physics.gravity = new Vector3(0, -11.81f, 0);
        }
        // Only speed toward +x is capped at 20; -x and the other axes are untouched.
        if (Body.gameObject.GetComponent<Rigidbody>().velocity.x > 20)
        {
            Body.velocity = new Vector3(20, Body.velocity.y, Body.velocity.z);
        }
        
        if (inAir)
        {
            Debug.Log("calisti");
        }
        if (isControllable)

        {


            if (accelerate)
            {
                // RPM gains MotorHizlanmaCarpan per second minus a speed term: with 1000 and 20,
                // speed 10 and a 0.02 s step, (1000 - 200) * 0.02 = 16; above speed 50 it loses
                // instead.
                RPM += (MotorHizlanmaCarpan - Body.velocity.magnitude * MotorHizDüsürmeCarpan) * Time.deltaTime;

                if (RPM < MinRPM)
                {
                    RPM = MinRPM;
                }
                if (RPM > MaxRPM)
                {
                    RPM = MaxRPM;
                }
                // inAir comes from the previous step's probe; its decay toward 0 runs after the
                // clamp, so RPM may end below MinRPM.
                if (inAir)
                {
                    RPM = Mathf.Lerp(RPM, 0, Time.deltaTime);
                }

                rearWheel.freezeRotation = false;


                // Torque is RPM times the fixed step, e.g. RPM 500 at 0.02 s gives 10, applied
                // about negative local z, opposite to the reverse impulse below.
                rearWheel.AddRelativeTorque(new Vector3(0, 0, -(RPM * Time.fixedDeltaTime)), ForceMode.Force);
            }
            else
            {
                RPM = Mathf.Lerp(RPM, 10, 5 * Time.deltaTime);
              
            }
            // Braking only acts as a brake while the body moves toward +x: both wheels' drag ramps
            // toward 670 at rate 4 and their z rotation is frozen.
            if (body.velocity.x > 0 && brake)
            {
                frenDegeri = Mathf.Lerp(frenDegeri, 670, Time.deltaTime * 4f);
                rearWheel.angularDrag = frenDegeri;
                frontWheel.angularDrag = frenDegeri;


                if (frontWheel.angularDrag == frenDegeri)
                {
                    frontWheel.constraints = RigidbodyConstraints.FreezeRotationZ;
                }
                else
                {
                    frontWheel.constraints = RigidbodyConstraints.FreezeRotationZ;
                }
                if (rearWheel.angularDrag == frenDegeri)
                {
                    rearWheel.constraints = RigidbodyConstraints.FreezeRotationZ;
                }
                else
                {
                    rearWheel.constraints = RigidbodyConstraints.FreezeRotationZ;
                }
            }
            else
            {
                // Only frenDegeri = 2 persists from here; the drag written from it is replaced
                // below by 4, or 50 on the rear wheel while moving toward -x.
                frenDegeri = 2;
                rearWheel.angularDrag = frenDegeri;
                frontWheel.angularDrag = frenDegeri;
                frontWheel.freezeRotation = false;
                rearWheel.freezeRotation = false;
                // Brake when not moving forward gives the rear wheel a +z impulse scaled by
                // ArkayaGidisSpeed * 0.01.
                if (brake)
                {
                    rearWheel.AddTorque(new Vector3(0, 0, ArkayaGidisSpeed * .01f * Time.deltaTime), ForceMode.Impulse);
                }
                if (body.velocity.x < 0)
                {
                    rearWheel.angularDrag = 50;
                }
                else
                {
                    rearWheel.angularDrag = 4;
                }
                frontWheel.angularDrag = 4;
            }

            // Weight shifts act only when the Biker_New on the object named "SONADAM (1)" has
            // tiltPosition within 0.1 of tiltPositionTarget; on mobile each push is scaled by
            // |acceleration.x|, on desktop by 1.
            if (left)
            {
                if (!inAir)
                {
                    if (Vector3.Distance(GameObject.Find("SONADAM (1)").GetComponent<Biker_New>().tiltPosition, GameObject.Find("SONADAM (1)").GetComponent<Biker_New>().tiltPositionTarget) < .1)
                    {
                        AdamCom.AddTorque(new Vector3(0, 0, (forMobile == true ? Mathf.Abs(Input.acceleration.x) : 1) * groundedWeightFactorLeft * 100 * Time.deltaTime));

                        // Lift along the body's up axis grows with squared speed: wheelieStrength
                        // 15 at speed 10 gives 15 * 100 / 100 = 15. Left lifts 0.5 below the rear
                        // wheel; right lifts below the front wheel and uses a negative torque with
                        // factor 200.
                        AdamCom.AddForceAtPosition(body.transform.up * (forMobile == true ? Mathf.Abs(Input.acceleration.x) : 1) * wheelieStrength * body.velocity.sqrMagnitude / 100, new Vector3(rearWheel.position.x, rearWheel.position.y - .5f, body.transform.position.z));
                    }
                }
                else if (Vector3.Distance(GameObject.Find("SONADAM (1)").GetComponent<Biker_New>().tiltPosition, GameObject.Find("SONADAM (1)").GetComponent<Biker_New>().tiltPositionTarget) < .1)
                {
                    AdamCom.AddTorque(new Vector3(0, 0, (forMobile == true ? Mathf.Abs(Input.acceleration.x) : 1) * inAirRotationSpeedLeft * 100 * Time.deltaTime));
                }
            }
            else if (right && Vector3.Distance(GameObject.Find("SONADAM (1)").GetComponent<Biker_New>().tiltPosition, GameObject.Find("SONADAM (1)").GetComponent<Biker_New>().tiltPositionTarget) < .1)
            {
                if (!inAir)
                {
                    AdamCom.AddTorque(new Vector3(0, 0, (forMobile == true ? Mathf.Abs(Input.acceleration.x) : 1) * -groundedWeightFactorRight * 200 * Time.deltaTime));

                    AdamCom.AddForceAtPosition(body.transform.up * (forMobile == true ? Mathf.Abs(Input.acceleration.x) : 1) * wheelieStrength * body.velocity.sqrMagnitude / 100, new Vector3(frontWheel.position.x, frontWheel.position.y - .5f, body.transform.position.z));
                }
                else if (Vector3.Distance(GameObject.Find("SONADAM (1)").GetComponent<Biker_New>().tiltPosition, GameObject.Find("SONADAM (1)").GetComponent<Biker_New>().tiltPositionTarget) < .1)
                {
                    AdamCom.AddTorque(new Vector3(0, 0, (forMobile == true ? Mathf.Abs(Input.acceleration.x) : 1) * -inAirRotationSpeedRight * 100 * Time.deltaTime));
                }
            }


            // Short probe below the rear wheel along the body's down axis: any hit clears inAir,
            // but onGround also needs a collider tagged Ground; a miss sets inAir.
            if (Physics.Raycast(rearWheel.position, -body.transform.up, out hit, .4235499f))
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

}
