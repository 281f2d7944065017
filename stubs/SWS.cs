// Stand-in for the path follower of the SWS asset: the scripts only switch it on and off; the walk
// along the path is not played.
namespace SWS
{
    public class splineMove : UnityEngine.MonoBehaviour { }
}
