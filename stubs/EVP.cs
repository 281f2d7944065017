// Stand-in for the vehicle camera of the EVP asset: the scripts only switch it on and off; nothing is
// followed or drawn.
namespace EVP
{
    public class VehicleCameraController : UnityEngine.MonoBehaviour { }
}
