// Stand-in for uTools' position tween: moves its object's local position between from and to over
// duration, forward or back.
using UnityEngine;

namespace uTools
{
    public enum PlayDirection
    {
        Reverse = -1,
        Forward = 1
    }

    public class uTweenPosition : MonoBehaviour
    {
        public Vector3 from;
        public Vector3 to;
        public float duration = 1;
        float factor;
        int direction;

        public void Play(PlayDirection playDirection)
        {
            direction = (int)playDirection;
        }

        void Update()
        {
            if (direction == 0)
            {
                return;
            }
            factor = Clamp01(factor + direction * Time.deltaTime / duration);
            transform.localPosition = Vector3.Lerp(from, to, factor);
            if (factor == 0 || factor == 1)
            {
                direction = 0;
            }
        }

        static float Clamp01(float value)
        {
            return value < 0 ? 0 : value > 1 ? 1 : value;
        }
    }
}
