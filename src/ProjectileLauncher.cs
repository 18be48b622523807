/*
 * Base launcher that fires one projectile from its own transform on each Activate. While enabled
 * it listens to the Player singleton's state and resets when the player enters the Special state.
 * Subclasses replace Activate and Release with charge coroutines held in currentSequence, which is
 * cleared on disable.
 */
using UnityEngine;

public class ProjectileLauncher : EquipItem {
    public Projectile projectilePrefab, projectileChargedPrefab;
    protected CoroutineManager.Item currentSequence = new CoroutineManager.Item();
    public bool inAttackSequence = false;

	// Use this for initialization
	void Start () {
        
	}

    public override void Activate(EquipItem.Hand hand)
    {
        base.Activate(hand);
        LaunchProjectile(transform.position, transform.forward);
    }

    private void HandlePlayerStateChanged(Player.State state)
    {
        switch(state)
        {
            case Player.State.Idle:         // Normal state
                break;
            case Player.State.Attack:       // Player attack state
                break;
            case Player.State.TakeDamage:   // damage state
                break;
            case Player.State.Special:      // special state
                // Reset is virtual, so each subclass's own cleanup runs here.
                Reset();
                break;
        }

    }

    public override void Release(Hand hand) {
        
    }

    protected virtual void LaunchProjectile(Vector3 origin, Vector3 direction, float damage = 0.0f)
    {
        Projectile newProjectile = GameObject.Instantiate(projectilePrefab);
        newProjectile.transform.SetParent(PKit.Singleton<GameController>.instance.transform);
        newProjectile.transform.position = origin;
        newProjectile.transform.forward = direction;
        // Zero, the default, keeps the damage set on the prefab; only a positive value overrides
        // it.
        if(damage > 0) newProjectile.damage = damage;
    }

    protected virtual void OnEnable() {
        PKit.Singleton<Player>.instance.state.OnChanged += HandlePlayerStateChanged;
    }

    protected virtual void OnDisable() {
        PKit.Singleton<Player>.instance.state.OnChanged -= HandlePlayerStateChanged;
        
        // While the application is quitting, the sequence holder is left as it is.
        if(GameController.isQuitting) return;
        currentSequence.value = null;
    }

    public override void Reset()
    {
    }
}
