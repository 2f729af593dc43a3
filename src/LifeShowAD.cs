/*
 * Requests an ad with index m_ADIndex at the single lifecycle point chosen by m_type: awake,
 * enable, start, disable or destroy, or repeatedly in update.
 */
using UnityEngine;

public class LifeShowAD : MonoBehaviour {
    [SerializeField]
    public LifeType m_type;
    [SerializeField]
    public float m_ADTime;
    [SerializeField]
    public int m_ADIndex;

	void Awake () {
        CountTime = m_ADTime;
        if (m_type == LifeType.AWAKE)
            SDKManager.GetInstance().AdShowRequest_Unity(2,m_ADIndex,string.Empty);
	}
    private void OnEnable()
    {
        if (m_type == LifeType.ONENABLE)
            SDKManager.GetInstance().AdShowRequest_Unity(2, m_ADIndex, string.Empty);
    }
    // Use this for initialization
    void Start ()
    {
        if (m_type == LifeType.START)
             SDKManager.GetInstance().AdShowRequest_Unity(2,m_ADIndex,string.Empty);
    }
    float CountTime;
	// Update is called once per frame
	void Update () {
        if (m_type != LifeType.UPDATE)
            return;

        // Countdown started from m_ADTime in Awake. On reaching zero it requests an ad and
        // restarts, so with m_ADTime 30 there is one request about every 30 seconds.
        CountTime -= Time.deltaTime;
        if(CountTime <= 0)
        {
            SDKManager.GetInstance().AdShowRequest_Unity(2,m_ADIndex,string.Empty);
            CountTime = m_ADTime;
        }
	}
    private void OnDisable()
    {
        if (m_type == LifeType.ONDISABLE)
            SDKManager.GetInstance().AdShowRequest_Unity(2, m_ADIndex, string.Empty);
    }
    private void OnDestroy()
    {
        if (m_type == LifeType.ONDESTROY)
            SDKManager.GetInstance().AdShowRequest_Unity(2, m_ADIndex, string.Empty);
    }
}
