// Stand-in for the motion camera's SDK: a screen area that the camera marks as triggering while a hand is over it,
// and the skeleton tracker (a device: here the host sets the player's arm spread).
using UnityEngine;

public class HotSpot : MonoBehaviour
{
    public enum EHotSpotState { Available, Unavailable, Triggering }
    public enum EHotSpotGenre { Rumbly }
    public enum EBoundsProcessingType { UseBoxCollider }
    public enum ECameraUsed { HUDCamera }

    public EHotSpotState HotSpotStatus = EHotSpotState.Available;
    public EHotSpotGenre HotSpotGenre;
    public EBoundsProcessingType BoundsProcessingType;
    public ECameraUsed CameraUsed;
    public float super, subs, supe;
    public Vector2 position2D;
    public Vector2 size;

    public bool Initialize() { return true; }
}

public static class MotionSkeleton
{
    public enum Mode { Default, TennisCalibration }

    public static Mode mode;
    public static float handsDistance;

    public static void setMode(Mode a_mode) { mode = a_mode; }
}
