/*
 * Moves a bullet in a straight line from a source to a destination over a set time. ShootToDest
 * records the offset path, turns the object toward the target and sets OnActive. Update then
 * interpolates the position each frame until the coroutine's wait ends and clears OnActive.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class BulletControl : MonoBehaviour
{
	public Vector3 SrcPosition;
	public Vector3 DestPosition;
	public Vector3 BulletAddPosition;
	public bool OnActive;
	public float StartTime;
	public float LastTime;
	public float EndTime;
	public Vector3 Vol;
	public BulletControl ()
	{
	}

	/// <summary>
	/// The effect manager checks each child sprite, which is then shown, given this component for
	/// callbacks and played.
	/// </summary>
	public virtual void  InitBulletEffect (EffectManager  effectManager)
	{
		Transform efTrans;
		OTAnimatingSprite efAnim;
		foreach (Transform efTrans_loopVar in gameObject.transform) {
			efTrans = efTrans_loopVar;
			efAnim = ((OTAnimatingSprite)(efTrans.gameObject.GetComponent (typeof(OTAnimatingSprite))));
			effectManager.CheckSprite (efAnim);
			efAnim.gameObject.SetActive (true);
			efAnim.InitCallBacks (this as Component);
			efAnim.Play ();
		}
	}

	public virtual IEnumerator ShootToDest (Vector3  srcPos, Vector3  destPos, float  lastTime, Vector3  addPos, bool  prefab)
	{
		SrcPosition = srcPos;
		DestPosition = destPos;
		BulletAddPosition = addPos;
		SrcPosition += BulletAddPosition;
		DestPosition += BulletAddPosition;
		StartTime = Time.time;
		LastTime = lastTime;
		// The floor keeps Update's division by LastTime away from zero.
		if ((LastTime <= 0.001f))
			LastTime = 0.001f;
		EndTime = StartTime + LastTime;
		OnActive = true;
		transform.position = SrcPosition;
		Vol = DestPosition - SrcPosition;
		Vector3 targetDir = destPos - srcPos;
		// Atan2 of x over y gives the angle from the up axis, in degrees; a target at (1,1) gives
		// 45.
		float angle = Mathf.Atan2 (targetDir.x, targetDir.y) * 57.29578f;
		if(prefab)
			angle = - angle;
		gameObject.transform.Rotate(0,0,angle);
		yield return new WaitForSeconds (lastTime);
		if (this != null)
			enabled = false;
		if (this != null)
			OnActive = false;
	}

	public virtual void  Start ()
	{
	}

	public virtual void  Update ()
	{
		if (OnActive) {
			float curTime = Time.time;
			float diedTime = curTime - StartTime;
			// Example: from (0,0,0) to (3,4,0) over 2 seconds, one second in gives ratio 0.5 and
			// position (1.5,2,0).
			float ratio = diedTime / LastTime;
			transform.position = SrcPosition + (Vol * ratio);
		}
	}
}
