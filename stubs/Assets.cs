// Stand-ins for the store assets the scripts use: ControlFreak2 touch controls, the Standard Assets
// car scripts, the bl_MiniMap minimap, the follow camera and BezierMover path traffic. Plain
// components holding what the scripts set; the host holds touch-control buttons.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static readonly HashSet<string> held = new();
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
    }
}

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarAIControl : MonoBehaviour
    {
        public Transform target;
        public void SetTarget(Transform target) => this.target = target;
    }

    public class CarUserControl : MonoBehaviour { }
    public class CarAudio : MonoBehaviour { }
    public class CarController : MonoBehaviour { }
}

public class bl_MiniMap : MonoBehaviour
{
    public static GameObject TARGET;
}

public class bl_MiniMapItem : MonoBehaviour
{
    public static Transform TarGet;
}

public class FollowTargetCamera : MonoBehaviour
{
    public static Transform Target;
}

public class BezierMover : MonoBehaviour { }
