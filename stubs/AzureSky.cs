// Stand-in for the AzureSky sky asset (UnityEngine.AzureSky): the sky renderer is not rebuilt; the
// controller only keeps the hour it is handed.
namespace UnityEngine.AzureSky
{
    public class AzureSkyController : MonoBehaviour
    {
        public SkyTimeOfDay timeOfDay = new SkyTimeOfDay();
    }

    public class SkyTimeOfDay
    {
        public float hour;

        public override string ToString()
        {
            return "hour " + hour;
        }
    }
}
