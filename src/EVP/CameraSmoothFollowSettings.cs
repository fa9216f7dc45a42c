using UnityEngine;

namespace EVP
{
    /// <summary>
    /// Serializable so these values appear as a nested group in the Inspector of the component that
    /// holds them.
    /// </summary>
    [System.Serializable]
    public class CameraSmoothFollowSettings
    {
        public float distance = 10f; // The camera distance from the target.
        public float height = 5f; // The camera height from the target.
        public float viewHeightRatio = 0.5f; // Used to change the look at point height.
        [Space(5)]
        public float heightDamping = 2f;  // Sets how heavy it is for the camera to reach the desired height.
        public float rotationDamping = 3f; // Sets how heavy it is for the camera to reach the desired rotation.
        [Space(5)]
        public bool followVelocity = true;  // Informs if the current vehicle velocity is used to change the camera distance and height values.
        public float velocityDamping = 5f;  // Sets how heavy it is for the velocity values to change.
    }
}
