/*
 * Judges whether a car or trailer is parked inside the spot, while the collider stays in the
 * trigger. A good park needs every ParkHitBox to report isTriggerd. When the vehicle has also
 * stopped, the shared park timer starts. Anything short of that shows the bad-parked colour. The
 * car leaving resets the spot to not parked. The spot's colour, the HUD and the timer are all
 * driven from here.
 */
using UnityEngine;

public class ParkSpot : MonoBehaviour {
    public ParkHitBox[] ParkHitBox;
    public MeshRenderer[] meshRenderer;
    public GameObject ParkingText;
    public Color goodParkedColor = Color.green;
    public Color badParkedColor = Color.yellow;
    public Color notParkedColor = Color.red;

    protected ParkTimer timer;


    /// <summary>
    /// Runs on each physics step while a collider overlaps. The first hit box that is not triggered
    /// is enough to make the park bad.
    /// </summary>
    protected virtual void OnTriggerStay(Collider other)
    {
        if(other.tag == "Car")
        {
            GameHud.instance.SetSpotfinder(false);
            foreach (ParkHitBox item in ParkHitBox)
            {
                if (!item.isTriggerd)
                {
                    BadParked(other, false);
                    return;
                }
            }
            GoodParked(other);
        }
        // This branch is separate from the Car branch. A trailer does not toggle the spotfinder,
        // and its exit does not reset the spot.
        if(other.tag == "Trailer")
        {
            foreach (ParkHitBox item in ParkHitBox)
            {
                if (!item.isTriggerd)
                {
                    BadParked(other, false);
                    return;
                }
            }
            GoodParked(other);
        }
    }

    /// <summary>
    /// Awake runs before Start, so timer is still null here and NotParked skips it.
    /// </summary>
    void Awake()
    {
        NotParked();
        gameObject.SetActive(false);
    }

    void Start()
    {
        timer = GameHud.instance.parkTimer;
    }

    private void OnEnable()
    {
        SetParkSpotColor(notParkedColor);
        SetParkSpotSilouette(notParkedColor, 1f);
    }

    /// <summary>
    /// Only the Car tag resets the spot. A trailer leaving changes nothing.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if(other.tag == "Car")
        {
            GameHud.instance.SetSpotfinder(true);
            GameHud.instance.ToggleCameraHelp(false);
            NotParked();
        }
    }

    protected virtual void OnDrawGizmos()
    {
        DebugExtension.DrawArrow(transform.position, transform.rotation * Vector3.forward, Color.green);
        // The 2×1×4 box is centred 0.5 up, so its bottom face sits level with the spot's origin.
        Matrix4x4 cubeTransform = Matrix4x4.TRS(transform.position+new Vector3 (0,0.5f,0), transform.rotation, Vector3.one);
        DebugExtension.DebugLocalCube(cubeTransform, new Vector3(2, 1, 4), Color.green);
    }

    public void SetParkSpotColor(Color color)
    {
        if (meshRenderer != null)
        {
            foreach (var item in meshRenderer)
            {
                // Setting sharedMaterial changes the material asset itself. Every renderer that
                // uses it changes too, not just this spot.
                item.sharedMaterial.SetColor("_Color", color);
                item.sharedMaterial.SetColor("_Color2", color);
                item.sharedMaterial.SetColor("_Color3", color);
            }
        }

    }
    public void SetParkSpotSilouette(Color silouette, float aplha)
    {
        if (meshRenderer != null)
        {
            foreach (var item in meshRenderer)
            {
                // Multiplying a Color by a float scales all four channels. Red at alpha 0.5 gives
                // (0.5, 0, 0, 0.5).
                item.sharedMaterial.SetColor("_Color3", silouette * aplha);
            }
        }
    }

    protected virtual void GoodParked(Collider other)
    {
        SetParkSpotColor(goodParkedColor);
        ParkingText.SetActive(false);
        GameHud.instance.ToggleCameraHelp(false);
        
        // With an AxisCarController, the car counts as stopped only when inputGear is 0. Otherwise
        // the HUD points to gear 0.
        AxisCarController car = GameManager.instance.currentCar.axisCarController;
        if (car != null)
        {
            if (car.inputGear == 0)
            {
                // StartTimer is called again on every stay step for as long as this condition
                // holds.
                if (timer != null){
                    timer.gameObject.SetActive(true);
                    timer.StartTimer();
                }
            }
            else
            {
                if (timer != null)
                {
                    timer.gameObject.SetActive(false);
                }
                GameHud.instance.SetGearShiftArrow(0);
                GameHud.instance.ToggleCameraHelp(true);
            }
        }
        else
        {
            // Without that controller, a speed under 0.1 counts as stopped.
            if(GameManager.instance.currentCar.GetComponent<Rigidbody>().velocity.magnitude < 0.1)
            {
                if (timer != null)
                {
                    timer.gameObject.SetActive(true);
                    timer.StartTimer();
                }
            }
            else
            {
                if (timer != null)
                {
                    timer.gameObject.SetActive(false);
                }
            }
        }
    }
    protected virtual void BadParked(Collider other, bool wrongDirection)
    {
        GameHud.instance.ToggleCameraHelp(true);
        if (timer != null)
        {
            // When wrongDirection is true, the timer is shown and told about the wrong parking.
            // When it is false, the timer is hidden.
            if (wrongDirection)
            {
                timer.gameObject.SetActive(true);
                timer.WrongParking();
            }
            else
            {
                timer.gameObject.SetActive(false);
            }
        }
        GameHud.instance.DisableGearShiftArrow();
        SetParkSpotColor(badParkedColor);
        ParkingText.SetActive(false);
    }
    /// <summary>
    /// Also called from Awake, before the spot is switched off, so the spot starts red with the
    /// parking text shown.
    /// </summary>
    protected virtual void NotParked()
    {
        SetParkSpotColor(notParkedColor);
        ParkingText.SetActive(true);
        if(timer != null)
        {
            timer.gameObject.SetActive(false);
        }
    }
}
