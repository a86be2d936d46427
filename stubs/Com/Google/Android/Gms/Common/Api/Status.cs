// Stand-in for Google Play services: Com.Google.Android.Gms.Common.Api.Status (only so Result compiles).
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }
}
