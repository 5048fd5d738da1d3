/*
 * Grows the object from zero to maxScaleSize on X and Z, with Y kept at 1, over scaleDuration
 * using a DOTween scale tween. This runs on Start or through StartScaling, and the object is
 * tweened back to zero at the end when disableOnEnd is set.
 */
using DG.Tweening;
using JetBrains.Annotations;
using Lordato.CodeStructure.Variables;
using UnityEngine;

namespace Lordato.Automatic
{
    public class ObjectScaler : MonoBehaviour
    {
        public FloatReference maxScaleSize;
        public FloatReference scaleDuration;
        public BoolReference scaleOnStart;
        public BoolReference disableOnEnd;

        private void Start()
        {
            if(scaleOnStart.Value)
                StartScaling();
        }

        [UsedImplicitly]
        public void StartScaling()
        {
            // Any non-zero scale is first tweened back to zero so that each run starts from
            // nothing.
            if (transform.localScale != Vector3.zero)
                ResetObject();

            if (disableOnEnd.Value)
                transform.DOScale(new Vector3(maxScaleSize.Value, 1.00f, maxScaleSize.Value), scaleDuration.Value).OnComplete(ResetObject);
            else
                transform.DOScale(new Vector3(maxScaleSize.Value, 1.00f, maxScaleSize.Value), scaleDuration.Value);
        }

        private void ResetObject()
        {
            transform.DOScale(Vector3.zero, 0.00f);
        }
    }
}
