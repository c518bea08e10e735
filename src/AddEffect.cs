/*
 * Shows a short-lived number badge made of an x sign followed by up to three digit planes.
 * CreateAddEffect builds a plane primitive, adds this component and sets originPosition, parent
 * and number, all before Unity calls Start. Start loads the eleven textures and instantiates the
 * PlaneNoCollider prefab once for the x and once per digit, all under parent. It then sets isStart
 * so that Update begins work. Each frame Update moves every plane along local z by the same
 * growing offset, and past a threshold it destroys them together with its own object.
 */
using UnityEngine;

[System.Serializable]
public class AddEffect : MonoBehaviour
{
    /// <summary>
    /// Digit textures are named number_purify_0000 to number_purify_0009, and the x texture is
    /// number_purify_0010.
    /// </summary>
    private string RES_DIR = "image/640x960/scene/interface/graveyard/number_purify/";
    private Texture2D[] TextureNum=new Texture2D[10];			// 数字贴图
	private Texture2D TextureX;									// x贴图
	
	public int number = 12;										// 需要显示的数字
	
    private GameObject x;						// x对象
	private GameObject Num0;					// 数字1个位的对象
	private GameObject Num1;					// 数字2个位的对象
	private GameObject Num2;					// 数字3个位的对象
	/// <summary>
	/// Accumulated z offset shared by every plane. It grows by a fixed step per frame rather than
	/// by elapsed time.
	/// </summary>
	private float deltaZ;
	public Vector3 originPosition = new Vector3(0,0,0);

	public GameObject zombie;
    public GameObject parent;
    
	public GameObject obj;
  
    public bool isStart;
	
    public virtual void Start()
	{
		// 查找资源
		for(int i=0; i<10; i++)
			TextureNum[i] = (Texture2D)Resources.Load (RES_DIR + "number_purify_000" + i);
        TextureX = (Texture2D)Resources.Load (RES_DIR + "number_purify_00" + 10);
		
		
        obj = (GameObject)Resources.Load ("Prefabs/PlaneNoCollider", typeof(GameObject));
        // The x plane is placed at originPosition, then lifted to y = 20 and pulled back 1 on z.
        // The digits copy this final position.
        x = (GameObject)Instantiate (obj, new Vector3 (0.165625f, 1, 0.153125f), Quaternion.identity);
        x.transform.parent=parent.transform;
        x.renderer.material.shader= Shader.Find ("Unlit/Transparent");
        x.renderer.material.mainTexture = TextureX;
        x.transform.localRotation = Quaternion.identity;
        x.transform.localPosition = originPosition;
        Vector3 pos = x.transform.localPosition;
        pos.y = 20;
        x.transform.localPosition = pos;
        pos = x.transform.localPosition;
        pos.z = x.transform.localPosition.z-1;
        x.transform.localPosition = pos;
        x.transform.localScale = new Vector3(0.165625f, 1, 0.153125f);
		
		// originPosition is overwritten with the x plane's final local position, so the digits
		// here and the z motion in Update both start from that point.
		originPosition = x.transform.localPosition;
		
		int num0 = 0;
		int num1 = 0;
		int num2 = 0;
		
		// Splits number into digits, most significant first. For example, 123 gives num0 = 1, num1
		// = 2 and num2 = 3, while 47 gives num0 = 4 and num1 = 7.
		if (number < 10) {
			// 一位数
			num0 = number;
		} else if (number < 100) {
			// 两位数
			num0 = number / 10;
			num1 = number % 10;
		} else {
			// 三位数
			num0 = number / 100;
			num1 = (number % 100) / 10;
			num2 = number % 10;
		}
        // Num0 always exists. Each further digit is placed 1.2 units further toward negative x
        // from the x plane: -1.2, -2.4, -3.6.
        Num0 = (GameObject)Instantiate (obj, new Vector3 (0.165625f, 1, 0.153125f), Quaternion.identity);
        Num0.transform.Rotate(new Vector3(90,180,0));
        Num0.renderer.material.shader= Shader.Find ("Unlit/Transparent");
        Num0.transform.parent=parent.transform;
        Num0.renderer.material.mainTexture = TextureNum[num0] as Texture2D;
        Num0.transform.localPosition = x.transform.localPosition;
        pos = Num0.transform.localPosition;
        pos.x = x.transform.localPosition.x-1.2f;
        Num0.transform.localPosition = pos;
		
		if ( number >= 10) {
            Num1 = (GameObject)Instantiate (obj, new Vector3 (0.165625f, 1, 0.153125f), Quaternion.identity);
            Num1.transform.Rotate(new Vector3(90,180,0));
            Num1.renderer.material.shader= Shader.Find ("Unlit/Transparent");
            Num1.transform.parent=parent.transform;
            Num1.renderer.material.mainTexture = TextureNum[num1] as Texture2D;
            Num1.transform.localPosition = x.transform.localPosition;
            pos = Num1.transform.localPosition;
            pos.x = x.transform.localPosition.x-2.4f;
            Num1.transform.localPosition = pos;
		}
		
		if ( number >= 100) {
            Num2 = (GameObject)Instantiate (obj, new Vector3 (0.165625f, 1, 0.153125f), Quaternion.identity);
            Num2.transform.Rotate(new Vector3(90,180,0));
            Num2.renderer.material.shader= Shader.Find ("Unlit/Transparent");
            Num2.transform.parent=parent.transform;
            Num2.renderer.material.mainTexture = TextureNum[num2] as Texture2D;
            Num2.transform.localPosition = x.transform.localPosition;
            pos = Num2.transform.localPosition;
            pos.x = x.transform.localPosition.x-3.6f;
            Num2.transform.localPosition = pos;
			
		}
        
        // Set only after every plane exists, so Update never touches a half-built set.
        isStart = true;
	}
 

    public virtual void Update () {
		if (isStart==false)
			return;
		// With a step of 0.08, the offset first exceeds 1.7 on the 22nd frame (1.76). The whole
		// effect therefore lasts 22 updates.
		deltaZ +=0.08f;
        if(x==null)
            return;
        Vector3 pos = x.transform.localPosition;
        // Every plane gets the same z, originPosition.z - deltaZ, so the badge moves as one piece.
        pos.z = originPosition.z - deltaZ;
        x.transform.localPosition = pos;
		pos = Num0.transform.localPosition;
		pos.z = originPosition.z - deltaZ;
		Num0.transform.localPosition = pos;
		if (Num1 != null) {
            pos = Num1.transform.localPosition;
            pos.z = originPosition.z - deltaZ;
            Num1.transform.localPosition = pos;
        }
        if (Num2 != null) {
            pos = Num2.transform.localPosition;
            pos.z = originPosition.z - deltaZ;
            Num2.transform.localPosition = pos;
		}
		
		if (deltaZ > 1.7f) {
			Destroy(x);
            Destroy(Num0);
            if (Num1!=null)
                Destroy(Num1);
            if(Num2 != null)
                Destroy(Num2);
            // This destroys the host plane created by CreateAddEffect. Clearing isStart stops
            // further updates during the rest of this frame.
            Destroy(gameObject);
            isStart = false;
		}
    }

	/// <summary>
	/// go must have a parent transform. The effect is parented there and starts at go's local
	/// position, so it appears beside go in the same space.
	/// </summary>
	public static void CreateAddEffect(GameObject go,int number)
    {
        GameObject pObject = GameObject.CreatePrimitive(PrimitiveType.Plane);
        pObject.AddComponent(typeof(AddEffect));
        AddEffect addEffect = (AddEffect)pObject.GetComponent(typeof(AddEffect));
		addEffect.originPosition = go.transform.localPosition;
		addEffect.parent=go.transform.parent.gameObject;
		addEffect.number = number;
	}
    
    public virtual void Main() { }
}
