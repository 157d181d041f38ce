using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Shows on the purchase menu the seconds left of each turret type's upgrade.
/// </summary>
public class CountDownUpgrade : MonoBehaviour {
	
	/// <summary>
	/// One counter per turret type, indexed as LevelController's tables: 0 RailGun, 1 Laser,
	/// 2 AntiMatter, 3 Kelvin, 4 Electro, 5 Quantum.
	/// </summary>
	public Text[] UpgradeCounters;
	
	/// <summary>
	/// Waits UpgradeTime times the multiplier of the level being left, the same wait as
	/// LevelController.Upgrade, then clears the counter.
	/// </summary>
	public IEnumerator CountdownTimer(int TurretType, float UpgradeTime, int NewLevel)
	{
		float[] Multiplier = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelController>().UpgradeTimerMultiplier;
		float EndTime = Time.time + UpgradeTime * Multiplier[NewLevel - 2];
		while(Time.time < EndTime)
		{
			UpgradeCounters[TurretType].text = Mathf.CeilToInt(EndTime - Time.time) + string.Empty;
			yield return null;
		}
		UpgradeCounters[TurretType].text = string.Empty;
	}
}
