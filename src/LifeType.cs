/// <summary>
/// The lifecycle message at which LifeShowAD asks for its ad.
/// </summary>
public enum LifeType
{
	AWAKE,
	ONENABLE,
	START,
	UPDATE,
	ONDISABLE,
	ONDESTROY
}
