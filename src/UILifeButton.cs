/*
 * A tab whose penguin animation tracks selection: it runs while selected and idles otherwise. The
 * animation is set from the manager's selected index at Init, and again on every Select, Deselect
 * or SetSelected call. TowerChanged recommits the lives and cost text meshes.
 */
using UnityEngine;

public class UILifeButton : UITab
{
    // <------------ PROPERTIES ------------>

    // <------------ EDITOR VARIABLES ------------>

	public const string RUN_ANIM = "Run_0";
	public const string IDLE_ANIM = "Idle_Normal";
	
	public Animation penguin;
	
	public tk2dTextMesh lives;
	public tk2dTextMesh cost;

    // <------------ PRIVATE/PROTECTED VARIABLES ------------>

    // <------------ UNITY FUNCTIONS ------------>

    // <------------ PUBLIC FUNCTIONS ------------>
	
	public override void Init (UITabManager m, int ind) {
		base.Init (m, ind);
		
		// Comparing this tab's index with the manager's selection makes the right animation play
		// before any select call arrives.
		if(_index == _manager.selectedIndex) {
			penguin.Play(RUN_ANIM, PlayMode.StopAll);
		} else {
			penguin.Play(IDLE_ANIM, PlayMode.StopAll);
		}
		
	}
	
	public override void Select () {
		base.Select ();
		penguin.Play(RUN_ANIM, PlayMode.StopAll);
	}
	
	public override void Deselect () {
		base.Deselect ();
		penguin.Play(IDLE_ANIM, PlayMode.StopAll);
	}

    /// <summary>
    /// This only commits the two text meshes; it does not itself change the lives or cost text.
    /// </summary>
    public void TowerChanged() {
        lives.Commit();
        cost.Commit();
    }

    public override void SetSelected(bool selected, bool stopAnims = true) {
        base.SetSelected(selected, stopAnims);

        if(selected) {
            penguin.Play(RUN_ANIM, PlayMode.StopAll);
		} else {
			penguin.Play(IDLE_ANIM, PlayMode.StopAll);
		}
    }

    // <------------ PROTECTED FUNCTIONS ------------>
}
