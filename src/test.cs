/*
 * Sets the attached camera's background to red, then flips it between red and blue on every frame
 * the up key is held.
 */
using UnityEngine;

public class test : MonoBehaviour {

	private Camera cameraObj;

	private void Start () 
	{
		cameraObj = gameObject.GetComponent<Camera>();
		cameraObj.backgroundColor=Color.red;
	}

	private void Update () 
	{
		
		if (Input.GetKey("up"))
		{
			if(cameraObj.backgroundColor==Color.red)
			{
				cameraObj.backgroundColor=Color.blue;
			}
			else
			{
				cameraObj.backgroundColor=Color.red;
			}
		}


	
	}

}
