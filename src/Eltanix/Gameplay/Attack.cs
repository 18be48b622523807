/*
 * Gates the player's basic attack behind a cooldown and a global enable flag, then broadcasts each
 * accepted attack along with the object the reticle currently targets. The cooldown length comes
 * from the current alien's ATTACK_SPEED stat. It is read in Start and read again whenever the
 * Omnitrix reports an alien change. Update advances a timer up to that length. Global
 * ATTACK_ENABLE and ATTACK_DISABLE events toggle the flag. TryToAttack resets the timer after
 * invoking OnAttack. Every listener added in Start is removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.Events;
using Eltanix.Events;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Attack Class;
    /// Manages attacking logic and acts as a bridge between
    /// input and the attacks themselves.
    /// </summary>
    [RequireComponent(typeof(Omnitrix))]
    [RequireComponent(typeof(FindGameObjectInReticle))]
    public class Attack : MonoBehaviour
    {
        /// <summary>
        /// Seconds since the last attack, clamped in Update so it never grows past the value
        /// CanAttack compares against.
        /// </summary>
        float m_elapsedTime;
        bool m_isAttackEnabled;

        FindGameObjectInReticle m_findEnemyInReticle;
        Omnitrix m_omnitrix;
        /// <summary>
        /// Shared Stat taken from the alien's CharacterStats. It is reassigned only when the new
        /// alien has that component, so switching to an alien without one keeps the previous
        /// alien's value.
        /// </summary>
        Stat m_attackSpeed;

        public AttackEvent OnAttack { get; private set; }
        public UnityEvent OnAttackCanceled { get; private set; }

        void Awake()
        {
            OnAttack = new AttackEvent();
            OnAttackCanceled = new UnityEvent();

            m_elapsedTime = 0.0f;
            m_isAttackEnabled = true;

            m_findEnemyInReticle = GetComponent<FindGameObjectInReticle>();
            m_omnitrix           = GetComponent<Omnitrix>();
        }

        private void Start()
        {
            UpdateAttackSpeed(m_omnitrix.CurrentAlienGameObject, null);

            Globals.EventDispatcher.AddListener(GameEvents.ATTACK_ENABLE, OnAttackEnabled);
            Globals.EventDispatcher.AddListener(GameEvents.ATTACK_DISABLE, OnAttackDisabled);

            m_omnitrix.OnAlienChanged.AddListener(UpdateAttackSpeed);
        }

        private void OnDestroy()
        {
            Globals.EventDispatcher.RemoveListener(GameEvents.ATTACK_ENABLE, OnAttackEnabled);
            Globals.EventDispatcher.RemoveListener(GameEvents.ATTACK_DISABLE, OnAttackDisabled);

            m_omnitrix.OnAlienChanged.RemoveListener(UpdateAttackSpeed);
        }

        private void Update()
        {
            // Clamping keeps the timer bounded; e.g. with an attack speed of 0.5, after 2 s it
            // holds 0.5, which already satisfies CanAttack.
            m_elapsedTime = Mathf.Min(m_elapsedTime + Time.deltaTime, m_attackSpeed.Value);
        }

        private void OnAttackEnabled(Message msg)
        {
            m_isAttackEnabled = true;
        }

        private void OnAttackDisabled(Message msg)
        {
            m_isAttackEnabled = false;
        }

        private void UpdateAttackSpeed(GameObject currentAlien, GameObject previousAlien)
        {
            // A null or destroyed alien leaves m_attackSpeed unchanged.
            if (currentAlien)
            {
                CharacterStats stats = currentAlien.GetComponent<CharacterStats>();
			    if(stats)
                {
				    stats.GetStat("ATTACK_SPEED", out m_attackSpeed);
                }
            }
        }

        /// <summary>
        /// Indicates if the alien can attack, enough time must have passed since last attack
        /// </summary>
        /// <returns>Since the last attempt to attack whether enough time has passed for subsequent attack.</returns>
        public bool CanAttack()
        {
            // The timer starts at 0 in Awake, so the first attack waits one full attack-speed
            // interval unless that value is zero.
            return m_isAttackEnabled && m_elapsedTime >= m_attackSpeed.Value;
        }

        /// <summary>
        /// Attempts to make a basic attack.
        /// </summary>
        /// <returns>Whether the alien attacked.</returns>
        public bool TryToAttack()
        {
            bool didAttack = CanAttack();
            if (didAttack)
            {
                // Listeners receive the reticle's current Target exactly as
                // FindGameObjectInReticle reports it.
                OnAttack.Invoke(m_findEnemyInReticle.Target);
                m_elapsedTime = 0.0f;
            }

            return didAttack;
        }

        public bool TryToCancelAttack()
        {
            // Always reports success; listeners such as BlockAttack undo whatever state they set
            // on OnAttack.
            OnAttackCanceled.Invoke();
            return true;
        }

        public class AttackEvent : UnityEvent<GameObject> { }
    }
}
