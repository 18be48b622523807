/*
 * A projectile that stays alive and damages every enemy inside its trigger once per damageInterval
 * while it is active. Trigger enter and exit add enemies to a list and remove them from it.
 * OnEnable starts the damage loop through currentSequence, and OnDisable clears both the list and
 * the loop.
 */
using UnityEngine;
using System.Collections;
using System;

public class Projectile_Persistent : Projectile {

    private System.Collections.Generic.List<Enemy> enemiesInTriggerZone = new System.Collections.Generic.List<Enemy>();
    private CoroutineManager.Item currentSequence = new CoroutineManager.Item();
    public float damageInterval = 0.1f;

	// Use this for initialization
	void Start () {
	}

    public override void OnTriggerEnter(Collider other)
    {
        // Unlike the base class, it does not destroy itself on contact; it only spawns hitFX and
        // records the enemy.
        if(hitFX)
            Instantiate(hitFX, transform.position, transform.rotation);
        Enemy newEnemy = other.GetComponentInParent<Enemy>();
        if(newEnemy != null)
        {
            // The list accepts duplicates, so an enemy that enters with two colliders is damaged
            // twice per tick.
            enemiesInTriggerZone.Add(newEnemy);
        }
    }

    public void OnTriggerExit(Collider other)
    {
        Enemy oldEnemy = other.GetComponentInParent<Enemy>();
        if(oldEnemy != null)
        {
            enemiesInTriggerZone.Remove(oldEnemy);
        }
    }

    IEnumerator DamageSequence()
    {
        var temp = new System.Collections.Generic.List<Enemy>();
        while(gameObject.activeInHierarchy) {
            // Drops destroyed enemies, which compare equal to null, before damage is applied.
            enemiesInTriggerZone = System.Linq.Enumerable.ToList<Enemy>(System.Linq.Enumerable.Where<Enemy>(enemiesInTriggerZone, (Enemy enemy) => {
                return enemy != null;
                }));
            foreach(var enemy in enemiesInTriggerZone) {

                enemy.healthStatus.health.value -= damage;
                if(hitFX)
                    GameObject.Instantiate(hitFX, 
                        enemy.collider.transform.position + 
                        enemy.transform.forward * 2.0f + 
                        UnityEngine.Random.onUnitSphere * 0.1f, 
                        transform.rotation);
            }
            // With damage 5 and the default 0.1 s interval, each listed enemy loses 50 health per
            // second.
            yield return new WaitForSeconds(damageInterval);
        }
    }

    void OnEnable() {
        currentSequence.value = DamageSequence();
    }

    void OnDisable() {
        enemiesInTriggerZone.Clear();
        currentSequence.value = null;
    }
}
