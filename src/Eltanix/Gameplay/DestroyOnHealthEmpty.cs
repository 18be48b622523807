/*
 * Destroys its GameObject once the sibling Health stat's value falls to zero or below, subscribing
 * in Start and unsubscribing in OnDestroy.
 */
using UnityEngine;

namespace Eltanix.Gameplay
{
    public class DestroyOnHealthEmpty : MonoBehaviour
    {
        private void Start()
        {
            Health health = gameObject.GetComponent<Health>();
            if (health)
            {
                health.Stat.OnValueChanged.AddListener(OnHealthChanged);
            }
        }

        private void OnDestroy()
        {
            Health health = gameObject.GetComponent<Health>();
            if (health)
            {
                health.Stat.OnValueChanged.RemoveListener(OnHealthChanged);
            }
        }

        public void OnHealthChanged(float newValue, float oldValue)
        {
            // Negative values count as empty too, so overkill damage still destroys the object.
            if (newValue <= 0f)
            {
                Destroy(gameObject);
            }
        }
    }
}
