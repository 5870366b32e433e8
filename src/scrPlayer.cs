/*
 * Drives the player through a CharacterController from four directions read via scrInput.getInput:
 * left and right rotate about the vertical axis, up pushes forward, and gravity pulls down. Each
 * Update derives a State from grounding and input and crossfades matching clips here and on
 * servbotAnim. MissionStart unlocks the on-screen timer after 1.5 s; scrServbot pickups call
 * AddServbot, which loads scene 2 once the count reaches SG.allServbots, leaving the time in
 * SG.finalTime.
 */
using UnityEngine;
using System;
using System.Collections;

public class scrPlayer : MonoBehaviour
{
	public enum State
	{
		Transition,
		Idle,
		Stance,
		TurnL,
		TurnR,
		Jump,
		Land,
		Walk
	}
	
	public scrCamera mainCamera;
	
	public State myState=State.Stance;
	private State lastState;
	public Transform boneMaster;

	/// <summary>
	/// Nonzero until MissionStart clears it; while nonzero the timer reads zero and the start
	/// banner is drawn.
	/// </summary>
	private int canGo=1;
	
	public GUISkin mySkin;
	public Texture2D[] myTex;

	public GameObject[] myServbots;
	public ParticleSystem[] fx;
	public Animation servbotAnim;
	
	private float startTime;
	private float time;
	public float milseconds;

	public int servbots;
	
	private float countIdle;
	
	public bool fellOffEdge;
	
	/// <summary>
	/// Press flags per direction, indexed by the ctrl fields below; the up flag switches run
	/// effects and turn speed once per press, and a nonzero down flag mirrors steering.
	/// </summary>
	public int[] ctrlState=new int[4];
	
	private int ctrlUp=0;
	private int ctrlDown=1;
	private int ctrlLeft=2;
	private int ctrlRight=3;

	public float moveSpeed=70;
	public float turnSpeed;

	public float turnSpeedStand=200;
	public float turnSpeedRun=190;
	public float turnSpeedJump=100;

	public float jumpSpeed=37;
	public float gravity=70;

	public Vector3 mDirection=new Vector3(0,0,0);
	
	public bool grounded;
	
	public bool cameraLock;
	public float cameraLockRotation;
	public bool canMove=true;

	public bool actionSlow;
	private float actionSlowSpeed=0.2f;
	
	private float d1Angle;
	private float d2Angle;

	private float jumpMinimumTimer;
	private bool jumpReleased;
	
	public float footPressure;
	
	private bool cameraLockFlipCatch;
	
	private Vector3 boneMasterRotation;
	

	
	void Start()
	{
		startTime=Time.time;
		
		StartCoroutine(MissionStart());
		
		lastState=myState;
		
		turnSpeed=turnSpeedStand;
		
		animation["brtRide"].wrapMode=WrapMode.Loop;
		animation["brtTurnL"].wrapMode=WrapMode.Loop;
		animation["brtTurnR"].wrapMode=WrapMode.Loop;
		
		servbotAnim["sIdle"].wrapMode=WrapMode.Loop;
		servbotAnim["sTurnL"].wrapMode=WrapMode.Loop;
		servbotAnim["sTurnR"].wrapMode=WrapMode.Loop;
		
		servbotAnim.SyncLayer(1);
		animation.SyncLayer(1);
	}
	
	void Update()
	{
		CharacterController ch=GetComponent<CharacterController>();
		
		// Grounded is forced true on the level's first frame, so the player does not start in the
		// Jump state.
		if(Time.timeSinceLevelLoad==0)
		{
			grounded=true;
		}
		else
		{
			grounded=ch.isGrounded;
		}
		
		// While grounded the vertical speed is reset to -60 every frame, so gravity does not build
		// up on the ground.
		if(grounded&&mDirection.y!=-60)
		{
			mDirection.y= -60;
		}
		
		// Land keeps the state rewrite below from running until StateChange switches to Transition
		// 0.1 s later; the next frame then yields Walk or a turn.
		if(grounded&&myState==State.Jump)
		{
			myState=State.Land;
			fellOffEdge=false;
			
			StartCoroutine(StateChange(State.Transition,0.1f));
			
			StartCoroutine(MoveAgain(0.1f));
		}
		
		// Leaving the ground for any reason counts as a jump; vertical speed restarts at 0 and
		// then falls by gravity.
		if(!grounded&&myState!=State.Jump)
		{
			myState=State.Jump;

			mDirection.y=0;
			
			fellOffEdge=true;
		}

		float ctrlz=0;
		
		if(canMove)
		{
			if(scrInput.getInput(ctrlUp)!=0)
			{
				if(ctrlState[ctrlUp]==0)
				{
					ctrlState[ctrlUp]=1;
				}
				
				turnSpeed=turnSpeedRun;
				ctrlz=scrInput.getInput(ctrlUp);
				
				fx[0].gameObject.active=true;
				fx[1].gameObject.active=true;
				
			}
			else if(ctrlState[ctrlUp]==1)
			{
				ctrlState[ctrlUp]=0;
				
				turnSpeed=turnSpeedStand;
				
				fx[0].gameObject.active=false;
				fx[1].gameObject.active=false;
			}
			
			// Airborne turns use turnSpeedJump; on the ground a run speed set by forward is kept,
			// otherwise stand speed applies. At 190 degrees per second and 0.02 s frames, full
			// input turns 3.8 degrees.
			if(scrInput.getInput(ctrlRight)!=0)
			{
				if(!grounded)
				{
					turnSpeed=turnSpeedJump;
				}
				else if(turnSpeed!=turnSpeedRun)
				{
					turnSpeed=turnSpeedStand;
				}
				
				float ctrlx=scrInput.getInput(ctrlRight);
				if(ctrlState[ctrlDown]==0)
				{
					transform.Rotate(0,ctrlx*(turnSpeed*Time.deltaTime),0);
				}
				else
				{
					transform.Rotate(0,-ctrlx*(turnSpeed*Time.deltaTime),0);
				}
			}
			
			if(scrInput.getInput(ctrlLeft)!=0)
			{
				if(!grounded)
				{
					turnSpeed=turnSpeedJump;
				}
				else if(turnSpeed!=turnSpeedRun)
				{
					turnSpeed=turnSpeedStand;
				}
				
				
				float ctrlx=scrInput.getInput(ctrlLeft);
				if(ctrlState[ctrlDown]==0)
				{
					transform.Rotate(0,-ctrlx*(turnSpeed*Time.deltaTime),0);
				}
				else
				{
					transform.Rotate(0,ctrlx*(turnSpeed*Time.deltaTime),0);
				}
			}
		
			mDirection.x=0;
			mDirection.z=ctrlz;
			footPressure=Mathf.Abs(ctrlz);
		}
		else
		{
			mDirection=new Vector3(0,0,0);
		}
		
		//Everything is relative
		mDirection.z*=moveSpeed;
		// z was just scaled by moveSpeed, so full input gives 70 units per second, and
		// TransformDirection turns it to the player's facing.
		mDirection=transform.TransformDirection(mDirection);
		
		mDirection.y-=gravity*Time.deltaTime;
		
		// Fall speed is capped at 50; with gravity 70 a fall from rest reaches it after about 0.71
		// s.
		if(!grounded&&mDirection.y<-50)
		{
			mDirection.y=-50;
		}
		
		ch.Move(mDirection*Time.deltaTime);
		
		// Outside Jump and Land the state is rebuilt every frame: Walk, or a turn when exactly one
		// of left and right is held.
		if(myState!=State.Jump&&myState!=State.Land)
		{
			myState=State.Walk;
			
			if(canMove)
			{
				if(scrInput.getInput(ctrlLeft)!=0&&scrInput.getInput(ctrlRight)==0)
				{
					myState=State.TurnL;
				}
				else if(scrInput.getInput(ctrlRight)!=0&&scrInput.getInput(ctrlLeft)==0)
				{
					myState=State.TurnR;
				}
			}
		}
		

		
		switch (myState)
		{
			case State.Idle:
				break;
			case State.Stance:
				lastState=myState;
				break;
			case State.TurnL:
				animation.CrossFade ("brtTurnL");
				servbotAnim.CrossFade("sTurnL");
				lastState=myState;
				break;
			case State.TurnR:
				animation.CrossFade("brtTurnR");
				servbotAnim.CrossFade("sTurnR");
				lastState=myState;
				break;
			case State.Jump:
				animation.CrossFade("brtRide");
				servbotAnim.CrossFade("sIdle");
			
			if(scrInput.getInput(ctrlLeft)!=0&&scrInput.getInput(ctrlRight)==0)
				{
					animation.CrossFade("brtTurnL");
					servbotAnim.CrossFade("sTurnL");
				}
				else if(scrInput.getInput(ctrlRight)!=0&&scrInput.getInput(ctrlLeft)==0)
				{
					animation.CrossFade("brtTurnR");
					servbotAnim.CrossFade("sTurnR");
				}
			
				lastState=myState;
				break;
			case State.Land:
				
				lastState=myState;
				break;
			case State.Walk:
				animation.CrossFade ("brtRide");
				servbotAnim.CrossFade("sIdle");
				lastState=myState;
				break;
		}

		// Reads zero until MissionStart clears canGo, then counts from startTime, capped at
		// SG.maxTime; 900 displays as 15:00:000.
		if(canGo>0)
		{
			time=0;
		}
		else
		{
			time = Time.timeSinceLevelLoad - startTime;
		}
		
		if(time>SG.maxTime)
		{
			time=SG.maxTime;
		}
	}
	
	/// <summary>
	/// Applies s after t seconds, except that Idle is only applied if the state is still Stance by
	/// then.
	/// </summary>
	IEnumerator StateChange(State s, float t)
	{
		yield return new WaitForSeconds(t);
		if(s==State.Idle)
		{
			if(myState==State.Stance)
			{
				myState=s;
			}
		}
		else
		{
			myState=s;
		}
	}
	
	IEnumerator MoveAgain(float t)
	{
		yield return new WaitForSeconds(t);
		
		canMove=true;
	}
	
	/// <summary>
	/// Resets startTime to the current level time, so the clock starts at zero when movement
	/// unlocks 1.5 s in.
	/// </summary>
	IEnumerator MissionStart()
	{
		yield return new WaitForSeconds(1.5f);
		
		startTime = Time.timeSinceLevelLoad;
		canMove=true;
		canGo=0;			
	}
	
	void OnGUI()
	{
		GUI.skin=mySkin;
		GUI.DrawTexture(new Rect(10, Screen.height - 34, 32, 28), myTex[0]);
		
		string nrString;
		if(servbots<10)
		{
			nrString="x0";
		}
		else
		{
			nrString="x";
		}
		
		
		
		GUI.Label(new Rect(44, Screen.height - 26, 64, 32), nrString+servbots+"/"+SG.allServbots, "servBack");
		GUI.Label(new Rect(42, Screen.height - 30, 64, 32), nrString+servbots+"/"+SG.allServbots);
		
		GUI.DrawTexture(new Rect(Screen.width-130, Screen.height - 42, 120, 32), myTex[1]);
		GUI.Label (new Rect (Screen.width-125,Screen.height-40,100,20), FormatTime(time), "clockDigits");
		
		if(canGo!=0)
		{
			GUI.DrawTexture(new Rect(Screen.width/2-400, Screen.height/2-32, 800, 64), myTex[2]);
		}
	}
	
	private string FormatTime(float fTime)
	{
		TimeSpan ts = TimeSpan.FromSeconds(fTime);
     	// Format index 0, the hours, is skipped, so 75.25 s shows as 01:15:250 and an hour or more
     	// loses its hours.
     	return String.Format ("{1:D2}:{2:D2}:{3:D3}", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
	}
	
	public void AddServbot()
	{
		if (servbots<15)
		{
			myServbots[servbots].active=true;
		}
		
		servbots++;
		
		// Stores the formatted time for the next scene and loads scene index 2 once the goal is
		// reached.
		if (servbots>=SG.allServbots)
		{
			SG.finalTime=FormatTime(time);
			Application.LoadLevel(2);
		}
	}

}
