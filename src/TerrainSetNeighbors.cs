/*
 * Links this Terrain to four neighbors through Terrain.SetNeighbors at start, and on every physics
 * step when dinamic is set.
 */
using UnityEngine;

[System.Serializable]
public class TerrainSetNeighbors : MonoBehaviour {
	
	public Terrain left;
	public Terrain top;
	public Terrain right;
	public Terrain bottom;
	public bool dinamic;
	
	Terrain terr;

    public void Start() {
        terr = (Terrain)this.GetComponent(typeof(Terrain));
        SetNeoNeighbors();
    }
    public void FixedUpdate() {
        if (dinamic)
            SetNeoNeighbors();
    }
    [ContextMenu("SetNeoNeighbors")]
	public void SetNeoNeighbors() {
		terr.SetNeighbors(left, top, right, bottom);
	}
}
