using UnityEngine;

/// <summary>
/// Shows on its UILabel the straight-line distance from the plane to the destination's safe
/// landing zone, rounded; nothing while tooClose (PlaneMovement sets it on the destination's ground).
/// </summary>
[System.Serializable]
public class Distance : MonoBehaviour
{
    public Settings settings;
    public bool tooClose = false;

    private Transform plane;
    private GameObject destination;
    private UILabel label;

    public virtual void Awake()
    {
        label = (UILabel)GetComponent(typeof(UILabel));
    }

    //Sets the plane and destination when target plane has been switched
    public virtual void SwitchPlane()
    {
        plane = settings.target;
        destination = GameObject.Find("Airport" + Game.destinationAirport + "SafeLandingZone");
    }

    public virtual void Update()
    {
        if (tooClose || !plane || !destination)
            label.text = "";
        else
            label.text = "" + Mathf.Round(Vector3.Distance(plane.position, destination.transform.position));
    }

    public virtual void Main() {}
}
