using UnityEngine;
using System.Collections;

/// <summary>
/// Sends the level's waves of atoms onto the start hex, counts the atoms alive, and ends the
/// level: a win once the last wave is cleared with lives left, a loss when the lives run out.
/// </summary>
public class WaveController : MonoBehaviour {
	
	/// <summary>
	/// One entry per wave in each array: how many atoms of that kind the wave sends, Alpha first,
	/// then Beta, Gamma and Neutron.
	/// </summary>
	public int[] AlphaCount;
	public int[] BetaCount;
	public int[] GammaCount;
	public int[] NeutronCount;
	// Seconds between two atoms of a wave, and before each wave.
	public float SpawnDelay = 1f;
	public float WaveDelay = 5f;
	
	public int EnemyCount;
	public bool LevelFail;
	private bool WavesSent;
	private bool LevelEnd;
	private LevelController Level;
	private GridController Grid;
	
	void Start()
	{
		Level = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelController>();
		Grid = GameObject.Find("Grid").GetComponent<GridController>();
		WaveManager.Wave = 0;
		WaveManager.WaveTotal = AlphaCount.Length;
		StartCoroutine(SendWaves());
	}
	
	void Update()
	{
		if(WavesSent && !LevelEnd && EnemyCount <= 0 && Level.Lives > 0)
		{
			LevelEnd = true;
			ScoreController.ScoreControl.SaveScore(Level.CurrentLevel, Level.Score, Level.Lives);
			Level.UIReference.GetComponent<PauseNavigation>().GameComplete(true, Level.Score, false);
		}
	}
	
	IEnumerator SendWaves()
	{
		for(int i = 0; i < AlphaCount.Length; i++)
		{
			yield return new WaitForSeconds(WaveDelay);
			WaveManager.Wave = i + 1;
			int[] Counts = { AlphaCount[i], BetaCount[i], GammaCount[i], NeutronCount[i] };
			for(int Kind = 0; Kind < Counts.Length; Kind++)
			{
				for(int n = 0; n < Counts[Kind]; n++)
				{
					// No atom is sent once the level has ended.
					if(LevelEnd)
					{
						yield break;
					}
					Spawn(Kind);
					yield return new WaitForSeconds(SpawnDelay);
				}
			}
		}
		WavesSent = true;
	}
	
	/// <summary>
	/// The same steps as an atom's split takes for its clone, from the start hex.
	/// </summary>
	void Spawn(int Kind)
	{
		GameObject NewAtom;
		if(Kind == 0)
		{
			NewAtom = PoolingSystem.current.GetAlphaParticle();
		}
		else if(Kind == 1)
		{
			NewAtom = PoolingSystem.current.GetBetaParticle();
		}
		else if(Kind == 2)
		{
			NewAtom = PoolingSystem.current.GetGammaParticle();
		}
		else
		{
			NewAtom = PoolingSystem.current.GetNeutronParticle();
		}
		// Set before activation: Atom.OnEnable shows the health it finds.
		NewAtom.GetComponent<Atom>().currentHealth = NewAtom.GetComponent<Atom>().startingHealth;
		NewAtom.transform.position = Grid.StartHex.GetComponent<HexagonComponent>().Center + new Vector3(0, 2, 0);
		NewAtom.SetActive(true);
		EnemyCount += 1;
		NewAtom.GetComponent<PathFinder>().LastHex = Grid.StartHex;
		NewAtom.GetComponent<PathFinder>().Waypoint = 0;
		NewAtom.GetComponent<PathFinder>().SetPath();
	}
	
	/// <summary>
	/// Called when the last life is lost: the run is saved as failed, so the turret achievements
	/// are kept and the stage does not count as cleared.
	/// </summary>
	public void LevelFailAchievementEarned()
	{
		LevelEnd = true;
		LevelFail = true;
		ScoreController.ScoreControl.SaveScore(Level.CurrentLevel, Level.Score, Level.Lives);
	}
}
