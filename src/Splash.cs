/*
 * Handles the splash scene. When the video is dismissed it loads the cover scene asynchronously.
 * ShowLoading places a Loading prefab under this object and registers LoadingEndCallBack on this
 * object as its end callback.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Splash : MonoBehaviour
{
	private GameObject m_Loading;
	
	public virtual void OnVideoDismiss()
    {
		StartCoroutine(LoadScene (GameConstants.KScreenCover));
	}

	IEnumerator LoadScene(int scene) {
		AsyncOperation async = Application.LoadLevelAsync (scene);
		// Yielding the AsyncOperation keeps the coroutine suspended until the scene load finishes.
		yield return async;
	}
	
	public virtual void ShowLoading(bool flag)
	{
		//Loading
		m_Loading = (GameObject)Resources.Load ("Prefabs/Loading", typeof(GameObject));
		m_Loading = (GameObject)Instantiate (m_Loading, new Vector3 (0, 0, 0), Quaternion.identity);
		m_Loading.transform.Rotate (new Vector3 (90, 180, 0));
		m_Loading.name = "Loading";
		m_Loading.transform.parent = gameObject.transform;
		Loading component = (Loading)m_Loading.GetComponent (typeof(Loading));
		component.AddListener (gameObject, "LoadingEndCallBack");
		// Absolute path of the object that the Loading component is told is its parent.
		component.parentName = "/splash";
		component.SetInner(flag);
	}
    
    public virtual void Main() { }
}
