/*
 * Spawns the chosen city and picks the mission item in Awake, then each LateUpdate trails the
 * target as a chase camera. It estimates the target's flat velocity from last frame's position and
 * smooths it into a yaw, damps its own yaw and height toward the wanted values, and sits distance
 * units behind the target looking slightly above it. BringDownCamera changes the shared height
 * field, so LateUpdate turns that change into an eased drop or rise. Awake reads the target's
 * position and yaw, so target must already be assigned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class CameraFollow : MonoBehaviour
{
	public Transform target;

    private Transform m_transform;

    private float m_smoothTargetAngle;

    public GameObject[] Cities;
    public GameObject[] Obstacles;
    public GameObject[] PowerUpChakra;
    public GameObject[] PowerUpChakraHUD;
    public Mesh[] PwrupsCollctbls;
    public Mesh[] SpecialItemModels;
    public MeshFilter CurrentCollectible;
    public tk2dSprite PowerUpHudIcon;
    private int CamPosIndex = 1;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float viewHeightRatio = 0.5f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    public bool followVelocity;

    private float xDeg;
    private float yDeg;
    private float dist;
    private float hght;
    private float hghtdamp;
    private float rotdamp;
    private float dsthgtratio;

    /// <summary>
    /// Static handle to the most recently awakened instance, for other scripts to reach this
    /// camera.
    /// </summary>
    public static CameraFollow CamFollow;  
    /// <summary>
    /// Target position from the previous frame, seeded in Awake so the first velocity estimate
    /// starts from the real position.
    /// </summary>
    private Vector3 m_smoothLastPos = Vector3.zero;

    private Vector3 m_smoothVelocity = Vector3.zero;

    Vector3 tmpCenterPos;
    Quaternion currentRotation;
    Quaternion desiredRotation;
    Quaternion rotation;

    public static string EndlessCurrentCityName;

    private void Awake()
    {
        this.m_transform = base.GetComponent<Transform>();
        CamFollow = GetComponent<CameraFollow>();
        this.m_smoothLastPos = target.position;
        this.m_smoothTargetAngle = target.eulerAngles.y;
        // Each known city name spawns its prefab from Cities at a fixed index; any other name,
        // including "All", spawns nothing.
        if (LevelSelect.CurrentCity == "NewYork")
        {
            Instantiate(Cities[0]);
        }
        if (LevelSelect.CurrentCity == "Paris")
        {
            Instantiate(Cities[1]);
        }

        if (LevelSelect.CurrentCity == "Rio")
        {
            Instantiate(Cities[2]);
        }

        if(LevelSelect.CurrentCity == "Istanbul")
        {
            Instantiate (Cities[3]);
        }

        if (LevelSelect.CurrentCity == "Agra")
        {
            Instantiate (Cities[4]);
        }

        if (LevelSelect.CurrentCity == "Sydney")
        {
            Instantiate (Cities[5]);
        }
        if (LevelSelect.CurrentCity == "Rome")
        {
            Instantiate (Cities[6]);
        }
        if (LevelSelect.CurrentCity != "All")
        {
            // Levels 1–5 use PowerUpChakra index 0, 6–10 index 1, 11–15 index 2 and 16–20 index 3,
            // and 21–35 follow the listed sets; any other level leaves MissionItemName unchanged.
            if (LevelSelect.LevelNo >= 1 && LevelSelect.LevelNo <= 5)
            {
                GameConstants.MissionItemName = PowerUpChakra [0].name;
            } else if (LevelSelect.LevelNo >= 6 && LevelSelect.LevelNo <= 10)
            {
                GameConstants.MissionItemName = PowerUpChakra [1].name;
            } else if (LevelSelect.LevelNo >= 10 && LevelSelect.LevelNo <= 15)
            {
                GameConstants.MissionItemName = PowerUpChakra [2].name;
            } else if (LevelSelect.LevelNo >= 16 && LevelSelect.LevelNo <= 20)
            {
                GameConstants.MissionItemName = PowerUpChakra [3].name;
            } else if (LevelSelect.LevelNo == 21 || LevelSelect.LevelNo == 25 || LevelSelect.LevelNo == 29 || LevelSelect.LevelNo == 34)
            {
                GameConstants.MissionItemName = PowerUpChakra [0].name;
            } else if (LevelSelect.LevelNo == 22 || LevelSelect.LevelNo == 24 || LevelSelect.LevelNo == 27 || LevelSelect.LevelNo == 35)
            {
                GameConstants.MissionItemName = PowerUpChakra [1].name;
            } else if (LevelSelect.LevelNo == 23 || LevelSelect.LevelNo == 26 || LevelSelect.LevelNo == 28 || LevelSelect.LevelNo == 33)
            {
                GameConstants.MissionItemName = PowerUpChakra [2].name;
            } else if (LevelSelect.LevelNo == 30 || LevelSelect.LevelNo == 31 || LevelSelect.LevelNo == 32)
            {
                GameConstants.MissionItemName = PowerUpChakra [3].name;
            }
        }

    }

    private void LateUpdate ()
    {

        // Units per second from one frame's movement, e.g. 0.2 units over 0.02 s gives 10.
        Vector3 velocity = (target.position - this.m_smoothLastPos)/Time.deltaTime;
        this.m_smoothLastPos = target.position;
        
        velocity.y = 0.0f;    // Don't want our smoothed velocity leaning up or down. Only interested in the X-Z plane velocity.
        // Below 1 unit per second the heading is held; otherwise Atan2(x, z) measures yaw from +Z,
        // so a velocity of (1, 0, 0) gives 90 degrees.
        if (velocity.magnitude > 1.0f)
        {
            // Lerp towards the new velocity. Frame-rate independent.
            this.m_smoothVelocity = Vector3.Lerp (this.m_smoothVelocity, velocity, 5.0f * Time.deltaTime);
            // Calc the new y angle from our smoothed velocity
            this.m_smoothTargetAngle = Mathf.Atan2 (this.m_smoothVelocity.x, this.m_smoothVelocity.z) * Mathf.Rad2Deg;
        }
        // The target's own yaw wins here, but the smoothing above still runs, so m_smoothVelocity
        // is current if the flag is switched on.
        if (!this.followVelocity)
            this.m_smoothTargetAngle = target.eulerAngles.y;

        float wantedHeight;
        
        // Calculate the current rotation angles
        wantedHeight = target.position.y + this.height;

        // Each lerp closes damping times deltaTime of the gap per frame, e.g. rotationDamping 3 at
        // 0.02 s closes 6%.
        float currentRotationAngle = m_transform.eulerAngles.y;
        float currentHeight = m_transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, this.m_smoothTargetAngle, this.rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp (currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
        
        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        m_transform.position = this.target.position;
        // With yaw 0, distance 10 and the target at the origin, the camera lands at z = -10.
        m_transform.position -= currentRotation * Vector3.forward * this.distance;

        // Set the height of the camera
        Vector3 position = m_transform.position;
        // Only y takes the damped height, so vertical lag is separate from horizontal placement.
        position.y = currentHeight;
        m_transform.position = position;
        
        // Always look at the target
        this.m_transform.LookAt (this.target.position + Vector3.up * this.height * this.viewHeightRatio);
    }
    
    /// <summary>
    /// Wraps once by 360 before clamping, e.g. -370 becomes -10.
    /// </summary>
    static float ClampAngle (float angle, float min, float max)
    {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp (angle, min, max);
    }

    /// <summary>
    /// Steps height by 0.1 every 0.01 s. True lowers it until it is at most 1. False raises it
    /// until it reaches 1.8.
    /// </summary>
    IEnumerator BringDownCamera(bool status)
    {
        if(status)
        {
            while(height > 1)
            {
                height -= 0.1f;
                yield return new WaitForSeconds(0.01f);
            }
        }
        else
        {
            while(height < 1.8f)
            {
                height += 0.1f;
                yield return new WaitForSeconds(0.01f);
            }
        }
    }
    public void PurchaseSuccessful() 
    {
        // Forwards the call by name to the target's GameObject, where a component must handle it.
        target.gameObject.SendMessage("PurchaseSuccessful");
    }
}
