/*
 * Spawns a flat stone icon over a zombie host, slides it across the XZ plane to a fixed point, and
 * then removes both the icon and the component. CreateGetStoneAnim attaches the component, copies
 * the zombie's mine product into the static type and the per-instance type, and adds one to Main's
 * tally for that type. Start then loads the matching icon and builds the plane. Each Update steps
 * the plane toward mFortPosition.
 */
using UnityEngine;

public class GetStone : MonoBehaviour {
	private  string TEXTURE_DIR = GameGlobal.IMG_DIR + "interface/graveyard/properties/";

    private GameObject mStone;
	private Texture2D mStoneTexture;
	/// <summary>
	/// Type of the most recently created stone, shared by every instance; UpdateData reads this
	/// one.
	/// </summary>
	public static int mStoneType;
	// This stone's own type, so a later stone made before this one's Start does not change it.
	private int mType;
	public static float scale_div = 320f;

	private Vector3 mFortPosition = new Vector3(0f, -2f, 10.5f);

	public static void CreateGetStoneAnim(GameObject go) {
		GetStone stone = (GetStone)go.AddComponent(typeof(GetStone));
		ZombieAnimation mZombieAnimation = (ZombieAnimation)go.GetComponent(typeof(ZombieAnimation));
		// The caller reads the static type right after this; LoadTexture reads the stone's own
		// type in Start.
		mStoneType = stone.mType = mZombieAnimation.m_zombieMine.Product;
		GameObject mMain = GameObject.FindWithTag("GameController");
		Main mMainScrpt = (Main)mMain.GetComponent("Main");
		Main.m_AddStoneNum[mZombieAnimation.m_zombieMine.Product] += 1;

	}

	/// <summary>
	/// Types 0 to 4 each map to one icon, and any other value leaves mStoneTexture unset.
	/// </summary>
	public virtual void LoadTexture(){
		switch(mType){
			case 0:
				mStoneTexture = Resources.Load(TEXTURE_DIR + "icon_powerstone_0001" ) as Texture2D;
				break;
			case 1:
				mStoneTexture = Resources.Load( TEXTURE_DIR + "icon_herostones_0001") as Texture2D;
				break;
			case 2:
				mStoneTexture = Resources.Load( TEXTURE_DIR + "icon_icegems_0001") as Texture2D;
				break;
			case 3:
				mStoneTexture = Resources.Load(TEXTURE_DIR + "icon_sulfurgem_0001") as Texture2D;
				break;
			case 4:
				mStoneTexture = Resources.Load(TEXTURE_DIR + "icon_sacredstones_0001") as Texture2D;
				break;

		}

	}

	/// <summary>
	/// A negative dlen moves toward pos, on XZ only. For example, from (0, 1, 12.5) the delta to
	/// the fort is (0, 2) and len is 2, so z becomes 12.3. Each step of 0.2 is smaller than the 0.5
	/// stop radius, so the stone stops before it passes the target.
	/// </summary>
	public virtual void MoveToPoint( Vector3 pos, float dlen  ){
		float deltaX = mStone.transform.localPosition.x - pos.x;
		float deltaZ = mStone.transform.localPosition.z - pos.z;
		float len = Mathf.Sqrt(deltaX * deltaX + deltaZ * deltaZ); 
		if(len <= 0.5f){
			Destroy(mStone);
			Destroy(this);
			return;
		}
		float cosa = dlen * deltaX / len; 		
		float sina = dlen * deltaZ / len; 

		mStone.transform.localPosition = new Vector3(mStone.transform.localPosition.x + cosa, mStone.transform.localPosition.y, mStone.transform.localPosition.z + sina); 
	}


	// Use this for initialization
	public virtual void Start () {
		LoadTexture();
		mStone = GameObject.CreatePrimitive(PrimitiveType.Plane);
		mStone.transform.parent = gameObject.transform.parent;
		mStone.renderer.material.mainTexture = mStoneTexture;
		mStone.renderer.material.shader = Shader.Find("Unlit/Transparent"); 
		mStone.transform.localRotation = Quaternion.identity;
		// Pixels per world unit: a 64-pixel-wide icon gives an X scale of 0.2.
		mStone.transform.localScale = new Vector3(mStoneTexture.width / scale_div, 1, mStoneTexture.height / scale_div);
		// y = 1 lifts the plane above the host at the same XZ spot.
		mStone.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, 1, gameObject.transform.localPosition.z);
	}

	/// <summary>
	/// Adds one to the count for the static type, which belongs to the last stone created and not
	/// necessarily to this one's mType.
	/// </summary>
	public virtual void UpdateData(){
		int toolCount = (int)GameGlobal.g_statistics.m_ToolCount[mStoneType];
		toolCount++;
		GameGlobal.g_statistics.m_ToolCount[mStoneType] = toolCount;
	}	
	
	// Update is called once per frame
	public virtual void Update () {
		if(mStone != null)
			MoveToPoint(mFortPosition, -0.2f);
	}
}
