/*
 * Holds only an empty per-frame Update.
 */
using UnityEngine;

public class  RandomUtil : MonoBehaviour {

	public void  Update () {
		
	}
}
