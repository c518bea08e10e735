/*
 * Shows a two-digit number with a sign icon that floats upward and then removes itself. Awake
 * loads ten digit textures and two sign textures. Start finds the digit and sign objects under the
 * scene root "/AddNum" plus m_Index and draws m_Value. Update lifts that root each frame until it
 * reaches m_MaxY. ShowAddNum needs both the textures from LoadRes and the objects found in Start,
 * so it can only draw once Start has run.
 */
using UnityEngine;

[System.Serializable]
public class AddNum : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Digit objects. For values under 10 only slot 0 shows. Otherwise slot 0 holds the tens and
	/// slot 1 the units.
	/// </summary>
	private UnityEngine.GameObject[] m_Nums;

	private UnityEngine.Texture[] m_NumTextures;

	private UnityEngine.GameObject m_Num;

	private float elapse;

	public int m_Value;

	public int m_Index;

	public bool m_ShowAdd;

	public int m_MaxY;

	private UnityEngine.Texture[] m_FlagTextures;

	private UnityEngine.GameObject m_FlagGameObject;

	public virtual void Awake()
	{
		this.LoadRes();
	}

	public virtual void Start()
	{
		string s = null;
		int i = 0;
		s = "/AddNum" + m_Index;
		for (i = 0; (i < m_Nums.Length); i++)
		{
			m_Nums[i] = UnityEngine.GameObject.Find(s + "/num/add_num" + (i + 1));
		}
		m_Num = UnityEngine.GameObject.Find(s);
		m_FlagGameObject = UnityEngine.GameObject.Find(s + "/add");
		this.ShowAddNum(m_Value);
	}

	public virtual void LoadRes()
	{
		int i = 0;
		string s = null;
		for (i = 0; (i < m_NumTextures.Length); i++)
		{
			if ((i == 0))
			{
				// Index 0 loads a file named differently from indexes 1 to 9, which append their
				// own index to the path.
				s = GameGlobal.g_GraveyardPath + "/number_fraction/number_fraction_0010";
			}
			else
			{
				s = GameGlobal.g_GraveyardPath + "/number_fraction/number_fraction_000" + i;
			}
			m_NumTextures[i] = UnityEngine.Resources.Load(s) as Texture;
		}
		m_FlagTextures[0] = (Texture)UnityEngine.Resources.Load(GameGlobal.g_DiggingsPath + "/symbol/symbol_0001");
		m_FlagTextures[1] = (Texture)UnityEngine.Resources.Load(GameGlobal.g_DiggingsPath + "/symbol/symbol_0002");
	}

	/// <summary>
	/// num is the value to show and must be between 0 and 99. With only two digit objects, 100 or
	/// more shows just the last two digits, and a negative value throws on the texture index.
	/// </summary>
	public virtual void ShowAddNum(int num)
	{
		int i = 0;
		UnityEngine.GameObject addNumGameObject = null;
		int n = 0;
		if ((num < 10))
		{
			m_Nums[1].SetActiveRecursively(false);
			m_Nums[0].renderer.material.mainTexture = m_NumTextures[num];
		}
		else
		{
			// Example: 47 puts 47 % 10 = 7 into m_Nums[1] and 47 / 10 % 10 = 4 into m_Nums[0].
			for (i = 0; (i < 2); i++)
			{
				addNumGameObject = m_Nums[(m_Nums.Length - (i + 1))];
				if ((i == 0))
				{
					n = num % 10;
				}
				else
				{
					n = (num / (int)global::System.Math.Pow(10, i) % 10);
				}
				addNumGameObject.renderer.material.mainTexture = m_NumTextures[n];
			}
		}
		// Sign texture 0 is used while m_ShowAdd is true, which is the constructor's default, and
		// texture 1 otherwise.
		if (m_ShowAdd)
		{
			m_FlagGameObject.renderer.material.mainTexture = m_FlagTextures[0];
		}
		else
		{
			m_FlagGameObject.renderer.material.mainTexture = m_FlagTextures[1];
		}
	}

	public virtual void Update()
	{
		elapse += UnityEngine.Time.deltaTime;
		// Rises 2 units per second whatever the frame rate. It moves the found root m_Num but
		// destroys this component's own GameObject.
		m_Num.transform.position += new UnityEngine.Vector3(0, 2, 0) * UnityEngine.Time.deltaTime;
		if ((m_Num.transform.position.y >= m_MaxY))
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public AddNum()
	{
		m_Nums = new UnityEngine.GameObject[2];
		m_NumTextures = new Texture[10];
		m_ShowAdd = true;
		m_FlagTextures = new Texture[2];
	}
}
