// Stand-in for part of DOTween: the hidden component whose Update drives the running tweens.
using UnityEngine;

namespace DG.Tweening.Core
{
    /// <summary>Lives on the hidden "[DOTween]" GameObject; each frame advances the tweens by Time.deltaTime.</summary>
    internal sealed class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Step(Time.deltaTime);
        }
    }
}
