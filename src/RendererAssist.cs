/*
 * Switches a character's mesh, and its sprite when one is set, between a silhouette look and the
 * normal dissolvable look. It also runs a looping dissolve preview. The preview and SetMain act
 * only while the StateManager's state machine is in Select.
 */
using Gamelogic.Extensions;
using Renneren.Eltanix;
using DG.Tweening;
using UnityEngine;

public class RendererAssist : MonoBehaviour {

    public Material mainMaterial;
    public Material silhouetteMaterial;
    /// <summary>
    /// shaderSpritesDefault holds the "Sprites/Dissolve" shader, which SetMain puts back on the
    /// sprite. Both shaders are looked up by name once.
    /// </summary>
    Shader shaderGUItext, shaderSpritesDefault;
    public SkinnedMeshRenderer smr;
    public SpriteRenderer spriteRend;

	// Use this for initialization
    void Awake () {
        
        shaderGUItext = Shader.Find("GUI/Text Shader");
        shaderSpritesDefault = Shader.Find("Sprites/Dissolve");
    }

    void Start(){
        smr.material.SetFloat("_DissolveAmount", 0);
        if(spriteRend!= null){
            spriteRend.material.DOFloat(0, "_Cutoff", 0);
        }
    }

    public void SetSilhouette(){
        smr.material = silhouetteMaterial;
        if(spriteRend != null){
            spriteRend.material.shader = shaderGUItext;
            spriteRend.material.color = Color.gray;
        }
    }

    public void SetMain()
    {
        if (Singleton<StateManager>.Instance.stateMachine.CurrentState == StateManager.States.Select)
        {
            smr.material = mainMaterial;
            smr.sharedMaterial.DOFloat(0, "_DissolveAmount", 0);
            
            if (spriteRend != null)
            {
                spriteRend.material.shader = shaderSpritesDefault;
                spriteRend.material.color = Color.white;
                spriteRend.material.DOFloat(0, "_Cutoff", 0);
            }
        }

    }

    public void StartPreviewSequence(){

        // If the state has left Select, the check here ends the loop on its next pass.
        if(Singleton<StateManager>.Instance.stateMachine.CurrentState != StateManager.States.Select){
            KillPreviewSequence();
            return;
        }

        // Each pass waits 0.25 s, moves the dissolve to 0 over 0.25 s, waits 2 s, and moves it
        // back to 1. It then calls this method again, so the state is checked once per 2.75 s
        // cycle.
        smr.material.DOFloat(0, "_DissolveAmount", .25f).SetDelay(.25f).SetId("previewSequence").OnComplete(()=>{
            smr.material.DOFloat(1,"_DissolveAmount",.25f).SetDelay(2).SetId("previewSequence").OnComplete(()=>{
                StartPreviewSequence();
            });

        });
    }

    public void KillPreviewSequence(){
        // Both tweens carry the "previewSequence" id, so this stops whichever step is running.
        // Passing false leaves the dissolve at its current value instead of jumping it to the end.
        DOTween.Kill("previewSequence", false);
    }


}
