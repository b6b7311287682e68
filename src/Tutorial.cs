/*
 * Shows in-game tutorials when this object's trigger collider touches a TutorialTrigger, and
 * closes them on a gesture, on a one-shot timer, or both. OnTriggerEnter picks the matching
 * TutorialDefinition. StartTutorial then runs that class's start hook, subscribes one handler
 * delegate to the trigger's touch events, starts an optional timer, shows the sign and arrow
 * graphics and may pause the game. EndTutorial runs the per-class completion check; when it
 * passes, it runs the end hook, undoes those steps and raises OnTutorialComplete. Timer callbacks
 * queue EndTutorial calls in threadFuncList for Update to run, and the run-once flags are loaded
 * in Awake and saved by Serialize.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Threading;

public class Tutorial : MonoBehaviour 
{
	/// <summary>
	/// One definition per tutorial class except Undefined. OnTriggerEnter takes the first entry
	/// whose class matches, and Awake and Serialize match saved entries to these by class name.
	/// </summary>
	public List<TutorialDefinition> TutorialDefinitions = new List<TutorialDefinition> 
	{
		new TutorialDefinition(TutorialClass.Jump),
		new TutorialDefinition(TutorialClass.Duck),
		new TutorialDefinition(TutorialClass.AxeChallgende),
		new TutorialDefinition(TutorialClass.RopeChallenge),
		new TutorialDefinition(TutorialClass.SlingChallenge),
		new TutorialDefinition(TutorialClass.FoxPowerup),
		new TutorialDefinition(TutorialClass.EaglePowerup),
		new TutorialDefinition(TutorialClass.TurtlePowerup),
		new TutorialDefinition(TutorialClass.CampSite),
		new TutorialDefinition(TutorialClass.Collectable),
		new TutorialDefinition(TutorialClass.Pet),
		new TutorialDefinition(TutorialClass.Death)
	};

	private GameObject soundGameObject;
	private AudioSource audioSource;
	/// <summary>
	/// Soundtrack volume while a pausing tutorial is shown; EndTutorial sets it back to 0.9. The
	/// default of 0 mutes the soundtrack.
	/// </summary>
	public float TutorialSoundLevel = 0.0f;

	/// <summary>
	/// Offset from the lead scout that Update places this object at every frame, so the trigger
	/// collider runs 3 units ahead of the scout on x.
	/// </summary>
	public Vector3 tutorialColliderPos = new Vector3(3.0f, 0.0f, 0.0f);
	private Scout leadingScout;
	public GameObject panel;
	public GameObject shopScreen;

	private UITexture arrowGraphic;
	private UITexture signGraphic;

	public delegate void TutorialEventHandler(object sender, TutorialDefinition def, TutorialTrigger trigger);

	public event TutorialEventHandler OnTutorialComplete;

	public static Tutorial Instance
	{
		get;
		protected set;
	}

	/// <summary>
	/// One timer per shown timed tutorial, keyed by the same handler delegate that is subscribed to
	/// its touch events, so EndTutorial can find and dispose the right one.
	/// </summary>
	private Dictionary<TouchManager.SwipeEventHandler, Timer> timers = new Dictionary<TouchManager.SwipeEventHandler, Timer>();

	/// <summary>
	/// Written by timer threads and read by Update, hence volatile. It is true while queued end
	/// calls may be waiting in threadFuncList.
	/// </summary>
	private volatile bool endTutorialByThread = false;
	/// <summary>
	/// Queued end calls from timer threads; the list is also the lock object. Each call returns
	/// true once its tutorial has actually closed.
	/// </summary>
	public List<Func<bool>> threadFuncList = new List<Func<bool>>();

	public enum TutorialClass
	{
		Undefined = 0,
		Jump,
		Duck,
		AxeChallgende,
		RopeChallenge,
		SlingChallenge,
		FoxPowerup,
		EaglePowerup,
		TurtlePowerup,
		CampSite,
		Collectable,
		Pet,
		Death
	}

	public enum Action
	{
		SwipeUp,
		SwipeDown,
		SwipeLeft,
		SwipeRight,
		Tap
	}

	/// <summary>
	/// Maps a tutorial class name, as ToString gives it, to that class's HasRunOnce flag; this is
	/// the form PersistentData stores.
	/// </summary>
	private Dictionary<string, bool> hasRunOnceContainer = new Dictionary<string, bool>();

	//----------------------------------------
	//Basic functions
	//----------------------------------------

	//Awake
	void Awake()
	{
		// Only the first instance becomes Instance; any later one still runs, but Instance keeps
		// pointing at the first.
		if (Instance == null)
		{
			Instance = this;
		}

		if (PersistentData.SavedDataExists(this))
		{
			hasRunOnceContainer = PersistentData.Deserialize<Dictionary<string, bool>>(this);

			foreach (var hasRunOnceElement in hasRunOnceContainer)
			{
				foreach (var elem in TutorialDefinitions)
				{
					// Saved keys with no matching definition are ignored, and definitions missing
					// from the save keep their default flag.
					if (hasRunOnceElement.Key == elem.tutorialClass.ToString())
					{
						elem.HasRunOnce = hasRunOnceElement.Value;
					}
				}
			}
		}
	}

	// Use this for initialization
	void Start () 
	{
		soundGameObject = AudioManager.Instance.transform.FindChild ("TutorialAudioPlayer").gameObject;
		audioSource = AudioManager.Instance.transform.FindChild ("Soundtrack").audio;

		// The panel is switched on only for the search, because GetComponentsInChildren skips
		// inactive objects by default. It is hidden again until a tutorial starts.
		NGUITools.SetActive(panel, true);
		
		var panelImages = panel.GetComponentsInChildren<UITexture>();

		foreach (UITexture panelImage in panelImages)
		{
			if(panelImage.name == "ArrowGraphic")
			{
				arrowGraphic = panelImage;
			}
			else if(panelImage.name == "SignGraphic")
			{
				signGraphic = panelImage;
			}
		}

		NGUITools.SetActive(panel, false);

		// Run-once flags are saved on death, badge earned, leaving camp, tutorial completion and
		// purchase, so a finished tutorial is stored soon after it ends.
		GameManager.Instance.troop.OnDie += delegate() {
			Serialize();
		};

		BadgeManager.Instance.OnBadgeEarned += delegate() {
			Serialize();
		};

		GuiManager.Instance.CampMenu.OnExitCamp += delegate() { 
			Serialize();
		};
        
		Instance.OnTutorialComplete += delegate(object sender, TutorialDefinition def, TutorialTrigger trigger) {
			Serialize();
		};

		Shop.Instance.OnPurches += delegate(object args) {
			Serialize();
		};
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Moves this object with the lead scout every frame, so the trigger collider is always
		// placed relative to whichever scout currently leads.
		leadingScout = GameManager.Instance.troop.GetScoutByOrder(0);
		transform.position = leadingScout.transform.position + tutorialColliderPos;

		// The timer callback runs on a thread-pool thread, where Unity objects must not be
		// touched. It only queues work here, under a lock on the list, and Update runs that work
		// on the main thread.
		if(endTutorialByThread)
		{
			lock (threadFuncList)
			{
				for (int i = 0; i < threadFuncList.Count; ++i)
				{
					// A queued call that returns false stays in the list and is retried next
					// frame. For example, a timed axe tutorial whose lead scout holds no item
					// tagged Axe stays open until it does. RemoveAt(i--) steps back so the item
					// shifted into slot i is not skipped.
					if (threadFuncList[i] != null && threadFuncList[i].Invoke())
					{
						threadFuncList.RemoveAt(i--);
					}
				}

				// The flag is cleared only when nothing is left, so pending retries keep Update
				// polling.
				if (threadFuncList.Count == 0)
				{
					endTutorialByThread = false;
				}
			}
		}
	}

	void OnTriggerEnter(Collider c) 
	{ 
		var tutorialTrigger = c.GetComponent<TutorialTrigger>();
		
		if (tutorialTrigger == null) return;
		
		// Death has a definition but no start, end or completion hook, so only the shared steps of
		// StartTutorial and EndTutorial apply to it.
		foreach (var elem in TutorialDefinitions)
		{
			if (elem.tutorialClass == tutorialTrigger.TutorialClass)
			{
				StartTutorial(elem, tutorialTrigger);
				break;
			}
		}
	}

	void StartTutorial(TutorialDefinition def, TutorialTrigger trigger)
	{
		// A tutorial shows only at its definition's rank and, if it is run-once, only until
		// HasRunOnce is set.
		if (def.ActiveAtRank != RankManager.Instance.currentRank) return;
		if (def.OnlyRunOnce && def.HasRunOnce) return;

		if(trigger.TutorialClass == TutorialClass.Jump)
		{
			JumpTutorialOnStart();
		}
        else if (trigger.TutorialClass == TutorialClass.Duck)
        {
            DuckTutorialOnStart();
        }
		else if(trigger.TutorialClass == TutorialClass.AxeChallgende)
		{
			AxeChallengeTutorialOnStart();
		}
		else if(trigger.TutorialClass == TutorialClass.RopeChallenge)
		{
			RopeChallengeTutorialOnStart();
		}
		else if(trigger.TutorialClass == TutorialClass.SlingChallenge)
		{
			SlingChallengeTutorialOnStart();
		}
		else if(trigger.TutorialClass == TutorialClass.FoxPowerup)
		{
			FoxPowerupTutorialOnStart();
		}
		else if(trigger.TutorialClass == TutorialClass.EaglePowerup)
		{
			EaglePowerupTutorialOnStart();
		}
		else if(trigger.TutorialClass == TutorialClass.TurtlePowerup)
		{
			TurtlePowerupTutorialOnStart();
		}
		else if(trigger.TutorialClass == TutorialClass.CampSite)
		{
			CampSiteTutorialOnStart();
		}
		else if(trigger.TutorialClass == TutorialClass.Collectable)
		{
			CollectableTutorialOnStart();
		}
		else if(trigger.TutorialClass == TutorialClass.Pet)
		{
			PetTutorialOnStart();
		}

		// One delegate instance is made per start. It is added to each chosen touch event, used as
		// the timer key, and removed from the same events by EndTutorial. The gesture path passes
		// the event's self argument as the handler to remove; the timer path passes the captured
		// handler.
		TouchManager.SwipeEventHandler handler = delegate(System.Object sender, TouchManager.SwipeEventHandler self, System.Object arg) {
			EndTutorial(def, trigger, self, arg);
		};

		if (trigger.RequiresAction)
		{
			// With several Actions, any one of them triggers an EndTutorial attempt.
			foreach (Action action in trigger.Actions)
			{
				if(action == Action.SwipeUp)
				{
					TouchManager.Instance.OnSwipeUp += handler;
				}
				else if(action == Action.SwipeDown)
				{
					TouchManager.Instance.OnSwipeDown += handler;
				}
				else if(action == Action.SwipeLeft)
				{
					TouchManager.Instance.OnSwipeLeft += handler;
				}
				else if(action == Action.SwipeRight)
				{
					TouchManager.Instance.OnSwipeRight += handler;
				}
				else if(action == Action.Tap)
				{
					TouchManager.Instance.OnTap += handler;
				}
			}
		}
		
		if (trigger.HasDisplayTimer)
		{
			// One-shot timer, since the period is Timeout.Infinite. DisplayTime is in seconds and
			// converted to milliseconds with +0.5 for rounding, so 2.0 s gives 2000 ms.
			// Each tutorial keeps its own timer, under its handler, so tutorials that overlap do not
			// stop each other's timers.
			timers[handler] = new Timer(new TimerCallback((obj) => {
				lock (threadFuncList)
				{
					endTutorialByThread = true;
					threadFuncList.Add(delegate()
					{
						return EndTutorial(def, trigger, handler);
					});
				}
			}), null, Convert.ToInt32((trigger.DisplayTime * 1000) + 0.5f), Timeout.Infinite);	
		}
		
		if (trigger.HasSignGraphic)
		{
			signGraphic.mainTexture = def.SignGraphic;
			signGraphic.transform.localPosition = def.SignGraphicPosition;
			signGraphic.transform.localRotation = def.SignGraphicRotation;
			signGraphic.width = def.SignGraphicWidth;
			signGraphic.height = def.SignGraphicHeight;
			signGraphic.enabled = true;
		}

		if (trigger.HasArrowGraphic)
		{
			arrowGraphic.mainTexture = def.ArrowGraphic;
			arrowGraphic.transform.localPosition = def.ArrowGraphicPosition;
			arrowGraphic.transform.localRotation = def.ArrowGraphicRotation;
			arrowGraphic.width = def.ArrowGraphicWidth;
			arrowGraphic.height = def.ArrowGraphicHeight;
			arrowGraphic.enabled = true;
		}
		
		// Pausing stops the game speed, plays the tutorial sound and sets the soundtrack to
		// TutorialSoundLevel. EndTutorial restores the speed only when the same trigger asked for
		// a pause.
		if (trigger.PauseGame)
		{
			GameManager.Instance.StopSpeed();
			AudioManager.Instance.PlaySingleSound(this.gameObject, soundGameObject, 1.0f);
			audioSource.volume = TutorialSoundLevel;
		}
		
		NGUITools.SetActive(panel, true);
	}
	
	/// <summary>
	/// Returns whether the tutorial closed. If the per-class check fails, nothing is undone: the
	/// panel stays shown, the handler stays subscribed so the next matching gesture retries, and a
	/// queued timer call stays for Update to retry. arg is null on the timer path.
	/// </summary>
	bool EndTutorial(TutorialDefinition def, TutorialTrigger trigger, TouchManager.SwipeEventHandler handler, System.Object arg = null)
	{
		bool tutorialCompleted = false;

		if(trigger.TutorialClass == TutorialClass.Jump)
		{
			tutorialCompleted = JumpTutorialCompleted(arg);
		}
        else if (trigger.TutorialClass == TutorialClass.Duck)
        {
            tutorialCompleted = DuckTutorialCompleted(arg);
        }
		else if(trigger.TutorialClass == TutorialClass.AxeChallgende)
		{
			tutorialCompleted = AxeChallengeTutorialCompleted(arg);
		}
		else if(trigger.TutorialClass == TutorialClass.RopeChallenge)
		{
			tutorialCompleted = RopeChallengeTutorialCompleted(arg);
		}
		else if(trigger.TutorialClass == TutorialClass.SlingChallenge)
		{
			tutorialCompleted = SlingChallengeTutorialCompleted(arg);
		}
		else if(trigger.TutorialClass == TutorialClass.FoxPowerup)
		{
			tutorialCompleted = FoxPowerupTutorialCompleted(arg);
		}
		else if(trigger.TutorialClass == TutorialClass.EaglePowerup)
		{
			tutorialCompleted = EaglePowerupTutorialCompleted(arg);
		}
		else if(trigger.TutorialClass == TutorialClass.TurtlePowerup)
		{
			tutorialCompleted = TurtlePowerupTutorialCompleted(arg);
		}
		else if(trigger.TutorialClass == TutorialClass.CampSite)
		{
			tutorialCompleted = CampSiteTutorialCompleted(arg);
		}
		else if(trigger.TutorialClass == TutorialClass.Collectable)
		{
			tutorialCompleted = CollectableTutorialCompleted(arg);
		}
		else if(trigger.TutorialClass == TutorialClass.Pet)
		{
			tutorialCompleted = PetTutorialCompleted(arg);
		}

		if(tutorialCompleted)
		{
			if(trigger.TutorialClass == TutorialClass.Jump)
			{
				JumpTutorialOnEnd(arg);
			}
            else if (trigger.TutorialClass == TutorialClass.Duck)
            {
                DuckTutorialOnEnd(arg);
            }
			else if(trigger.TutorialClass == TutorialClass.AxeChallgende)
			{
				AxeChallengeTutorialOnEnd(arg);
			}
			else if(trigger.TutorialClass == TutorialClass.RopeChallenge)
			{
				RopeChallengeTutorialOnEnd(arg);
			}
			else if(trigger.TutorialClass == TutorialClass.SlingChallenge)
			{
				SlingChallengeTutorialOnEnd(arg);
			}
			else if(trigger.TutorialClass == TutorialClass.FoxPowerup)
			{
				FoxPowerupTutorialOnEnd(arg);
			}
			else if(trigger.TutorialClass == TutorialClass.EaglePowerup)
			{
				EaglePowerupTutorialOnEnd(arg);
			}
			else if(trigger.TutorialClass == TutorialClass.TurtlePowerup)
			{
				TurtlePowerupTutorialOnEnd(arg);
			}
			else if(trigger.TutorialClass == TutorialClass.CampSite)
			{
				CampSiteTutorialOnEnd(arg);
			}
			else if(trigger.TutorialClass == TutorialClass.Collectable)
			{
				CollectableTutorialOnEnd(arg);
			}
			else if(trigger.TutorialClass == TutorialClass.Pet)
			{
				PetTutorialOnEnd(arg);
			}

			audioSource.volume = 0.9f; //hope TutorialSoundLevel des not exceede this value

			if (trigger.RequiresAction)
			{
				foreach (Action action in trigger.Actions)
				{
					if(action == Action.SwipeUp)
					{
						TouchManager.Instance.OnSwipeUp -= handler;
					}
					else if(action == Action.SwipeDown)
					{
						TouchManager.Instance.OnSwipeDown -= handler;
					}
					else if(action == Action.SwipeLeft)
					{
						TouchManager.Instance.OnSwipeLeft -= handler;
					}
					else if(action == Action.SwipeRight)
					{
						TouchManager.Instance.OnSwipeRight -= handler;
					}
					else if(action == Action.Tap)
					{
						TouchManager.Instance.OnTap -= handler;
					}
				}
			}
			
			Timer timer;
			if (trigger.HasDisplayTimer && timers.Remove(handler, out timer))
			{
				// Stops and releases this tutorial's timer so it does not fire and queue another end
				// after the tutorial has already closed.
				timer.Dispose();
			}
			
			// Set before OnTutorialComplete fires, and the subscriber added in Start calls
			// Serialize, so the save already includes this tutorial.
			if (def.OnlyRunOnce)
			{
				def.HasRunOnce = true;
			}
			
			// Both graphics are hidden even if the trigger showed only one.
			signGraphic.enabled = false;
			arrowGraphic.enabled = false;
			NGUITools.SetActive(panel, false);
			
			if (trigger.PauseGame)
			{
				GameManager.Instance.ResetSpeed();
			}
			
			if (OnTutorialComplete != null)
			{
				OnTutorialComplete(this, def, trigger);
			}

			return true;
		}

		return false;
	}

	void Serialize()
	{
		// The container is cleared and rebuilt from the definitions, since Add throws on a key
		// that is already present. Only run-once definitions are stored.
		hasRunOnceContainer.Clear();

		foreach (var elem in TutorialDefinitions)
		{
			if (elem.OnlyRunOnce)
			{
				hasRunOnceContainer.Add(elem.tutorialClass.ToString(), elem.HasRunOnce);
			}
		}

		PersistentData.Serialize(hasRunOnceContainer, this);
	}

	//----------------------------------------
	//Functions called from Tutorial.cs when 
	//a tutorial starts
	//----------------------------------------
	void JumpTutorialOnStart()
	{
		// The jump and duck hooks call JumpActive(true) and DuckActive(true); their end hooks are
		// empty, so nothing here resets those calls.
		TouchManager.Instance.JumpActive(true);
	}

    void DuckTutorialOnStart()
    {
        TouchManager.Instance.DuckActive(true);
    }

	void AxeChallengeTutorialOnStart()
	{

	}

	void RopeChallengeTutorialOnStart()
	{

	}

	void SlingChallengeTutorialOnStart()
	{
		// The switch is disabled only when the lead scout's first child is tagged Sling; the sling
		// end hook repeats the same test before enabling it again.
		if (GameManager.Instance.troop.GetScoutByOrder (0).transform.GetChild (0).tag != "Sling") return;
		TouchManager.Instance.SwitchActive(false);
	}

	void FoxPowerupTutorialOnStart()
	{
		
	}

	void EaglePowerupTutorialOnStart()
	{
		
	}

	void TurtlePowerupTutorialOnStart()
	{
		
	}

	void CampSiteTutorialOnStart()
	{

	}

	void CollectableTutorialOnStart()
	{

	}

	void PetTutorialOnStart()
	{

	}

	//----------------------------------------
	//Functions called from Tutorial.cs when 
	//a tutorial is completed
	//----------------------------------------
	void JumpTutorialOnEnd(System.Object arg)
	{

	}

    void DuckTutorialOnEnd(System.Object arg)
    {

    }

	void AxeChallengeTutorialOnEnd(System.Object arg)
	{

	}
	
	void RopeChallengeTutorialOnEnd(System.Object arg)
	{
		// Enables the switch without the tag test that the sling end hook uses.
		TouchManager.Instance.SwitchActive(true);
	}

	void SlingChallengeTutorialOnEnd(System.Object arg)
	{
		if (GameManager.Instance.troop.GetScoutByOrder (0).transform.GetChild (0).tag != "Sling") return;
		TouchManager.Instance.SwitchActive(true);
	}
	
	void FoxPowerupTutorialOnEnd(System.Object arg)
	{
		
	}
	
	void EaglePowerupTutorialOnEnd(System.Object arg)
	{
		
	}
	
	void TurtlePowerupTutorialOnEnd(System.Object arg)
	{
		
	}
	
	void CampSiteTutorialOnEnd(System.Object arg)
	{
		
	}
	
	void CollectableTutorialOnEnd(System.Object arg)
	{
		
	}
	
	void PetTutorialOnEnd(System.Object arg)
	{
		try
		{
			// Unboxing a null arg, as on the timer path, throws NullReferenceException. The empty
			// catch absorbs it, so no pet is unlocked.
			RaycastHit hit = (RaycastHit)arg;
			
			if(arg != null && hit.collider != null)
			{
				var petUnlocker = hit.collider.GetComponentInParent<PetUnlocker>();
				
				if (petUnlocker != null)
				{
					// The pet's Id indexes PowerUps, and the unlocked pet also becomes the troop's
					// current power-up.
					GameManager.Instance.troop.currentPowerUp = PowerUpsManager.Instance.PowerUps[petUnlocker.PetToUnlock.Id];
					PowerUpsManager.Instance.UnlockPowerUp(petUnlocker.PetToUnlock.Id, false);
				}
			}
		}
		catch (NullReferenceException)
		{
			
		}
	}

	//----------------------------------------
	//Functions called from Tutorial.cs to check
	//if explicit tutorial is completed
	//----------------------------------------
	bool JumpTutorialCompleted(System.Object arg)
	{
		// Jump, duck, powerup and campsite tutorials complete on the first gesture or timer end.
		return true;
	}

    bool DuckTutorialCompleted(System.Object arg)
    {
        return true;
    }

	bool AxeChallengeTutorialCompleted(System.Object arg)
	{
		// The axe, rope and sling checks pass only when the lead scout's first child carries the
		// matching tag, so these tutorials stay open until that item is held.
		if (GameManager.Instance.troop.GetScoutByOrder (0).transform.GetChild (0).tag != "Axe") return false;
		return true;
	}
	
	bool RopeChallengeTutorialCompleted(System.Object arg)
	{
		if (GameManager.Instance.troop.GetScoutByOrder (0).transform.GetChild (0).tag != "Rope") return false;
		return true;
	}
	
	bool SlingChallengeTutorialCompleted(System.Object arg)
	{
		if (GameManager.Instance.troop.GetScoutByOrder (0).transform.GetChild (0).tag != "Sling") return false;
		return true;
	}
	
	bool FoxPowerupTutorialCompleted(System.Object arg)
	{
		return true;
	}
	
	bool EaglePowerupTutorialCompleted(System.Object arg)
	{
		return true;
	}
	
	bool TurtlePowerupTutorialCompleted(System.Object arg)
	{
		return true;
	}
	
	bool CampSiteTutorialCompleted(System.Object arg)
	{
		return true;
	}
	
	bool CollectableTutorialCompleted(System.Object arg)
	{	
		try
		{
			// A null arg from the timer throws NullReferenceException on unboxing, so the catch
			// makes a timed end always count as complete. A gesture's hit completes the tutorial
			// only if the hit collider has a BonusItem in its parents.
			RaycastHit hit = (RaycastHit)arg;
		
			return arg != null && 
				hit.collider != null && 
				hit.collider.GetComponentInParent<BonusItem>() != null;
		}
		catch (NullReferenceException)
		{
			return true;
		}
	}
	
	bool PetTutorialCompleted(System.Object arg)
	{
		try
		{
			// Same pattern as the collectable check, with PetUnlocker as the required parent
			// component. The timer path returns true through the catch.
			RaycastHit hit = (RaycastHit)arg;
			
			return arg != null && 
				hit.collider != null && 
				hit.collider.GetComponentInParent<PetUnlocker>() != null;
		}
		catch (NullReferenceException)
		{
			return true;
		}
	}
}
