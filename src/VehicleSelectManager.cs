using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every vehicle, by the same index in both arrays.
/// </summary>
public class VehicleSelectManager : MonoBehaviour
{
	//车辆图片
	public Image[] _Vehicle;
	public ItemVehicleScript[] itemVehicles;
}
