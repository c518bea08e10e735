/*
 * Loads a shared asset bundle once, then spawns ten animation prefabs under its own object at
 * random positions, about one every 0.2 s, and then removes itself. download and assetBundle are
 * static, so every instance and BrimstoneAnimation share them until DisposeRes frees them and
 * clears Main's m_SulfurgemEffect flag.
 */
using UnityEngine;
using System.Collections;
using System;

public class BrimstoneEffect : MonoBehaviour {
	
	public static WWW download;
	
	public static AssetBundle assetBundle;
	float mDeltaTime;
	int mCount;
	
	
	public static void CreateBrimstoneEffect(GameObject go ){
		
		go.AddComponent(typeof(BrimstoneEffect));
	}
	
	
	public static void DisposeRes(){
		
		
		
		if(assetBundle != null && download != null  )
		{
			download.Dispose();
			download = null;
			// Unload(true) also destroys the objects already loaded from the bundle.
			assetBundle.Unload(true);
			assetBundle = null;

			BrimstoneAnimation.COUNT = 0;

			Main main = (Main )GameObject.FindWithTag("GameController").GetComponent("Main");
			main.m_SulfurgemEffect = false;
		}
	}
	
	
	IEnumerator Start () {
		if(assetBundle==null && download==null){
			
			string path = "sulfurgem_use.unity3D";
			download = new WWW( Utils.GetAssetBundlePath(path) );  
			yield return download;
			assetBundle = download.assetBundle;

		}
		
	}
	
	public void CreateBrimstoneAnim(){
		

		GameObject Object = Resources.Load("Prefabs/BrimstoneAnimPref", typeof(GameObject)) as GameObject;
		GameObject newObject = Instantiate(Object , new Vector3(0 , 0 , -2) , Quaternion.identity) as GameObject;

		newObject.transform.parent = gameObject.transform;
		newObject.transform.Rotate(new Vector3(90,180,0));
		// Integer Random.Range excludes the upper bound, so x falls in -11 to 10 and y in -5 to 8.
		newObject.transform.position = new Vector3(UnityEngine.Random.Range(-11 , 11) , UnityEngine.Random.Range(-5 , 9) , -2) ;

	}
	
	
	void Update () {
		// Start assigns download before its first yield, so download is set by the first Update
		// when this instance began the load; spawning waits until the load finishes.
		if(download.isDone){
			
			
			mDeltaTime+=Time.deltaTime;
			
			if( mDeltaTime >0.2f ){
				
				CreateBrimstoneAnim();
				
				mCount++;
				if(mCount == 10){
					Destroy(this);
				}
				mDeltaTime = 0;
			}
			
			
			
		}

		
		
	}
}
