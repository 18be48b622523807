/*
 * Shows one enemy on the radar. Initialize links the panel to the enemy's state changes and
 * deletion; the highlight turns on while the enemy telegraphs and off on idle, move or damage.
 * When the enemy is deleted, the panel removes itself from RadarManager's list and destroys
 * itself.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class EnemyRadarPanel : MonoBehaviour
{
    public Enemy trackedEnemy;
    public Transform enemyModel;
    public GameObject highlight;

    CoroutineManager.Item currentSequence;

    void Start()
    {
        currentSequence = new CoroutineManager.Item(null, this);
    }

    public void Initialize(Enemy trackedEnemy)
    {
        this.trackedEnemy = trackedEnemy;
        // The collider's transform is used as the model reference.
        enemyModel = trackedEnemy.collider.transform;

        trackedEnemy.OnDelete += Delete;
        trackedEnemy.state.OnChanged += HandleEnemyState;
    }

    void HandleEnemyState(Enemy.State value)
    {
        // Attack and Death leave the highlight unchanged, so it stays on from the telegraph
        // through the attack.
        switch (value)
        {
            case Enemy.State.Attack:
                break;
            case Enemy.State.Death:
                break;
            case Enemy.State.Idle:
                UnHighlight();
                break;
            case Enemy.State.Move:
                UnHighlight();
                break;
            case Enemy.State.TakeDamage:
                UnHighlight();
                break;
            case Enemy.State.Telegraph:
                Highlight();
                break;
        }
    }

    public void Delete()
    {
        currentSequence.value = null;
        RadarManager.instance.enemyPanels.Remove(this);
        Destroy(this.gameObject);
    }

    void Highlight()
    {
        highlight.gameObject.SetActive(true);
    }

    void UnHighlight()
    {
        highlight.gameObject.SetActive(false);
    }

    IEnumerator HighlightSequence()
    {
        highlight.gameObject.SetActive(true);

        yield return new WaitForSeconds(1.5f);
    }
}
