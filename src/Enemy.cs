/*
 * Moves one enemy around a fixed centre at (0, 1, 0) and turns hits on it into damage, kills, time
 * bonuses and score in Simulator. Start reads its kind from its tag and sets its score and
 * repeating timers. Update moves it unless time is frozen, and pulls it back whenever it is over
 * three units from the centre. Armored and Explosion handle hits. Teleporters move through their
 * teleport_mod clip, and RandomPosition and TeleportIdle check that clip by its playback speed.
 */
using System;
using UnityEngine;

[Serializable]
public class Enemy : MonoBehaviour
{

	private static int TYPE_CAPS;
	private static int TYPE_GYRO = 1;
	private static int TYPE_CUBE = 2;
	private static int TYPE_TELE = 3;
	private static int SCORE_CAPS = 12;
	private static int SCORE_GYRO = 15;
	private static int SCORE_CUBE = 22;
	private static int SCORE_TELE = 25;
	public GameObject FX_Explosion;
	public GameObject FX_Armored;
	public float defaultSpeed;
	private int currentEndured;
	public int endured;
	public float mass;
	private Vector3 refPoint;
	private Vector3 gibsonPoint;
	private Vector3 direction;
	private float distanceToGibson;
	private float currentSpeed;
	private float speedFall;
	private float maxDistanceToGibson;
	public TextMesh scoreUp;
	private static long timerSpeed;
	private Transform thisTransform;
	private int type;
	private int score;
	
	public virtual void Start()
	{
		maxDistanceToGibson = 3;
		// Speed grows with Simulator.timerContinuous, so at 150 it is twice defaultSpeed. The same
		// formula is reapplied wherever speed is reset.
		currentSpeed = (float) (defaultSpeed * (1 + Simulator.timerContinuous / 150));
		gibsonPoint = new Vector3(0, 1, 0);
		thisTransform = transform;
		FollowRandom();
		SetEnemyType();
		SetScore();

		if (type == TYPE_CUBE) {
			currentEndured = endured;
			transform.Rotate(Vector3.forward * 45, Space.Self);
		} else if (type == TYPE_TELE) {
			// Teleport attempts start at once and repeat every 4 seconds.
			InvokeRepeating("Teletransport", 0, 4);
		} else if (type == TYPE_CAPS) {
			transform.Rotate(Vector3.right * 90, Space.Self);
		}
		
		// Every enemy picks a new heading every 2 seconds.
		InvokeRepeating("ChangeRefPoint", 0, 2);
	}

	public virtual void Update()
	{
		// A teleporter playing anything but idle neither moves nor reacts to bomb time.
		if (type != TYPE_TELE || gameObject.animation.IsPlaying("idle")) {

			if (Simulator.bombTime && gameObject) {
				Explosion();
			} else if (!Simulator.frozenTime) {
				// Once Gibson is dead or time is over, enemies float upward at 2 units per second,
				// whether or not the game is playing.
				if (Gibson.alive && !Simulator.timeOver) {
					if (Simulator.IsPlaying())
						thisTransform.Translate(direction * Time.deltaTime * currentSpeed, Space.World);
				} else
					thisTransform.Translate(Vector3.up * Time.deltaTime * 2, Space.World);
			}
			
			// Movement is kept on the z = 0 plane, matching the centre's z.
			Vector3 position = thisTransform.position;
			position.z = 0;
			thisTransform.position = position;
		}
		
		distanceToGibson = Vector3.Distance(gibsonPoint, thisTransform.position);
		
		// Beyond three units the random heading is overridden each frame by a straight line to the
		// centre at base speed. Wandering therefore happens only near the centre.
		if (distanceToGibson > maxDistanceToGibson) {
			currentSpeed = (float) (defaultSpeed * (1 + Simulator.timerContinuous / 150));
			refPoint = gibsonPoint;
			direction = (refPoint - thisTransform.position).normalized;
		}
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision != null) {
			Transform colTransform = collision.transform;
			if (thisTransform && colTransform)
				if (collision.transform.gameObject.layer == Simulator.LAYER_ENEMY || collision.transform.gameObject.layer == Simulator.LAYER_ENEMY_ARMORED)
					direction = (thisTransform.position - colTransform.position).normalized;

			// Any collision, not only with another enemy, sets speed to 1.5 times the time-scaled
			// base until the next reset.
			currentSpeed = (float) (defaultSpeed * (1 + Simulator.timerContinuous / 150) * 1.5f);
		}
	}

	public virtual void ChangeRefPoint()
	{
		// Range(0, 10) yields 0 to 9, so 2 in 10 picks head straight for the centre.
		if (UnityEngine.Random.Range(0, 10) <= 1)
			FollowGibson();
		else
			FollowRandom();
		currentSpeed = (float) (defaultSpeed * (1 + Simulator.timerContinuous / 150));
	}

	public virtual void MoveAwayGibson()
	{
		direction = (thisTransform.position - gibsonPoint).normalized;
		// Heavier enemies move away slower: mass 1 about halves speed, and the 0.001 keeps mass 0
		// from dividing by zero.
		currentSpeed *= 0.5f / (mass + 0.001f);
	}
	
	public virtual void FollowGibson()
	{
		refPoint = gibsonPoint;
		direction = (refPoint - thisTransform.position).normalized;
	}

	public virtual void FollowRandom()
	{
		float xyDelta = 10;
		refPoint.x = gibsonPoint.x + UnityEngine.Random.Range(-xyDelta, xyDelta);
		refPoint.y = gibsonPoint.y + UnityEngine.Random.Range(-xyDelta, xyDelta);
		direction = (refPoint - thisTransform.position).normalized;
	}

	public virtual void Armored(Vector3 shotPosition)
	{
		EffectManager.Play(EffectManager.SFX_IMPACT_ARMORED);
		Instantiate(FX_Armored, shotPosition, Quaternion.identity);
		MoveAwayGibson();

		// Cubes lose one endurance per armored hit and explode at zero. An armored hit on any
		// other kind breaks the kill chain.
		if (type == TYPE_CUBE) {
			if (--currentEndured <= 0) {
				Explosion();
			} else {
				SetCubeAnimation();
			}
		} else {
			Simulator.greatShotCounter = 0;
			Simulator.greatShotAllowed = false;
			Simulator.greatShotTimer = Simulator.timer;
		}
	}

	public virtual void Explosion()
	{
		float timeBonus = 0;
		// A teleporter hit mid-teleport is not killed, scores nothing and breaks the chain.
		if (type != TYPE_TELE || gameObject.animation.IsPlaying("idle")) {
			TextMesh textMesh = (TextMesh) Instantiate(scoreUp, new Vector3(transform.position.x, transform.position.y, -0.5f), scoreUp.transform.rotation);
			EffectManager.Play(EffectManager.SFX_ENEMY_EXPLOSION);
			Instantiate(FX_Explosion, transform.position, Quaternion.identity);
			// Destroy takes effect at the end of the frame, so the rest of this method still runs.
			EnemyManager.enemies_alive--;
			Destroy(gameObject);
			Simulator.greatShotAllowed = true;
			Simulator.greatShotCounter++;
			timeBonus = 0.6f;

			if (type == TYPE_CUBE)
				timeBonus = 2;
			else if (type == TYPE_GYRO)
				timeBonus = 1;
			
			textMesh.text = "+" + timeBonus + "'";

			// Kills within MIN_TIME_TO_GREAT_SHOT seconds of the last one chain: the time bonus is
			// multiplied by the chain count, rounded to hundredths; three cubes give +6. A later kill
			// starts a new chain.
			if (Simulator.greatShotTimer - Simulator.timer <= Simulator.MIN_TIME_TO_GREAT_SHOT) {
				if (Simulator.greatShotCounter > 1) {
					timeBonus *= Simulator.greatShotCounter;
					timeBonus = Mathf.Round(timeBonus*100)/100;
					textMesh.text = TextLibrary.GetString(TextLibrary.TEXT_GREAT_SHOT) + "\n+" + timeBonus + "'";
				}
			} else
				Simulator.greatShotCounter = 1;
			Simulator.desireScore += score;

		} else {
			EffectManager.Play(EffectManager.SFX_SHOT);
			Simulator.greatShotCounter = 0;
			Simulator.greatShotAllowed = false;
			Simulator.greatShotTimer = Simulator.timer;
		}

		// Also runs for a teleporter hit mid-teleport, with a zero bonus. greatShotTimer then
		// restarts from the new timer, so the next kill's chain window is measured from here.
		Simulator.timer += timeBonus; 
		Simulator.greatShotTimer = Simulator.timer;
	}

	public virtual void SetEnemyType()
	{
		// Any tag other than the three listed makes a capsule.
		if (thisTransform.tag == "e_gyro")
			type = TYPE_GYRO;
		else if (thisTransform.tag == "e_cube")
			type = TYPE_CUBE;
		else if (thisTransform.tag == "e_tele")
			type = TYPE_TELE;
		else
			type = TYPE_CAPS;
	}

	public virtual void SetScore()
	{
		if (type == TYPE_GYRO)
			score = SCORE_GYRO;
		else if (type == TYPE_CUBE)
			score = SCORE_CUBE;
		else if (type == TYPE_TELE)
			score = SCORE_TELE;
		else
			score = SCORE_CAPS;
	}

	public virtual void SetCubeAnimation()
	{
		// endured / 4 is integer division. With endured 8, endDelta is 2, and remaining hits 7, 5,
		// 3 and 1 give stages 3, 2, 1 and 0, playing open_0 to open_3. Any other stage plays
		// nothing.
		float endDelta = endured / 4;

		int animSeq = (int) (currentEndured / endDelta);
		Debug.Log("ref " + endDelta + " ref2 " + animSeq);
		switch (animSeq) {
			case 3:
				if (!gameObject.animation.IsPlaying("open_0"))
					gameObject.animation.Play("open_0");
				break;
			case 2:
				if (!gameObject.animation.IsPlaying("open_1"))
					gameObject.animation.Play("open_1");	
				break;
			case 1:
				if (!gameObject.animation.IsPlaying("open_2"))
					gameObject.animation.Play("open_2");
				break;
			case 0:
				if (!gameObject.animation.IsPlaying("open_3"))
					gameObject.animation.Play("open_3");
				break;
		}

	}

	public virtual void TeleportIdle()
	{
		// Only after the reversal, at speed -1, does it return to idle and restore movement speed.
		if (animation["teleport_mod"].speed == -1) {
			gameObject.animation.Play("idle");
			currentSpeed = (float) (defaultSpeed * (1 + Simulator.timerContinuous / 150));
		}
	}

	public virtual void Teletransport()
	{
		// 8 in 10 attempts start teleport_mod forward from its first frame.
		if (Gibson.alive && !Simulator.timeOver && UnityEngine.Random.Range(0, 10) <= 7) {
			animation["teleport_mod"].time = 0;
			animation["teleport_mod"].speed = 1;
			gameObject.animation.Play("teleport_mod");
		}
	}

	public virtual void RandomPosition()
	{
		// Acts only during forward playback. It reverses the clip from its end and moves the enemy
		// 1.4 to 2.8 units left or right of the centre, within 1.4 units vertically.
		if (animation["teleport_mod"].speed == 1) {
			animation["teleport_mod"].time = animation["teleport_mod"].length;
			animation["teleport_mod"].speed = -1;
			gameObject.animation.Play("teleport_mod");

			float delta = 1.4f;
			Vector3 newPos = Vector3.zero;
			if (UnityEngine.Random.Range(0, 2) > 0)
				newPos.x = UnityEngine.Random.Range(gibsonPoint.x - delta, gibsonPoint.x - delta*2);
			else
				newPos.x = UnityEngine.Random.Range(gibsonPoint.x + delta, gibsonPoint.x + delta*2);

			newPos.y = gibsonPoint.y + UnityEngine.Random.Range(-delta, delta);
			thisTransform.position = newPos;
		}
	}
}
