/*
 * Runs in the editor too, through ExecuteInEditMode. Outside play mode, Reset adds this component
 * to direct children that lack it and marks the rest and itself NotEditable. Each added copy's
 * Start repeats this further down. In play mode it clears the flags down the tree instead.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode()]
public class TakeYourHandOFF : MonoBehaviour {
    public void Start()
    {
        if (!Application.isPlaying) this.Reset();
        else
            RestoreEditing();
    }

    [ContextMenu("Restore Editing Mode")]
    public void RestoreEditing() {
        this.gameObject.hideFlags = HideFlags.None;
        int count = this.transform.childCount;
		
        for(int i = 0 ; i < count ; i++){
            ((TakeYourHandOFF)this.transform.GetChild(i).gameObject.GetComponent(typeof(TakeYourHandOFF))).RestoreEditing();
        }
    }

    public void Reset(){
		int count = this.transform.childCount;

        for (int i = 0; i < count; i++) {
            // A missing component casts to null, which the bool check treats as false.
            if (!((TakeYourHandOFF)this.transform.GetChild(i).GetComponent(typeof(TakeYourHandOFF))))
            {
                this.transform.GetChild(i).gameObject.AddComponent(typeof(TakeYourHandOFF));
            }
            else
            {
                ((TakeYourHandOFF)this.transform.GetChild(i).GetComponent(typeof(TakeYourHandOFF))).gameObject.hideFlags = HideFlags.NotEditable;
            }
        }
        
        this.gameObject.hideFlags = HideFlags.NotEditable;
	}
}
