/*
 * Shifts the camera along y each physics step at one of three speeds, picked by how high the
 * followed character sits on screen. Notifications drive it: oncharactersetted supplies the
 * character, oninputdone starts movement, and onloselevel stops it and puts the camera back where
 * it was at Awake. Movement also needs the public isFollowing flag to be set.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	private Transform character;

	public float fastMovement;
	public float fasterMovement;
	public float fastestMovement;

	private Transform myTR;
	private Ray thirdHeightRay;
	private Ray halfHeightRay;
	private Camera gamePlayCamera;

	public bool isFollowing = false;
	private bool isMoving;

	private Vector3 initPosition;

	private void Awake()
	{
		NotificationCenter.defaultCenter.addListener(Reset, NotificationTypes.onloselevel);
		NotificationCenter.defaultCenter.addListener(MoveCamera, NotificationTypes.oninputdone);
		NotificationCenter.defaultCenter.addListener(SetCharacter, NotificationTypes.oncharactersetted);
		
		myTR = GetComponent<Transform>();
		gamePlayCamera = GetComponent<Camera>();
		
		isMoving = false;
		initPosition = transform.position;
	}
	
	void FixedUpdate()
	{
		if(isFollowing && isMoving)
		{
			// Both rays start at the right screen edge, one a third of the way up and one half way
			// up. GetPoint(0) is the ray origin, so its y is that screen height in world space.
			thirdHeightRay = gamePlayCamera.ScreenPointToRay( new Vector3(Screen.width, Screen.height / 3 * 1) );
			halfHeightRay = gamePlayCamera.ScreenPointToRay( new Vector3(Screen.width, Screen.height / 2) );
			
			// A character exactly on a threshold matches no branch, so the camera holds still that
			// step.
			if(character.position.y < thirdHeightRay.GetPoint(0).y)
			{
				myTR.position = new Vector3(myTR.position.x, myTR.position.y + fastMovement * Time.deltaTime, myTR.position.z);
			}
			else if(character.position.y > thirdHeightRay.GetPoint(0).y && character.position.y < halfHeightRay.GetPoint(0).y)
			{
				myTR.position = new Vector3(myTR.position.x, myTR.position.y + fasterMovement * Time.deltaTime, myTR.position.z);
			}
			else if(character.position.y > halfHeightRay.GetPoint(0).y)
			{
				myTR.position = new Vector3(myTR.position.x, myTR.position.y + fastestMovement * Time.deltaTime, myTR.position.z);
			}

		}
	}
	
	void SetCharacter(Notification note)
	{
		character = GameDataSingleton.GetInstance.Character;
	}

	void MoveCamera(Notification note)
	{
		isMoving = true;
	} 

	void Reset(Notification note)
	{
		isMoving = false;
		transform.position = initPosition;
	}

}
