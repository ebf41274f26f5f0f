// Stand-in for Thinksquirrel's CameraShake (a third-party Unity package that no registry serves):
// keeps the shakes asked of it; the camera is not drawn, so nothing moves.
using UnityEngine;

namespace Thinksquirrel.CShake
{
    public enum ShakeType { CameraMatrix, LocalPosition }

    public class CameraShake : MonoBehaviour
    {
        public ShakeType shakeType;
        public int shakeCount;

        public void Shake(ShakeType type, int numberOfShakes, Vector3 shakeAmount, Vector3 rotationAmount, float distance, float speed, float decay, float uiShakeModifier, bool multiplyByTimeScale)
        {
            shakeCount += numberOfShakes;
        }
    }
}
