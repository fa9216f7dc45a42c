using UnityEngine;

namespace EVP
{
    /// <summary>
    /// Serializable so these values appear as a nested group in the Inspector of the component that
    /// holds them.
    /// </summary>
    [System.Serializable]
    public class CameraOrbitSettings
    {
        public float distance = 10f;   // Default distance.
        [Space(5)]
        public float horizontalSpeed = 5f;  // Horizontal orbit speed.
        public float verticalSpeed = 2.5f;  // Vertical orbit speed.
        public float distanceSpeed = 10f;  // Change distance speed.
        [Space(5)]
        public float minVerticalAngle = -20f;  // Minimum vertical angle.
        public float maxVerticalAngle = 80f;  // Maximum vertical angle.
        /// <summary>
        /// The default distance of 10 lies inside this 5 to 50 range.
        /// </summary>
        public float minDistance = 5f;   // Minimum distance.
        public float maxDistance = 50f;  // Maximum distance.
        [Space(5)]
        public float orbitDamping = 4f;  // Sets how heavy it is to orbit.
        public float distanceDamping = 4f; // Sets how heavy it is to change distance.
    }
}
