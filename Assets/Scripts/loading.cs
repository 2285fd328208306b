/*
 * Start runs as a coroutine that waits eight seconds of scaled time and then loads scene index 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class loading : MonoBehaviour 
{

	public virtual IEnumerator Start () 
	{
	
			yield return new WaitForSeconds(8);
		Application.LoadLevel(1);
	}
	
	public virtual void Main(){
	
	}
}
