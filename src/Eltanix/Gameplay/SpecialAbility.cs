using Eltanix.Events;
using UnityEngine;
using UnityEngine.Events;

namespace Eltanix.Gameplay
{
    /// <summary>
    /// Delegates player input and other messages to appropriate alien's SuperPower ability
    /// </summary>
    [RequireComponent(typeof(Omnitrix))]
    public class SpecialAbility : MonoBehaviour
    {
        #region Member Variables

        /// <summary>
        /// Flag to determine if the ability is currently active
        /// </summary>
        bool m_isActive;

        /// <summary>
        /// Flag to determine if the ability is currently on cool down
        /// </summary>
        bool m_isOnCooldown;

        //The time that has elapsed
        float m_elaspedTime;

        /// <summary>
        /// Reference to the Omnitrix attached to the player
        /// </summary>
        Omnitrix m_omnitrix;

        /// <summary>
        /// Reference to the currently equipped alien's special ability
        /// </summary>
        ISpecialAbility m_currentAbility;

        #endregion

        #region Private Accessors

        /// <summary>
        /// Gets or sets the elapsed time
        /// </summary>
        /// <value>The elapsed time.</value>
        float ElapsedTime
        {
            get { return m_elaspedTime; }
            set
            {
                // cap at the cooldown
                m_elaspedTime = Mathf.Min(value, m_currentAbility.Cooldown);

                // check if we are on cooldown
                if(m_isOnCooldown)
                {
                    // has the cooldown completed?
                    if(m_elaspedTime >= m_currentAbility.Cooldown)
                    {
                        // finished!
                        m_isOnCooldown = false;
                        m_elaspedTime = 0f;

                        // send a button re-enable event
                        var msg = new Message(GameEvents.SPECIAL_ABILITY_BUTTON_ENABLED);
                        Globals.EventDispatcher.DispatchEvent(msg);
                    }
                }
            }
        }
        #endregion
        #region Unity Event Functions

        /// <summary>
        /// Initialize the member variables
        /// </summary>
        private void Awake()
        {
            m_elaspedTime = 0f;
            m_isActive = false;
            m_isOnCooldown = false;
            m_omnitrix = GetComponent<Omnitrix>();
        }

        /// <summary>
        /// Called when the GameObject has been enabled
        /// </summary>
        private void OnEnable()
        {
            Globals.EventDispatcher.AddListener(GameEvents.SPECIAL_ABILITY_BUTTON_DOWN, OnSpecialAbilityButtonDown);
            Globals.EventDispatcher.AddListener(GameEvents.SPECIAL_ABILITY_START, OnSpecialAbilityStart);
            Globals.EventDispatcher.AddListener(GameEvents.SPECIAL_ABILITY_STOP, OnSpecialAbilityStop);
        }

        /// <summary>
        /// Called when the GameObject has been disabled
        /// </summary>
        private void OnDisable()
        {
            Globals.EventDispatcher.RemoveListener(GameEvents.SPECIAL_ABILITY_BUTTON_DOWN, OnSpecialAbilityButtonDown);
            Globals.EventDispatcher.RemoveListener(GameEvents.SPECIAL_ABILITY_START, OnSpecialAbilityStart);
            Globals.EventDispatcher.RemoveListener(GameEvents.SPECIAL_ABILITY_STOP, OnSpecialAbilityStop);
        }

        /// <summary>
        /// Start is called on the frame when a script is enabled just before
        /// any of the Update methods is called the first time.
        /// </summary>
        void Start()
        {
            m_omnitrix.OnAlienChanged.AddListener(OnAlienChanged);
            OnAlienChanged(m_omnitrix.CurrentAlienGameObject, null);
        }

        /// <summary>
        /// This function is called when the MonoBehaviour will be destroyed.
        /// </summary>
        void OnDestroy()
        {
            m_omnitrix.OnAlienChanged.RemoveListener(OnAlienChanged);
        }

        /// <summary>
        /// Update is called every frame, if the MonoBehaviour is enabled.
        /// </summary>
        void Update()
        {
            // check to see if we are on cool down
            if (m_isOnCooldown && m_currentAbility != null)
            {
                ElapsedTime += Time.deltaTime;
            }

        }
        #endregion

        #region Event Functions

        /// <summary>
        /// Callback for when the ability should start
        /// </summary>
        /// <param name="msg">The event message.</param>
        void OnSpecialAbilityStart(Message msg)
        {
            m_isActive = true;

            // disable the attack
            Message attackMsg = new Message(GameEvents.ATTACK_DISABLE);
            Globals.EventDispatcher.DispatchEvent(attackMsg);
        }

        /// <summary>
        /// Called when the ability expires and should stop
        /// </summary>
        /// <param name="msg">The Message passed.</param>
        void OnSpecialAbilityStop(Message msg)
        {
            m_isActive = false;
            m_isOnCooldown = true;

            // enable the attack
            Message attackMsg = new Message(GameEvents.ATTACK_ENABLE);
            Globals.EventDispatcher.DispatchEvent(attackMsg);
        }

        /// <summary>
        /// Callback for when the player has pressed the special ability
        /// </summary>
        /// <param name="msg">The Message passed.</param>
        void OnSpecialAbilityButtonDown(Message msg)
        {
            // disable the special ability button
            Message specialAbilitybuttonDisabled = new Message(GameEvents.SPECIAL_ABILITY_BUTTON_DISABLED);
            Globals.EventDispatcher.DispatchEvent(specialAbilitybuttonDisabled);
        }

        /// <summary>
        /// Callback for when the alien has changed
        /// </summary>
        /// <param name="currentAlien">The current Alien GameObject.</param>
        /// <param name="previousAlien">The previous (old) Alien GameObject.</param>
        void OnAlienChanged(GameObject currentAlien, GameObject previousAlien)
        {
            // disable the previous alien
            if(m_isActive)
            {
                OnSpecialAbilityStop(new Message(GameEvents.SPECIAL_ABILITY_STOP));
            }

            // grab the ability
            m_currentAbility = currentAlien.GetComponent<ISpecialAbility>();
        }

        #endregion
    }
}
