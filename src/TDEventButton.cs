using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// TD自定义事件
/// </summary>
public class TDEventButton : MonoBehaviour
{
    public int index;
    // Start is called before the first frame update
    public void Start()
    {
        // Requires a Button on the same object, otherwise GetComponent returns null and this
        // throws.
        GetComponent<Button>().onClick.AddListener(delegate
        {
            // The index is read at click time, so changes made after Start still take effect.
            SDKManager.GetInstance().SetEventByIndex(index);
        });
    }

}
