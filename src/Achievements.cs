/*
 * Drives the achievement screen: SetAchievements copies fifteen unlock flags into same-named bool
 * parameters of the Animator on this GameObject, and PlaySound plays the first clip in SoundList.
 */
using UnityEngine;

public class Achievements : MonoBehaviour 
{
	//this is used in the achievements screen the animations.
	public Animator AchievementAnimator;
	public AudioClip[] SoundList;
	
	void Awake()
	{
		// Overwrites any Animator set in the inspector with the one on this GameObject.
		AchievementAnimator = GetComponent<Animator>();
	}
	
	public void SetAchievements(bool CompleteStage, bool CompleteStagePerfect, bool CompleteEasy, bool CompleteEasyPerfect, bool CompleteMedium, bool CompleteMediumPerfect,
	                            bool CompleteHard, bool CompleteHardPerfect, bool Railgun, bool Laser, bool AntiMatter, bool Electro, bool Kelvin, bool Quantum, bool AllSuper)
	{
		// Parameters are matched by string, so renaming one in the Animator breaks the link
		// without a compile error.
		AchievementAnimator.SetBool("CompleteStage",CompleteStage);
		AchievementAnimator.SetBool("CompleteStagePerfect",CompleteStagePerfect);
		AchievementAnimator.SetBool("CompleteEasy",CompleteEasy);
		AchievementAnimator.SetBool("CompleteEasyPerfect",CompleteEasyPerfect);
		AchievementAnimator.SetBool("CompleteMedium",CompleteMedium);
		AchievementAnimator.SetBool("CompleteMediumPerfect",CompleteMediumPerfect);
		AchievementAnimator.SetBool("CompleteHard",CompleteHard);
		AchievementAnimator.SetBool("CompleteHardPerfect",CompleteHardPerfect);
		AchievementAnimator.SetBool("Railgun",Railgun);
		AchievementAnimator.SetBool("Laser",Laser);
		AchievementAnimator.SetBool("AntiMatter",AntiMatter);
		AchievementAnimator.SetBool("Electro",Electro);
		AchievementAnimator.SetBool("Kelvin",Kelvin);
		AchievementAnimator.SetBool("Quantum",Quantum);
		AchievementAnimator.SetBool("AllSuper",AllSuper);
		
	}
	public void PlaySound()
	{
		// Plays even while AudioListener is paused; SoundList needs at least one clip or indexing
		// throws.
		audio.ignoreListenerPause = true;
		audio.PlayOneShot(SoundList[0]);
	}

}
