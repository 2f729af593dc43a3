/*
 * Waits WaitTime seconds after Start, reports event index 1 to SDKManager, then loads the scene
 * named ScenceName.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScence : MonoBehaviour
{

    [SerializeField]
    private float WaitTime;
    [SerializeField]
    private string ScenceName;
    // Use this for initialization
    void Start ()
    {
        StartCoroutine(Load());
	}

    IEnumerator Load()
    {
        
        yield return new WaitForSeconds(WaitTime);
        SDKManager.GetInstance().SetEventByIndex(1);
        SceneManager.LoadScene(ScenceName);
        
    }


    
}
