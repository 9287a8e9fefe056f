// Stand-in for Unity Ads' result type (UnityEngine.Advertisements).
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }
}
