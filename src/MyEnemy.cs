/*
 * Drives an enemy that, while AttackEnemy is set, replays its rifle-shot animation and a brief
 * spark every frame and turns about the vertical axis toward the player. The first Attack call
 * starts a repeating raycast every 0.3 s. When that ray hits the player, it lowers the health
 * slider by an amount chosen from the loaded scene and the wave number.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyEnemy : MonoBehaviour {

	public Transform myhead;
	private float nextFire;

	public Transform Player;
	public Transform Enemy;
	public Animation anim; 
	public Transform EnemyTargetPoint1;
	public Transform EnemyTargetPoint2;
	public float hideDistance;
	/// <summary>
	/// Makes Attack schedule the raycast only once; nothing in this class resets it.
	/// </summary>
	private bool isAttackAnimationStart = false;  
	private bool isEnemyTargetFrstpos=false;
	private bool isEnemyTargetScndpos = false;
	public Transform raycastPoint;

	/// <summary>
	/// Set in Start, so with several enemies it refers to whichever started last.
	/// </summary>
	public static MyEnemy instance;
	public bool isdie ;
	public static int i;
	public Slider healthslider;
 

	public bool AttackEnemy;

	public int enemyHitcounter;
	public Transform muzzleflashpoint;
	public GameObject sparkeffect ;
	public bool enemycount;
	public bool nextenemyactive;
	public GameObject bullet;
	private float fireRate = 0.3f;
	public float force=100;


	void Start () {

		i=0;
		anim = GetComponent<Animation>(); 

		instance =this;
		isdie = false;



	}

	void Update () {
		
		if (AttackEnemy) {

			Attack();

		}

	}
		

	void frsttargetpoint(){
		
		isEnemyTargetFrstpos = false;
		isEnemyTargetScndpos = false;

	}

	void scndtargetpoint(){
		
		isEnemyTargetScndpos = true;
	}

	public void Attack()
	{
		anim.Play("Shot_Rifle",PlayMode.StopAll);

		GameObject clone = Instantiate(sparkeffect, muzzleflashpoint.transform.position, muzzleflashpoint.transform.rotation) as GameObject;

		Destroy(clone,0.003f);


		Enemy.LookAt (Player);
		Enemy.rotation = Quaternion.Slerp(Enemy.rotation, Quaternion.LookRotation(Player.position - Enemy.position), Time.deltaTime * 5.0f);
		// Keeps only the yaw so the enemy stays upright when the player is above or below it.
		Enemy.eulerAngles = new Vector3 ( 0f, Enemy.eulerAngles.y, 0f );

		if (Time.time > nextFire) 
		{  
			nextFire = Time.time+ fireRate; 
		

	
		}

		if (!isAttackAnimationStart) {

			// Runs independently of frame rate. Calls keep coming after isdie is set, but each one
			// then does nothing.
			InvokeRepeating ("EnemyRaycasting", 0f, 0.3f);
			isAttackAnimationStart = true;
		}
	
	
	
	}
		
	void EnemyRaycasting(){ 

		if(!isdie){

		RaycastHit hitInfo;

		// The ray direction comes from this object's forward axis, not raycastPoint's.
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		// Only a ray that reaches the player counts as a hit; at 0.001 per hit, three seconds remove
		// 0.01.
		if (Physics.Raycast(raycastPoint.transform.position, fwd, out hitInfo) && hitInfo.transform.IsChildOf(Player)) {
			// In scene 2 at waves 4 to 6, each hit removes 0.0001, so removing 0.01 takes 100
			// hits, about 30 seconds. Other scene and wave combinations take 0.00001 per hit.
			if (Application.loadedLevel== 4 && guiScript.instance.wavenumber==12) {

				healthslider.value -=0.001f;
			}
			else if(Application.loadedLevel==2  && guiScript.instance.wavenumber==4 
				|| Application.loadedLevel==2  && guiScript.instance.wavenumber==5 
				|| Application.loadedLevel==2  && guiScript.instance.wavenumber==6 ){
			
				healthslider.value-=0.0001f;
			}
		
			else
			{
			healthslider.value -= 0.00001f;
			}

		}

		}

	}
}
