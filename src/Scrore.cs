/*
 * Shows numbers as rows of single-digit quads copied from the public clone object. Each digit's
 * texture is swapped from a ten-entry array in which index d holds digit d. Awake creates the
 * eight tool-count digits at fixed places, then the score, level, level-score and timer rows. The
 * setters split a value into place-value digits, units first. Update refreshes the tool counts
 * every frame, and while gold is above 200 it runs a 60-second countdown that adds 220 gold each
 * time it runs out.
 */
using UnityEngine;
using System.Collections;
using System;

public class Scrore : MonoBehaviour {
	private GameObject[] m_Scores = new GameObject[6];
	public GameObject clone;
	public Texture[] m_ScoreTexture = new Texture[10];
	
	private GameObject[] m_Levels = new GameObject[2];
	public Texture[] m_LevelTexture = new Texture[10];
	
	private GameObject[] m_LevelScores = new GameObject[6];
	public Texture[] m_LevelScoresTexture = new Texture[10];
	
	private GameObject[] m_PropCounts = new GameObject[8];
	
	private GameObject[] m_Times = new GameObject[2];
	private int m_Time = 60;
	
	private float elapse = 0.0f;
	public virtual void Awake()
	{
		Texture tempTexture = null;
		int i;
		// Digits 0 to 3 and 4 to 7 form two sets at the same height and spacing, with the second
		// set shifted by about 0.54 toward lower x.
		for (i = 0; i < m_PropCounts.Length; i++) {
			if (i < 4)
				m_PropCounts[i] = (GameObject)Instantiate(clone, new Vector3(6.869167f + i*2.194588f, -9.569476f, -5), Quaternion.identity);
			else
				m_PropCounts[i] = (GameObject)Instantiate(clone, new Vector3(6.332713f + (i-4)*2.194588f, -9.569476f, -5), Quaternion.identity);
			m_PropCounts[i].transform.Rotate(new Vector3(90, 180, 0));
			
			tempTexture = m_LevelScoresTexture[0];
			m_PropCounts[i].transform.localScale = new Vector3(tempTexture.width / 320f, 1, tempTexture.height / 320f);
			m_PropCounts[i].renderer.material.mainTexture = m_LevelScoresTexture[0];
		}
		// The score, level, level-score and countdown digits are copies of clone too, each row
		// running left from clone's place, units first.
		CreateDigits(m_Scores, m_ScoreTexture[0]);
		CreateDigits(m_Levels, m_LevelTexture[0]);
		CreateDigits(m_LevelScores, m_LevelScoresTexture[0]);
		CreateDigits(m_Times, m_LevelTexture[0]);
	}
	
	private void CreateDigits(GameObject[] digits, Texture texture)
	{
		for (int i = 0; i < digits.Length; i++) {
			// Digit i sits i steps of 2.194588 toward lower x from clone, so index 0 is the
			// rightmost (units) digit.
			digits[i] = (GameObject)Instantiate(clone, clone.transform.position - new Vector3(i*2.194588f, 0, 0), Quaternion.identity);
			digits[i].transform.Rotate(new Vector3(90, 180, 0));
			digits[i].transform.localScale = new Vector3(texture.width / 320f, 1, texture.height / 320f);
			digits[i].renderer.material.mainTexture = texture;
		}
	}
	
	public virtual void Start() {
	}
	
	public virtual void setScore(int score) {
		int cur;
		for (int i = 0; i < m_Scores.Length; i++) {
			cur = 0;
			if (i == 0)
				cur = score % 10;
			else
				cur = (int)(score / Math.Pow(10, i) % 10);
			m_Scores[i].renderer.material.mainTexture = m_ScoreTexture[cur];
		}
	}
	
	public virtual void setLevel(int level) {
		int cur;
		for (int i = 0; i < m_Levels.Length; i++) {
			cur = 0;
			if (i == 0)
				cur = level % 10;
			else
				cur = (int)(level / Math.Pow(10, i) % 10);
			m_Levels[i].renderer.material.mainTexture = m_LevelTexture[cur];
		}
	}
	
	public virtual void setLevelScore(int levelScore) {
		int cur;
		for (int i = 0; i < m_LevelScores.Length; i++) {
			cur = 0;
			if (i == 0)
				cur = levelScore % 10;
			else
				cur = (int)(levelScore / Math.Pow(10, i) % 10);
			m_LevelScores[i].renderer.material.mainTexture = m_LevelScoresTexture[cur];
		}
	}
	
	public virtual void showPropCount() {
		int cur = 0;
		UnityScript.Lang.Array temp = GameGlobal.g_statistics.m_ToolCount;
		UnityScript.Lang.Array temp1 = GameGlobal.g_statistics.m_BuyTool1Count;
		UnityScript.Lang.Array temp2 = GameGlobal.g_statistics.m_UseTool1Count;
		int count,count1,count2;
		count = count1 = count2 = 0;
		for (int i = 0; i < 4; i++) {
			// Each array element is converted from object, and the tools read are elements 1 to 4.
			count = Convert.ToInt32(temp[i + 1]);
			count1 = Convert.ToInt32(temp1[i + 1]);
			count2 = Convert.ToInt32(temp2[i + 1]);
			
			// Count is owned plus bought minus used, clamped to 0..99.
			cur = count + count1 - count2;
			if (cur <= 0) {
				cur = 0;
			}
			if (cur > 99)
				cur = 99;
			
			// Stone i+1 shows its units on digit i and its tens on digit i+4, as Main's counters
			// do; e.g. a count of 25 shows 5 and 2.
			m_PropCounts[i].renderer.material.mainTexture = m_LevelScoresTexture[cur % 10];
			m_PropCounts[(i+4)].renderer.material.mainTexture = m_LevelScoresTexture[cur / 10];
		}
	}
	
	public virtual void showTime(int time) {
		int cur;
		for (int i = 0; i < m_Times.Length; i++) {
			cur = 0;
			if (i == 0)
				cur = time % 10;
			else
				cur = (int)(time / Math.Pow(10, i) % 10);
			m_Times[i].renderer.material.mainTexture = m_LevelTexture[cur];
		}
	}
	
	/// <summary>
	/// This must be started as a coroutine; it loads the level by index asynchronously and finishes
	/// when the load completes.
	/// </summary>
	public virtual IEnumerator loadScreen(int scr){
		AsyncOperation async = Application.LoadLevelAsync(scr);
		yield return async;
	}
	
	public virtual void Update() {
		// The tool counts are refreshed every frame whether or not the gold condition holds.
		showPropCount();
		
		int tempGold = GameGlobal.g_statistics.m_GoldCount;
		if (tempGold > 200) {
			elapse += Time.deltaTime;
			// Because 1/1 is integer division equal to 1, the countdown steps once per second of
			// accumulated time.
			if (elapse >= 1/1) {
				m_Time --;
				elapse = 0;
				// After the reset to 60, showTime displays 60 rather than 0 on the tick that
				// grants the gold.
				if (m_Time <= 0) {
					m_Time = 60;
					GameGlobal.g_statistics.m_GoldCount += 220;
				}
				showTime(m_Time);
			}
		}
	}
}
