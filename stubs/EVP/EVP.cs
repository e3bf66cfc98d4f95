// Stand-in for the EVP vehicle physics package, which no registry serves: the bus has no physics
// here, so these hold only the flags that the scripts set.
using UnityEngine;

namespace EVP
{
    public class RigidbodyPause : MonoBehaviour
    {
        public bool pause;

        public override string ToString()
        {
            return base.ToString() + " pause " + pause;
        }
    }

    public class VehicleCameraController : MonoBehaviour
    {
        public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();

        public class SmoothFollowSettings
        {
            public bool followVelocity = true;
        }

        public override string ToString()
        {
            return base.ToString() + " followVelocity " + smoothFollowSettings.followVelocity;
        }
    }
}
