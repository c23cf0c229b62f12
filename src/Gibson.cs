/*
 * Drives the player-controlled shooter. Releasing Fire1 turns a mouse ray into an aim angle, snaps
 * it to one of 16 sectors and picks a facing side and a shot clip. Shots go through the ShotFlash
 * coroutines, which flash the gun and light and then call CheckShot. CheckShot casts a ray from
 * aimOrigin toward the stored aimPoint, blows up items or enemies, and updates the Simulator's
 * shot statistics and great-shot streak. Power mode (SetFlash2) swaps guns and the tracer look for
 * shotPowerMaxCounter shots; UpdatShotPower then returns to normal mode (SetFlash1). Touching an
 * enemy layer ends the run through the static alive flag.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Gibson : MonoBehaviour
{
    /// <summary>
    /// Values stored in horizontalDirection; ApplyRotation turns DIR_LEFT into a yaw of -90 degrees
    /// and any other value into +90.
    /// </summary>
    public static int DIR_LEFT = 0;

    public static int DIR_RIGHT = 1;

    /// <summary>
    /// Pose codes recorded in currentAnimation after each shot clip is chosen; Update compares
    /// against ANIM_AIM_TOP to decide whether the body must first turn back down from the zenith
    /// pose.
    /// </summary>
    public static int ANIM_AIM_TOP = 1;

    public static int ANIM_AIM_UP_67 = 2;

    public static int ANIM_AIM_UP_45 = 3;

    public static int ANIM_AIM_UP_22 = 4;

    public static int ANIM_AIM_CENTER = 5;

    public static int ANIM_AIM_DOWN_67 = 6;

    public static int ANIM_AIM_DOWN_45 = 7;

    public static int ANIM_AIM_DOWN_22 = 8;

    public static int ANIM_TURN_TO_TOP = 9;

    public static int ANIM_TURN_TO_BOTTOM = 10;

    public static int ANIM_TURN_TO_OTHER_SIDE = 11;

    public static int ANIM_TURN_TO_OTHER_SIDE_ROTATE = 12;

    public static int ANIM_AIM_BOTTOM = 13;

    public static int ANIM_CROUCH;

    /// <summary>
    /// Sector codes returned by GetSectorToAim; GetSectorToAimDirection maps the LEFT ones to
    /// DIR_LEFT and the RIGHT ones to DIR_RIGHT, while TOP and BOTTOM keep the current side.
    /// </summary>
    public static int AIM_ANGLE_LEFT_DOWN_67 = 1;

    public static int AIM_ANGLE_LEFT_DOWN_45 = 2;

    public static int AIM_ANGLE_LEFT_DOWN_22 = 3;

    public static int AIM_ANGLE_LEFT_CENTER = 4;

    public static int AIM_ANGLE_LEFT_UP_67 = 5;

    public static int AIM_ANGLE_LEFT_UP_45 = 6;

    public static int AIM_ANGLE_LEFT_UP_22 = 7;

    public static int AIM_ANGLE_TOP = 8;

    public static int AIM_ANGLE_RIGHT_UP_67 = 9;

    public static int AIM_ANGLE_RIGHT_UP_45 = 10;

    public static int AIM_ANGLE_RIGHT_UP_22 = 11;

    public static int AIM_ANGLE_RIGHT_CENTER = 12;

    public static int AIM_ANGLE_RIGHT_DOWN_67 = 13;

    public static int AIM_ANGLE_RIGHT_DOWN_45 = 14;

    public static int AIM_ANGLE_RIGHT_DOWN_22 = 15;

    /// <summary>
    /// Has no initializer, so it is zero, the same value Update gives currentPositionAim before its
    /// mouse raycast.
    /// </summary>
    public static int AIM_ANGLE_BOTTOM;

    /// <summary>
    /// Shown only while power mode is on; the text shows how many power shots remain, as "x" plus
    /// shotPowerMaxCounter minus shotPowerCounter.
    /// </summary>
    public GUITexture shotPowerTexture;

    public GUIText shotPowerText;

    public Transform eyes;

    /// <summary>
    /// Start of every shot ray in CheckShot; only its x and y are used, so the ray runs in the z =
    /// 0 plane.
    /// </summary>
    public Transform aimOrigin;

    public GameObject aimTarget;

    /// <summary>
    /// Start turns continuous emission off, so particles appear only from the Emit(1) call each
    /// shot makes after moving the emitter to the gun.
    /// </summary>
    public ParticleEmitter particlesCab;

    public GameObject FX_wave;

    /// <summary>
    /// Flashed to 5 for a normal shot or 10 for a power shot for 0.04 seconds, then set back to
    /// 2.1.
    /// </summary>
    public Light bgLight;

    /// <summary>
    /// Last pose chosen by Update or CheckCurrentAnimation, held as one of the ANIM_* values.
    /// </summary>
    private int currentAnimation;

    private Transform thisTransform;

    private Transform gun;

    private Transform gun2;

    private GameObject shotFlash;

    private GameObject shotFlash2;

    /// <summary>
    /// True from SetFlash2 until SetFlash1. It decides whether ShotFlash hands off to ShotFlash2,
    /// which sound a missed shot plays, and whether an armored enemy is only marked or blown up.
    /// </summary>
    [NonSerialized]
    public static bool onShotPower;

    [NonSerialized]
    public static bool allowGreatShot;

    [NonSerialized]
    public static int greatShotCounter;

    [NonSerialized]
    public static float greatShotTimer;

    private LineRenderer lineRenderer;

    private Vector3 aimPoint;

    /// <summary>
    /// Static, so Item and the flash coroutines can read it; Start sets it and OnCollisionEnter
    /// clears it when an enemy touches the player.
    /// </summary>
    [NonSerialized]
    public static bool alive;

    /// <summary>
    /// Side the body faces, DIR_LEFT or DIR_RIGHT; Update changes it only when a shot's sector lies
    /// on the other side.
    /// </summary>
    private int horizontalDirection;

    /// <summary>
    /// Layer mask for the shot raycast in CheckShot; colliders on layers outside it are passed
    /// through.
    /// </summary>
    private int shotLayersAvailables = 26112;

    /// <summary>
    /// Number of power shots granted per activation; Start sets it to 6.
    /// </summary>
    private int shotPowerMaxCounter;

    /// <summary>
    /// Power shots fired since the last SetFlash1 or SetFlash2, both of which reset it to zero;
    /// only ShotFlash2 raises it.
    /// </summary>
    private int shotPowerCounter;

    /// <summary>
    /// Makes Update play "pull_out" once, on the first frame that shooting is allowed.
    /// </summary>
    private bool firstAnimation;

    /// <summary>
    /// Sets up guns, flashes, HUD and statistics, so it must run before any flash coroutine or
    /// CheckShot call. Its last steps call SetFlash2 and ShotFlash2, then SetFlash1 and ShotFlash.
    /// Each coroutine runs up to its 0.04 second wait at once, so setup ends in normal mode with
    /// shotPowerCounter at zero. When the waits end, ShotFlash2 raises the counter to 1, and each
    /// coroutine calls CheckShot, which does nothing unless the Simulator is playing.
    /// </summary>
    public virtual void Start()
    {
        horizontalDirection = DIR_LEFT;
        thisTransform = transform;
        gun = thisTransform.Find("gun");
        // Child index 1 of each gun is taken as its muzzle flash, so the order of the gun's
        // children matters.
        shotFlash = gun.GetChild(1).gameObject;
        gun2 = thisTransform.Find("gun2");
        shotFlash2 = gun2.GetChild(1).gameObject;
        shotFlash.SetActiveRecursively(false);
        shotFlash2.SetActiveRecursively(false);
        gun2.gameObject.SetActiveRecursively(false);
        // The HUD text uses the font at FontsManager.FONT_A; FontsManager must be filled before
        // this Start runs.
        shotPowerText.font = FontsManager.fonts[FontsManager.FONT_A];
        CheckCurrentAnimation();
        // A speed of zero freezes the "aim_67" clip on its current frame whenever it plays.
        animation["aim_67"].speed = 0;
        particlesCab.emit = false;
        lineRenderer = (LineRenderer)transform.GetComponent("LineRenderer");
        allowGreatShot = false;
        greatShotCounter = 0;
        greatShotTimer = 0f;
        // Reset here because alive is static and would otherwise keep the false value from a
        // previous run.
        alive = true;
        shotPowerMaxCounter = 6;
        shotPowerCounter = 0;
        onShotPower = false;
        DeactivateLine();
        SetFlash2();
        StartCoroutine(ShotFlash2());
        SetFlash1();
        StartCoroutine(ShotFlash());
        animation.Play("idle");
        firstAnimation = false;
        // Per-run shot statistics live in Simulator; CheckShot raises them, and they start from
        // zero for each player instance.
        Simulator.shots = 0;
        Simulator.shotsSucces = 0;
        Simulator.itemsSucces = 0;
    }

    /// <summary>
    /// Each frame while shooting is allowed, Update handles a Fire1 release by choosing a side and
    /// a shot clip, then lets UpdatShotPower end power mode once its shots are spent.
    /// </summary>
    public virtual void Update()
    {
        if (Simulator.allowShot && Simulator.IsPlaying() && !Simulator.timeOver && alive)
        {
            if (!firstAnimation)
            {
                animation.Play("pull_out");
                firstAnimation = true;
            }

            // Aiming happens on button release, not on press.
            if (Input.GetButtonUp("Fire1"))
            {
                RaycastHit hit = default(RaycastHit);
                int currentPositionAim = 0;
                int currentDirectionAim = 0;
                bool animationCrouchON;
                // Casts from the camera through the mouse position against layer mask 256. On a
                // miss, aimPoint keeps its previous value and both sector values stay zero.
                if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, 256))
                {
                    // The hit point is flattened to z = 0 so the later angle and the shot ray stay
                    // in the 2D play plane.
                    aimPoint = new Vector3(hit.point.x, hit.point.y, 0f);
                    Vector3 aimVector = new Vector3(aimPoint.x - eyes.position.x, aimPoint.y - eyes.position.y, 0f);
                    // Vector3.Angle gives 0 to 180 degrees from +x, and the sign of the height
                    // difference makes it -180 to 180. Mathf.Sign returns 1 for zero, so a level
                    // target counts as positive. Example: eyes at (0,0) and hit at (-2,-2) give
                    // 135 times -1 = -135.
                    float angle = Vector3.Angle(aimVector, Vector3.right) * Mathf.Sign(aimPoint.y - eyes.position.y);
                    currentPositionAim = GetSectorToAim((int)Mathf.Round(angle));
                    // For the -135 example, the sector is AIM_ANGLE_RIGHT_DOWN_45, which maps to
                    // DIR_RIGHT.
                    currentDirectionAim = GetSectorToAimDirection(currentPositionAim);
                }

                // Set when a turn clip has just been started, so the shot clip is queued to follow
                // it instead of cutting it off.
                animationCrouchON = false;
                // Leaving the zenith pose: playing "turn_zenith" from its end at speed -1 runs it
                // backwards to bring the gun down.
                if (currentAnimation == ANIM_AIM_TOP)
                {
                    animationCrouchON = true;
                    animation["turn_zenith"].time = animation["turn_zenith"].length;
                    animation["turn_zenith"].speed = -1;
                    animation.Play("turn_zenith");
                }

                // A shot on the other side plays the 180-degree turn at 2.5 times speed and
                // records the new side. ApplyRotation is not called on this path.
                if (currentDirectionAim != horizontalDirection)
                {
                    animationCrouchON = true;
                    animation["turn_180_mod"].speed = 2.5f;
                    animation.Play("turn_180_mod");
                    horizontalDirection = currentDirectionAim;
                }
                else
                {
                    // Same side: the yaw is snapped straight to the stored direction.
                    ApplyRotation();
                }

                // Left and right sectors of the same elevation share one clip, for example both
                // DOWN_67 sectors use "shot_-67", so the side comes only from the body's facing.
                // Each branch plays the clip at once, or queues it after a turn, and records the
                // matching pose.
                if (currentPositionAim == AIM_ANGLE_LEFT_DOWN_67)
                {
                    if (!animationCrouchON)
                    {
                        animation.Play("shot_-67");
                    }
                    else
                    {
                        animation.PlayQueued("shot_-67");
                    }

                    currentAnimation = ANIM_AIM_DOWN_67;
                }
                else
                {
                    if (currentPositionAim == AIM_ANGLE_LEFT_DOWN_45)
                    {
                        if (!animationCrouchON)
                        {
                            animation.Play("shot_-45");
                        }
                        else
                        {
                            animation.PlayQueued("shot_-45");
                        }

                        currentAnimation = ANIM_AIM_DOWN_45;
                    }
                    else
                    {
                        if (currentPositionAim == AIM_ANGLE_LEFT_DOWN_22)
                        {
                            if (!animationCrouchON)
                            {
                                animation.Play("shot_-22");
                            }
                            else
                            {
                                animation.PlayQueued("shot_-22");
                            }

                            currentAnimation = ANIM_AIM_DOWN_22;
                        }
                        else
                        {
                            if (currentPositionAim == AIM_ANGLE_LEFT_CENTER)
                            {
                                if (!animationCrouchON)
                                {
                                    animation.Play("shot_0");
                                }
                                else
                                {
                                    animation.PlayQueued("shot_0");
                                }

                                currentAnimation = ANIM_AIM_CENTER;
                            }
                            else
                            {
                                if (currentPositionAim == AIM_ANGLE_LEFT_UP_67)
                                {
                                    if (!animationCrouchON)
                                    {
                                        animation.Play("shot_67");
                                    }
                                    else
                                    {
                                        animation.PlayQueued("shot_67");
                                    }

                                    currentAnimation = ANIM_AIM_UP_67;
                                }
                                else
                                {
                                    if (currentPositionAim == AIM_ANGLE_LEFT_UP_45)
                                    {
                                        if (!animationCrouchON)
                                        {
                                            animation.Play("shot_45");
                                        }
                                        else
                                        {
                                            animation.PlayQueued("shot_45");
                                        }

                                        currentAnimation = ANIM_AIM_UP_45;
                                    }
                                    else
                                    {
                                        if (currentPositionAim == AIM_ANGLE_LEFT_UP_22)
                                        {
                                            if (!animationCrouchON)
                                            {
                                                animation.Play("shot_22");
                                            }
                                            else
                                            {
                                                animation.PlayQueued("shot_22");
                                            }

                                            currentAnimation = ANIM_AIM_UP_22;
                                        }
                                        else
                                        {
                                            if (currentPositionAim == AIM_ANGLE_RIGHT_DOWN_67)
                                            {
                                                if (!animationCrouchON)
                                                {
                                                    animation.Play("shot_-67");
                                                }
                                                else
                                                {
                                                    animation.PlayQueued("shot_-67");
                                                }

                                                currentAnimation = ANIM_AIM_DOWN_67;
                                            }
                                            else
                                            {
                                                if (currentPositionAim == AIM_ANGLE_RIGHT_DOWN_45)
                                                {
                                                    if (!animationCrouchON)
                                                    {
                                                        animation.Play("shot_-45");
                                                    }
                                                    else
                                                    {
                                                        animation.PlayQueued("shot_-45");
                                                    }

                                                    currentAnimation = ANIM_AIM_DOWN_45;
                                                }
                                                else
                                                {
                                                    if (currentPositionAim == AIM_ANGLE_RIGHT_DOWN_22)
                                                    {
                                                        if (!animationCrouchON)
                                                        {
                                                            animation.Play("shot_-22");
                                                        }
                                                        else
                                                        {
                                                            animation.PlayQueued("shot_-22");
                                                        }

                                                        currentAnimation = ANIM_AIM_DOWN_22;
                                                    }
                                                    else
                                                    {
                                                        if (currentPositionAim == AIM_ANGLE_RIGHT_CENTER)
                                                        {
                                                            if (!animationCrouchON)
                                                            {
                                                                animation.Play("shot_0");
                                                            }
                                                            else
                                                            {
                                                                animation.PlayQueued("shot_0");
                                                            }

                                                            currentAnimation = ANIM_AIM_CENTER;
                                                        }
                                                        else
                                                        {
                                                            if (currentPositionAim == AIM_ANGLE_RIGHT_UP_67)
                                                            {
                                                                if (!animationCrouchON)
                                                                {
                                                                    animation.Play("shot_67");
                                                                }
                                                                else
                                                                {
                                                                    animation.PlayQueued("shot_67");
                                                                }

                                                                currentAnimation = ANIM_AIM_UP_67;
                                                            }
                                                            else
                                                            {
                                                                if (currentPositionAim == AIM_ANGLE_RIGHT_UP_45)
                                                                {
                                                                    if (!animationCrouchON)
                                                                    {
                                                                        animation.Play("shot_45");
                                                                    }
                                                                    else
                                                                    {
                                                                        animation.PlayQueued("shot_45");
                                                                    }

                                                                    currentAnimation = ANIM_AIM_UP_45;
                                                                }
                                                                else
                                                                {
                                                                    if (currentPositionAim == AIM_ANGLE_RIGHT_UP_22)
                                                                    {
                                                                        if (!animationCrouchON)
                                                                        {
                                                                            animation.Play("shot_22");
                                                                        }
                                                                        else
                                                                        {
                                                                            animation.PlayQueued("shot_22");
                                                                        }

                                                                        currentAnimation = ANIM_AIM_UP_22;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (currentPositionAim == AIM_ANGLE_BOTTOM)
                                                                        {
                                                                            if (!animationCrouchON)
                                                                            {
                                                                                animation.Play("shot_-90");
                                                                            }
                                                                            else
                                                                            {
                                                                                animation.PlayQueued("shot_-90");
                                                                            }

                                                                            currentAnimation = ANIM_AIM_BOTTOM;
                                                                        }
                                                                        else
                                                                        {
                                                                            // Straight up needs its own turn. From any other
                                                                            // pose, "turn_zenith" plays at speed 4, the yaw is
                                                                            // reapplied after 1 second and "shot_90" is queued
                                                                            // after the turn. From the zenith pose, "shot_90"
                                                                            // plays at once.
                                                                            if (currentPositionAim == AIM_ANGLE_TOP)
                                                                            {
                                                                                if (currentAnimation != ANIM_AIM_TOP)
                                                                                {
                                                                                    animation["turn_zenith"].speed = 4;
                                                                                    animation.Play("turn_zenith");
                                                                                    // Invoke calls ApplyRotation by its name string, so
                                                                                    // renaming that method stops this call without a
                                                                                    // compile error.
                                                                                    Invoke("ApplyRotation", 1f);
                                                                                    animation.PlayQueued("shot_90");
                                                                                }
                                                                                else
                                                                                {
                                                                                    animation.Play("shot_90");
                                                                                }

                                                                                currentAnimation = ANIM_AIM_TOP;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Runs every frame, not only on a shot, so power mode ends on the first frame after
            // the last power shot.
            UpdatShotPower();
        }
    }

    public virtual void FixedUpdate()
    {
    }

    /// <summary>
    /// Sets currentAnimation from whichever of five aim clips is playing, checked in a fixed order;
    /// if none of them is playing, the center pose is assumed.
    /// </summary>
    public virtual void CheckCurrentAnimation()
    {
        if (animation.IsPlaying("aim_-67"))
        {
            currentAnimation = ANIM_AIM_DOWN_67;
        }
        else
        {
            if (animation.IsPlaying("aim_-22"))
            {
                currentAnimation = ANIM_AIM_DOWN_22;
            }
            else
            {
                if (animation.IsPlaying("aim_0"))
                {
                    currentAnimation = ANIM_AIM_CENTER;
                }
                else
                {
                    if (animation.IsPlaying("aim_67"))
                    {
                        currentAnimation = ANIM_AIM_UP_67;
                    }
                    else
                    {
                        if (animation.IsPlaying("aim_22"))
                        {
                            currentAnimation = ANIM_AIM_UP_22;
                        }
                        else
                        {
                            currentAnimation = ANIM_AIM_CENTER;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the absolute yaw from horizontalDirection, discarding any other rotation. Update also
    /// calls it by name after a delay.
    /// </summary>
    public virtual void ApplyRotation()
    {
        if (horizontalDirection == DIR_LEFT)
        {
            transform.eulerAngles = new Vector3(0f, -90f, 0f);
        }
        else
        {
            transform.eulerAngles = new Vector3(0f, 90f, 0f);
        }
    }

    /// <summary>
    /// Maps a rounded angle in degrees (0 = +x, positive = above the eyes) to a sector. The bands
    /// are about 22 degrees wide and the boundaries are inclusive at the top. Examples: 45 gives
    /// LEFT_UP_45, 90 gives TOP, 135 gives RIGHT_UP_45, 175 or -175 gives RIGHT_CENTER, and -90
    /// gives BOTTOM. Angles from -78 to 78 fall in the LEFT sectors.
    /// </summary>
    public virtual int GetSectorToAim(int aimAngle)
    {
        return aimAngle > -101 && aimAngle <= -78
            ? AIM_ANGLE_BOTTOM
            : aimAngle > -78 && aimAngle <= -56
                ? AIM_ANGLE_LEFT_DOWN_67
                : aimAngle > -56 && aimAngle <= -34
                    ? AIM_ANGLE_LEFT_DOWN_45
                    : aimAngle > -34 && aimAngle <= -11
                        ? AIM_ANGLE_LEFT_DOWN_22
                        : aimAngle > -11 && aimAngle <= 11
                            ? AIM_ANGLE_LEFT_CENTER
                            : aimAngle > 11 && aimAngle <= 34
                                ? AIM_ANGLE_LEFT_UP_22
                                : aimAngle > 34 && aimAngle <= 56
                                    ? AIM_ANGLE_LEFT_UP_45
                                    : aimAngle > 56 && aimAngle <= 78
                                        ? AIM_ANGLE_LEFT_UP_67
                                        : aimAngle > 78 && aimAngle <= 101
                                            ? AIM_ANGLE_TOP
                                            : aimAngle > 101 && aimAngle <= 123
                                                ? AIM_ANGLE_RIGHT_UP_67
                                                : aimAngle > 123 && aimAngle <= 144
                                                    ? AIM_ANGLE_RIGHT_UP_45
                                                    : aimAngle > 144 && aimAngle <= 166
                                                        ? AIM_ANGLE_RIGHT_UP_22
                                                        : aimAngle > 166 || aimAngle <= -169
                                                            ? AIM_ANGLE_RIGHT_CENTER
                                                            : aimAngle > -169 && aimAngle <= -144
                                                                ? AIM_ANGLE_RIGHT_DOWN_22
                                                                : aimAngle > -144 && aimAngle <= -123
                                                                    ? AIM_ANGLE_RIGHT_DOWN_45
                                                                    : aimAngle > -123 && aimAngle <= -101
                                                                        ? AIM_ANGLE_RIGHT_DOWN_67
                                                                        : AIM_ANGLE_BOTTOM;
    }

    /// <summary>
    /// Returns the side for a sector. TOP, BOTTOM and any unlisted value return the current
    /// horizontalDirection, so vertical shots never flip the body.
    /// </summary>
    public virtual int GetSectorToAimDirection(int sectorToAim)
    {
        if (sectorToAim == AIM_ANGLE_LEFT_DOWN_67 || sectorToAim == AIM_ANGLE_LEFT_UP_67 || sectorToAim == AIM_ANGLE_LEFT_DOWN_22 || sectorToAim == AIM_ANGLE_LEFT_UP_22 || sectorToAim == AIM_ANGLE_LEFT_DOWN_45 || sectorToAim == AIM_ANGLE_LEFT_UP_45 || sectorToAim == AIM_ANGLE_LEFT_CENTER)
        {
            return DIR_LEFT;
        }

        return (sectorToAim == AIM_ANGLE_RIGHT_DOWN_67 || sectorToAim == AIM_ANGLE_RIGHT_UP_67 || sectorToAim == AIM_ANGLE_RIGHT_DOWN_22 || sectorToAim == AIM_ANGLE_RIGHT_UP_22 || sectorToAim == AIM_ANGLE_RIGHT_DOWN_45 || sectorToAim == AIM_ANGLE_RIGHT_UP_45 || sectorToAim == AIM_ANGLE_RIGHT_CENTER) ? DIR_RIGHT : horizontalDirection;
    }

    /// <summary>
    /// Called from CheckShot when an "item_shot" item is hit; entering power mode again restarts
    /// the count at the full shotPowerMaxCounter.
    /// </summary>
    public virtual void ActivateShotPower()
    {
        SetFlash2();
    }

    /// <summary>
    /// With shotPowerMaxCounter 6, SetFlash2 shows "x6"; each ShotFlash2 raises the counter, and
    /// after the sixth power shot ("x0") this returns to normal mode.
    /// </summary>
    public virtual void UpdatShotPower()
    {
        if (onShotPower && shotPowerCounter >= shotPowerMaxCounter)
        {
            SetFlash1();
        }
    }

    /// <summary>
    /// Normal mode: hides the power HUD, resets the counter, shows the main gun with its flash off,
    /// hides the second gun, and draws a thin white tracer.
    /// </summary>
    public virtual void SetFlash1()
    {
        animation.Play("pull_out");
        shotPowerTexture.enabled = false;
        shotPowerText.enabled = false;
        shotPowerCounter = 0;
        onShotPower = false;
        gun.gameObject.SetActiveRecursively(true);
        shotFlash.SetActiveRecursively(false);
        gun2.gameObject.SetActiveRecursively(false);
        shotFlash2.SetActiveRecursively(false);
        // The tracer starts 0.02 wide and tapers to zero at the hit point.
        lineRenderer.SetWidth(0.02f, 0);
        lineRenderer.SetColors(Color.white, Color.white);
    }

    /// <summary>
    /// Power mode: shows the HUD with the full remaining count, swaps to the second gun with both
    /// flashes off, and widens the tracer to 0.1 with a red-to-yellow gradient.
    /// </summary>
    public virtual void SetFlash2()
    {
        animation.Play("pull_out");
        shotPowerTexture.enabled = true;
        shotPowerText.enabled = true;
        shotPowerCounter = 0;
        onShotPower = true;
        shotPowerText.text = "x" + (shotPowerMaxCounter - shotPowerCounter);
        shotFlash.SetActiveRecursively(false);
        gun.gameObject.SetActiveRecursively(false);
        gun2.gameObject.SetActiveRecursively(true);
        shotFlash2.SetActiveRecursively(false);
        lineRenderer.SetWidth(0.1f, 0);
        lineRenderer.SetColors(Color.red, Color.yellow);
    }

    /// <summary>
    /// Entry point for a normal shot. In power mode it starts ShotFlash2 instead, so callers need
    /// not check the mode. Nothing happens after time is over or after death.
    /// </summary>
    public virtual IEnumerator ShotFlash()
    {
        if (!onShotPower)
        {
            if (!Simulator.timeOver && alive)
            {
                shotFlash.SetActiveRecursively(true);
                bgLight.intensity = 5f;
                // The flash and bright light last 0.04 seconds before the shot is resolved.
                yield return new WaitForSeconds(0.04f);
                bgLight.intensity = 2.1f;
                shotFlash.SetActiveRecursively(false);
                particlesCab.transform.position = gun.transform.position;
                particlesCab.Emit(1);
                // The hit test runs after the flash wait, using whatever aimPoint holds at that
                // moment.
                CheckShot();
            }
        }
        else
        {
            StartCoroutine(ShotFlash2());
        }
    }

    /// <summary>
    /// Fires one power shot. It flashes the second gun and counts the shot before the hit test, so
    /// the HUD already shows the reduced count when CheckShot runs.
    /// </summary>
    public virtual IEnumerator ShotFlash2()
    {
        if (!Simulator.timeOver && alive)
        {
            shotFlash2.SetActiveRecursively(true);
            bgLight.intensity = 10f;
            yield return new WaitForSeconds(0.04f);
            shotFlash2.SetActiveRecursively(false);
            bgLight.intensity = 2.1f;
            // Shell particles are placed at the main gun's position, even though the second gun is
            // the one shown in power mode.
            particlesCab.transform.position = gun.transform.position;
            particlesCab.Emit(1);
            // Checked arithmetic throws on integer overflow instead of wrapping.
            shotPowerCounter = checked(shotPowerCounter + 1);
            shotPowerText.text = "x" + (shotPowerMaxCounter - shotPowerCounter);
            CheckShot();
        }
    }

    /// <summary>
    /// Resolves one shot when the Simulator is playing. It draws the tracer, counts the shot, and
    /// applies the hit by layer: items explode, enemies explode, and armored enemies are only
    /// marked unless power mode is on. Hitting any other layer, or nothing, plays the shot sound
    /// and resets the Simulator's great-shot streak.
    /// </summary>
    public virtual void CheckShot()
    {
        if (Simulator.IsPlaying())
        {
            RaycastHit hit = default(RaycastHit);
            Vector3 source = new Vector3(aimOrigin.transform.position.x, aimOrigin.transform.position.y, 0f);
            // Unit direction toward the last mouse hit. If aimPoint equals the source, normalized
            // gives a zero vector.
            Vector3 direction = (aimPoint - source).normalized;
            Enemy enemyTemp = null;
            lineRenderer.enabled = true;
            // Every shot is counted, hit or miss; shotsSucces counts only item and enemy hits.
            Simulator.shots = checked(Simulator.shots + 1);
            if (Physics.Raycast(source, direction, out hit, Mathf.Infinity, shotLayersAvailables))
            {
                lineRenderer.SetPosition(0, source);
                lineRenderer.SetPosition(1, hit.point);
                if (hit.transform.gameObject.layer == Simulator.LAYER_ITEM)
                {
                    Simulator.shotsSucces = checked(Simulator.shotsSucces + 1);
                    Simulator.itemsSucces = checked(Simulator.itemsSucces + 1);
                    // The hit collider must carry an Item component; a null result would throw on
                    // the next line.
                    Item itemTemp = (Item)hit.transform.GetComponent(typeof(Item));
                    itemTemp.Explosion();
                    // A power-up item also switches this player into power mode right after its
                    // own Explosion handles it.
                    if (hit.transform.gameObject.tag == "item_shot")
                    {
                        ActivateShotPower();
                    }
                }
                else
                {
                    if (hit.transform.gameObject.layer == Simulator.LAYER_ENEMY)
                    {
                        Simulator.shotsSucces = checked(Simulator.shotsSucces + 1);
                        // Enemy hits may land on a child collider, so the Enemy component is taken
                        // from the parent when there is one.
                        if (hit.transform.parent)
                        {
                            enemyTemp = (Enemy)hit.transform.parent.GetComponent(typeof(Enemy));
                        }
                        else
                        {
                            enemyTemp = (Enemy)hit.transform.GetComponent(typeof(Enemy));
                        }

                        enemyTemp.Explosion();
                    }
                    else
                    {
                        if (hit.transform.gameObject.layer == Simulator.LAYER_ENEMY_ARMORED)
                        {
                            Simulator.shotsSucces = checked(Simulator.shotsSucces + 1);
                            if (hit.transform.parent)
                            {
                                enemyTemp = (Enemy)hit.transform.parent.GetComponent(typeof(Enemy));
                            }
                            else
                            {
                                enemyTemp = (Enemy)hit.transform.GetComponent(typeof(Enemy));
                            }

                            // In normal mode an armored enemy gets Armored with the impact point;
                            // a power shot destroys it outright.
                            if (!onShotPower)
                            {
                                enemyTemp.Armored(hit.point);
                            }
                            else
                            {
                                enemyTemp.Explosion();
                            }
                        }
                        else
                        {
                            // Any other layer in the shot mask counts as a miss for the great-shot
                            // streak, and the current Simulator.timer is stored as the streak's
                            // reset time.
                            if (!onShotPower)
                            {
                                EffectManager.Play(EffectManager.SFX_SHOT);
                            }
                            else
                            {
                                EffectManager.Play(EffectManager.SFX_SHOT_POWER);
                            }

                            Simulator.greatShotCounter = 0;
                            Simulator.greatShotAllowed = false;
                            Simulator.greatShotTimer = Simulator.timer;
                        }
                    }
                }
            }
            else
            {
                if (!onShotPower)
                {
                    EffectManager.Play(EffectManager.SFX_SHOT);
                }
                else
                {
                    EffectManager.Play(EffectManager.SFX_SHOT_POWER);
                }

                lineRenderer.SetPosition(0, source);
                // With no hit, the tracer is drawn 100 units along the aim direction.
                lineRenderer.SetPosition(1, source + direction * 100f);
                Simulator.greatShotCounter = 0;
                Simulator.greatShotAllowed = false;
                Simulator.greatShotTimer = Simulator.timer;
            }

            // The tracer stays visible for 0.05 seconds; DeactivateLine is called by its name
            // string.
            Invoke("DeactivateLine", 0.05f);
        }
    }

    private void DeactivateLine()
    {
        lineRenderer.enabled = false;
    }

    /// <summary>
    /// Contact with an enemy or armored-enemy layer ends the run. It plays the death sound, spawns
    /// FX_wave where the enemy is, plays "die", clears the static alive flag and stops the music.
    /// Contacts after time is over or after death are ignored.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision)
    {
        if (!Simulator.timeOver && alive)
        {
            if (collision != null)
            {
                if (collision.gameObject.layer == Simulator.LAYER_ENEMY || collision.gameObject.layer == Simulator.LAYER_ENEMY_ARMORED)
                {
                    EffectManager.Play(EffectManager.SFX_DIE);
                    Instantiate(FX_wave, collision.transform.position, Quaternion.identity);
                    animation.Play("die");
                    alive = false;
                    // Disabling the component stops Update, so no further aiming or power-mode
                    // changes happen.
                    enabled = false;
                    MusicManager.Stop();
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
