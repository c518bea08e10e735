/*
 * Drives the four tool icons on the mine. At Start each icon registers in PropIcons by its Type,
 * and each frame it shows or hides itself and the property backgrounds by mine rank. A click that
 * hits a visible icon toggles it as the tool in use; selecting one first clears the others, and
 * the choice is written to usingUtil on the parent's mine.
 */
using UnityEngine;

public class  PropIcon : MonoBehaviour {
	public Boo.Lang.ICallable m_Func;
	public Texture2D TextureActive;
	public Texture2D TextureInactive;
	public bool Enable = true;
	public bool isActive=false;// 是否选择了一种功能
	/// <summary>
	/// SetAllInAction calls all four entries, so every Type 0-3 must have run Start before a click.
	/// </summary>
	public static PropIcon[] PropIcons=new PropIcon[4];
	public int Type;
	private bool isShowDialog=false;
	private string m_text;
	
	public RaycastHit hitRay;
	
	GameObject title;
	GameObject UtilsDialog;
	GameObject pointObj;

	// Use this for initialization
	public void Start()
	{
		this.gameObject.renderer.material.shader = Shader.Find("Unlit/Transparent");
		this.gameObject.renderer.material.mainTexture = TextureInactive;
		PropIcons[Type]=this;
	}
	
	// Update is called once per frame
	public void Update()
	{
		
		GameObject propertiesBG2 = GameObject.Find("/Main/propertiesBG2");
		GameObject propertiesBG3 = GameObject.Find("/Main/propertiesBG3");
		GameObject propertiesBG4 = GameObject.Find("/Main/propertiesBG4");
		
		// Rank 1 hides the thong, water and gun icons, rank 2 hides water and gun, rank 3 hides
		// the gun; rank 4 shows the gun and leaves the other icons as they were.
		int rank = MineManager.g_mineScene.rank;
		
		if(rank==1)
		{
			propertiesBG2.renderer.enabled = false;
			propertiesBG3.renderer.enabled = false;
			propertiesBG4.renderer.enabled = false;
			
			if(this.gameObject==GameObject.Find("/mine/icon_thong")||
				this.gameObject==GameObject.Find("/mine/icon_water")||
				this.gameObject==GameObject.Find("/mine/icon_gun"))
			{
				this.gameObject.renderer.enabled = false;

			}else{
				this.gameObject.renderer.enabled = true;	
			}
		}else if(rank==2)
		{
			propertiesBG2.renderer.enabled = true;
			propertiesBG3.renderer.enabled = false;
			propertiesBG4.renderer.enabled = false;
			
			if(this.gameObject==GameObject.Find("/mine/icon_water")||
				this.gameObject==GameObject.Find("/mine/icon_gun"))
			{
				this.gameObject.renderer.enabled = false;

			}else{
				this.gameObject.renderer.enabled = true;	
			}
		}else if(rank==3)
		{
			propertiesBG2.renderer.enabled = true;
			propertiesBG3.renderer.enabled = true;
			propertiesBG4.renderer.enabled = false;
			
			if(this.gameObject==GameObject.Find("/mine/icon_gun"))
			{
				this.gameObject.renderer.enabled = false;

			}else{
				this.gameObject.renderer.enabled = true;	
			}
		}else if(rank==4)
		{
			propertiesBG2.renderer.enabled = true;
			propertiesBG3.renderer.enabled = true;
			propertiesBG4.renderer.enabled = true;
			
			if(this.gameObject==GameObject.Find("/mine/icon_gun"))
			{
				this.gameObject.renderer.enabled = true;
			}
		}

		if(Enable == false)return ;
		
		Ray p;
		if(Input.GetMouseButtonDown(0) )
		{
				p = Camera.main.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(p,out hitRay,100))
				{
					// Only a hit within 100 units on an object with this icon's name counts, and a
					// hidden icon cannot be picked.
					if(hitRay.transform.name== this.gameObject.name && this.gameObject.renderer.enabled)
					{
		    			OnTouchDown();
					}
				}
		    
			}
	}
	
	public void SetEnable(bool enable)
	{
		Enable = enable;
	}	
	
	/// <summary>
	/// The active texture is set first and is reset below when the click turns the icon off.
	/// </summary>
	public void OnTouchDown()
	{
		this.gameObject.renderer.material.mainTexture = TextureActive;
		GameObject parent = this.gameObject.transform.parent.gameObject;
		
		mine mine = parent.GetComponent(typeof(mine)) as mine;

		
		if(isActive == false){
			SetAllInAction();
			isActive = true;
			mine.usingUtil =Type;
        }else{
			isActive  = false;
			this.gameObject.renderer.material.mainTexture = TextureInactive;
			mine.usingUtil = mine.NOT_USING_UTIL;
		}
	}
	
	public void OnTouchUp(){
	}
	
	public void SetInAction()
	{
		if(this.isActive){
			this.isActive = false;
			this.gameObject.renderer.material.mainTexture = TextureInactive;
		}
	}
	public static void SetAllInAction()
	{
		PropIcon propIcon = null;
		int i = 0;
		for(i=0;i<4;i++)
		{
			propIcon = PropIcons[i];
			propIcon.SetInAction();	
		}
	}
}
