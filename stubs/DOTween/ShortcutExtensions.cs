// Stand-in for DOTween's shortcut extensions (DOFade, DOMove, DOScale ...): value tweens on Unity components, targeted at them.
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static TweenerCore<T> Make<T>(object target, DOGetter<T> get, DOSetter<T> set, T end, float duration, System.Func<T, T, float, T> lerp, System.Func<T, T, T> fixEnd = null)
        {
            var t = new TweenerCore<T>(get, set, end, duration, lerp, fixEnd);
            t.target = target;
            return t;
        }

        static TweenerCore<float> Float(object target, DOGetter<float> get, DOSetter<float> set, float end, float duration)
            => Make(target, get, set, end, duration, ValueLerp.Float);

        public static TweenerCore<float> DOFade(this CanvasGroup target, float endValue, float duration)
            => Float(target, () => target.alpha, v => target.alpha = v, endValue, duration);

        public static TweenerCore<float> DOFade(this AudioSource target, float endValue, float duration)
            => Float(target, () => target.volume, v => target.volume = v, endValue, duration);

        public static TweenerCore<float> DOFade(this Graphic target, float endValue, float duration)
            => Float(target, () => target.color.a, v => { var c = target.color; c.a = v; target.color = c; }, endValue, duration);

        public static TweenerCore<Color> DOColor(this Graphic target, Color endValue, float duration)
            => Make(target, () => target.color, v => target.color = v, endValue, duration, ValueLerp.Color);

        public static TweenerCore<float> DOFillAmount(this Image target, float endValue, float duration)
            => Float(target, () => target.fillAmount, v => target.fillAmount = v, endValue, duration);

        public static TweenerCore<float> DOFloat(this Material target, float endValue, string property, float duration)
            => Float(target, () => target.GetFloat(property), v => target.SetFloat(property, v), endValue, duration);

        /// <summary>
        /// The snapping argument is ignored in this stub, here and in DOMoveX, DOLocalMove and
        /// DOSizeDelta, unlike DOTween, which rounds the tweened values to whole numbers when it is
        /// true.
        /// </summary>
        public static TweenerCore<Vector3> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => Make(target, () => target.position, v => target.position = v, endValue, duration, ValueLerp.Vector3);

        public static TweenerCore<float> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
            => Float(target, () => target.position.x, v => { var p = target.position; p.x = v; target.position = p; }, endValue, duration);

        public static TweenerCore<Vector3> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => Make(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, ValueLerp.Vector3);

        /// <summary>
        /// Any mode other than Fast tweens straight to the given angles in this stub, unlike
        /// DOTween, where WorldAxisAdd and LocalAxisAdd treat endValue as a rotation added to the
        /// current one.
        /// </summary>
        public static TweenerCore<Vector3> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => Make(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, ValueLerp.Vector3,
                mode == RotateMode.Fast ? ValueLerp.ShortestEuler : null);

        public static TweenerCore<Vector3> DOScale(this Transform target, Vector3 endValue, float duration)
            => Make(target, () => target.localScale, v => target.localScale = v, endValue, duration, ValueLerp.Vector3);

        public static TweenerCore<Vector3> DOScale(this Transform target, float endValue, float duration)
            => target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static TweenerCore<float> DOScaleX(this Transform target, float endValue, float duration)
            => Float(target, () => target.localScale.x, v => { var s = target.localScale; s.x = v; target.localScale = s; }, endValue, duration);

        public static TweenerCore<Vector2> DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
            => Make(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, ValueLerp.Vector2);

        /// <summary>
        /// Only tweens whose target is this component are killed in this stub, unlike DOTween,
        /// whose DOKill also kills tweens whose id is the component.
        /// </summary>
        public static int DOKill(this Component target, bool complete = false)
            => DOTween.KillWhere(t => ReferenceEquals(t.target, target), complete);
    }
}
