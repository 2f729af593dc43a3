/// <summary>
/// The ad kinds that SDKManager can show; the _2 kinds also pass an ad id.
/// </summary>
public enum ADType
{
	NORMAL_1,
	NORMAL_2,
	NATIVE_1,
	NATIVE_2,
	NATIVE_MUL,
	BANNER,
	BANNER_NATIVE,
	BANNER_TEMPLET
}
