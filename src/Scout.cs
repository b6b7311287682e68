/*
 * Each physics step casts a ray down from basePosition to find the ground. The troop member then
 * runs along the slope, hovers at a set height when flying, or falls under gravity. The cached
 * RaycastHit is shared by IsGrounded, CheckGroundClipping and the movement code, and it is
 * refreshed after each move. Jumps and ducks set animator triggers and apply their physical effect
 * later through Invoke or a coroutine. swipeCooldown, counted down in FixedUpdate, gates the jump
 * lift. Sounds pick a random clip from a list kept for each action.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using SmartLocalization;


abstract public class Scout : MonoBehaviour {
	/// <summary>
	/// 0 = main troop
	/// If the player has more than 3 troop members then add 1 to order for additions
	/// </summary>
	public int order = 0;
	public bool IsFlying { get; set; }
	public AudioSource FootstepSource;

	/// <sound>
	/// Sounds
	/// </sound>
	public bool			soundEnabled		= true;
	public float		PicthDefault		= 1.0f;
	public float		PitchMax			= 1.7f;
	public float		PitchMin			= 0.8f;
	public List<AudioClip> SwitchingSoundClips = new List<AudioClip>();
	public List<AudioClip> AbilitySoundClips = new List<AudioClip>();	
	public List<AudioClip> JumpSoundClips = new List<AudioClip>();	
	public List<AudioClip> LandSoundClips = new List<AudioClip>();	
	public List<AudioClip> DuckSoundClips = new List<AudioClip>();	
	public List<AudioClip> FailSoundClips = new List<AudioClip>();	
	public List<AudioClip> FootstepSoundClips = new List<AudioClip>();	
	public List<AudioClip> FallSoundClips = new List<AudioClip>();	
	public List<AudioClip> GrumpySoundClips = new List<AudioClip>();

	

	public GameObject lostLog;
	/// <summary>
	/// Ground/Collide List
	/// </summary>
	public float MaxDistToGround = 0.8f;
	/// <summary>
	/// Distances are measured from basePosition: up to MaxDistToGround counts as grounded, and
	/// under MinDistToGround counts as clipping into the ground.
	/// </summary>
	public float MinDistToGround = 0.75f;
	private Vector3 groundPos = Vector3.zero;
	/// <summary>
	/// Setting the direction of the character
	/// </summary>
	public Vector3 currentDirection = Vector3.zero;

	/// <summary>
	/// To set how long the character crouches
	/// </summary>
	public float duckLength = 1.5f;
	public Vector3 boxOrigSize = new Vector3(1f,1.8f,1f);
	public float boxOrigCenter = 0.85f;

	public bool jumping = false;
	float swipeCooldown = 0.0f;

	public Color scoutColor = Color.magenta;

	bool isStuck = false;
	bool isEnabled = true;

	protected Animator anim;
	public SkinnedMeshRenderer myMesh;

	public GameObject	basePosition; //since I scaled the parent, the collision check messed up, this should be a doppelganger reference of the parent but unscaled
	LayerMask layerMask = int.MinValue;
	RaycastHit hit;

	void Start () {
		anim = GetComponentInChildren<Animator>();
	}

	void FixedUpdate() {
		
		// A stuck scout gets zero base speed, but any speedBoost still applies.
		float speed = isStuck ? 0 : GameManager.Instance.GetSpeed();

		bool didHit = Physics.Raycast(basePosition.transform.position, -Vector3.up, out hit, 1000, layerMask);

		Debug.DrawLine(transform.position, hit.point, Color.red, 20f);
		if(didHit) {
			groundPos = hit.point;
		}
		else {
			// With no ground below, the scout is put back half a unit above the last ground point
			// and its vertical motion is cleared.
			transform.position = groundPos + new Vector3(0, 0.5f, 0);
			currentDirection.y = 0;
			Debug.DrawLine(transform.position, groundPos + new Vector3(0, 0.5f, 0), Color.magenta, 20f);
		}
		if(!didHit) { //its null, I gotta do error checking.
			Physics.Raycast(basePosition.transform.position, -Vector3.up, out hit, 1000, layerMask);
		}
		if(IsGrounded()) {
			jumping = false;
			Vector3 normal = hit.normal;

			// Rotating the surface normal by -90 degrees about z gives the forward tangent of the
			// slope: a flat normal (0,1,0) becomes (1,0,0), so the scout runs along +x.
			Quaternion rot = Quaternion.AngleAxis(-90, new Vector3(0,0,1));
			
			Vector3 dir =  rot * normal;
			dir.Normalize();
			
			currentDirection = (speed + speedBoost) * Time.deltaTime * dir;
		} else if(IsFlying) {
			Vector3 normal = hit.normal;
			
			Quaternion rot = Quaternion.AngleAxis(-90, new Vector3(0,0,1));
			
			Vector3 dir =  rot * normal;
			// Flying holds the scout 5 to 6 units above the ground, climbing below that band and
			// descending above it. On flat ground (1,1,0) normalised climbs at 45 degrees.
			if(transform.position.y < hit.point.y + 5) {
				dir.y = 1;
			} else if(transform.position.y > hit.point.y + 6) {
				dir.y = -1;
			} else {
				dir.y = 0;
			}
			dir.Normalize();
			
			currentDirection = (speed + speedBoost) * Time.deltaTime * dir;
		} else {
            // Gravity is added every physics step while airborne, so the downward speed grows
            // until the scout is grounded again.
            currentDirection += new Vector3(0, -GameManager.Instance.GetGravity(), 0);
		}
		
		Vector3 pos = transform.position + currentDirection;
		pos.z = 0;
		transform.position = pos;
		
		// The ray is cast again after the move, so the grounded and clipping checks below, and
		// later callers, use the new position.
		didHit = Physics.Raycast (basePosition.transform.position, -Vector3.up, out hit, 100f, layerMask);
		
		if(CheckGroundClipping()) {
			transform.position += .1f * Vector3.up; //too close/clipping
		}

		if(IsGrounded()) {
			
			if(anim == null) {
				anim = GetComponentInChildren<Animator>();
				
			}
			
			AnimatorStateInfo currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
			if(currentBaseState.nameHash == Animator.StringToHash("Base Layer.air")) {
				anim.SetTrigger("landingTrigger");
			}
		}

		if(swipeCooldown > 0) {
			swipeCooldown -= Time.deltaTime;
			if(swipeCooldown < 0) {
				swipeCooldown = 0;
			}
		}
	}

	void LateUpdate() {

	}

	/// <summary>
	/// Reads hit.distance from the latest raycast, so the answer changes only when FixedUpdate
	/// casts again.
	/// </summary>
	public bool IsGrounded() {
		if(hit.distance <= MaxDistToGround) {
			return true;
		} else {
			return false;
		}
	}
	
	public bool CheckGroundClipping() {
		if(hit.distance < MinDistToGround) {
			return true;
		} else {
			return false;
		}
	}
		
	float invokeJumpVar;

	/// <summary>
	/// Acts only while grounded. The jump trigger fires only from the run, duck, collision, land or
	/// useSkill states, but the lift is scheduled 0.1 seconds later in any state.
	/// </summary>
	public void Jump(float jumpSpeed) {

		if(IsGrounded()) {

			AnimatorStateInfo currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
			float transformTime = 0.1f;
			
			invokeJumpVar = jumpSpeed;
			
			if(currentBaseState.nameHash == Animator.StringToHash("Base Layer.run") ||
				currentBaseState.nameHash == Animator.StringToHash("Base Layer.duck") ||
			   currentBaseState.nameHash == Animator.StringToHash("Base Layer.collision") ||
			   currentBaseState.nameHash == Animator.StringToHash("Base Layer.land") ){

				anim.SetTrigger("jumpTrigger");
			}
			
			if(currentBaseState.nameHash == Animator.StringToHash("Base Layer.useSkill")) {
				anim.SetTrigger("jumpTrigger");
				transformTime = 0.1f;
			}
			Invoke("JumpTransform", transformTime);
		}
	}
	/// <summary>
	/// Skipped while swipeCooldown is running. The upward speed set here is then reduced by gravity
	/// each step while the scout is airborne.
	/// </summary>
	void JumpTransform(){
		if(swipeCooldown <= 0.0) {
			transform.position += Vector3.up * 0.5f;
			currentDirection.y = invokeJumpVar;
			jumping = true;
		}
	}
	

	/// <summary>
	/// Ducks only from the run or land states. The collider shrinks to a 0.7 cube centred 0.5 up
	/// for duckLength seconds, then returns to boxOrigSize and boxOrigCenter.
	/// </summary>
	public void Duck(float duckSpeed) {

		AnimatorStateInfo currentBaseState = anim.GetCurrentAnimatorStateInfo(0);

		if(currentBaseState.nameHash == Animator.StringToHash("Base Layer.run") || 
			currentBaseState.nameHash == Animator.StringToHash("Base Layer.land")) {
			anim.SetTrigger("duckTrigger");
			StartCoroutine("changeCollider");
		}
	}
	IEnumerator changeCollider() {

		BoxCollider boxCollider = transform.GetComponent<BoxCollider>();
		boxCollider.size = new Vector3(0.7f, 0.7f, 0.7f);
		boxCollider.center = new Vector3(0f, 0.5f, 0f);

		yield return new WaitForSeconds(duckLength);
		boxCollider.size = boxOrigSize;
		boxCollider.center = new Vector3(0, boxOrigCenter, 0);
	}

	public Animator getAnimation() {
		return anim;
	}


	/// <summary>
	/// FixedUpdate adds the boost to the base speed in the grounded and flying branches, and it is
	/// scaled by Time.deltaTime like the base speed.
	/// </summary>
	public void BoostSpeedForMoment(float speedBoost, float duration) {
		this.speedBoost = speedBoost;
		CancelInvoke("stopBoost");
		Invoke("stopBoost", duration);
	}

	/// <summary>
	/// Set by BoostSpeedForMoment and cleared after its duration. A boost started again resets the
	/// value and cancels the earlier pending stopBoost, so it runs for its own full duration.
	/// </summary>
	float speedBoost = 0f;
	void stopBoost() {
		speedBoost = 0f;
	}

	void AbilitySound() {
		Play(AbilitySoundClips);
	}
	
	void JumpSound() {
		Play(JumpSoundClips);
	}
	
	void LandSound() {
		Play(LandSoundClips);
	}
	
	void DuckSound() {
		Play(DuckSoundClips);
	}

	/// <summary>
	/// Only the main troop member (order 0) plays fail sounds.
	/// </summary>
	void FailSound() {

		if (order == 0) {
			Play(FailSoundClips);
		}

	}

	void FallSound() {
		Play(FallSoundClips);
	}

	void FootstepSound() {
		PlayFootstep(FootstepSoundClips);
	}

	public void SwitchingSound() {
		Play(SwitchingSoundClips);
	}
	
	/// <summary>
	/// Does nothing for an empty list or while sound is off. Random.Range with ints excludes the
	/// upper bound, so the index is always valid. The random pitch between PitchMin and PitchMax is
	/// then replaced by the pitch that TimeShellPitchDrop returns for this source.
	/// </summary>
	void Play(List<AudioClip> audioClips) {
		
		if(audioClips.Count == 0 || !soundEnabled) return;		
		
		int		clipIndex	= UnityEngine.Random.Range(0, audioClips.Count);
		AudioClip clip		= audioClips[clipIndex];	
		
		audio.pitch = UnityEngine.Random.Range(PitchMin, PitchMax);
		audio.pitch = AudioManager.Instance.TimeShellPitchDrop(audio).pitch;
		audio.PlayOneShot(clip);
		
	}

	void PlayFootstep(List<AudioClip> audioClips) {
		
		if(audioClips.Count == 0 || !soundEnabled) return;		
		
		int		clipIndex	= UnityEngine.Random.Range(0, audioClips.Count);
		AudioClip clip		= audioClips[clipIndex];	

		FootstepSource.PlayOneShot(clip);
		
	}


	public void setSwipeCooldown(float n) {
		swipeCooldown = n;
	}

	public float getSwipeCooldown() {
		return swipeCooldown;
	}

	public AnimatorStateInfo GetAnimState() {
		return anim.GetCurrentAnimatorStateInfo(0);
	}

	/// <summary>
	/// Switches with no blend to the given state at the same normalized time, except for the
	/// useSkill and duck states, which are left as they are.
	/// </summary>
	public void SetAnimState(AnimatorStateInfo state) {
		if(state.nameHash != Animator.StringToHash("Base Layer.useSkill") &&
		   state.nameHash != Animator.StringToHash("Base Layer.duck")) {
			anim.CrossFade(state.nameHash, 0.0f, 0, state.normalizedTime);
		}
	}

	public void SetStuck(bool val) {
		isStuck = val;
	}

	/// <summary>
	/// Spawns no more logs than were collected this game: asking for 5 with 3 collected spawns 3.
	/// Each log is offset by the scout's position and given a random whole-degree rotation from 0
	/// to 359 about z.
	/// </summary>
	public void SpawnLostLogs(int amount) {
		int maxAmount;
		if(PlayerWallet.Instance.LogsInThisGame < amount) {
			maxAmount = PlayerWallet.Instance.LogsInThisGame;
		} else {
			maxAmount = amount;
		}

		for(int i = 0; i < maxAmount; i++) {
			GameObject obj = ProceduralDatabaseManager.Instance.GetOtherObject(lostLog);
			obj.transform.Translate(transform.position);
			float rand = UnityEngine.Random.Range(0, 360);
			obj.transform.Rotate(new Vector3(0, 0, 1), rand);
		}
	}

	public void PlayGrumpySound() {
		Play(GrumpySoundClips);
	}

	public bool IsEnabled() {
		return isEnabled;
	}
	
	public void SetEnabled(bool state) {
		isEnabled = state;
	}

	public bool GetIsStuck() {
		return isStuck;
	}
}
