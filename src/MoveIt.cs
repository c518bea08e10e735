/*
 * Swings the object along world X, up to 3 units either side of where it started.
 */
using UnityEngine;

[System.Serializable]
public class MoveIt : MonoBehaviour {
		
	Vector3 originalPos;
    public void Start() {
        originalPos = this.transform.position;
    }
    public void Update() {
        this.transform.position = originalPos + new Vector3(1, 0, 0) * Mathf.Sin(Time.time) * 3f;
	}
}
