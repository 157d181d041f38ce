using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelController : MonoBehaviour {
	
	public int CurrentLevel;
	
	public GameObject RailGun;
	public GameObject KelvinGun;
	public GameObject ElectromagneticWeapon;
	public GameObject AntiMatterGenerator;
	public GameObject QuantumComputer;
	public GameObject PlasmaLaser;
	public List<GameObject> QuantumComputerList;
	public List<GameObject> LaserList;
	private string TurretSelection;
	//The Placement Grid, prepositioned and provided within the inspector
	public GameObject Grid;

    private bool TurretAction;
	public GameObject HexagonCursor;
	public GameObject HexagonUpgradeGraphic;
	public Material HoverGrid;
	public Material NormalGrid;
	public Color Level2Turret, Level3Turret, Level4Turret, Level5Turret;
	public Texture NormalTurret, HoverTurret;
	
	private PathFinder PathCheck;
	
    //UI Elements, used for referencing and operating actions according to their inputs
    public GameObject PrimaryUI;
	public GameObject CommandMenu;
	public GameObject PurchaseMenu;
	public GameObject UpgradeButton;
	public GameObject RangeButton;
	
	//Player Resource Variable
	//int Score is similar to Total money in a game, cannot be spent, always incremented on total kills for the level, never reset
	//Money is a currency used to place more grid spaces, comes from Score, used to construct walls
	public int Score;
	//The Multiplier for score is used to increment the amount of points gained per kill
	public int Multiplier;
	//Total Money recieved throughout the level, base amount given at the start and improved throughout the level by proper use of multipliers
	public int Money;
	//Lives is a counter for all defensive attacks incoming while the player is engaging enemies.
	public int Lives;
	//Total number of waves provided for the player, based upon the initial value sent to it.
	public int Wave;
	
	
	
    //Turret Cost (all turrets including this one have some element made prior to hand to reduce the element #)
    public int[] TurretCost;
    public int[] UpgradeToLevelTwo;
    public int[] UpgradeToLevelThree;
    public int[] UpgradeToLevelFour;
    public int[] UpgradeToMax;
	private float [] SuperCoolDownTime;
	private float [] UpgradeTimer;
	public float [] UpgradeTimerMultiplier;
	
	//LIST OF TURRETS USABLE SO FAR
	public bool RailGunActive;
	public bool LaserActive;
	public bool AntiMatterActive;
	public bool KelvinActive;
	public bool ElectroActive;
	public bool QuantumActive;
	Ray ray;
	RaycastHit hit;
	RaycastHit hitHover;
    GameObject Turret;
	GameObject SelectedTurret;
	private GameObject TurretHex;
	GameObject LastPurchasedTurret; 
	GameObject HoveringTurret;
	GameObject HexClear;
    public LayerMask  PlacementMask ;
    public LayerMask WallMask;
	public LayerMask StartFinish;
	LayerMask HoverMask;
	GameObject LastHitObject;
    public bool PauseStatus;
    public GameObject UIReference;
    private bool TurretHover;
	
	//Achievements variables
	public bool RailgunAchievement;
	public bool LaserAchievement;
	public bool AntiMatterAchievement;
	public bool ElectroAchievement;
	public bool KelvinAchievement;
	public bool QuantumAchievement;
	
	public WaveController GameFail;
    public ScoreController AchievementTracker;
	

	//AUDIO
	public AudioClip[] SoundList;
	public Camera LevelCamera;
	
	//Game Variables
	public bool FirstCompleteStage = false;
	public bool FirstCompleteStagePerfect = false;
	public bool FirstCompleteEasy = false;
	public bool FirstCompleteEasyPerfect = false;
	public bool FirstCompleteMedium = false;
	public bool FirstCompleteMediumPerfect = false;
	public bool FirstCompleteHard = false;
	public bool FirstCompleteHardPerfect = false;
	public bool FirstAchievementRailgun = false;
	public bool FirstAchievementLaser = false;
	public bool FirstAchievementAntiMatter = false;
	public bool FirstAchievementElectro = false;
	public bool FirstAchievementKelvin = false;
	public bool FirstAchievementQuantum = false;
	public bool FirstAchievementAllSuper = false;
	
	
	//TOUCH INPUTS
	bool touched;
    int pointerID;
    Vector2 origin; 
	Vector2 TouchPosition;
	Touch PlayerTouch;
	List<Touch> TouchList;
	bool MultiTouch;
	Touch TempTouch;
	bool TouchAbove;
	
	
	
	
	
	// Use this for initialization
	void Awake () 
    {
		//touch variables
		touched = false;
        TurretHover = false;
		 TurretAction = false;
		//End
		
      PathCheck = new PathFinder();
        // The UI managers read from static fields, so the inspector's starting money and lives
        // must be pushed to them before the first frame.
        CashManager.Cash = Money;
        LivesManager.Lives = Lives;
        LastPurchasedTurret = null;
        HexagonCursor.renderer.enabled = false;
        PauseStatus = false;
		
		
		// The preview raycast also hits walls and the start and finish tiles, so the hovering
		// turret keeps following the pointer there and can be shown as invalid instead of
		// freezing.
		HoverMask = PlacementMask | WallMask | StartFinish;
		
		//Upgrade formula same for every tower at the moment, so it is calculated once independently of a tower being constructed
		for (int i = 0 ; i < 6 ; i++)
		{
		// Each upgrade step costs 1.5 times the one before it, rounded to an int. A turret cost of
		// 100 gives 150, 225, 338 and 507. The loop assumes all five cost arrays have at least six
		// entries.
		UpgradeToLevelTwo[i] = Mathf.RoundToInt(TurretCost[i] * 1.5f);
		UpgradeToLevelThree[i] = Mathf.RoundToInt(UpgradeToLevelTwo[i] * 1.5f);
		UpgradeToLevelFour[i] = Mathf.RoundToInt(UpgradeToLevelThree[i] * 1.5f);
		UpgradeToMax[i] = Mathf.RoundToInt(UpgradeToLevelFour[i] * 1.5f);
		}
		
		RailgunAchievement = false;
		LaserAchievement = false;
		AntiMatterAchievement = false;
		ElectroAchievement = false;
		KelvinAchievement = false;
		QuantumAchievement = false;
		
		// Both lookups need the tagged objects to exist in the scene when Awake runs. Otherwise
		// the GetComponent call throws here.
		GameFail = GameObject.FindGameObjectWithTag("GameController").GetComponentInChildren<WaveController>();
		AchievementTracker = GameObject.FindGameObjectWithTag("ScoreController").GetComponent<ScoreController>();
		
		FirstCompleteStage = false;
		FirstCompleteStagePerfect = false;
		FirstCompleteEasy = false;
		FirstCompleteEasyPerfect = false;
		FirstCompleteMedium = false;
		FirstCompleteMediumPerfect = false;
		FirstCompleteHard = false;
		FirstCompleteHardPerfect = false;
		FirstAchievementRailgun = false;
		FirstAchievementLaser = false;
		FirstAchievementAntiMatter = false;
		FirstAchievementElectro = false;
		FirstAchievementKelvin = false;
		FirstAchievementQuantum = false;
		FirstAchievementAllSuper = false;
		
		AchievementTracker.FirstCheckReset();
		
		// Cooldowns in seconds for each turret's super ability, indexed by turret type in the same
		// order as TurretCost.
		SuperCoolDownTime = new float[] { 45f, 120f, 180F, 180f, 120f, 60f } ;
		// Base upgrade duration in seconds for each turret type.
		UpgradeTimer = new float[] { 3f, 3f, 4f, 5f, 4f, 5f};
		// Indexed by the turret's current level minus one, so it covers upgrades from levels 1 to
		// 4. A RailGun going from level 2 to 3 waits 3 × 1.75 = 5.25 seconds.
		UpgradeTimerMultiplier = new float[] {1.5f,1.75f,2f,2.5f};
		
		// TouchAbove decides whether the preview and the placement ray are lifted 50 pixels above
		// the finger or pointer.
		TouchAbove = AchievementTracker.TouchStatus;
	}
	
	// Update is called once per frame
	//Hard to follow sections of code to get this game working under mouse inputs, and then translated to touch inputs.
	//Due to design, meant to remain in the way I have created for future adaptation
	void Update ()
	{
		// Check to see if input comes from the touchscreen and performs an action
		//TOUCH INPUT AND ACTIONS
	if(Input.touchCount == 1)
	{
		 // Once the touch count drops back to one after a multitouch, the remaining finger may not
		 // be the one that started the action. In that case the pending placement is cancelled so
		 // a second finger can't drop the turret.
		 touched = true;
		 //Allows us to check tropically when touches are started or stopped, as a touch may pause and then the second touch be actively the primary touch.
		 
		 if(MultiTouch == true)
		 {
			//Multitouch check
		 if(Input.GetTouch(0).fingerId != PlayerTouch.fingerId )
		 {
			TurretAction = false;
			TurretHover = false;
			Destroy(HoveringTurret);		 
		 }
		  MultiTouch = false;
		 }
		 
		 PlayerTouch = Input.GetTouch(0);
	}
	
	else if(Input.touchCount > 1)
	{
		//If more than one touch is active, we actively have to now check if the action we are meant to follow is still active
	for(int i =0; i < Input.touchCount ; i++)
	{
		// With several touches down, only the finger already being tracked keeps driving the
		// action. Other fingers are ignored.
		if(Input.GetTouch(i).fingerId == PlayerTouch.fingerId ) //Check contained within two statements to prevent errors
		{
			PlayerTouch = Input.GetTouch(i);
			MultiTouch = true;
			break;
		}
	}
	}
	
	else
	{
		touched = false;
	}
	//Track touch motion to create turret range visual.
	if(touched == true)
	{
	ray = Camera.main.ScreenPointToRay(PlayerTouch.position); //Mouse position replaced with touch position
	}
	
	
	if(TurretHover == true) //HoverMode is the mode used to check for when the Raytrace hit needs to be in effect for a turret preview
		{
			//Tweaking so that the touch position makes the turret preview located 50 pixels above the touch
		if(touched)
			{
				if(TouchAbove == true)
				{
					// Lifting the ray 50 pixels keeps the preview from being hidden under the
					// finger.
					ray = Camera.main.ScreenPointToRay(PlayerTouch.position + new Vector2(0f,50f) ); 
				}
				
				else
				{
					ray = Camera.main.ScreenPointToRay(PlayerTouch.position);
				}
			}
				
			// Pausing drops any turret preview in progress. The player must pick the turret again
			// after resuming.
			if(PauseStatus == true)
			{
				TurretAction = false;
				TurretHover = false;
				Destroy(HoveringTurret);
			}
			
		//Based upon position of the mouse/touch, the turret preview will track with it to preview the turret before actually placing it
		//hit 
		if (Physics.Raycast(ray, out hitHover, 1000f, HoverMask)) 
			{
		// The preview sits 2 units along z from the hit point so that it draws clear of the tile
		// it hovers over.
		HoveringTurret.transform.position = hitHover.point + new Vector3(0,0,2);
		
		// Occupied tiles, anything tagged with "Hex", and layer 10 always show the preview as
		// invalid, without running the path check.
		if(hitHover.transform.gameObject.tag == "Placement_Taken" || hitHover.transform.gameObject.tag.Contains("Hex") || hitHover.transform.gameObject.layer == 10 )
			{
			HoveringTurret.GetComponentInChildren<TurretRange>().InvalidPlacement();
			}
		
		else if(HexClear == LastHitObject)
		{
			HoveringTurret.GetComponentInChildren<TurretRange>().ResetColor();
		}
		
		else if(LastHitObject != null && LastHitObject.tag =="Placement_Open" && PathCheck.CheckPath(LastHitObject.gameObject.GetComponent<HexagonComponent>().Column,LastHitObject.gameObject.GetComponent<HexagonComponent>().Row))
		{
			HoveringTurret.GetComponentInChildren<TurretRange>().ResetColor();
			HexClear = LastHitObject;
		} 
		
		else
		{
			HoveringTurret.GetComponentInChildren<TurretRange>().InvalidPlacement();
		}
			}
		}
		
		//Selection cursor that shows above the tiles
		//Centers the cursor on the Plate, which also has a collider on it that tracks the position to determine which plate is being hovered over to asign correct grid space to the cursor object
		//Doing it this way replaces telling the main camera to use a direct raycast to determine the space being hovered over and performing the action as a result
		//as this method would be greatly inefficient.
		if (Physics.Raycast(ray, out hit, 1000f, PlacementMask) && PauseStatus == false) 
        {
            // The previously hovered turret tile gets its normal texture back before the new hit
            // replaces it, so only one tile at a time shows the hover texture.
            if (LastHitObject && LastHitObject.tag == "Placement_Taken")
            {
                LastHitObject.renderer.material.mainTexture = NormalTurret;
            }
            LastHitObject = hit.collider.gameObject;

            if (LastHitObject.tag == "Placement_Taken")
			{
				HexagonCursor.transform.position = LastHitObject.transform.position;
				HexagonCursor.renderer.material.mainTexture = HoverTurret;
			}
					
            else 
			{
				HexagonCursor.renderer.material.mainTexture = HoverTurret;
				HexagonCursor.transform.position = LastHitObject.transform.position;
				HexagonCursor.renderer.enabled = true;
				
				
			}
        }
        else if (LastHitObject)
        {
            if (LastHitObject.tag == "Placement_Taken")
            {
                LastHitObject.renderer.material.mainTexture = NormalTurret;
            }
            
            HexagonCursor.renderer.enabled = false;
            LastHitObject = null;
        }


		//cancel state if input isnt being done properly
		if (touched)
		 {
			
			// A touch released over a wall or the start or finish area closes the menus and
			// abandons any pending purchase. It plays the rejection sound only if a purchase was
			// pending.
			if (Physics.Raycast(ray, out hit, 1000f, WallMask) || Physics.Raycast(ray, out hit, 1000f, StartFinish) ) 
        {
				
				if(PlayerTouch.phase == TouchPhase.Ended)
				{
            MenuCancel();
				if(TurretAction == true)
				{
				TurretAction = false;
				TurretHover = false;
				Destroy(HoveringTurret);
				audio.PlayOneShot(SoundList[1]);
				}
				
				}
				
		 }
		}
		
		//Perform next action
        if (touched) 
		{
            // Placement happens on touch release, not on touch down, so the player can drag the
            // preview into position first.
            if (PlayerTouch.phase == TouchPhase.Ended && LastHitObject && TurretAction == true)
            {
                if (LastHitObject.tag == "Placement_Open")
                {
                    if (PathCheck.CheckPath(LastHitObject.gameObject.GetComponent<HexagonComponent>().Column, LastHitObject.gameObject.GetComponent<HexagonComponent>().Row))
                    {
                        TurretPlacement();
                    }
                    else
                    {
						// A placement that would block the enemy path is refused. The purchase is
						// dropped rather than left pending.
						TurretAction = false;
						TurretHover = false;
						Destroy(HoveringTurret);
						audio.PlayOneShot(SoundList[1]);
                    }
                }

                else if (LastHitObject.tag == "Placement_Taken" || LastHitObject.tag.Contains("Hex"))
                {
						TurretAction = false;
						TurretHover = false;
						Destroy(HoveringTurret);
						audio.PlayOneShot(SoundList[1]);
                }
            }

            else if (Input.GetMouseButtonDown(0) && LastHitObject && PauseStatus == false)
            {
                if (LastHitObject.tag == "Placement_Open")
                    {
                        if (SelectedTurret) { SelectedTurret.GetComponentInChildren<TowerSelection>().DisableSelect(); }
                        if (LastPurchasedTurret) { LastPurchasedTurret.GetComponentInChildren<TowerSelection>().DisableSelect(); }
                    }
                    else if (LastHitObject.tag == "Placement_Taken" && LastHitObject.layer == 9)
                    {
                        CommandMenu.SetActive(true);
                        PurchaseMenu.SetActive(false);
                        // The previously selected turret is deselected and its range hidden first,
                        // so only one turret shows selection at a time.
                        if (SelectedTurret) { SelectedTurret.GetComponentInChildren<TowerSelection>().DisableSelect(); SelectedTurret.GetComponentInChildren<TurretRange>().DisableRange(); UpgradeButton.GetComponent<UpgradeManager>().UpgradeEnable(); RangeButton.GetComponent<RangeManager>().RangeDisableCheck(SelectedTurret); }
                        TurretHex = LastHitObject;
                        // The turret is always the first child of its hex tile. Upgrade, sell,
                        // super and range all depend on this.
                        SelectedTurret = TurretHex.gameObject.transform.GetChild(0).gameObject;
                        UpgradeButton.GetComponent<UpgradeManager>().UpgradeDisableCheck(SelectedTurret);
                        UpgradeButton.GetComponent<UpgradeManager>().UpgradeCostDisplay(SelectedTurret);
                        CommandMenu.GetComponent<SuperManager>().SuperDisableCheck(SelectedTurret);
                        SelectedTurret.GetComponentInChildren<TowerSelection>().EnableSelect();
                        RangeButton.GetComponent<RangeManager>().RangeDisableCheck(SelectedTurret);

                        if (SelectedTurret != LastPurchasedTurret)
                        {
                            if(LastPurchasedTurret) { LastPurchasedTurret.GetComponentInChildren<TowerSelection>().DisableSelect(); }
                        }
                    }
           

                // Any click that isn't on a turret tile closes the command menu and returns to the
                // purchase menu.
                if (LastHitObject.tag != "Placement_Taken" || LastHitObject.layer != 9)
                {
                   MenuCancel();
                }
            }
        }
		
		
		
		//MOUSE INPUTS
		
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if(TurretHover == true) //HoverMode is the mode used to check for when the Raytrace hit needs to be in effect for a turret preview
		{
			
			if(TouchAbove == true)
			{
				ray = Camera.main.ScreenPointToRay (Input.mousePosition + new Vector3(0f,50f,0f)); 
			}
			
			else
			{
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			}
			
				// A right click cancels the preview on mouse input, the same as pausing does.
				if(PauseStatus == true || Input.GetMouseButtonDown(1))
			{
				TurretAction = false;
				TurretHover = false;
				Destroy(HoveringTurret);
			}
		//Based upon position of the mouse/touch, the turret preview will track with it to preview the turret before actually placing it
		//hit 
		if (Physics.Raycast(ray, out hitHover, 1000f, HoverMask)) 
			{
		HoveringTurret.transform.position = hitHover.point + new Vector3(0,0,2);
		
		if(hitHover.transform.gameObject.tag == "Placement_Taken" || hitHover.transform.gameObject.tag.Contains("Hex") || hitHover.transform.gameObject.layer == 10 )
			{
			HoveringTurret.GetComponentInChildren<TurretRange>().InvalidPlacement();
			}
		
		else if(HexClear == LastHitObject)
		{
			HoveringTurret.GetComponentInChildren<TurretRange>().ResetColor();
		}
		
		else if(LastHitObject != null && LastHitObject.tag =="Placement_Open" && PathCheck.CheckPath(LastHitObject.gameObject.GetComponent<HexagonComponent>().Column,LastHitObject.gameObject.GetComponent<HexagonComponent>().Row))
		{
			HoveringTurret.GetComponentInChildren<TurretRange>().ResetColor();
			HexClear = LastHitObject;
		} 
		
		else
		{
			HoveringTurret.GetComponentInChildren<TurretRange>().InvalidPlacement();
		}
			}
		}
		//Selection cursor that shows above the tiles
		//Centers the cursor on the Plate, which also has a collider on it that tracks the position to determine which plate is being hovered over to asign correct grid space to the cursor object
		//Doing it this way replaces telling the main camera to use a direct raycast to determine the space being hovered over and performing the action as a result
		//as this method would be greatly inefficient.
		if (Physics.Raycast(ray, out hit, 1000f, PlacementMask) && PauseStatus == false) 
        {
            if (LastHitObject && LastHitObject.tag == "Placement_Taken")
            {
                LastHitObject.renderer.material.mainTexture = NormalTurret;
            }
            LastHitObject = hit.collider.gameObject;

            if (LastHitObject.tag == "Placement_Taken")
			{
				HexagonCursor.transform.position = LastHitObject.transform.position;
				HexagonCursor.renderer.material.mainTexture = HoverTurret;
			}
					
            else 
			{
				HexagonCursor.renderer.material.mainTexture = HoverTurret;
				HexagonCursor.transform.position = LastHitObject.transform.position;
				HexagonCursor.renderer.enabled = true;
				
				
			}
        }
        else if (LastHitObject)
        {
            if (LastHitObject.tag == "Placement_Taken")
            {
                LastHitObject.renderer.material.mainTexture = NormalTurret;
            }
            
            HexagonCursor.renderer.enabled = false;
            LastHitObject = null;
        }


		//cancel state if input isnt being done properly
     if (Physics.Raycast(ray, out hit, 1000f, WallMask) || Physics.Raycast(ray, out hit, 1000f, StartFinish) ) 
        {
            // A click on a wall or the start or finish area returns at once, so the placement and
            // selection handling below never sees that click.
            if (Input.GetMouseButtonDown(0))
            {
            MenuCancel();
			if(TurretAction == true)
			{
			audio.PlayOneShot(SoundList[1]);
			}
            return;
            }
		
        }
		
		//Perform next action
        if (Input.GetMouseButtonDown(0) && LastHitObject && TurretAction == true)
        {
            if (LastHitObject.tag == "Placement_Open")
            {
                // Placement goes ahead only if the path check passes. Otherwise the click just
                // plays the rejection sound and the purchase stays pending.
                if (PathCheck.CheckPath(LastHitObject.gameObject.GetComponent<HexagonComponent>().Column, LastHitObject.gameObject.GetComponent<HexagonComponent>().Row))
                {
                    TurretPlacement();
                }
                else 
                {
                    audio.PlayOneShot(SoundList[1]);
                }
            }

            else if (LastHitObject.tag == "Placement_Taken" || LastHitObject.tag.Contains("Hex"))
            {
                //do the sound effect here fo the incorrect insertion of a Turret
                audio.PlayOneShot(SoundList[1]);
            }
        }

        else if (Input.GetMouseButtonDown(0) && LastHitObject && PauseStatus == false)
        {
            if (LastHitObject.tag == "Placement_Open")
            {
                if (SelectedTurret) { SelectedTurret.GetComponentInChildren<TowerSelection>().DisableSelect(); }
                if (LastPurchasedTurret) { LastPurchasedTurret.GetComponentInChildren<TowerSelection>().DisableSelect(); }
            }
            else if (LastHitObject.tag == "Placement_Taken" && LastHitObject.layer == 9)
            {
                CommandMenu.SetActive(true);
                PurchaseMenu.SetActive(false);
                if (SelectedTurret) { SelectedTurret.GetComponentInChildren<TowerSelection>().DisableSelect(); SelectedTurret.GetComponentInChildren<TurretRange>().DisableRange(); UpgradeButton.GetComponent<UpgradeManager>().UpgradeEnable(); RangeButton.GetComponent<RangeManager>().RangeDisableCheck(SelectedTurret); }
                TurretHex = LastHitObject;
                SelectedTurret = TurretHex.gameObject.transform.GetChild(0).gameObject;
				UpgradeButton.GetComponent<UpgradeManager>().UpgradeDisableCheck(SelectedTurret);
                UpgradeButton.GetComponent<UpgradeManager>().UpgradeCostDisplay(SelectedTurret);
                CommandMenu.GetComponent<SuperManager>().SuperDisableCheck(SelectedTurret);
                SelectedTurret.GetComponentInChildren<TowerSelection>().EnableSelect();
                RangeButton.GetComponent<RangeManager>().RangeDisableCheck(SelectedTurret);

                if (SelectedTurret != LastPurchasedTurret)
                {
                   if(LastPurchasedTurret) { LastPurchasedTurret.GetComponentInChildren<TowerSelection>().DisableSelect(); }
                }
            }

            if (LastHitObject.tag != "Placement_Taken" || LastHitObject.layer != 9)
            {
                MenuCancel();
            }
        }
	}
	
	//This function exists to suicide the game while the level is still active in the level, used through the Pause Screen
	public void GameOver()
	{
        // Ends the level as a loss, passing the current score.
        UIReference.GetComponent<PauseNavigation>().GameComplete(false, Score, false);
	}
	
	#region PlacementController
public void TurretHoverActivate(GameObject TurretIN)
    {
        // Only one preview exists at a time. Picking another turret replaces the current one.
        if (HoveringTurret) {Destroy(HoveringTurret);}
		
        TurretHover = true;
        
        HoveringTurret = Instantiate (TurretIN, Input.mousePosition, transform.rotation) as GameObject;
        // HoverMode keeps the preview instance apart from placed turrets.
        HoveringTurret.GetComponent<Turret>().HoverMode = true;
        HoveringTurret.GetComponentInChildren<TurretRange>().DisplayRange();
    }


    //Updates the score based upon the multiplier
    public void UpdateScore(int ScoreIncrease)
    {
        // Every kill is scaled by the current multiplier. A base of 10 at multiplier 5 adds 50.
        Score = Score + (ScoreIncrease*Multiplier);
        ScoreManager.Score = Score;
    }
    //Updates the multiplier based upon the multiplied distance, but due to Instantiation issues, hard coded for situation
    //This optional way will also stop players from camping at the Finishing Line, which would allow them to get extremely strong results
    //without much manual input.
    public void UpdateMultiplier(int Distance)
    {
        // The closer to the finish an enemy is killed, the bigger the multiplier gain. Distance 0
        // adds 25, distance 1 adds 10, distance 2 adds 5, distance 3 adds 2, and anything further
        // adds 1. A negative distance adds nothing, but the UI is still updated.
        if (Distance > 3)
        {
            Multiplier = Multiplier + 1;
        }
        else if (Distance == 3)
        {
            Multiplier = Multiplier + 2;
        }
        else if (Distance == 2)
        {
            Multiplier = Multiplier + 5;
        }
        else if (Distance == 1)
        {
            Multiplier = Multiplier + 10;
        }
        else if (Distance == 0)
        {
            Multiplier = Multiplier + 25;
        }
        MultiplierManager.Multiplier = Multiplier;
    }

    public void UpdateMoney(int MoneyChange)
    {
        Money = MoneyChange + Money;
        // Money is capped at 5000, so any income above the cap is lost. There is no lower bound
        // here, so callers must check funds before they pass a negative change.
        if (Money > 5000)
        {
            Money = 5000;
        }
        CashManager.Cash = Money;
    }

    public void UpdateLives(int LivesChange)
    {
        // LivesChange may be negative. No bound is applied and nothing is triggered at zero here.
        Lives = LivesChange + Lives;
        LivesManager.Lives = Lives;
    }
    #endregion
    #region TurretController
    //Function will allow the player to select a turret on the screen instead of directly in the code
    public void PurchaseTurret(string TurretType)
    {
        TurretAction = true;
        TurretSelection = TurretType;
		
		if (TurretSelection == "RailGun")
		{
			TurretHoverActivate(RailGun);
		}
		
		else if (TurretSelection == "PlasmaLaser")
		{
			TurretHoverActivate(PlasmaLaser);
		}
		
		else if (TurretSelection == "AntiMatter")
		{
			TurretHoverActivate(AntiMatterGenerator);
		}
		
		else if (TurretSelection == "KelvinGun")
		{
			TurretHoverActivate(KelvinGun);
		}
		
		else if (TurretSelection == "Electromagnetic")
		{
			TurretHoverActivate(ElectromagneticWeapon);
		}
		
		else if (TurretSelection == "QuantumComputer")
		{
			TurretHoverActivate(QuantumComputer);
		}
       
	   
	    
    }


    /// <summary>
    /// Returns the currently selected turret, or null when nothing is selected.
    /// </summary>
    public GameObject LastTurret()
    {
        return SelectedTurret;
    }


    //exists to manually call the method for escaping menus for the N/A audio clip
    public void MenuCancelAudio()
    {
        audio.PlayOneShot(SoundList[3]);
    }
    //exists to escape menus

    public void MenuCancel()
    {
        if (SelectedTurret)
        {
			
			SelectedTurret.GetComponentInChildren<TurretRange>().DisableRange();
			
		 	SelectedTurret.GetComponentInChildren<TowerSelection>().DisableSelect();
			SelectedTurret = null;
        }



        UpgradeButton.GetComponent<UpgradeManager>().UpgradeEnable();
        CommandMenu.SetActive(false);
        PurchaseMenu.SetActive(true);
    }

    //Checking for the funds required for the construction of a turret
public bool FundsCheck()
    {
		if(TurretSelection == "RailGun")
		{
			if (Money - TurretCost[0] < 0)
        {
            audio.PlayOneShot(SoundList[0]);
			TurretAction = false;
            return false;

        }
        else
        {
            UpdateMoney(-TurretCost[0]);
            return true;
        }
		}
		
		else if(TurretSelection == "PlasmaLaser")
		{
					if (Money - TurretCost[1] < 0)
        {
            audio.PlayOneShot(SoundList[0]);
			TurretAction = false;
            return false;

        }
        else
        {
            UpdateMoney(-TurretCost[1]);
            return true;
        }
		}
		
		else if(TurretSelection == "AntiMatter")
		{
				if (Money - TurretCost[2] < 0)
        {
            audio.PlayOneShot(SoundList[0]);
			TurretAction = false;
            return false;

        }
        else
        {
            UpdateMoney(-TurretCost[2]);
            return true;
        }
		}
		
		else if(TurretSelection == "KelvinGun")
		{
			if (Money - TurretCost[3] < 0)
        {
            audio.PlayOneShot(SoundList[0]);
			TurretAction = false;
            return false;

        }
        else
        {
            UpdateMoney(-TurretCost[3]);
            return true;
        }
		}
		
		else if(TurretSelection == "Electromagnetic")
		{
				if (Money - TurretCost[4] < 0)
        {
            audio.PlayOneShot(SoundList[0]);
			TurretAction = false;
            return false;

        }
        else
        {
            UpdateMoney(-TurretCost[4]);
            return true;
        }
		}
		
		else if(TurretSelection == "QuantumComputer")
		{
			if (Money - TurretCost[5] < 0)
        {
            audio.PlayOneShot(SoundList[0]);
			TurretAction = false;
            return false;

        }
        else
        {
            UpdateMoney(-TurretCost[5]);
            return true;
        }
		}
		
		return false;
        
    }
    
/// <summary>
/// The sound, the super component and the cooldown slot are chosen by the turret's tag. The
/// cooldown index passed to CountdownTimer matches the SuperCoolDownTime index.
/// </summary>
public void SuperAbility()
    {

        GameObject TowerTemp = TurretHex.gameObject.transform.GetChild(0).gameObject;
        TowerTemp.GetComponentInChildren<TurretRange>().DisableRange();
        if (TowerTemp.tag.Contains("RailGun"))
        {
            audio.PlayOneShot(SoundList[4]);
            TowerTemp.GetComponent<RailGun>().EnableSuperAbility();
			RailgunAchievement = true;
            StartCoroutine(PrimaryUI.GetComponent<CountDown>().CountdownTimer(0, SuperCoolDownTime[0], CommandMenu.GetComponent<SuperManager>().RailgunSuper, CommandMenu.GetComponent<SuperManager>().RailgunSuperCounter));
            RangeButton.GetComponent<RangeManager>().RangeDisableCheck(SelectedTurret);
        }

        else if (TowerTemp.tag.Contains("TurretLaser"))
        {
            audio.PlayOneShot(SoundList[5]);
            TowerTemp.GetComponent<PlasmaLaserScript>().EnableSuperAbility();
            // Every other placed laser helps the activating one. That only works while LaserList
            // is kept in step with placement and selling.
            foreach (GameObject Tower in LaserList)
            {
                if(Tower != TowerTemp) {
				Tower.GetComponent<PlasmaLaserScript>().AssistSuper(TowerTemp);
				}
            }
			LaserAchievement = true;
            StartCoroutine(PrimaryUI.GetComponent<CountDown>().CountdownTimer(1, SuperCoolDownTime[1], CommandMenu.GetComponent<SuperManager>().LaserSuper, CommandMenu.GetComponent<SuperManager>().LaserSuperCounter));
            RangeButton.GetComponent<RangeManager>().RangeDisableCheck(SelectedTurret);
        }

        else if (TowerTemp.tag.Contains("TurretAntiMatter"))
        {
            audio.PlayOneShot(SoundList[6]);
            TowerTemp.GetComponent<AntiMatterTurretScript>().EnableSuperAbility();
			AntiMatterAchievement = true;
            StartCoroutine(PrimaryUI.GetComponent<CountDown>().CountdownTimer(2, SuperCoolDownTime[2], CommandMenu.GetComponent<SuperManager>().AntimatterSuper, CommandMenu.GetComponent<SuperManager>().AntiMatterSuperCounter));
            RangeButton.GetComponent<RangeManager>().RangeDisableCheck(SelectedTurret);
        }

        else if (TowerTemp.tag.Contains("TurretKelvin"))
        {
            audio.PlayOneShot(SoundList[7]);
            TowerTemp.GetComponent<AbsoluteKelvinScript>().EnableSuperAbility();
			KelvinAchievement = true;
            StartCoroutine(PrimaryUI.GetComponent<CountDown>().CountdownTimer(3, SuperCoolDownTime[3], CommandMenu.GetComponent<SuperManager>().KelvinSuper, CommandMenu.GetComponent<SuperManager>().KelvinSuperCounter));
            RangeButton.GetComponent<RangeManager>().RangeDisableCheck(SelectedTurret);
        }

        else if (TowerTemp.tag.Contains("TurretElectro"))
        {
            audio.PlayOneShot(SoundList[8]);
            TowerTemp.GetComponent<ElectroScript>().EnableSuperAbility();
			ElectroAchievement = true;
            StartCoroutine(PrimaryUI.GetComponent<CountDown>().CountdownTimer(4, SuperCoolDownTime[4], CommandMenu.GetComponent<SuperManager>().ElectroSuper, CommandMenu.GetComponent<SuperManager>().ElectroSuperCounter));
            RangeButton.GetComponent<RangeManager>().RangeDisableCheck(SelectedTurret);
        }

        else if (TowerTemp.tag.Contains("TurretQuantum"))
        {
            audio.PlayOneShot(SoundList[9]);
            TowerTemp.GetComponent<QuantumComputerScript>().EnableSuperAbility();
			QuantumAchievement = true;
            StartCoroutine(PrimaryUI.GetComponent<CountDown>().CountdownTimer(5, SuperCoolDownTime[5], CommandMenu.GetComponent<SuperManager>().QuantumSuper, CommandMenu.GetComponent<SuperManager>().QuantumSuperCounter));
            RangeButton.GetComponent<RangeManager>().RangeDisableCheck(SelectedTurret);
        }
        
    }

    public void DisplayRange()
    {
        GameObject TowerTemp = TurretHex.gameObject.transform.GetChild(0).gameObject;

        // This toggles the range display. It is hidden instead of shown while the range is already
        // visible or a super is active.
        if (!TowerTemp || TowerTemp.GetComponentInChildren<TurretRange>().RangeDisplayStatus() || TowerTemp.GetComponent<Turret>().SuperActive ) { TowerTemp.GetComponentInChildren<TurretRange>().DisableRange(); }
        else
        {
            TowerTemp.GetComponentInChildren<TurretRange>().DisplayRange();
        }
    }

    public void RangeEnable()
    {
        RangeButton.GetComponent<RangeManager>().RangeDisableCheck(SelectedTurret);
    }

    #endregion

    #region ConstructionController
    /// <summary>
    /// Deducts the upgrade cost on success. Levels outside 2 to 5 return false without a sound.
    /// </summary>
    private bool UpgradeFundsCheck(int UpgradeLevel, int TurretType)
    {
        if (UpgradeLevel == 2)
        {
            if (Money - UpgradeToLevelTwo[TurretType] < 0)
            {
                audio.PlayOneShot(SoundList[0]);
                return false;
            }
            else
            {
                UpdateMoney(-UpgradeToLevelTwo[TurretType]);
                return true;
            }
        }

        else if (UpgradeLevel == 3)
        {
            if (Money - UpgradeToLevelThree[TurretType] < 0)
            {
                audio.PlayOneShot(SoundList[0]);
                return false;
            }

            else
            {
                UpdateMoney(-UpgradeToLevelThree[TurretType]);
                return true;
            }
        }

        else if (UpgradeLevel == 4)
        {
            if (Money - UpgradeToLevelFour[TurretType] < 0)
            {
                audio.PlayOneShot(SoundList[0]);
                return false;
            }

            else
            {
                UpdateMoney(-UpgradeToLevelFour[TurretType]);
                return true;
            }
        }

        else if (UpgradeLevel == 5)
        {
            if (Money - UpgradeToMax[TurretType] < 0)
            {
                audio.PlayOneShot(SoundList[0]);
                return false;
            }
            else
            {
                UpdateMoney(-UpgradeToMax[TurretType]);
                return true;
            }
        }
        
        return false;

    }

    /// <summary>
    /// Level 0 removes the upgrade dot and level 1 creates it. Levels 2 to 5 only recolour an
    /// existing dot, so one must have been created at level 1 first.
    /// </summary>
    private void TurretHexUpgrade(int TurretLevelIn, GameObject TurretHexIn)
    {
        SpriteRenderer DotIndicator = null;
        
        SpriteRenderer[] TurretDotHolder = (TurretHexIn.GetComponentsInChildren<SpriteRenderer> ());
		for(int i = 0; i < TurretDotHolder.Length; i++)
		{
			if(TurretDotHolder[i].tag =="UpgradeGraphic")
			{
				DotIndicator = TurretDotHolder[i];
			}
		}
		
		

            if (TurretLevelIn == 0)
            {
                if (DotIndicator != null) {
                    Destroy(DotIndicator.gameObject); }
            }

            else if (TurretLevelIn == 1)
            {
                // The dot is parented to the hex, and its scale and offset are applied in local
                // space after parenting, so they are relative to the tile.
                GameObject DotTemp = (GameObject)Instantiate(HexagonUpgradeGraphic, TurretHexIn.transform.position, Quaternion.Euler(90, 90, 0) );
                DotTemp.transform.parent = TurretHexIn.transform;
                
				DotTemp.transform.localScale = new Vector3(1.58f,1.58f,1f);
				DotTemp.transform.localPosition = DotTemp.transform.localPosition + new Vector3(0.12f, 0.1f,0);
            }

            else if (TurretLevelIn == 2)
        {
			
                DotIndicator.color = Level2Turret;

            
        }
        
        else if (TurretLevelIn == 3)
        {
			
               DotIndicator.color = Level3Turret;
            
        }
        
        else if (TurretLevelIn == 4)
        {
			
               DotIndicator.color = Level4Turret;
            
        }

        else if (TurretLevelIn == 5)
        {
			
                DotIndicator.color = Level5Turret;
           
        }
        
    }

    
    /// <summary>
    /// TurretLevel is the level before the upgrade. It picks the duration multiplier, and the dot
    /// is then set to TurretLevel + 1.
    /// </summary>
    private IEnumerator Upgrade(GameObject Turret, int TurretLevel, GameObject TowerHex, int TurretType) 
    {
        Turret.GetComponent<Turret>().UpgradeInProgress = true;
        UpgradeButton.GetComponent<UpgradeManager>().UpgradeDisableCheck(Turret);
        Turret.GetComponentInChildren<TurretRange>().DisableRange();
        yield return new WaitForSeconds(UpgradeTimer[TurretType] * UpgradeTimerMultiplier[ TurretLevel-1] );
        
        // The turret may have been sold while the coroutine waited. Unity's null check on a
        // destroyed object skips the dot update in that case.
        if (Turret != null)
        {
            Turret.GetComponent<Turret>().UpgradeInProgress = false;
            TurretHexUpgrade(TurretLevel + 1, TowerHex);
            if (Turret == SelectedTurret) { Turret.GetComponentInChildren<TowerSelection>().EnableSelect(); }
            UpgradeButton.GetComponent<UpgradeManager>().UpgradeTimeCheck(Turret);
            RangeButton.GetComponent<RangeManager>().RangeCheck(Turret);
        }

        // The menu is refreshed only if the upgraded turret is still the selected one when the
        // wait ends.
        if(Turret == SelectedTurret) { CommandMenu.GetComponent<SuperManager>().SuperDisableCheck(Turret); UpgradeButton.GetComponent<UpgradeManager>().UpgradeCostDisplay(SelectedTurret); }

    }
    

    /// <summary>
    /// Each turret type is matched by a substring of the instance name, which must contain the
    /// prefab's name.
    /// </summary>
    public void TurretUpgrade()
    {
        GameObject TurretTemp = TurretHex.gameObject.transform.GetChild(0).gameObject;
		
       if (TurretTemp.name.Contains("RailGun"))
        {
			int TurretLevel = (TurretTemp.GetComponent<RailGun>().UpgradeLevel);
            if (UpgradeFundsCheck((TurretLevel + 1), 0))
            {
              TurretTemp.GetComponent<RailGun>().UpgradeTurret(UpgradeTimer[0]);
                StartCoroutine(PurchaseMenu.GetComponent<CountDownUpgrade>().CountdownTimer(0,UpgradeTimer[0] , TurretLevel + 1));
                StartCoroutine(Upgrade(TurretTemp, (TurretLevel), TurretHex , 0));
				
				
			}
        }
		
		if (TurretTemp.name.Contains("PlasmaLaser"))
		{
			int TurretLevel = (TurretTemp.GetComponent<PlasmaLaserScript>().UpgradeLevel);
            if (UpgradeFundsCheck((TurretLevel + 1), 1))
            {
              TurretTemp.GetComponent<PlasmaLaserScript>().UpgradeTurret(UpgradeTimer[1]);
                StartCoroutine(PurchaseMenu.GetComponent<CountDownUpgrade>().CountdownTimer(1,UpgradeTimer[1] , TurretLevel + 1));
                StartCoroutine(Upgrade(TurretTemp, (TurretLevel), TurretHex , 1));
            }
		}
		
		if (TurretTemp.name.Contains("AntiMatterGenerator"))
		{
			int TurretLevel = (TurretTemp.GetComponent<AntiMatterTurretScript>().UpgradeLevel);
            if (UpgradeFundsCheck((TurretLevel + 1), 2))
            {
              TurretTemp.GetComponent<AntiMatterTurretScript>().UpgradeTurret(UpgradeTimer[2]);
                StartCoroutine(PurchaseMenu.GetComponent<CountDownUpgrade>().CountdownTimer(2,UpgradeTimer[2] , TurretLevel + 1));
                StartCoroutine(Upgrade(TurretTemp, (TurretLevel), TurretHex , 2));
            }
		}
		
		if (TurretTemp.name.Contains("AbsoluteKelvin"))
		{
			int TurretLevel = (TurretTemp.GetComponent<AbsoluteKelvinScript>().UpgradeLevel);
            if (UpgradeFundsCheck((TurretLevel + 1), 3))
            {
              TurretTemp.GetComponent<AbsoluteKelvinScript>().UpgradeTurret(UpgradeTimer[3]);
                StartCoroutine(PurchaseMenu.GetComponent<CountDownUpgrade>().CountdownTimer(3,UpgradeTimer[3] , TurretLevel + 1));
                StartCoroutine(Upgrade(TurretTemp, (TurretLevel), TurretHex , 3));
            }
		}

        if (TurretTemp.name.Contains("ElectromagneticGenerator"))
        {
			int TurretLevel = (TurretTemp.GetComponent<ElectroScript>().UpgradeLevel);
            if (UpgradeFundsCheck((TurretLevel + 1), 4))
            {
              TurretTemp.GetComponent<ElectroScript>().UpgradeTurret(UpgradeTimer[4]);
                StartCoroutine(PurchaseMenu.GetComponent<CountDownUpgrade>().CountdownTimer(4,UpgradeTimer[4] , TurretLevel + 1));
                StartCoroutine(Upgrade(TurretTemp, (TurretLevel), TurretHex , 4));
            }
		}

        if (TurretTemp.name.Contains("QuantumComputer"))
        {
			int TurretLevel = (TurretTemp.GetComponent<QuantumComputerScript>().UpgradeLevel);
            if (UpgradeFundsCheck((TurretLevel + 1), 5))
            {
			TurretTemp.GetComponent<QuantumComputerScript>().UpgradeTurret(UpgradeTimer[5]);
			// Quantum enhancement is removed while the upgrade runs. QuantumCheck only enhances
			// computers whose upgrade isn't in progress.
			TurretTemp.GetComponent<QuantumComputerScript>().QuantumEnhanceRemoval();
                StartCoroutine(PurchaseMenu.GetComponent<CountDownUpgrade>().CountdownTimer(5,UpgradeTimer[5] , TurretLevel + 1));
                StartCoroutine(Upgrade(TurretTemp, (TurretLevel), TurretHex, 5));
            }
		}
    }

    public void TurretRemoval()
    {
        
        GameObject[] objects;
        // Enemies are gathered before the tile is freed so that each one can re-path once the
        // turret is gone.
        objects = GameObject.FindGameObjectsWithTag("Atom");
        TurretHex.tag = "Placement_Open";
        TurretHexUpgrade(0, TurretHex);
        // SellCalculation reads the turret child, so it has to run before the Destroy below.
        // MenuCancel clears SelectedTurret, so it runs after SellCalculation but before the child is
        // destroyed.
        SellCalculation();
        MenuCancel();
        Destroy(TurretHex.gameObject.transform.GetChild (0).gameObject);
        
        for (int i = 0; i < objects.Length; i++)
        {
            
            objects[i].GetComponent<PathFinder>().SetPath();
        }
    }

    public void SellCalculation()
    {
        GameObject TurretTemp = TurretHex.gameObject.transform.GetChild(0).gameObject;
		
		if (TurretTemp.name.Contains("RailGun"))
        {
            // The refund is the base cost times the level, halved with integer division before
            // rounding. Cost 75 at level 3 gives 225 / 2 = 112.
            UpdateMoney(Mathf.RoundToInt(TurretCost[0] * TurretTemp.GetComponent<Turret>().UpgradeLevel / 2));
        }
		
		if(TurretTemp.name.Contains("PlasmaLaser"))
		{
			UpdateMoney(Mathf.RoundToInt(TurretCost[1] * TurretTemp.GetComponent<Turret>().UpgradeLevel / 2));
			LaserList.Remove(TurretTemp);
		}
		
		if(TurretTemp.name.Contains("AntiMatterGenerator"))
		{
			UpdateMoney(Mathf.RoundToInt(TurretCost[2] * TurretTemp.GetComponent<Turret>().UpgradeLevel / 2));
		}
		
		if(TurretTemp.name.Contains("AbsoluteKelvin"))
		{
			UpdateMoney(Mathf.RoundToInt(TurretCost[3] * TurretTemp.GetComponent<Turret>().UpgradeLevel / 2));
			// The Kelvin turret has its speed effect undone before it is destroyed.
			TurretTemp.GetComponent<AbsoluteKelvinScript>().SellSpeedRestore();
		}
		
		if(TurretTemp.name.Contains("ElectromagneticGenerator"))
		{
			UpdateMoney(Mathf.RoundToInt(TurretCost[4] * TurretTemp.GetComponent<Turret>().UpgradeLevel / 2));
		}
		
		 if (TurretTemp.name.Contains("QuantumComputer"))
        {
			UpdateMoney(Mathf.RoundToInt(TurretCost[5] * TurretTemp.GetComponent<Turret>().UpgradeLevel / 2));
			TurretTemp.GetComponent<QuantumComputerScript>().QuantumEnhanceRemoval();
			// Sold turrets are removed from the tracking lists so that supers and enhancements
			// never reach a destroyed object.
			QuantumComputerList.Remove(TurretTemp);
		}
		
    }


    /// <summary>
    /// Re-applies enhancement from every quantum computer after another turret is placed, skipping
    /// those with an upgrade in progress. The second call runs for computers whose super is active.
    /// </summary>
    private void QuantumCheck()
    {
        if (QuantumComputerList.Count > 0)
        {
             foreach (GameObject Temp in QuantumComputerList)
            {

                if (!Temp.GetComponent<QuantumComputerScript>().UpgradeInProgress) { Temp.GetComponent<QuantumComputerScript>().QuantumEnhance(); }
                if (Temp.GetComponent<QuantumComputerScript>().SuperStatus ()) { Temp.GetComponent<QuantumComputerScript>().QuantumEnhance(); }
            }
            
		}
        else
        {
            return;
        }
    }

		#endregion
		
    //This way it still requires the player to direct input it, which will be essential for a way to remove the turrets without pause addition.
    public void TurretPlacement()
    {
        Ray PlacementRay;
        if (TouchAbove == true)
        {
            // The placement ray always comes from the mouse position, offset by the same 50 pixels
            // as the preview when TouchAbove is set.
            PlacementRay = Camera.main.ScreenPointToRay(Input.mousePosition + new Vector3(0f, 50f, 0f));
        }
        else
        {
            PlacementRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        }

        TurretHover = false;
        // The preview is removed before the real turret is created, so the raycast below can't hit
        // the preview.
        Destroy(HoveringTurret);
        // A new turret changes the paths, so the tile the preview last found clear is checked again.
        HexClear = null;

        if (LastPurchasedTurret) { LastPurchasedTurret.GetComponentInChildren<TowerSelection>().DisableSelect(); }
		
		//Check to see if their is an object being hovered over and that the position of the mouse is over it, and no turret is being used
        RaycastHit hit;
        // Short-circuit order matters here: FundsCheck deducts money, so it runs only after the
        // ray and action checks pass.
        if (LastHitObject.collider.Raycast(PlacementRay, out hit, 350.0F) &&  TurretAction == true && FundsCheck())
        {
			

			

            GameObject[] objects;
			
            // Enemies are gathered before the turret is added so that each one's path can be
            // checked against the newly blocked tile.
            objects = GameObject.FindGameObjectsWithTag("Atom");
			
		//Place the object into the game
		//Each turret will be manually placed in depending upon the class constructed for it, these will all have their own instantiation process
			
			
        if (TurretSelection == "RailGun")
        {

            Turret = (GameObject)Instantiate(RailGun, LastHitObject.renderer.bounds.center, Quaternion.identity);
            Turret.transform.parent = LastHitObject.transform;
            TurretAction = false;

            LastHitObject.tag = "Placement_Taken";
			Turret.GetComponent<RailGun>().Selected();
			QuantumCheck();
        }
		
		else if(TurretSelection == "KelvinGun")
		{
			Turret = (GameObject)Instantiate(KelvinGun, LastHitObject.renderer.bounds.center, Quaternion.identity);
            Turret.transform.parent = LastHitObject.transform;
            TurretAction = false;
            LastHitObject.tag = "Placement_Taken";
			Turret.GetComponent<AbsoluteKelvinScript>().Selected();
			QuantumCheck();
		}
		
		else if(TurretSelection == "PlasmaLaser")
		{
			Turret = (GameObject)Instantiate(PlasmaLaser, LastHitObject.renderer.bounds.center, Quaternion.identity);
            Turret.transform.parent = LastHitObject.transform;
            TurretAction = false;
            LastHitObject.tag = "Placement_Taken";
			Turret.GetComponent<PlasmaLaserScript>().Selected();
			QuantumCheck();
			LaserList.Add(Turret);
		}
		
		else if(TurretSelection == "AntiMatter")
		{
			Turret = (GameObject)Instantiate(AntiMatterGenerator, LastHitObject.renderer.bounds.center, Quaternion.identity);
            Turret.transform.parent = LastHitObject.transform;
            TurretAction = false;
            LastHitObject.tag = "Placement_Taken";
			Turret.GetComponent<AntiMatterTurretScript>().Selected();
			QuantumCheck();
		}
		
		else if(TurretSelection == "Electromagnetic")
		{
			Turret = (GameObject)Instantiate(ElectromagneticWeapon, LastHitObject.renderer.bounds.center, Quaternion.identity);
            Turret.transform.parent = LastHitObject.transform;
            TurretAction = false;
            LastHitObject.tag = "Placement_Taken";
			Turret.GetComponent<ElectroScript>().Selected();
			QuantumCheck();
		}
		
		else if(TurretSelection == "QuantumComputer")
		{
			Turret = (GameObject)Instantiate(QuantumComputer, LastHitObject.renderer.bounds.center, Quaternion.identity);
			Turret.transform.parent = LastHitObject.transform;
			TurretAction = false;
			LastHitObject.tag = "Placement_Taken";
			Turret.GetComponent<QuantumComputerScript>().Selected();
			// A quantum computer joins the tracking list instead of calling QuantumCheck on
			// placement.
			QuantumComputerList.Add(Turret);
		}

		
		
			LastPurchasedTurret = Turret;
			// A new turret always starts at level 1, which creates its upgrade dot.
			TurretHexUpgrade(1, LastHitObject);
			
            //Recalculate the path based upon the new turret construction, only for the Atom objects that are already there
            for (int i = 0; i < objects.Length; i++)
            {
				// Each enemy's PathFinder refers to a grid whose tile has to be marked taken, so
				// that a new path search avoids the turret.
				objects[i].GetComponent<PathFinder>().Grid.GetComponent<GridController>().Grid[LastHitObject.gameObject.GetComponent<HexagonComponent>().Column, LastHitObject.gameObject.GetComponent<HexagonComponent>().Row].gameObject.GetComponent<HexagonComponent>().tag = "Placement_Taken";
				
				
				List<Path> PathTemp = objects[i].GetComponent<PathFinder>().PathFinal;
                // An enemy re-paths only if the new tile is on its current path. Enemies whose
                // path is unaffected keep going unchanged.
                for(int j = 0; j < PathTemp.Count-1; j++ )
                {
                    if(PathTemp[j].CurrentCol == LastHitObject.gameObject.GetComponent<HexagonComponent>().Column && PathTemp[j].CurrentRow == LastHitObject.gameObject.GetComponent<HexagonComponent>().Row  ) 
                    {
                       objects[i].GetComponent<PathFinder>().SetPath();
                    }
                }
            }
        }
    }





    //Load prior statuses as the level ends
	public bool GameState()
    {
		return GameFail.LevelFail;
    }

    public bool RailgunAchievementStatus()
    {
        return RailgunAchievement;
    }

    public bool LaserAchievementStatus()
    {
        return LaserAchievement;
    }

    public bool AntiMatterAchievementStatus()
    {
        return AntiMatterAchievement;
    }

    public bool ElectroAchievementStatus()
    {
        return ElectroAchievement;
    }

    public bool KelvinAchievementStatus()
    {
        return KelvinAchievement;
    }

    public bool QuantumAchievementStatus()
    {
        return QuantumAchievement;
    }

    public void SetAchievements()
    {
        // Pulls the fifteen achievement flags from the score controller in its fixed order. The
        // stage and difficulty checks come first, then the first use of each turret type, then all
        // supers.
        FirstCompleteStage = AchievementTracker.CheckCompleteStage();
		FirstCompleteStagePerfect = AchievementTracker.CheckCompleteStagePerfect();
		FirstCompleteEasy = AchievementTracker.CheckEasyComplete();
		FirstCompleteEasyPerfect = AchievementTracker.CheckEasyCompletePerfect();
		FirstCompleteMedium = AchievementTracker.CheckMediumComplete();
		FirstCompleteMediumPerfect = AchievementTracker.CheckMediumCompletePerfect();
		FirstCompleteHard = AchievementTracker.CheckHardComplete();
		FirstCompleteHardPerfect = AchievementTracker.CheckHardCompletePerfect();
		FirstAchievementRailgun = AchievementTracker.CheckFirstRailgun();
		FirstAchievementLaser = AchievementTracker.CheckFirstLaser();
		FirstAchievementAntiMatter = AchievementTracker.CheckFirstAntiMatter();
		FirstAchievementElectro = AchievementTracker.CheckFirstElectro();
		FirstAchievementKelvin = AchievementTracker.CheckFirstKelvin();
		FirstAchievementQuantum = AchievementTracker.CheckFirstQuantum();
		FirstAchievementAllSuper = AchievementTracker.CheckFirstAllSuper();
    }
}
