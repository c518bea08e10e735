/*
 * Shows an experience popup. It plays four background frames 0.1 seconds apart, then reveals digit
 * objects giving the experience gained within the current level and the amount that level needs,
 * and destroys its own GameObject about two seconds later. Awake loads the textures, Start finds
 * the scene objects under /Exp by path, and Update drives the timer and digit display.
 */
using System;
using UnityEngine;
[Serializable]
public class Exp : MonoBehaviour
{
    private GameObject[] m_Exps;
    private Texture[] m_ExpTextures;
    private Texture[] m_BGTextures;
    private float elapse;
    private int m_Index;
    private bool m_Stop;
    private GameObject m_BG;
    private GameObject m_Num;

    public Exp()
    {
        // Eight digit slots, ten digit textures and four frames; Start, SettingValue and Update
        // rely on these sizes.
        this.m_Exps = new GameObject[8];
        this.m_ExpTextures = new Texture[10];
        this.m_BGTextures = new Texture[4];
    }

    public virtual void Awake()
    {
        this.LoadRes();
    }

    public virtual void Start()
    {
        this.m_BG = GameObject.Find("/Exp/bg");
        this.m_Num = GameObject.Find("/Exp/num");
        for (int i = 0; i < this.m_Exps.Length; i++)
        {
            this.m_Exps[i] = GameObject.Find("/Exp/num/num" + (i + 1));
        }
        this.m_Num.SetActiveRecursively(false);
    }

    public virtual void LoadRes()
    {
        int i;
        String str;
        for (i = 0; i < this.m_ExpTextures.Length; i++)
        {
            // Index i holds the texture for digit i; zero uses number_fraction_0010, and digits 1
            // to 9 use 0001 to 0009.
            if (i == 0)
            {
                str = GameGlobal.g_GraveyardPath +"/number_fraction/number_fraction_0010";
            }
            else
            {
                str = GameGlobal.g_GraveyardPath +"/number_fraction/number_fraction_000" + i;
            }
            this.m_ExpTextures[i] = Resources.Load(str) as Texture;
        }
        for (i = 0; i < this.m_BGTextures.Length; i++)
        {
            str = GameGlobal.g_GraveyardPath +"/exp_bg/exp_bg000" + (i + 1);
            this.m_BGTextures[i] = Resources.Load(str) as Texture;
        }
    }

    private void SettingValue()
    {
        int i;
        GameObject obj;
        int texIndex = 0;
        int number = 0;
        int currentExp = GameGlobal.g_statistics.m_ExperienceCount;
        int levelExp;
        int passedExp = 0;
        int playerLevel = GameGlobal.g_statistics.m_PlayerLevel;
        // Sums the needs of finished levels: at level 3 that is 400 + 500 = 900, so 1150 total
        // gives currentExp 250 against number 600. playerLevel must be 1 to 15.
        for (int j = 0; j < playerLevel - 1; j++)
        {
            levelExp = DataGlobal.g_EveryExperience[j];
            passedExp += levelExp;
        }
        number = DataGlobal.g_EveryExperience[playerLevel - 1];
        currentExp = GameGlobal.g_statistics.m_ExperienceCount - passedExp;
        // From level 7 the need reaches four digits (1000), so slots 7 to 4 hold the need and
        // slots 3 to 0 hold progress, with the ones digit last.
        if (GameGlobal.g_statistics.m_PlayerLevel >= 7)
        {
            for (i = 0; i < 4; i++)
            {
                obj = this.m_Exps[this.m_Exps.Length - (i + 1)];
                if (i == 0)
                {
                    texIndex = number % 10;
                }
                else
                {
                    // Dividing as double and taking % 10 keeps one digit, e.g. 1200 / 100 = 12,
                    // and 12 % 10 = 2.
                    texIndex = (int)((number / Math.Pow(10.0, i)) % 10.0);
                }
                obj.renderer.material.mainTexture = this.m_ExpTextures[texIndex];
            }
            for (i = 0; i < 4; i++)
            {
                obj = this.m_Exps[this.m_Exps.Length - (i + 5)];
                if (i == 0)
                {
                    texIndex = currentExp % 10;
                }
                else
                {
                    texIndex = (int)((currentExp / Math.Pow(10.0, i)) % 10.0);
                }
                obj.renderer.material.mainTexture = this.m_ExpTextures[texIndex];
            }
        }
        else
        {
            // Below level 7, three digits suffice: the need goes in slots 6 to 4 and progress in
            // slots 3 to 1.
            for (i = 0; i < 3; i++)
            {
                obj = this.m_Exps[this.m_Exps.Length - (i + 2)];
                if (i == 0)
                {
                    texIndex = number % 10;
                }
                else
                {
                    texIndex = (int)((number / Math.Pow(10.0, i)) % 10.0);
                }
                obj.renderer.material.mainTexture = this.m_ExpTextures[texIndex];
            }
            for (i = 0; i < 3; i++)
            {
                obj = this.m_Exps[this.m_Exps.Length - (i + 5)];
                if (i == 0)
                {
                    texIndex = currentExp % 10;
                }
                else
                {
                    texIndex = (int)((currentExp / Math.Pow(10.0, i)) % 10.0);
                }
                obj.renderer.material.mainTexture = this.m_ExpTextures[texIndex];
            }

            this.m_Exps[0].SetActiveRecursively(false);
            this.m_Exps[this.m_Exps.Length - 1].SetActiveRecursively(false);
        }
    }

    public virtual void Update()
    {
        // Once stopped, the digits are rewritten every frame while elapse, reset at the last tick,
        // counts to two seconds.
        if (this.m_Stop)
        {
            this.SettingValue();
            this.elapse += Time.deltaTime;
            if (this.elapse >= 2f)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            this.elapse += Time.deltaTime;
            if (this.elapse >= 0.1f)
            {
                this.elapse = 0;
                // Frames show on ticks 1 to 4; the fifth tick finds the index at 4 and switches to
                // digits.
                if (this.m_Index >= this.m_BGTextures.Length)
                {
                    this.m_Index = 0;
                    this.m_Stop = true;
                    // Activating m_Num re-enables all eight slots, so SettingValue runs afterwards
                    // to hide the unused ones.
                    this.m_Num.SetActiveRecursively(true);
                    this.SettingValue();
                }
                else
                {
                    this.m_BG.renderer.material.mainTexture = this.m_BGTextures[this.m_Index];
                    this.m_Index++;
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
