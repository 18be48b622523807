/*
 * Visage tracker subclass that exposes TrackerStatus through ITracker and draws no GUI. It
 * rebuilds its bindings by destroying the ActionUnitBinding components on this GameObject and
 * asking the VisageBinder singleton to set them up again.
 */
using UnityEngine;
using Visage;
using Gamelogic.Extensions;
using Renneren.Eltanix;

public class RennerenVisageTracker : Visage.VisageTracker, ITracker {

    public string[] bindingPaths;
    
    bool perfHack = false; 
    TrackStatus ITracker.TrackerStatus
    {
        get{
            return TrackerStatus;
        }
    }
    internal override void Start()
    {
        base.Start();
    }

    internal override void Update()
    {
        base.Update();
    }

    internal override void OnGUI(){

    }

    public void ResetBindings(){
        var bindings = this.gameObject.GetComponents<ActionUnitBinding>();
        foreach(ActionUnitBinding b in bindings){
            Destroy(b);
        }

        Singleton<VisageBinder>.Instance.SetupBinding();
    }
    
}
