/*
 * Shows short-lived text popups: Start loads the TIP prefab from Resources and caches this
 * object's Canvas transform, so it must run before ShowMessage, which spawns a copy, sets its
 * first child's Text and destroys it after 0.7 seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TIP : MonoBehaviour
{

    public GameObject Msg;

    public Transform _Canvas;
    // Start is called before the first frame update
    void Start()
    {
        Msg = Resources.Load("TIP",typeof(GameObject))as GameObject;
        _Canvas = GetComponent<Canvas>().transform;
    }



    public void ShowMessage(string msg)
    {
        //实例化生成tip_item
        GameObject _obj = Instantiate(Msg, _Canvas);
        _obj.transform.GetChild(0).GetComponent<Text>().text = msg;
        // Moving it to last sibling draws it above earlier canvas children, so newer tips overlay
        // older ones.
        _obj.transform.SetAsLastSibling();
        if (!_obj.activeInHierarchy)
        {
            _obj.SetActive(true);
        }
        StartCoroutine(_OnDestroy(_obj));
    }

    /// <summary>
    /// 延时销毁
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public IEnumerator _OnDestroy(GameObject obj)
    {
        yield return new WaitForSeconds(0.7f);
        DestroyImmediate(obj);
    }
}
