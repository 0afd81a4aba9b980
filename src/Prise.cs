/*
 * Drives a rating prompt. On Start the prompt object is shown only when the "FirstForStar" pref is
 * not 1 and CanShowSwich("showMarket") returns true. OnStar lights the first starCount stars and
 * saves the count. OnStarEnter calls GoToMarket only for counts above 3, then closes both panels.
 * OnFinishFiveStar sets the pref to 1, which keeps the prompt hidden from the next Start on.
 */
using UnityEngine;

/// <summary>
/// 自己的评分游戏
/// </summary>
public class Prise : MonoBehaviour
{
	public GameObject prisePrefab;
	public Transform prisePanel;
	private const string IsGetEvaluateAward = "FirstForStar";
	public GameObject[] star;

	public static Prise Instance;

	private int isNice;

	/// <summary>
	/// Any nonzero value hides the prompt here, but Start runs afterwards and sets it again from
	/// HavedGetEvaluateAward, so Start's result is the one that stays.
	/// </summary>
	void Awake()
	{
		Instance = this;
		if (PlayerPrefs.HasKey(IsGetEvaluateAward))
		{
			isNice = PlayerPrefs.GetInt(IsGetEvaluateAward);
		}
		else
		{
			PlayerPrefs.SetInt(IsGetEvaluateAward, 0);
			isNice = PlayerPrefs.GetInt(IsGetEvaluateAward);
		}
		if (isNice!=0)
		{
			prisePrefab.SetActive(false);
		}
	}

	void Start()
	{
		if (!HavedGetEvaluateAward && LorroFenAdManager.Instance.CanShowSwich("showMarket"))
		{
			prisePrefab.SetActive(true);
		}
		else
		{
			prisePrefab.SetActive(false);
		}
	}

	public void OnOpenprisepanel()
	{
		prisePanel.gameObject.SetActive(true);
	}

	/// <summary>
	/// 是否获得过评分的好评奖励
	/// </summary>
	public bool HavedGetEvaluateAward
	{
		get
		{
			//1,获得过
			int result = PlayerPrefs.GetInt(IsGetEvaluateAward, 0);
			if (result == 1)
				return true;
			return false;
		}
	}


	public void Oncloseprise()
	{
		prisePrefab.SetActive(false);

	}

	public void OnCloseprisepanel()
	{
		prisePanel.gameObject.SetActive(false);
	}

	public void OnStar(int starCount)
	{
		// The first starCount stars light up and the others go off.
		for (int i = 0; i < star.Length; i++)
		{
			star[i].SetActive(i < starCount);
		}

		PlayerPrefs.SetInt("star", starCount);
	}

	public void OnStarEnter()
	{
		// GetInt gives 0 if OnStar never ran, so the market is skipped.
		if (PlayerPrefs.GetInt("star") > 3)
		{
			LorroFenAdManager.Instance.GoToMarket(onFinish =>
			{
			});
		}

		prisePrefab.SetActive(false);
		prisePanel.gameObject.SetActive(false);
	}

	/// <summary>
	/// 点击五星奖励按钮
	/// </summary>
	public void OnFinishFiveStar()
	{
		PlayerPrefs.SetInt(IsGetEvaluateAward, 1);
	}
}
