using UnityEngine;

/// <summary>
/// Start and Update are empty; the component stores and reads nothing.
/// </summary>
public class PlayerPrefsManager : MonoBehaviour {


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
