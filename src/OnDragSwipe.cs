using UnityEngine;
using System.Collections;

/// <summary>
/// One-finger horizontal look. Moves that happen in the bottom third of the screen don't turn the
/// camera.
/// </summary>
public class OnDragSwipe : MonoBehaviour {

	public float XrotationSpeed = 0.6f;
	public float YrotationSpeed = 0.6f;
	float rotationY;
	float rotationX;
	public  GameObject cam;

	void Update ()
	{
		
		if (Input.touchCount == 1) // If one touch is on the screen
		{

			Touch touch = Input.GetTouch (0); // get the info about the first, etc.

			if (touch.phase==TouchPhase.Moved) // We check if the first finger has moved
			{
				Debug.Log("touch.position.y"+touch.position.y);
				Debug.Log("screen height"+Screen.height);
				// Integer division: a height of 1080 gives a 360 pixel cutoff.
				if(touch.position.y >Screen.height/3	)
				{
					rotationX += touch.deltaPosition.x * XrotationSpeed;
				}
			

				// rotationY is never changed here, so pitch stays 0. Yaw is kept between -40 and
				// 45 degrees.
				rotationY = Mathf.Clamp (rotationY, -3, 12);
				rotationX = Mathf.Clamp (rotationX, -40, 45);

				cam.transform.localEulerAngles = new Vector3 (-rotationY,rotationX , 0);

			}

			if(touch.phase == TouchPhase.Ended)
			{
				StartCoroutine(CamMove(cam));
			}



		}
	}

    /// <summary>
    /// Resets the camera to straight ahead after one second.
    /// </summary>
    System.Collections.IEnumerator CamMove(GameObject cam)
    {
        yield return new WaitForSeconds(1f);
        cam.transform.localEulerAngles = new Vector3(0, 0, 0);
    }



}
