/// <summary>
/// Unity: no native call, rewards are paid at once. AD: ads and events go through the Android
/// activity.
/// </summary>
public enum SDKType
{
	Unity,
	AD
}
