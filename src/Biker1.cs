/*
 * Moves a biker rig so it follows a physics bike. In FixedUpdate it estimates the velocities of
 * the bike and biker rigidbodies from how far their centres of mass moved, and pushes the biker
 * toward the bike's velocity. It can also apply an upward force to AttırtmaNok1 when cekme is set.
 * Update reads the x value of the "MobileJoystick" object to set sol, b and cekme. LateUpdate
 * turns the clamped, smoothed seat-space offset and the joystick-driven tiltSmooth into bone
 * positions, a bone rotation, hand poses and an IK weight. Start must run first, because it
 * captures every rest pose the later steps blend back to.
 */
using RootMotion.FinalIK;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Procedurally matches the biker rigidbody to the state of bike.
/// </summary>
public class Biker1 : MonoBehaviour {
    [Header("Physics")]
    public float physicsWeight = 1f;
    /// <summary>
    /// When true, LateUpdate clamps the seat-space y offset to minY..maxY and the z offset to
    /// minX..maxX.
    /// </summary>
    public bool useLimits = true;

    [Range(0f, 1f)]
    public float matchBikeVelocity = 0.5f;
    public float tiltTime = 0.2f;
    [Header("RigidBody")] public Rigidbody BackWhell;

    public Rigidbody AttırtmaNok;
    public Rigidbody AttırtmaNok1;
    public Vector3 diff;
    private float pullSpeedFactor = 6f;

    [Header("References")]
    public FullBodyBipedIK ik;
    public Transform seat;
    public Rigidbody bike;
    public Rigidbody biker;
    public Transform translationBone;
    public float physicsInterpolationSpeed;
    public float minY;
    public float maxY;
    public float minX;
    public float maxX;

    [Range(0f, 1f)]
    public float fixHipsWeight;
    /// <summary>
    /// Position of translationBone in the seat's local space, so the offsets below stay relative to
    /// the seat.
    /// </summary>
    private Vector3 relativePosition {
        get {
            return seat.InverseTransformPoint(translationBone.position);
        }
    }

    [Header("Tilting")]
    public Transform rotationBone;
    /// <summary>
    /// Seat-space offsets weighted by how far back or forward the rider is tilting, then summed
    /// into tiltPositionTarget.
    /// </summary>
    public Vector3 tiltBack, tiltForward;
    public float tiltAngleBack, tiltAngleForward;
    [Header("Head")]
    public Transform RightBilek;
    public Transform LeftBilek;
    private Vector3 defaultPosition;
    public float tiltSmooth;
    private float tiltV;
    private Vector3 lastBikePosition, lastBikerPosition, directionSmooth;
    public Vector3 tiltPosition;
    private float tiltAngle;
    private Quaternion defaultRotation;
    public Transform GeriSagEl;
    public Transform GeriSolEl;
    public Transform İleriSagEl;
    public Transform İleriSolEl;
    /// <summary>
    /// Rest local poses of the two hand transforms, captured in Start and used as the blend target
    /// when tiltSmooth is zero.
    /// </summary>
    Vector3 baslangicSagEl;
    Vector3 baslangicSolEl;
    Quaternion baslangicSagElRot;
    Quaternion baslangicSolElRot;
    public float a;
    public bool sag;
    public bool sol;
    /// <summary>
    /// Set when the stick is pushed left. While set, timer counts up, and after more than 2 seconds
    /// LateUpdate clears sag, sol and once.
    /// </summary>
    bool once = false;
    float timer;
    bool cekme;
    float degerx;
    float degery;
    public Vector3 tiltPositionTarget;
    public bool zıplamaSerbest;
    void Start() {
        defaultPosition = relativePosition;
        defaultRotation = rotationBone.localRotation;
        lastBikePosition = bike.worldCenterOfMass;
        lastBikerPosition = biker.worldCenterOfMass;
        baslangicSagEl = RightBilek.localPosition;
        baslangicSolEl = LeftBilek.localPosition;
        baslangicSolElRot = LeftBilek.localRotation;
        baslangicSagElRot = RightBilek.localRotation;
    }
    void FixedUpdate() {
        if (Arka.GetComponent<wheelIsGround_New>().IsGrounded) {
            zıplamaSerbest = true;
        }

        // Velocity from displacement: moving 0.1 m in a 0.02 s step gives 5 m/s. If the biker's
        // estimate is 4 m/s, diff is 1 m/s, and with matchBikeVelocity 0.5 the biker gains 0.5
        // m/s.
        Vector3 bikeVelocity = (bike.worldCenterOfMass - lastBikePosition) / Time.deltaTime;
        lastBikePosition = bike.worldCenterOfMass;

        Vector3 bikerVelocity = (biker.worldCenterOfMass - lastBikerPosition) / Time.deltaTime;
        lastBikerPosition = biker.worldCenterOfMass;

        Vector3 diff = bikeVelocity - bikerVelocity;
        biker.velocity += diff * matchBikeVelocity;
        if (cekme) {

            // SmoothStep clamps t to 0..1. With a 0.01 s step t is 0.3, so kuv goes from 150 to
            // about 215. With a 0.02 s step t is 1.2 and kuv reaches 450 at once.
            kuv = Mathf.SmoothStep(kuv, 450, Time.deltaTime * Time.deltaTime * 3000f);
            // The upward force is kuv times b, so a zero b applies no force.
            AttırtmaNok1.GetComponent<Rigidbody>().AddForce(0, kuv * b, 0, ForceMode.Force);

            // Once kuv passes 400, the pull ends: its flags are cleared, kuv drops back to 150 and
            // b goes to 0, ready for the next pull.
            if (kuv > 400) {
                cekme = false;
                sag = false;
                sol = false;
                kuv = 150f;
                sag2 = false;
                b = 0;
            }

        }
    }
    public Transform Arka;
    public float kuv;
    public bool mobil;
    public Transform mobilTrans;
    float degerdon;
    public float b;
    public bool sag2;
    private void Update() {
        // The joystick is looked up by name only while the field is unset, and the result is kept
        // in the public field.
        if (mobilTrans == null) {
            mobilTrans = GameObject.Find("MobileJoystick").transform;
        }
        // A push right after a push left (sol still set) starts the pull that FixedUpdate applies.
        if (sol && mobilTrans.GetComponent<Joystick>().x > 0) {
            cekme = true;
        }
        if (mobilTrans.GetComponent<Joystick>().x < 0) {
            // b counts seconds the stick is held left. Past 2 seconds, sol and b are reset.
            b += Time.deltaTime;
            sol = true;
            once = true;
        }
        if (b > 2) {
            sol = false;
            b = 0;
        }
        // Without LeftArrow or the stick held left, b eases toward zero by a fraction
        // Time.deltaTime of itself each frame.
        if (!Input.GetKey(KeyCode.LeftArrow) && mobilTrans.GetComponent<Joystick>().x >= 0) {
            b = Mathf.Lerp(b, 0, Time.deltaTime);
        }
    }
    void LateUpdate() {
        // Displacement of the translation bone from its rest position, in seat space.
        Vector3 diff = relativePosition - defaultPosition;
        if (timer > 2) {
            timer = 0;
            sag = false;
            sol = false;
            once = false;
        }
        if (once) {
            timer += Time.deltaTime;
        }
        if (useLimits) {
            diff.y = Mathf.Clamp(diff.y, minY, maxY);
            diff.z = Mathf.Clamp(diff.z, minX, maxX);
        }

        // A speed of zero or less turns off smoothing, so the raw offset is used directly.
        if (physicsInterpolationSpeed <= 0f) directionSmooth = diff;
        else directionSmooth = Vector3.Lerp(directionSmooth, diff, Time.deltaTime * physicsInterpolationSpeed);

        if (mobilTrans != null && mobilTrans.GetComponent<Joystick>().x < 0) {
            sol = true;
            // A left stick sets tiltSmooth before the tilt is computed, so it takes effect this
            // frame without snapping. For example, x = -50 gives -0.5, so tiltBackness is 0.5.
            tiltSmooth = mobilTrans.GetComponent<Joystick>().x / 100;
        }
        

        float tiltBackness = -Mathf.Clamp(tiltSmooth, -1f, 0.0f);
        float tiltForwardness = Mathf.Clamp(tiltSmooth, 0f, 1f);
        // Tilting back blends both hands in world space toward the Geri targets, at a rate of 4 ×
        // deltaTime per frame.
        if (tiltSmooth < 0) {
            RightBilek.transform.position = Vector3.Lerp(RightBilek.transform.position, GeriSagEl.transform.position, 4f * Time.deltaTime);
            RightBilek.transform.rotation = Quaternion.Slerp(RightBilek.transform.rotation, GeriSagEl.transform.rotation, 4f * Time.deltaTime);

            LeftBilek.transform.position = Vector3.Lerp(LeftBilek.transform.position, GeriSolEl.transform.position, 4f * Time.deltaTime);
            LeftBilek.transform.rotation = Quaternion.Slerp(LeftBilek.transform.rotation, GeriSolEl.transform.rotation, 4f * Time.deltaTime);
        }
        // With no tilt, the hands blend in local space back to the pose captured in Start.
        if (tiltSmooth == 0) {
            RightBilek.transform.localPosition = Vector3.Lerp(RightBilek.transform.localPosition, baslangicSagEl, 4f * Time.deltaTime);
            RightBilek.transform.localRotation = Quaternion.Slerp(RightBilek.transform.localRotation, baslangicSagElRot, 4f * Time.deltaTime);

            LeftBilek.transform.localPosition = Vector3.Lerp(LeftBilek.transform.localPosition, baslangicSolEl, 4f * Time.deltaTime);
            LeftBilek.transform.localRotation = Quaternion.Slerp(LeftBilek.transform.localRotation, baslangicSolElRot, Time.deltaTime);
        }
        if (tiltSmooth > 0f) {
            RightBilek.transform.position = Vector3.Lerp(RightBilek.transform.position, İleriSagEl.transform.position, 4f * Time.deltaTime);
            RightBilek.transform.rotation = Quaternion.Slerp(RightBilek.transform.rotation, İleriSagEl.transform.rotation, 4f * Time.deltaTime);

            LeftBilek.transform.position = Vector3.Lerp(LeftBilek.transform.position, İleriSolEl.transform.position, 4f * Time.deltaTime);
            LeftBilek.transform.rotation = Quaternion.Slerp(LeftBilek.transform.rotation, İleriSolEl.transform.rotation, 4f * Time.deltaTime);
        }
        tiltPositionTarget = tiltBack * tiltBackness + tiltForward * tiltForwardness;

        // A right stick is read after the targets are built, so it only counts from the next
        // frame, after the snap below. x = 30 gives 0.3, which snaps to 1, while x = 5 gives 0.05,
        // which snaps to 0.
        if (mobilTrans != null && mobilTrans.GetComponent<Joystick>().x > 0) {
            tiltSmooth = mobilTrans.GetComponent<Joystick>().x / 100;
        }
        // Full back tilt (tiltBackness 1) targets tiltAngleBack degrees, and full forward tilt
        // targets tiltAngleForward.
        float tiltAngleTarget = tiltBackness * tiltAngleBack + tiltForwardness * tiltAngleForward;
        tiltPosition = Vector3.Lerp(tiltPosition, tiltPositionTarget, Time.deltaTime * 10f);
        tiltAngle = Mathf.Lerp(tiltAngle, tiltAngleTarget, Time.deltaTime * 5f);
        // Angle in degrees about the parent's forward, applied on top of the bone's rest rotation.
        rotationBone.localRotation = Quaternion.AngleAxis(tiltAngle, Vector3.forward) * defaultRotation;
        // Seat-space rest offset plus weighted smoothed physics offset plus tilt offset.
        translationBone.position = seat.TransformPoint(defaultPosition + directionSmooth * physicsWeight + tiltPosition);

        //IK correction
        if (tiltSmooth != 0) {
            // The body effector weight is written only while tilting. It is not changed here when
            // tilt returns to zero.
            ik.solver.bodyEffector.positionWeight = fixHipsWeight;
        }
        // Snaps tiltSmooth to -1, 0 or 1 around a ±0.1 dead zone, so the next frame's blend uses
        // full back, none or full forward.
        if (tiltSmooth < -0.1)
            tiltSmooth = -1;
        else if (tiltSmooth > 0.1)
            tiltSmooth = 1;
        else
            tiltSmooth = 0;

    }

}
